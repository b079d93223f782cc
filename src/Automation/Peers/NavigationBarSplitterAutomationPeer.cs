using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls.Navigation.Primitives;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers {
	/// <summary>
	/// Exposes a <see cref="NavigationBarSplitter"/> to UI Automation.
	/// </summary>
	public class NavigationBarSplitterAutomationPeer : System.Windows.Automation.Peers.ThumbAutomationPeer {
	
		/// <summary>
		/// Creates a new instance of the <see cref="NavigationBarSplitterAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">
		/// The owner <see cref="NavigationBarSplitter"/> instance.
		/// </param>
		public NavigationBarSplitterAutomationPeer(NavigationBarSplitter owner) : base(owner) {
		}

		/// <summary>
		/// Gets the name of the class that is associated with this <see cref="NavigationBarSplitterAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="String"/> value that contains the name of the class that is
		/// associated with this <see cref="NavigationBarSplitterAutomationPeer"/>.
		/// </returns>
		protected override string GetClassNameCore() {
			return "";
		}
		
		/// <summary>
		/// Gets the name of the object that is associated with this <see cref="NavigationBarSplitterAutomationPeer"/>.
		/// </summary>
		/// <returns>
		/// Returns a <see cref="String"/> value that contains the name of the object that is
		/// associated with this <see cref="NavigationBarSplitterAutomationPeer"/>.
		/// If the base value is empty, a default name is returned.
		/// </returns>
		protected override string GetNameCore() {
			string name = base.GetNameCore();
			if (string.IsNullOrEmpty(name))
				name = "Splitter";
			return name;
		}
		
	}

}
