using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers {
	/// <summary>
	/// Exposes a <see cref="NavigationPane"/> to UI Automation.
	/// </summary>
	public class NavigationPaneAutomationPeer : System.Windows.Automation.Peers.ExpanderAutomationPeer, IInvokeProvider {
	
		/// <summary>
		/// Creates a new instance of the <see cref="NavigationPaneAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">
		/// The owner <see cref="NavigationPane"/> instance.
		/// </param>
		public NavigationPaneAutomationPeer(NavigationPane owner) : base(owner) {
		}

		#region IInvokeProvider Interface

		/// <summary>
		/// Invokes the control.
		/// </summary>
		public void Invoke() {
			if (!this.IsEnabled())
				throw new ElementNotEnabledException();
			NavigationPane owner;
			if ((owner = this.Owner as NavigationPane) != null) {
				owner.IsExpanded = true;
			}
		}

		#endregion

		/// <summary>
		/// Gets the <see cref="System.Windows.Automation.Peers.AutomationControlType"/> 
		/// for the element associated with this <see cref="NavigationPaneAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns the <see cref="System.Windows.Automation.Peers.AutomationControlType"/> 
		/// for the element associated with this <see cref="NavigationPaneAutomationPeer"/>.
		/// The actual value is <see cref="System.Windows.Automation.Peers.AutomationControlType.Button"/>.
		/// </returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Button;
		}
	
		/// <summary>
		/// Gets the name of the class that is associated with this <see cref="NavigationPaneAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="String"/> value that contains the name of the class that is
		/// associated with this <see cref="NavigationPaneAutomationPeer"/>.
		/// </returns>
		protected override string GetClassNameCore() {
			return "";
		}
	
		/// <summary>
		/// Gets a <see cref="System.Collections.Generic.List{T}"/> that holds the child peers.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="System.Collections.Generic.List{T}"/> that holds the child peers.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		protected override List<AutomationPeer> GetChildrenCore() {
			return null;
		}

		/// <summary>
		/// Gets the object that supports the specified control pattern.
		/// </summary>
		/// <param name="patternInterface">
		/// <see cref="PatternInterface"/> public enumeration value that identifies the 
		/// control pattern supported by the element that is associated with this <see cref="NavigationPaneAutomationPeer"/>.
		/// </param>
		/// <returns>
		/// Returns this peer if the pattern interface value is <see cref="PatternInterface.Invoke"/>;
		/// otherwise, the base value.
		/// </returns>
		public override object GetPattern(PatternInterface patternInterface) {
			switch (patternInterface) {
				case PatternInterface.Invoke:
					return this;
				default:
					return base.GetPattern(patternInterface);
			}
		}
	
	}

}
