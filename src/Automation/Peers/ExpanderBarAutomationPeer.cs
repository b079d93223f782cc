using System;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers {
	/// <summary>
	/// Exposes an <see cref="ExpanderBar"/> to UI Automation.
	/// </summary>
	public class ExpanderBarAutomationPeer : System.Windows.Automation.Peers.FrameworkElementAutomationPeer {

		/// <summary>
		/// Creates a new instance of the <see cref="ExpanderBarAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">
		/// The owner <see cref="ExpanderBar"/> instance.
		/// </param>
		public ExpanderBarAutomationPeer(ExpanderBar owner) : base(owner) {
		}

		/// <summary>
		/// Gets the <see cref="System.Windows.Automation.Peers.AutomationControlType"/> 
		/// for the element associated with this <see cref="ExpanderBarAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns the <see cref="System.Windows.Automation.Peers.AutomationControlType"/> 
		/// for the element associated with this <see cref="ExpanderBarAutomationPeer"/>.
		/// The actual value is <see cref="System.Windows.Automation.Peers.AutomationControlType.Pane"/>.
		/// </returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Pane;
		}

		/// <summary>
		/// Gets the name of the class that is associated with this <see cref="ExpanderBarAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="String"/> value that contains the name of the class that is
		/// associated with this <see cref="ExpanderBarAutomationPeer"/>.
		/// </returns>
		protected override string GetClassNameCore() {
			return "";
		}

	}

}
