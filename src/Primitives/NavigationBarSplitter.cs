using QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents a <see cref="NavigationBar"/> vertical or horizontal divider bar with resizing capability.
	/// </summary>
	public class NavigationBarSplitter : System.Windows.Controls.Primitives.Thumb
	{
		/// <summary>
		/// Initializes the <see cref="NavigationBarSplitter"/> class.
		/// </summary>
		static NavigationBarSplitter()
		{
			Control.IsTabStopProperty.OverrideMetadata(typeof(NavigationBarSplitter), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationBarSplitter), new FrameworkPropertyMetadata(typeof(NavigationBarSplitter)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(NavigationBarSplitter), new FrameworkPropertyMetadata(false));
			UIElement.SnapsToDevicePixelsProperty.OverrideMetadata(typeof(NavigationBarSplitter), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Returns a <see cref="NavigationBarSplitterAutomationPeer"/> for use by the UI automation infrastructure.
		/// </summary>
		/// <returns>A <see cref="NavigationBarSplitterAutomationPeer"/>.</returns>
		protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
		{
			return new NavigationBarSplitterAutomationPeer(this);
		}
	}
}
