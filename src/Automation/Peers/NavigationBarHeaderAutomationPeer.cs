using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls.Navigation.Primitives;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers {
	/// <summary>
	/// Exposes a <see cref="NavigationBarHeader"/> to UI Automation.
	/// </summary>
	public class NavigationBarHeaderAutomationPeer : System.Windows.Automation.Peers.FrameworkElementAutomationPeer {
	
		/// <summary>
		/// Creates a new instance of the <see cref="NavigationBarHeaderAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">
		/// The owner <see cref="NavigationBarHeader"/> instance.
		/// </param>
		public NavigationBarHeaderAutomationPeer(NavigationBarHeader owner) : base(owner) {
		}

		/// <summary>
		/// Gets the <see cref="System.Windows.Automation.Peers.AutomationControlType"/> 
		/// for the element associated with this <see cref="NavigationBarHeaderAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns the <see cref="System.Windows.Automation.Peers.AutomationControlType"/> 
		/// for the element associated with this <see cref="NavigationBarHeaderAutomationPeer"/>.
		/// The actual value is <see cref="System.Windows.Automation.Peers.AutomationControlType.Custom"/>.
		/// </returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Custom;
		}
	
		/// <summary>
		/// Gets the name of the class that is associated with this <see cref="NavigationBarHeaderAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="String"/> value that contains the name of the class that is
		/// associated with this <see cref="NavigationBarHeaderAutomationPeer"/>.
		/// </returns>
		protected override string GetClassNameCore() {
			return "";
		}
		
	}

}
