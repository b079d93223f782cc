/*
 * Sets up a toggle button used with a minimized NavigationPane purely through property metadata.
 * It gives the button a localized automation name and its own default style key. It also keeps the
 * button out of focus and tab order and snaps it to device pixels.
 */
using QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents a <see cref="ToggleButton"/> used with a minimized <see cref="NavigationPane"/>.
	/// </summary>
	public class NavigationBarMinimizedPopupToggleButton : System.Windows.Controls.Primitives.ToggleButton
	{
		/// <summary>
		/// Initializes the <see cref="NavigationBarMinimizedPopupToggleButton"/> class.
		/// </summary>
		static NavigationBarMinimizedPopupToggleButton()
		{
			AutomationProperties.NameProperty.OverrideMetadata(typeof(NavigationBarMinimizedPopupToggleButton), new FrameworkPropertyMetadata(Localization.Resolve("NavigationBarMinimizedPopupToggleButton.AutomationProperties.Name")));
			// Together with the Focusable override, this keeps clicks on the button from taking
			// keyboard focus or adding a tab stop.
			Control.IsTabStopProperty.OverrideMetadata(typeof(NavigationBarMinimizedPopupToggleButton), new FrameworkPropertyMetadata(false));
			// Makes the theme look up a style keyed by this type instead of inheriting the
			// ToggleButton style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationBarMinimizedPopupToggleButton), new FrameworkPropertyMetadata(typeof(NavigationBarMinimizedPopupToggleButton)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(NavigationBarMinimizedPopupToggleButton), new FrameworkPropertyMetadata(false));
			UIElement.SnapsToDevicePixelsProperty.OverrideMetadata(typeof(NavigationBarMinimizedPopupToggleButton), new FrameworkPropertyMetadata(true));
		}
	}
}
