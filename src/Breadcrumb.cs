#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.Navigation.Primitives;
using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;

#endregion

namespace QuaneniaSoftware.Windows.Controls.Navigation {

	/// <summary>
	/// Represents an Explorer-style breadcrumb: the trail of expanded <see cref="BreadcrumbItem"/>s from a root item, whose children are reached through menus.
	/// </summary>
	[TemplatePart(Name = "PART_ComboBox", Type = typeof(ComboBox))]
	[TemplatePart(Name = "PART_EditingButton", Type = typeof(ButtonBase))]
	[StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(BreadcrumbItem))]
	[StyleTypedProperty(Property = "MenuItemContainerExpandedStyle", StyleTargetType = typeof(MenuItem))]
	[StyleTypedProperty(Property = "MenuItemContainerStyle", StyleTargetType = typeof(MenuItem))]
	public class Breadcrumb : Control, IBreadcrumbCommon {

		#region Constants

		private const string PART_ComboBox = "PART_ComboBox";
		private const string PART_EditingButton = "PART_EditingButton";

		#endregion

		#region RoutedEvents/Commands

		/// <summary>
		/// Identifies the ConvertItemNeeded routed event.
		/// </summary>
		public static readonly RoutedEvent ConvertItemNeededEvent = EventManager.RegisterRoutedEvent("ConvertItemNeeded", RoutingStrategy.Bubble, typeof(EventHandler<BreadcrumbConvertItemEventArgs>), typeof(Breadcrumb));

		/// <summary>
		/// Identifies the OverflowButtonClick routed event.
		/// </summary>
		public static readonly RoutedEvent OverflowButtonClickEvent = EventManager.RegisterRoutedEvent("OverflowButtonClick", RoutingStrategy.Bubble, typeof(EventHandler<ContextMenuItemRoutedEventArgs>), typeof(Breadcrumb));

		/// <summary>
		/// Identifies the SelectedContainerChanged routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedContainerChangedEvent = EventManager.RegisterRoutedEvent("SelectedContainerChanged", RoutingStrategy.Bubble, typeof(EventHandler<BreadcrumbItemPropertyChangedRoutedEventArgs>), typeof(Breadcrumb));

		/// <summary>
		/// Selects the target <see cref="BreadcrumbItem"/>, or expands it to the child item given as the parameter and selects that child.
		/// </summary>
		public static readonly RoutedCommand SelectItem = new RoutedCommand("SelectItem", typeof(Breadcrumb));

		/// <summary>
		/// Occurs when an item must be converted to a path, or a typed path to the trail of items.
		/// </summary>
		[Description("Occurs when an item must be converted to a path, or a typed path to the trail of items.")]
		public event EventHandler<BreadcrumbConvertItemEventArgs> ConvertItemNeeded {
			add { AddHandler(ConvertItemNeededEvent, value); }
			remove { RemoveHandler(ConvertItemNeededEvent, value); }
		}

		/// <summary>
		/// Occurs when the overflow button is clicked, allowing for customization of the ContextMenu it will display.
		/// </summary>
		[Description("Occurs when the overflow button is clicked, allowing for customization of the ContextMenu it will display.")]
		public event EventHandler<ContextMenuItemRoutedEventArgs> OverflowButtonClick {
			add { AddHandler(OverflowButtonClickEvent, value); }
			remove { RemoveHandler(OverflowButtonClickEvent, value); }
		}

		/// <summary>
		/// Occurs when the selected container changes.
		/// </summary>
		[Description("Occurs when the selected container changes.")]
		public event EventHandler<BreadcrumbItemPropertyChangedRoutedEventArgs> SelectedContainerChanged {
			add { AddHandler(SelectedContainerChangedEvent, value); }
			remove { RemoveHandler(SelectedContainerChangedEvent, value); }
		}

		#endregion

		#region Static Fields/Constructors

		private static readonly DependencyPropertyKey IsEditingPropertyKey = DependencyProperty.RegisterReadOnly("IsEditing", typeof(bool), typeof(Breadcrumb), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey RootContainerPropertyKey = DependencyProperty.RegisterReadOnly("RootContainer", typeof(BreadcrumbItem), typeof(Breadcrumb), new FrameworkPropertyMetadata(null));
		private static readonly DependencyPropertyKey SelectedContainerPropertyKey = DependencyProperty.RegisterReadOnly("SelectedContainer", typeof(BreadcrumbItem), typeof(Breadcrumb), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the IsEditing dependency property.
		/// </summary>
		public static readonly DependencyProperty IsEditingProperty = IsEditingPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the ItemContainerStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemContainerStyleProperty = DependencyProperty.Register("ItemContainerStyle", typeof(Style), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, OnItemSettingsPropertyChanged));

		/// <summary>
		/// Identifies the ItemContainerStyleSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemContainerStyleSelectorProperty = DependencyProperty.Register("ItemContainerStyleSelector", typeof(StyleSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, OnItemSettingsPropertyChanged));

		/// <summary>
		/// Identifies the ItemMinimizedTemplate dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty ItemMinimizedTemplateProperty = DependencyProperty.RegisterAttached("ItemMinimizedTemplate", typeof(DataTemplate), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the ItemMinimizedTemplateSelector dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty ItemMinimizedTemplateSelectorProperty = DependencyProperty.RegisterAttached("ItemMinimizedTemplateSelector", typeof(DataTemplateSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the ItemTemplate dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, OnItemSettingsPropertyChanged));

		/// <summary>
		/// Identifies the ItemTemplateSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemTemplateSelectorProperty = DependencyProperty.Register("ItemTemplateSelector", typeof(DataTemplateSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, OnItemSettingsPropertyChanged));

		/// <summary>
		/// Identifies the MenuHorizontalOffset dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuHorizontalOffsetProperty = DependencyProperty.RegisterAttached("MenuHorizontalOffset", typeof(double), typeof(Breadcrumb), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemContainerExpandedStyle dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerExpandedStyleProperty = DependencyProperty.RegisterAttached("MenuItemContainerExpandedStyle", typeof(Style), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemContainerExpandedStyleSelector dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerExpandedStyleSelectorProperty = DependencyProperty.RegisterAttached("MenuItemContainerExpandedStyleSelector", typeof(StyleSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemContainerStyle dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerStyleProperty = DependencyProperty.RegisterAttached("MenuItemContainerStyle", typeof(Style), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemContainerStyleSelector dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerStyleSelectorProperty = DependencyProperty.RegisterAttached("MenuItemContainerStyleSelector", typeof(StyleSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemExpandedTemplate dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemExpandedTemplateProperty = DependencyProperty.RegisterAttached("MenuItemExpandedTemplate", typeof(DataTemplate), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemExpandedTemplateSelector dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemExpandedTemplateSelectorProperty = DependencyProperty.RegisterAttached("MenuItemExpandedTemplateSelector", typeof(DataTemplateSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemTemplate dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemTemplateProperty = DependencyProperty.RegisterAttached("MenuItemTemplate", typeof(DataTemplate), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuItemTemplateSelector dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuItemTemplateSelectorProperty = DependencyProperty.RegisterAttached("MenuItemTemplateSelector", typeof(DataTemplateSelector), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the MenuVerticalOffset dependency property, which is inherited by the <see cref="BreadcrumbItem"/>s.
		/// </summary>
		public static readonly DependencyProperty MenuVerticalOffsetProperty = DependencyProperty.RegisterAttached("MenuVerticalOffset", typeof(double), typeof(Breadcrumb), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the RootContainer dependency property.
		/// </summary>
		public static readonly DependencyProperty RootContainerProperty = RootContainerPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the RootItem dependency property.
		/// </summary>
		public static readonly DependencyProperty RootItemProperty = DependencyProperty.Register("RootItem", typeof(object), typeof(Breadcrumb), new FrameworkPropertyMetadata(null, OnItemSettingsPropertyChanged));

		/// <summary>
		/// Identifies the SelectedContainer dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedContainerProperty = SelectedContainerPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the Theme dependency property.
		/// </summary>
		public static readonly DependencyProperty ThemeProperty = ThemeManager.ThemeProperty.AddOwner(typeof(Breadcrumb), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnThemePropertyChanged));

		/// <summary>
		/// Initializes the <see cref="Breadcrumb"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static Breadcrumb() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(Breadcrumb), new FrameworkPropertyMetadata(typeof(Breadcrumb)));
			new NavigationAssemblyThemedResourceDictionaryRegistrar().Register();
		}

		#endregion

		#region Member Fields

		private bool autoOpenPopups;
		private ComboBox comboBox;
		private ButtonBase editingButton;
		private ResourceDictionary themeDictionary;
		private bool updatingSelection;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Breadcrumb"/> class.
		/// </summary>
		public Breadcrumb() {
			this.UpdateThemeDictionary();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets whether moving over another breadcrumb button while a menu is open opens that button's menu.
		/// </summary>
		internal bool AutoOpenPopups {
			get { return autoOpenPopups; }
			set { autoOpenPopups = value; }
		}

		/// <summary>
		/// Gets whether the breadcrumb shows an editable path instead of the trail.
		/// </summary>
		public bool IsEditing {
			get { return (bool)GetValue(IsEditingProperty); }
			private set { SetValue(IsEditingPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> that is applied to the container generated for the root item.
		/// </summary>
		public Style ItemContainerStyle {
			get { return (Style)GetValue(ItemContainerStyleProperty); }
			set { SetValue(ItemContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="StyleSelector"/> that selects the style of the container generated for the root item.
		/// </summary>
		public StyleSelector ItemContainerStyleSelector {
			get { return (StyleSelector)GetValue(ItemContainerStyleSelectorProperty); }
			set { SetValue(ItemContainerStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the template of a minimized item.
		/// </summary>
		public DataTemplate ItemMinimizedTemplate {
			get { return (DataTemplate)GetValue(ItemMinimizedTemplateProperty); }
			set { SetValue(ItemMinimizedTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selector of the template of a minimized item.
		/// </summary>
		public DataTemplateSelector ItemMinimizedTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ItemMinimizedTemplateSelectorProperty); }
			set { SetValue(ItemMinimizedTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the template of the root item.
		/// </summary>
		public DataTemplate ItemTemplate {
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selector of the template of the root item.
		/// </summary>
		public DataTemplateSelector ItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
			set { SetValue(ItemTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the horizontal offset of the menus.
		/// </summary>
		public double MenuHorizontalOffset {
			get { return (double)GetValue(MenuHorizontalOffsetProperty); }
			set { SetValue(MenuHorizontalOffsetProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> of the menu item of an expanded child.
		/// </summary>
		public Style MenuItemContainerExpandedStyle {
			get { return (Style)GetValue(MenuItemContainerExpandedStyleProperty); }
			set { SetValue(MenuItemContainerExpandedStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="StyleSelector"/> of the menu item of an expanded child.
		/// </summary>
		public StyleSelector MenuItemContainerExpandedStyleSelector {
			get { return (StyleSelector)GetValue(MenuItemContainerExpandedStyleSelectorProperty); }
			set { SetValue(MenuItemContainerExpandedStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> of the menu items.
		/// </summary>
		public Style MenuItemContainerStyle {
			get { return (Style)GetValue(MenuItemContainerStyleProperty); }
			set { SetValue(MenuItemContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="StyleSelector"/> of the menu items.
		/// </summary>
		public StyleSelector MenuItemContainerStyleSelector {
			get { return (StyleSelector)GetValue(MenuItemContainerStyleSelectorProperty); }
			set { SetValue(MenuItemContainerStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> of the menu item of an expanded child.
		/// </summary>
		public DataTemplate MenuItemExpandedTemplate {
			get { return (DataTemplate)GetValue(MenuItemExpandedTemplateProperty); }
			set { SetValue(MenuItemExpandedTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector"/> of the menu item of an expanded child.
		/// </summary>
		public DataTemplateSelector MenuItemExpandedTemplateSelector {
			get { return (DataTemplateSelector)GetValue(MenuItemExpandedTemplateSelectorProperty); }
			set { SetValue(MenuItemExpandedTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> of the menu items.
		/// </summary>
		public DataTemplate MenuItemTemplate {
			get { return (DataTemplate)GetValue(MenuItemTemplateProperty); }
			set { SetValue(MenuItemTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector"/> of the menu items.
		/// </summary>
		public DataTemplateSelector MenuItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(MenuItemTemplateSelectorProperty); }
			set { SetValue(MenuItemTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the vertical offset of the menus.
		/// </summary>
		public double MenuVerticalOffset {
			get { return (double)GetValue(MenuVerticalOffsetProperty); }
			set { SetValue(MenuVerticalOffsetProperty, value); }
		}

		/// <summary>
		/// Gets the container of the root item.
		/// </summary>
		public BreadcrumbItem RootContainer {
			get { return (BreadcrumbItem)GetValue(RootContainerProperty); }
		}

		/// <summary>
		/// Gets or sets the root of the hierarchy: a <see cref="BreadcrumbItem"/> or a data item.
		/// </summary>
		public object RootItem {
			get { return GetValue(RootItemProperty); }
			set { SetValue(RootItemProperty, value); }
		}

		/// <summary>
		/// Gets the selected container.
		/// </summary>
		public BreadcrumbItem SelectedContainer {
			get { return (BreadcrumbItem)GetValue(SelectedContainerProperty); }
			private set { SetValue(SelectedContainerPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the theme.
		/// </summary>
		/// <value>A <see cref="CommonThemeName"/> name; the Classic theme is used when none is set.</value>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string Theme {
			get { return (string)GetValue(ThemeProperty); }
			set { SetValue(ThemeProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the selection is being updated.
		/// </summary>
		internal bool UpdatingSelection {
			get { return updatingSelection; }
			private set { updatingSelection = value; }
		}

		#endregion

		#region Methods (Internal/Private)

		/// <summary>
		/// Leaves the edit mode, navigating to the typed path if requested.
		/// </summary>
		/// <param name="navigate">Whether to navigate to the typed path.</param>
		private void EndEdit(bool navigate) {
			if (!this.IsEditing)
				return;
			this.IsEditing = false;
			if ((navigate) && (this.comboBox != null))
				this.NavigateToPath(this.comboBox.Text);
		}

		/// <summary>
		/// Gets the path of the selected item.
		/// </summary>
		/// <returns>The path, or <see langword="null"/> if there is no selected item.</returns>
		private string GetSelectedPath() {
			BreadcrumbItem container = this.SelectedContainer;
			if (container == null)
				return null;

			var args = new BreadcrumbConvertItemEventArgs(BreadcrumbConvertItemTargetType.Path, this.RootItem, ConvertItemNeededEvent, this);
			args.Item = container.Data;
			this.OnConvertItemNeeded(args);
			return (args.Path != null ? args.Path : BreadcrumbItem.GetPath(container));
		}

		/// <summary>
		/// Expands the trail to the specified path and selects its last item.
		/// </summary>
		/// <param name="path">The typed path.</param>
		private void NavigateToPath(string path) {
			if (string.IsNullOrEmpty(path))
				return;

			var args = new BreadcrumbConvertItemEventArgs(BreadcrumbConvertItemTargetType.Item, this.RootItem, ConvertItemNeededEvent, this);
			args.Path = path;
			this.OnConvertItemNeeded(args);
			IList trail = args.Trail;
			if (trail == null)
				trail = BreadcrumbItem.GetContainersForPath(this.RootContainer, path);
			if ((trail == null) || (trail.Count == 0))
				return;

			BreadcrumbItem container = this.RootContainer;
			for (int index = 1; (index < trail.Count) && (container != null); index++) {
				container.ExpandedItem = trail[index];
				container = container.ExpandedContainer;
			}
			if (container != null)
				container.IsSelected = true;
		}

		/// <summary>
		/// Closes the open menu of a breadcrumb button and opens the menu of the breadcrumb button under the mouse.
		/// </summary>
		/// <param name="button">The button whose menu is open.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> of a mouse move over the open menu.</param>
		internal void OnMoveOverPopupMenu(BreadcrumbButtonBase button, MouseEventArgs e) {
			if ((!this.AutoOpenPopups) || (button == null) || (e == null))
				return;

			var element = this.InputHitTest(e.GetPosition(this)) as DependencyObject;
			var target = element as BreadcrumbButtonBase;
			if (target == null)
				target = VisualTreeHelperExtended.GetAncestor(element, typeof(BreadcrumbButtonBase)) as BreadcrumbButtonBase;
			if ((target == null) || (object.ReferenceEquals(target, button)))
				return;

			button.Close();
			target.IsPopupOpen = true;
		}

		/// <summary>
		/// Creates the container of the root item and selects it.
		/// </summary>
		private void RefreshRootContainer() {
			BreadcrumbItem oldContainer = this.RootContainer;
			BreadcrumbItem container = BreadcrumbItem.CreateContainer(this, this.RootItem);
			this.SetValue(RootContainerPropertyKey, container);
			if (!object.ReferenceEquals(container, oldContainer))
				this.UpdateSelection(container, true);
		}

		/// <summary>
		/// Makes the specified container the one selected container.
		/// </summary>
		/// <param name="item">The container whose <see cref="BreadcrumbItem.IsSelected"/> changed.</param>
		/// <param name="isSelected">Whether <paramref name="item"/> is selected.</param>
		internal void UpdateSelection(BreadcrumbItem item, bool isSelected) {
			BreadcrumbItem oldContainer = this.SelectedContainer;
			BreadcrumbItem newContainer = item;
			if (!isSelected) {
				if (!object.ReferenceEquals(item, oldContainer))
					return;

				// The root is selected when nothing else is
				newContainer = this.RootContainer;
			}

			try {
				this.UpdatingSelection = true;
				if ((oldContainer != null) && (!object.ReferenceEquals(oldContainer, newContainer))) {
					oldContainer.IsSelected = false;
					oldContainer.SetContainsSelection(false);
				}
				if (newContainer != null) {
					newContainer.IsSelected = true;
					newContainer.SetContainsSelection(true);
				}
				this.SelectedContainer = newContainer;
			}
			finally {
				this.UpdatingSelection = false;
			}

			// The items past the selected one become tail items
			if (this.RootContainer != null)
				this.RootContainer.UpdateTailIndexes(int.MaxValue);

			if (object.ReferenceEquals(oldContainer, newContainer))
				return;

			// Fit the trail to the new selection, also once the layout pass is done, as its invalidation is lost while the trail is measured
			var presenter = VisualTreeHelperExtended.GetFirstDescendant(this, typeof(BreadcrumbItemPresenter)) as UIElement;
			if (presenter != null) {
				presenter.InvalidateMeasure();
				this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(presenter.InvalidateMeasure));
			}
			this.OnSelectedContainerChanged(new BreadcrumbItemPropertyChangedRoutedEventArgs(SelectedContainerChangedEvent, oldContainer, newContainer));
		}

		/// <summary>
		/// Merges the registered dictionary of the current theme, or of the Classic theme, into the resources, also when they were replaced.
		/// </summary>
		private void UpdateThemeDictionary() {
			ResourceDictionary dictionary = ThemeManager.GetThemedResourceDictionary(BreadcrumbBaseDictionary.GroupName, this.Theme);
			if (dictionary == null)
				dictionary = ThemeManager.GetThemedResourceDictionary(BreadcrumbBaseDictionary.GroupName, CommonThemeName.Classic.ToString());
			if ((object.ReferenceEquals(dictionary, this.themeDictionary)) && ((dictionary == null) || (this.Resources.MergedDictionaries.Contains(dictionary))))
				return;

			if (this.themeDictionary != null)
				this.Resources.MergedDictionaries.Remove(this.themeDictionary);
			this.themeDictionary = dictionary;
			if (dictionary != null)
				this.Resources.MergedDictionaries.Add(dictionary);
		}

		#endregion

		#region Methods (Public/Protected)

		/// <summary>
		/// Attaches to the editing parts of the template, and merges the theme dictionary again if the resources were replaced.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			this.UpdateThemeDictionary();

			if (this.editingButton != null)
				this.editingButton.Click -= this.OnEditingButtonClick;
			if (this.comboBox != null) {
				this.comboBox.KeyDown -= this.OnComboBoxKeyDown;
				this.comboBox.IsKeyboardFocusWithinChanged -= this.OnComboBoxIsKeyboardFocusWithinChanged;
			}

			this.editingButton = this.GetTemplateChild(PART_EditingButton) as ButtonBase;
			this.comboBox = this.GetTemplateChild(PART_ComboBox) as ComboBox;

			if (this.editingButton != null)
				this.editingButton.Click += this.OnEditingButtonClick;
			if (this.comboBox != null) {
				this.comboBox.KeyDown += this.OnComboBoxKeyDown;
				this.comboBox.IsKeyboardFocusWithinChanged += this.OnComboBoxIsKeyboardFocusWithinChanged;
			}
		}

		/// <summary>
		/// Raises the <see cref="ConvertItemNeeded"/> event.
		/// </summary>
		/// <param name="e">A <see cref="BreadcrumbConvertItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnConvertItemNeeded(BreadcrumbConvertItemEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the <see cref="OverflowButtonClick"/> event, allowing for customization of the ContextMenu it will display.
		/// </summary>
		/// <param name="e">A <see cref="ContextMenuItemRoutedEventArgs"/> that contains the event data.</param>
		protected internal virtual void OnOverflowButtonClick(ContextMenuItemRoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedContainerChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="BreadcrumbItemPropertyChangedRoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectedContainerChanged(BreadcrumbItemPropertyChangedRoutedEventArgs e) {
			RaiseEvent(e);
		}

		#endregion

		#region Event Handlers/Callbacks

		/// <summary>
		/// Cancels the edit mode when the keyboard focus leaves the combo box.
		/// </summary>
		/// <param name="sender">The combo box.</param>
		/// <param name="e">The event data.</param>
		private void OnComboBoxIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e) {
			if (!(bool)e.NewValue)
				this.EndEdit(false);
		}

		/// <summary>
		/// Navigates on Enter and cancels the edit mode on Escape.
		/// </summary>
		/// <param name="sender">The combo box.</param>
		/// <param name="e">The event data.</param>
		private void OnComboBoxKeyDown(object sender, KeyEventArgs e) {
			if (e.Handled)
				return;
			if ((e.Key == Key.Enter) || (e.Key == Key.Escape)) {
				this.EndEdit(e.Key == Key.Enter);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Switches to the edit mode, holding the path of the selected item.
		/// </summary>
		/// <param name="sender">The editing button.</param>
		/// <param name="e">The event data.</param>
		private void OnEditingButtonClick(object sender, RoutedEventArgs e) {
			if (this.comboBox == null)
				return;

			this.comboBox.Text = this.GetSelectedPath();
			this.IsEditing = true;
			ComboBox target = this.comboBox;
			this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(delegate { target.Focus(); }));
		}

		/// <summary>
		/// Recreates the root container when the root item or the settings of its container change.
		/// </summary>
		/// <param name="dependencyObject">The <see cref="Breadcrumb"/>.</param>
		/// <param name="args">The event data.</param>
		private static void OnItemSettingsPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args) {
			((Breadcrumb)dependencyObject).RefreshRootContainer();
		}

		/// <summary>
		/// Uses the dictionary of the new theme.
		/// </summary>
		/// <param name="dependencyObject">The <see cref="Breadcrumb"/>.</param>
		/// <param name="args">The event data.</param>
		private static void OnThemePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args) {
			((Breadcrumb)dependencyObject).UpdateThemeDictionary();
		}

		#endregion
	}
}
