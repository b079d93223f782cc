using QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents the top header content of a <see cref="NavigationPane"/>.
	/// </summary>
	public class NavigationBarHeader : ContentControl
	{
		/// <summary>
		/// Initializes the <see cref="NavigationBarHeader"/> class.
		/// </summary>
		static NavigationBarHeader()
		{
			Control.IsTabStopProperty.OverrideMetadata(typeof(NavigationBarHeader), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationBarHeader), new FrameworkPropertyMetadata(typeof(NavigationBarHeader)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(NavigationBarHeader), new FrameworkPropertyMetadata(false));
			UIElement.SnapsToDevicePixelsProperty.OverrideMetadata(typeof(NavigationBarHeader), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Returns a <see cref="NavigationBarHeaderAutomationPeer"/> for use by the UI automation infrastructure.
		/// </summary>
		/// <returns>A <see cref="NavigationBarHeaderAutomationPeer"/>.</returns>
		protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
		{
			return new NavigationBarHeaderAutomationPeer(this);
		}
	}
}
