using QuaneniaSoftware.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Represents a button that opens a popup menu below itself when it is clicked.
	/// </summary>
	public class PopupButton : Button {
		private ContextMenu openMenu;
		private ContextMenu popupMenu;

		/// <summary>
		/// Identifies the <see cref="IsPopupOpen"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(PopupButton),
			new FrameworkPropertyMetadata(false, OnIsPopupOpenChanged));

		/// <summary>
		/// Identifies the <see cref="PopupIndicator"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PopupIndicatorProperty = DependencyProperty.Register("PopupIndicator", typeof(object), typeof(PopupButton),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Initializes the <see cref="PopupButton"/> class.
		/// </summary>
		static PopupButton() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(typeof(PopupButton)));
		}

		/// <summary>
		/// Gets or sets whether the popup menu is open.
		/// </summary>
		public bool IsPopupOpen {
			get { return (bool)GetValue(IsPopupOpenProperty); }
			set { SetValue(IsPopupOpenProperty, value); }
		}

		/// <summary>
		/// Gets or sets the content that is shown beside the button content to indicate the popup.
		/// </summary>
		public object PopupIndicator {
			get { return GetValue(PopupIndicatorProperty); }
			set { SetValue(PopupIndicatorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the menu that is opened below the button.
		/// </summary>
		public ContextMenu PopupMenu {
			get { return popupMenu; }
			set { popupMenu = value; }
		}

		/// <summary>
		/// Toggles <see cref="IsPopupOpen"/> when the button is clicked.
		/// </summary>
		protected override void OnClick() {
			base.OnClick();
			this.IsPopupOpen = !this.IsPopupOpen;
		}

		/// <summary>
		/// Called before the popup menu opens; cancels the opening when there is no menu.
		/// </summary>
		/// <param name="e">A <see cref="CancelRoutedEventArgs"/> whose <c>Cancel</c> stops the opening.</param>
		protected virtual void OnPopupOpening(CancelRoutedEventArgs e) {
			if ((this.PopupMenu == null) || (this.PopupMenu.Items.Count == 0))
				e.Cancel = true;
		}

		/// <summary>
		/// Opens or closes the popup menu when <see cref="IsPopupOpen"/> changes.
		/// </summary>
		/// <param name="d">The <see cref="PopupButton"/>.</param>
		/// <param name="e">The event data.</param>
		private static void OnIsPopupOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PopupButton button = (PopupButton)d;
			ContextMenu menu = button.openMenu;
			if (!button.IsPopupOpen) {
				// Close the open menu
				button.openMenu = null;
				if (menu != null) {
					menu.Closed -= button.OnPopupMenuClosed;
					menu.IsOpen = false;
				}
				return;
			}

			CancelRoutedEventArgs args = new CancelRoutedEventArgs();
			button.OnPopupOpening(args);
			menu = button.PopupMenu;
			if ((args.Cancel) || (menu == null)) {
				button.IsPopupOpen = false;
				return;
			}

			// Open the menu below the button
			button.openMenu = menu;
			menu.PlacementTarget = button;
			menu.Placement = PlacementMode.Bottom;
			menu.Closed += button.OnPopupMenuClosed;
			menu.IsOpen = true;
		}

		/// <summary>
		/// Sets <see cref="IsPopupOpen"/> to false when the open menu closes.
		/// </summary>
		/// <param name="sender">The menu that closed.</param>
		/// <param name="e">The event data.</param>
		private void OnPopupMenuClosed(object sender, RoutedEventArgs e) {
			ContextMenu menu = (ContextMenu)sender;
			menu.Closed -= this.OnPopupMenuClosed;
			if (object.ReferenceEquals(menu, this.openMenu)) {
				this.openMenu = null;
				this.IsPopupOpen = false;
			}
		}
	}
}
