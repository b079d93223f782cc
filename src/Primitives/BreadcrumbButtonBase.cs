/*
 * Builds a fresh popup menu for a breadcrumb button each time its popup starts to open and tracks
 * that menu's lifetime. OnPopupOpening calls GenerateMenu, which detaches any previous menu, finds
 * the ancestor Breadcrumb and asks the subclass's GenerateContextMenu for a new ContextMenu. It
 * then hooks that menu's events. While the menu is open, those handlers turn the Breadcrumb's
 * AutoOpenPopups on and forward mouse moves to it. Closing the menu, or losing mouse capture with
 * a button held, turns AutoOpenPopups off. Unless a custom PopupIndicator is set, a down-arrow
 * path is shown that turns to 90 degrees while the popup is open. CreateMenuItem is a shared
 * helper that subclasses use to build styled items.
 */
using QuaneniaSoftware.Windows.Input;
using QuaneniaSoftware.Windows.Media;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents the base class for breadcrumb buttons that display a popup menu.
	/// </summary>
	public abstract class BreadcrumbButtonBase : PopupButton
	{
		/// <summary>
		/// Ancestor Breadcrumb found by GenerateMenu and cleared by Close; it is null when the
		/// button has no Breadcrumb above it, so every handler checks it first.
		/// </summary>
		private Breadcrumb breadcrumb;
		/// <summary>
		/// Default popup indicator, one per instance; the coercion callback falls back to it
		/// whenever PopupIndicator has no value.
		/// </summary>
		private Path downArrowPath;

		/// <summary>
		/// Generates a context menu.
		/// </summary>
		/// <returns>A <see cref="ContextMenu"/>.</returns>
		protected abstract ContextMenu GenerateContextMenu();

		/// <summary>
		/// Initializes the <see cref="BreadcrumbButtonBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static BreadcrumbButtonBase()
		{
			AutomationProperties.NameProperty.OverrideMetadata(typeof(BreadcrumbButtonBase), new FrameworkPropertyMetadata(Localization.Resolve("BreadcrumbButtonBase.AutomationProperties.Name")));
			IsPopupOpenProperty.OverrideMetadata(typeof(BreadcrumbButtonBase), new FrameworkPropertyMetadata(false, IsPopupOpenProperty_Changed));
			// Coercion swaps a null indicator for this instance's arrow path.
			PopupIndicatorProperty.OverrideMetadata(typeof(BreadcrumbButtonBase), new FrameworkPropertyMetadata((PropertyChangedCallback)null, PopupIndicatorProperty_Coerce));
		}

		/// <summary>
		/// Initialize a new instance of the <see cref="BreadcrumbButtonBase"/> class.
		/// </summary>
		protected BreadcrumbButtonBase()
		{
			#region Create Popup Indicator Path

			// The rotation pivot's x value of 5.5 is half the 11-pixel minimum width, so the arrow
			// turns about its horizontal middle.
			this.downArrowPath = new Path()
			{
				Data = Geometry.Parse(Localization.Resolve("BreadcrumbButtonBase.PopupIndicatorDownArrowGlyphData")),
				MinWidth = 11,
				RenderTransform = new RotateTransform(0, 5.5, 4.5),
			};

			// The binding's path comes from a localized resource, and its source is this button,
			// so the arrow's fill follows a property of the button itself.
			Binding fillBinding = new Binding(Localization.Resolve("BreadcrumbButtonBase.PopupIndicatorDownArrowGlyphBrush")) { Source = this };
			downArrowPath.SetBinding(Path.FillProperty, fillBinding);

			#endregion

			// Forces the coercion now that downArrowPath exists, so a button without an explicit
			// indicator shows the arrow from the start.
			CoerceValue(PopupIndicatorProperty);
		}

		/// <summary>
		/// Generates the context menu if needed.
		/// </summary>
		private void GenerateMenu()
		{
			// The old menu is still PopupMenu, so Close also sets AutoOpenPopups to false and
			// clears breadcrumb and PopupMenu; breadcrumb is looked up again on the next line.
			Close(this.PopupMenu);

			// Establish a reference to the related Breadcrumb
			this.breadcrumb = VisualTreeHelperExtended.GetAncestor(this, typeof(Breadcrumb)) as Breadcrumb;

			var menu = this.GenerateContextMenu();

			// A null or empty menu leaves PopupMenu null rather than holding an empty menu.
			if ((menu != null) && (menu.Items.Count > 0))
			{
				// Regenerate the menu
				this.PopupMenu = menu;
				// Offsets are read from this button's values of the Breadcrumb attached
				// properties, not from the Breadcrumb control.
				this.PopupMenu.HorizontalOffset = (double)this.GetValue(Breadcrumb.MenuHorizontalOffsetProperty);
				this.PopupMenu.VerticalOffset = (double)this.GetValue(Breadcrumb.MenuVerticalOffsetProperty);
				// These four handlers are removed in Close, so each generated menu is hooked
				// exactly once.
				this.PopupMenu.LostMouseCapture += this.BaseContextMenu_LostMouseCapture;
				this.PopupMenu.MouseMove += this.BaseContextMenu_MouseMove;
				this.PopupMenu.Closed += this.BaseContextMenu_Closed;
				this.PopupMenu.Opened += this.BaseContextMenu_Opened;
				KeyboardNavigation.SetTabNavigation(this.PopupMenu, KeyboardNavigationMode.Once);
				KeyboardNavigation.SetControlTabNavigation(this.PopupMenu, KeyboardNavigationMode.Once);
			}
			else
				this.PopupMenu = null;
		}

		private static object PopupIndicatorProperty_Coerce(DependencyObject d, object baseValue)
		{
			return baseValue ?? ((BreadcrumbButtonBase)d).downArrowPath;
		}

		/// <summary>
		/// Detaches the specified popup menu.
		/// </summary>
		private void Close(ContextMenu baseContextMenu)
		{
			if (baseContextMenu != null)
			{
				baseContextMenu.LostMouseCapture -= this.BaseContextMenu_LostMouseCapture;
				baseContextMenu.MouseMove -= this.BaseContextMenu_MouseMove;
				baseContextMenu.Opened -= this.BaseContextMenu_Opened;
				baseContextMenu.Closed -= this.BaseContextMenu_Closed;

				// Handlers come off any menu passed in, but shared state is reset only for the
				// current menu. A stale menu closing late cannot clear a newer one.
				if (!object.ReferenceEquals(baseContextMenu, this.PopupMenu))
					return;

				if (this.breadcrumb != null)
					this.breadcrumb.AutoOpenPopups = false;
				this.breadcrumb = null;
				this.PopupMenu = null;
			}
		}

		private void BaseContextMenu_Closed(object sender, RoutedEventArgs e)
		{
			this.Close((ContextMenu)sender);
		}

		private void BaseContextMenu_LostMouseCapture(object sender, MouseEventArgs e)
		{
			// Losing capture while a mouse button is held stops the Breadcrumb from opening popups
			// automatically.
			if ((e.LeftButton == MouseButtonState.Pressed) || (e.RightButton == MouseButtonState.Pressed))
				if (this.breadcrumb != null)
					this.breadcrumb.AutoOpenPopups = false;
		}

		private void BaseContextMenu_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.breadcrumb == null)
				return;

			this.breadcrumb.OnMoveOverPopupMenu(this, e);
		}

		private void BaseContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			if (this.breadcrumb != null)
				this.breadcrumb.AutoOpenPopups = true;
		}

		/// <summary>
		/// Called when <see cref="PopupButton.IsPopupOpenProperty"/> has changed.
		/// </summary>
		private static void IsPopupOpenProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var breadcrumbButtonBase = (BreadcrumbButtonBase)d;
			RotateTransform arrowRenderTransform = null;
			// The arrow is animated only while it is the active indicator; a custom indicator is
			// left unrotated.
			if (breadcrumbButtonBase.downArrowPath != null)
				if (breadcrumbButtonBase.downArrowPath == breadcrumbButtonBase.PopupIndicator)
					arrowRenderTransform = breadcrumbButtonBase.downArrowPath.RenderTransform as RotateTransform;

			if (arrowRenderTransform != null)
			{
				if (breadcrumbButtonBase.IsPopupOpen)
				{
					var animation = new DoubleAnimation(90, new Duration(TimeSpan.FromMilliseconds(150)));
					// Compose lets the 150 ms turn start from wherever a running rotation has
					// reached instead of jumping.
					arrowRenderTransform.BeginAnimation(RotateTransform.AngleProperty, animation, HandoffBehavior.Compose);
				}
				else
				{
					var animation = new DoubleAnimation(0, new Duration(TimeSpan.FromMilliseconds(150)));
					arrowRenderTransform.BeginAnimation(RotateTransform.AngleProperty, animation, HandoffBehavior.Compose);
				}
			}
		}

		/// <summary>
		/// Closes the popup menu, if it is open.
		/// </summary>
		public void Close()
		{
			if (!this.IsPopupOpen)
				return;

			var menu = this.PopupMenu;
			if (menu != null)
			{
				// Handlers are detached before IsOpen is set to false, so the Closed event does
				// not re-enter Close for this menu.
				this.Close(menu);
				menu.IsOpen = false;
				this.IsPopupOpen = false;
				this.PopupMenu = null;
			}
		}

		/// <summary>
		/// Creates a <see cref="MenuItem"/>.
		/// </summary>
		/// <returns>The new <see cref="MenuItem"/>.</returns>
		protected static MenuItem CreateMenuItem(object data, IBreadcrumbCommon breadcrumbCommon, bool isExpanded, IInputElement commandTarget, object commandParameter)
		{
			var menuItem = new MenuItem();
			menuItem.DataContext = data;
			// Data that is a BreadcrumbItem is not put in Header; it reaches the item only through
			// DataContext.
			if (!(data is BreadcrumbItem))
				menuItem.Header = data;

			// Handle item clicks
			menuItem.Command = Breadcrumb.SelectItem;
			menuItem.CommandTarget = commandTarget;
			menuItem.CommandParameter = commandParameter;

			// Style lookup order is: expanded style, expanded selector, plain style, plain
			// selector. For example, a non-expanded item with no MenuItemContainerStyle gets its
			// style from MenuItemContainerStyleSelector.
			if (breadcrumbCommon != null)
			{
				Style style = null;
				if (isExpanded)
				{
					style = breadcrumbCommon.MenuItemContainerExpandedStyle;

					if ((style == null) && (breadcrumbCommon.MenuItemContainerExpandedStyleSelector != null))
						style = breadcrumbCommon.MenuItemContainerExpandedStyleSelector.SelectStyle(data, menuItem);
				}

				if (style == null)
				{
					style = breadcrumbCommon.MenuItemContainerStyle;

					if ((style == null) && (breadcrumbCommon.MenuItemContainerStyleSelector != null))
						style = breadcrumbCommon.MenuItemContainerStyleSelector.SelectStyle(data, menuItem);
				}

				if (style != null)
					menuItem.Style = style;

				DataTemplate template = null;
				DataTemplateSelector templateSelector = null;

				if (isExpanded)
				{
					template = breadcrumbCommon.MenuItemExpandedTemplate;
					templateSelector = breadcrumbCommon.MenuItemExpandedTemplateSelector;
				}

				// The plain template pair is used only when both the expanded template and its
				// selector are null.
				if ((template == null) && (templateSelector == null))
				{
					template = breadcrumbCommon.MenuItemTemplate;
					templateSelector = breadcrumbCommon.MenuItemTemplateSelector;
				}

				menuItem.HeaderTemplate = template;
				menuItem.HeaderTemplateSelector = templateSelector;
			}

			return menuItem;
		}

		/// <summary>
		/// Handles when <see cref="PopupButton.IsPopupOpen"/> is changing.
		/// </summary>
		protected override void OnPopupOpening(CancelRoutedEventArgs e)
		{
			// The menu is built before the base handling runs, so PopupMenu is up to date when the
			// base class acts on it.
			this.GenerateMenu();

			base.OnPopupOpening(e);
		}
	}
}
