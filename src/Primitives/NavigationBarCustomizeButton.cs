/*
 * Gives a NavigationBar a button that, when clicked, builds a context menu of bar commands and
 * opens it beside itself. ShowMenu finds the enclosing NavigationBar and fills a new ContextMenu.
 * The menu holds show more and show fewer, an options entry unless browser hosted, and an
 * add/remove submenu with one checkable entry per pane container. It also adds select entries for
 * visible panes that got no height. It then raises the bar's customize event and opens whatever
 * menu the event arguments' Item holds afterwards. The popup field and the read-only IsPopupOpen
 * track that open menu until ContextMenuClosed resets both.
 */
#define CODE_ANALYSIS
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Products.Navigation;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives {
	/// <summary>Represents a button used for the customize action within a <see cref="NavigationBar"/>.</summary>
	/// <threadsafety static="true" instance="false" />
	public class NavigationBarCustomizeButton : Button {
		
		// Property storage
		private static readonly DependencyPropertyKey isPopupOpenPropertyKey = DependencyProperty.RegisterReadOnly("IsPopupOpen", typeof(bool), typeof(NavigationBarCustomizeButton), new FrameworkPropertyMetadata(false));

		// Dependency properties
		/// <summary>Identifies the <see cref="IsPopupOpen"/> dependency property.</summary>
		/// <returns>The identifier for the <see cref="IsPopupOpen"/> dependency property.</returns>
		public static readonly DependencyProperty IsPopupOpenProperty = NavigationBarCustomizeButton.isPopupOpenPropertyKey.DependencyProperty;

		// Destruction cache
		private ContextMenu popup;

		/// <summary>"CA1810:InitializeReferenceTypeStaticFieldsInline" is disabled for mass property registration techniques.</summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static NavigationBarCustomizeButton() {
			// Supplies a default accessible name from the string resources for the button.
			AutomationProperties.NameProperty.OverrideMetadata(typeof(NavigationBarCustomizeButton), new FrameworkPropertyMetadata(SR.GetString(SRName.UINavigationBarCustomizeButtonAutomationName)));
			// Together with Focusable being false, clicking the button does not take keyboard
			// focus from the element that has it.
			Control.IsTabStopProperty.OverrideMetadata(typeof(NavigationBarCustomizeButton), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationBarCustomizeButton), new FrameworkPropertyMetadata(typeof(NavigationBarCustomizeButton)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(NavigationBarCustomizeButton), new FrameworkPropertyMetadata(false));
			UIElement.SnapsToDevicePixelsProperty.OverrideMetadata(typeof(NavigationBarCustomizeButton), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Offers two candidate positions relative to the button, and WPF uses the first that fits
		/// on screen. Both are vertically centered on the button's height. For example, with a
		/// 20x40 button and a 150 wide menu, left-to-right yields (20,20) and then (-150,20), and
		/// right-to-left yields (-170,20) and then (0,20).
		/// </summary>
		private CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset) {
			if (this.FlowDirection == FlowDirection.LeftToRight) { 
				var placementLeftToRight = new CustomPopupPlacement(new Point(targetSize.Width, targetSize.Height / 2), PopupPrimaryAxis.Horizontal);
				var placementRightToLeft = new CustomPopupPlacement(new Point(-popupSize.Width, targetSize.Height / 2), PopupPrimaryAxis.Horizontal);

				return new CustomPopupPlacement[2] { placementLeftToRight, placementRightToLeft };
			}
			else {
				var placementLeftToRight = new CustomPopupPlacement(new Point(-targetSize.Width-popupSize.Width, targetSize.Height / 2), PopupPrimaryAxis.Horizontal);
				var placementRightToLeft = new CustomPopupPlacement(new Point(0, targetSize.Height / 2), PopupPrimaryAxis.Horizontal);

				return new CustomPopupPlacement[2] { placementLeftToRight, placementRightToLeft };
			}
		}

		/// <summary>
		/// Runs only for the menu that was opened, since ShowMenu subscribes just that one.
		/// Unsubscribing stops a closed menu from clearing state that belongs to a later menu.
		/// </summary>
		private void ContextMenuClosed(object sender, RoutedEventArgs e) {
			ContextMenu menu = (ContextMenu)sender;

			this.IsPopupOpen = false;
			this.popup = null;

			menu.Closed -= new RoutedEventHandler(this.ContextMenuClosed);
		}

		/// <summary>Handles when this <see cref="UIElement"/> is clicked.</summary>
		protected override void OnClick() {
			base.OnClick();

			this.ShowMenu();
		}

		/// <summary>Shows the navigation bar context menu.</summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void ShowMenu() {
			// Without an ancestor NavigationBar no menu is built and the click does nothing
			// further.
			NavigationBar navigationBar = (NavigationBar)VisualTreeHelperExtended.GetAncestor(this, typeof(NavigationBar));
			if (navigationBar == null)
				return;

			// Detach from any previous popup
			if (this.popup != null)
				this.popup.Closed -= new RoutedEventHandler(this.ContextMenuClosed);

			// Create the popup
			this.popup = new ContextMenu();
			// The target makes targetSize in the placement callback the button's size, and Custom
			// placement makes WPF call that callback.
			this.popup.PlacementTarget = this;
			this.popup.Placement = PlacementMode.Custom;
			this.popup.CustomPopupPlacementCallback = this.CustomPopupPlacementCallback;

			MenuItem menuItem;
			Image image;

			// Add the show more command menu item
			menuItem = new MenuItem();
			menuItem.Command = NavigationBarCommands.ShowMorePanes;
			// Commands are aimed at the bar directly, because the unfocusable button would
			// otherwise leave routing to whatever has focus.
			menuItem.CommandTarget = navigationBar;

			image = new Image();
			image.Width = 16;
			image.Height = 16;
			image.Stretch = Stretch.Uniform;
			// Pack URI loads the icon as a resource from the named assembly.
			image.Source = new BitmapImage(new Uri(@"pack://application:,,,/QuaneniaSoftware.Products.Navigation.Wpf30;component/Shared/Resources/ExpandUpBlack16.png", UriKind.Absolute));
			menuItem.Icon = image;

			this.popup.Items.Add(menuItem);

			// Add the show fewer command menu item
			menuItem = new MenuItem();
			menuItem.Command = NavigationBarCommands.ShowFewerPanes;
			menuItem.CommandTarget = navigationBar;

			image = new Image();
			image.Width = 16;
			image.Height = 16;
			image.Stretch = Stretch.Uniform;
			image.Source = new BitmapImage(new Uri(@"pack://application:,,,/QuaneniaSoftware.Products.Navigation.Wpf30;component/Shared/Resources/ExpandDownBlack16.png", UriKind.Absolute));
			menuItem.Icon = image;

			this.popup.Items.Add(menuItem);

			// Don't show the options command if running in an XBAP
			if (!BrowserInteropHelper.IsBrowserHosted) {
				// Add the show options command menu item
				menuItem = new MenuItem();
				menuItem.Command = NavigationBarCommands.ShowOptionsWindow;
				menuItem.CommandTarget = navigationBar;
				// Inserts the bar's title into the localized format string.
				menuItem.Header = String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.UINavigationBarCustomizeMenuItemOptionsText), navigationBar.Title);

				this.popup.Items.Add(menuItem);
			}

			// Add the toggle visibility menu item
			MenuItem addRemoveMenuItem = new MenuItem();
			addRemoveMenuItem.Header = SR.GetString(SRName.UINavigationBarCustomizeMenuItemAddRemoveButtonsText);
			this.popup.Items.Add(addRemoveMenuItem);

			// Create panes list
			List<NavigationPane> hiddenPanes = new List<NavigationPane>();
			// Walks item indexes but uses generated containers, so an item whose container is not
			// a NavigationPane, or not yet generated, is left out.
			for (int index = 0; index < navigationBar.Items.Count; index++) {
				NavigationPane pane = navigationBar.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
				if (pane != null) {
					menuItem = new MenuItem();
					menuItem.Command = NavigationBarCommands.TogglePaneVisibility;
					menuItem.CommandParameter = pane;
					menuItem.CommandTarget = navigationBar;
					menuItem.IsCheckable = true;
					// The check shows the pane's current visibility, and the toggle command
					// receives the pane as its parameter.
					menuItem.IsChecked = (pane.Visibility == Visibility.Visible);
					menuItem.Header = pane.Title;
					
					// Prefers the small image and falls back to the large one, and the entry has
					// no icon if both are null.
					ImageSource imageSource = pane.ImageSourceSmall;
					if (imageSource == null)
						imageSource = pane.ImageSourceLarge;
					
					if (imageSource != null) {
						image = new Image();
						image.Width = 16;
						image.Height = 16;
						image.Stretch = Stretch.Uniform;
						image.Source = imageSource;
						menuItem.Icon = image;
					}

					addRemoveMenuItem.Items.Add(menuItem);

					// Track visible panes that are not displayed
					if (pane.Visibility == Visibility.Visible) {
						// A pane that is visible but measured or arranged to zero height takes up
						// no room in the bar, so it is offered below as a direct selection.
						if ((pane.DesiredSize.Height == 0) || (pane.ActualHeight == 0))
							hiddenPanes.Add(pane);
					}
				}
			}

			// The separator and the select entries appear only when at least one such pane exists.
			if (hiddenPanes.Count > 0) {
				// Add the separator
				this.popup.Items.Add(new Separator());

				// Add the menu commands for each hidden pane
				foreach (NavigationPane pane in hiddenPanes) {
					menuItem = new MenuItem();
					menuItem.Command = NavigationBarCommands.SelectPane;
					menuItem.CommandParameter = pane;
					menuItem.CommandTarget = navigationBar;
					menuItem.Header = pane.Title;

					ImageSource imageSource = pane.ImageSourceSmall;
					if (imageSource == null)
						imageSource = pane.ImageSourceLarge;

					if (imageSource != null) {
						image = new Image();
						image.Source = imageSource;
						image.Width = 16;
						image.Height = 16;
						image.Stretch = Stretch.Uniform;
						menuItem.Icon = image;
					}

					// The select entry is disabled whenever the pane itself is disabled.
					menuItem.IsEnabled = pane.IsEnabled;
					this.popup.Items.Add(menuItem);
				}
			}

			// Raise CustomizeButtonClick
			ContextMenuItemRoutedEventArgs customizeButtonClickedEventArgs = new ContextMenuItemRoutedEventArgs(this.popup, NavigationBar.CustomizeButtonClickEvent, navigationBar);
			// The arguments carry the built menu, and Item is read back after this call.
			navigationBar.OnCustomizeButtonClick(customizeButtonClickedEventArgs);

			// Don't show if the context menu is missing or empty
			if ((customizeButtonClickedEventArgs.Item == null) || (customizeButtonClickedEventArgs.Item.Items.Count == 0)) {
				this.popup = null;
				return;
			}

			// Open the popup
			this.IsPopupOpen = true;
			// Keeps the menu actually being opened, which can differ from the one built above, so
			// the Closed handler is attached to it.
			this.popup = customizeButtonClickedEventArgs.Item;
			this.popup.Closed += new RoutedEventHandler(this.ContextMenuClosed);
			this.popup.IsOpen = true;
		}

		/// <summary>Gets a value indicating whether the Popup is open.</summary>
		/// <returns><c>true</c> if the Popup is open; otherwise, <c>false</c>.</returns>
		public bool IsPopupOpen {
			get { return (bool)base.GetValue(NavigationBarCustomizeButton.IsPopupOpenProperty); }
			// The private setter writes through the key, because the property is registered
			// read-only.
			private set { base.SetValue(NavigationBarCustomizeButton.isPopupOpenPropertyKey, value); }
		}
	}
}
