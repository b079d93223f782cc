#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Navigation.Primitives;
using QuaneniaSoftware.Windows.Media;

#endregion

namespace QuaneniaSoftware.Windows.Controls.Navigation {

	/// <summary>
	/// Represents an object that contains child items within a <see cref="Breadcrumb"/>.
	/// </summary>
	[StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(BreadcrumbItem))]
	[StyleTypedProperty(Property = "MenuItemContainerExpandedStyle", StyleTargetType = typeof(MenuItem))]
	[StyleTypedProperty(Property = "MenuItemContainerStyle", StyleTargetType = typeof(MenuItem))]
	public class BreadcrumbItem : HeaderedItemsControl, IBreadcrumbCommon {

		#region Constants

		private const char DelimiterCharacter = '\\';
		private const double MaximumMeasureSize = 23456;

		#endregion

		#region RoutedEvents

		/// <summary>
		/// Identifies the NavigateButtonClick routed event.
		/// </summary>
		public static readonly RoutedEvent NavigateButtonClickEvent;

		/// <summary>
		/// Identifies the Selected routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedEvent;

		/// <summary>
		/// Identifies the Unselected routed event.
		/// </summary>
		public static readonly RoutedEvent UnselectedEvent;

		/// <summary>
		/// Occurs when the navigate button is clicked, allowing for customization of the ContextMenu it will display.
		/// </summary>
		[Description("Occurs when the navigate button is clicked, allowing for customization of the ContextMenu it will display.")]
		public event EventHandler<ContextMenuItemRoutedEventArgs> NavigateButtonClick {
			add { AddHandler(NavigateButtonClickEvent, value); }
			remove { RemoveHandler(NavigateButtonClickEvent, value); }
		}

		/// <summary>
		/// Occurs when the IsSelected property changes to true.
		/// </summary>
		[Description("Occurs when the IsSelected property changes to true.")]
		public event RoutedEventHandler Selected {
			add { AddHandler(SelectedEvent, value); }
			remove { RemoveHandler(SelectedEvent, value); }
		}

		/// <summary>
		/// Occurs when the IsSelected property changes to false.
		/// </summary>
		[Description("Occurs when the IsSelected property changes to false.")]
		public event RoutedEventHandler Unselected {
			add { AddHandler(UnselectedEvent, value); }
			remove { RemoveHandler(UnselectedEvent, value); }
		}

		#endregion

		#region Static Fields/Constructors

		private static readonly DependencyPropertyKey ConstrainedWidthPropertyKey = DependencyProperty.RegisterReadOnly("ConstrainedWidth", typeof(double), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(double.NaN));
		private static readonly DependencyPropertyKey ContainsSelectionPropertyKey = DependencyProperty.RegisterReadOnly("ContainsSelection", typeof(bool), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey ExpandedContainerPropertyKey = DependencyProperty.RegisterReadOnly("ExpandedContainer", typeof(BreadcrumbItem), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(null));
		private static readonly DependencyPropertyKey ExpandedItemPropertyKey = DependencyProperty.RegisterReadOnly("ExpandedItem", typeof(object), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(null, OnExpandedItemPropertyChanged));
		private static readonly DependencyPropertyKey IsMinimizedPropertyKey = DependencyProperty.RegisterReadOnly("IsMinimized", typeof(bool), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey IsOverflowedPropertyKey = DependencyProperty.RegisterReadOnly("IsOverflowed", typeof(bool), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey IsWidthConstrainedPropertyKey = DependencyProperty.RegisterReadOnly("IsWidthConstrained", typeof(bool), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey IsTailItemPropertyKey = DependencyProperty.RegisterReadOnly("IsTailItem", typeof(bool), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey TailIndexPropertyKey = DependencyProperty.RegisterReadOnly("TailIndex", typeof(int), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(-1, OnTailIndexPropertyChanged));

		/// <summary>
		/// Identifies the ConstrainedWidth dependency property.
		/// </summary>
		public static readonly DependencyProperty ConstrainedWidthProperty = ConstrainedWidthPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the ContainsSelection dependency property.
		/// </summary>
		public static readonly DependencyProperty ContainsSelectionProperty = ContainsSelectionPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the ExpandedContainer dependency property.
		/// </summary>
		public static readonly DependencyProperty ExpandedContainerProperty = ExpandedContainerPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the ExpandedItem dependency property.
		/// </summary>
		public static readonly DependencyProperty ExpandedItemProperty = ExpandedItemPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the ImageSource dependency property.
		/// </summary>
		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the IsMinimized dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMinimizedProperty = IsMinimizedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsOverflowed dependency property.
		/// </summary>
		public static readonly DependencyProperty IsOverflowedProperty = IsOverflowedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsSelected dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsSelectedPropertyChanged));

		/// <summary>
		/// Identifies the IsTailItem dependency property.
		/// </summary>
		public static readonly DependencyProperty IsTailItemProperty = IsTailItemPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsWidthConstrained dependency property.
		/// </summary>
		public static readonly DependencyProperty IsWidthConstrainedProperty = IsWidthConstrainedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the ItemMinimizedTemplate dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemMinimizedTemplateProperty = Breadcrumb.ItemMinimizedTemplateProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the ItemMinimizedTemplateSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemMinimizedTemplateSelectorProperty = Breadcrumb.ItemMinimizedTemplateSelectorProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuHorizontalOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuHorizontalOffsetProperty = Breadcrumb.MenuHorizontalOffsetProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemContainerExpandedStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerExpandedStyleProperty = Breadcrumb.MenuItemContainerExpandedStyleProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemContainerExpandedStyleSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerExpandedStyleSelectorProperty = Breadcrumb.MenuItemContainerExpandedStyleSelectorProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemContainerStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerStyleProperty = Breadcrumb.MenuItemContainerStyleProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemContainerStyleSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemContainerStyleSelectorProperty = Breadcrumb.MenuItemContainerStyleSelectorProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemExpandedTemplate dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemExpandedTemplateProperty = Breadcrumb.MenuItemExpandedTemplateProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemExpandedTemplateSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemExpandedTemplateSelectorProperty = Breadcrumb.MenuItemExpandedTemplateSelectorProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemTemplate dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemTemplateProperty = Breadcrumb.MenuItemTemplateProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuItemTemplateSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuItemTemplateSelectorProperty = Breadcrumb.MenuItemTemplateSelectorProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the MenuVerticalOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty MenuVerticalOffsetProperty = Breadcrumb.MenuVerticalOffsetProperty.AddOwner(typeof(BreadcrumbItem));

		/// <summary>
		/// Identifies the PathEntry dependency property.
		/// </summary>
		public static readonly DependencyProperty PathEntryProperty = DependencyProperty.Register("PathEntry", typeof(string), typeof(BreadcrumbItem), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the TailIndex dependency property.
		/// </summary>
		public static readonly DependencyProperty TailIndexProperty = TailIndexPropertyKey.DependencyProperty;

		/// <summary>
		/// Initializes the <see cref="BreadcrumbItem"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static BreadcrumbItem() {
			NavigateButtonClickEvent = EventManager.RegisterRoutedEvent("NavigateButtonClick", RoutingStrategy.Bubble, typeof(EventHandler<ContextMenuItemRoutedEventArgs>), typeof(BreadcrumbItem));
			SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BreadcrumbItem));
			UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BreadcrumbItem));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(BreadcrumbItem), new FrameworkPropertyMetadata(typeof(BreadcrumbItem)));
			ToolTipService.IsEnabledProperty.OverrideMetadata(typeof(BreadcrumbItem), new FrameworkPropertyMetadata(false));
			CommandManager.RegisterClassCommandBinding(typeof(BreadcrumbItem), new CommandBinding(Breadcrumb.SelectItem, OnSelectItem));
		}

		#endregion

		#region Member Fields

		private BitVector32 bitVector = new BitVector32(0);

		#endregion

		#region Constructors/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="BreadcrumbItem"/> class.
		/// </summary>
		public BreadcrumbItem() {
			AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
		}

		#endregion

		#region Properties

		/// <summary>
		/// Identifies the <see cref="ConstrainedWidth"/> dependency property.
		/// </summary>
		public double ConstrainedWidth {
			get {
				return (double)GetValue(ConstrainedWidthProperty);
			}
			internal set {
				SetValue(ConstrainedWidthPropertyKey, value);
			}
		}

		/// <summary>
		/// Returns the size of this element without its margin.
		/// </summary>
		private Size DesiredSizeWithoutMargin {
			get {
				Size size = this.DesiredSize;
				Thickness margin = this.Margin;
				double cx = margin.Left + margin.Right;
				double cy = margin.Top + margin.Bottom;
				if ((cx != 0) || (cy != 0))
					size = new Size(Math.Max(size.Width - cx, 0), Math.Max(size.Height - cy, 0));
				return size;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance was auto-generated.
		/// </summary>
		private bool IsAutoGeneratedContainer {
			get { return this.bitVector[(int)BitVectorFlags.IsAutoGeneratedContainer]; }
			set { this.bitVector[(int)BitVectorFlags.IsAutoGeneratedContainer] = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether a measure override is in progress.
		/// </summary>
		private bool IsInMeasureOverride {
			get { return this.bitVector[(int)BitVectorFlags.IsInMeasureOverride]; }
			set { this.bitVector[(int)BitVectorFlags.IsInMeasureOverride] = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the style was set automatically.
		/// </summary>
		private bool IsStyleAutoSet {
			get { return this.bitVector[(int)BitVectorFlags.IsStyleAutoSet]; }
			set { this.bitVector[(int)BitVectorFlags.IsStyleAutoSet] = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to remeasure on load.
		/// </summary>
		private bool RemeasureOnLoad {
			get { return this.bitVector[(int)BitVectorFlags.RemeasureOnLoad]; }
			set { this.bitVector[(int)BitVectorFlags.RemeasureOnLoad] = value; }
		}

		/// <summary>
		/// Gets the data for this instance.
		/// </summary>
		internal object Data {
			get { return this.IsAutoGeneratedContainer ? this.DataContext : this; }
		}

		/// <summary>
		/// Gets the parent <see cref="Breadcrumb"/>.
		/// </summary>
		internal Breadcrumb ParentBreadcrumb {
			get { return VisualTreeHelperExtended.GetAncestor(this, typeof(Breadcrumb)) as Breadcrumb; }
		}

		/// <summary>
		/// Gets the parent <see cref="BreadcrumbItem"/>.
		/// </summary>
		internal BreadcrumbItem ParentBreadcrumbItem {
			get { return VisualTreeHelperExtended.GetAncestor(this, typeof(BreadcrumbItem)) as BreadcrumbItem; }
		}

		/// <summary>
		/// Identifies the <see cref="IsSelected"/> dependency property.
		/// </summary>
		public bool IsSelected {
			get {
				return (bool)GetValue(IsSelectedProperty);
			}
			set {
				SetValue(IsSelectedProperty, value);
			}
		}

		#endregion

		#region Properties (Public/Protected)

		/// <summary>
		/// Identifies the <see cref="ContainsSelection"/> dependency property.
		/// </summary>
		public bool ContainsSelection {
			get { return (bool)GetValue(ContainsSelectionProperty); }
			internal set { SetValue(ContainsSelectionPropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ExpandedContainer"/> dependency property.
		/// </summary>
		public BreadcrumbItem ExpandedContainer {
			get { return GetValue(ExpandedContainerProperty) as BreadcrumbItem; }
		}

		/// <summary>
		/// Identifies the <see cref="ExpandedItem"/> dependency property.
		/// </summary>
		public object ExpandedItem {
			get { return GetValue(ExpandedItemProperty); }
			internal set { SetValue(ExpandedItemPropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ImageSource"/> dependency property.
		/// </summary>
		public ImageSource ImageSource {
			get { return (ImageSource)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="IsMinimized"/> dependency property.
		/// </summary>
		public bool IsMinimized {
			get { return (bool)GetValue(IsMinimizedProperty); }
			internal set { SetValue(IsMinimizedPropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="IsOverflowed"/> dependency property.
		/// </summary>
		public bool IsOverflowed {
			get { return (bool)GetValue(IsOverflowedProperty); }
			internal set { SetValue(IsOverflowedPropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="IsTailItem"/> dependency property.
		/// </summary>
		public bool IsTailItem {
			get { return (bool)GetValue(IsTailItemProperty); }
			private set { SetValue(IsTailItemPropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="IsWidthConstrained"/> dependency property.
		/// </summary>
		public bool IsWidthConstrained {
			get { return (bool)GetValue(IsWidthConstrainedProperty); }
			internal set { SetValue(IsWidthConstrainedPropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ItemMinimizedTemplate"/> dependency property.
		/// </summary>
		public DataTemplate ItemMinimizedTemplate {
			get { return (DataTemplate)GetValue(ItemMinimizedTemplateProperty); }
			set { SetValue(ItemMinimizedTemplateProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="ItemMinimizedTemplateSelector"/> dependency property.
		/// </summary>
		public DataTemplateSelector ItemMinimizedTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ItemMinimizedTemplateSelectorProperty); }
			set { SetValue(ItemMinimizedTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuHorizontalOffset"/> dependency property.
		/// </summary>
		public double MenuHorizontalOffset {
			get { return (double)GetValue(MenuHorizontalOffsetProperty); }
			set { SetValue(MenuHorizontalOffsetProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemContainerExpandedStyle"/> dependency property.
		/// </summary>
		public Style MenuItemContainerExpandedStyle {
			get { return (Style)GetValue(MenuItemContainerExpandedStyleProperty); }
			set { SetValue(MenuItemContainerExpandedStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemContainerExpandedStyleSelector"/> dependency property.
		/// </summary>
		public StyleSelector MenuItemContainerExpandedStyleSelector {
			get { return (StyleSelector)GetValue(MenuItemContainerExpandedStyleSelectorProperty); }
			set { SetValue(MenuItemContainerExpandedStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemContainerStyle"/> dependency property.
		/// </summary>
		public Style MenuItemContainerStyle {
			get { return (Style)GetValue(MenuItemContainerStyleProperty); }
			set { SetValue(MenuItemContainerStyleProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemContainerStyleSelector"/> dependency property.
		/// </summary>
		public StyleSelector MenuItemContainerStyleSelector {
			get { return (StyleSelector)GetValue(MenuItemContainerStyleSelectorProperty); }
			set { SetValue(MenuItemContainerStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemExpandedTemplate"/> dependency property.
		/// </summary>
		public DataTemplate MenuItemExpandedTemplate {
			get { return (DataTemplate)GetValue(MenuItemExpandedTemplateProperty); }
			set { SetValue(MenuItemExpandedTemplateProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemExpandedTemplateSelector"/> dependency property.
		/// </summary>
		public DataTemplateSelector MenuItemExpandedTemplateSelector {
			get { return (DataTemplateSelector)GetValue(MenuItemExpandedTemplateSelectorProperty); }
			set { SetValue(MenuItemExpandedTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemTemplate"/> dependency property.
		/// </summary>
		public DataTemplate MenuItemTemplate {
			get { return (DataTemplate)GetValue(MenuItemTemplateProperty); }
			set { SetValue(MenuItemTemplateProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuItemTemplateSelector"/> dependency property.
		/// </summary>
		public DataTemplateSelector MenuItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(MenuItemTemplateSelectorProperty); }
			set { SetValue(MenuItemTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="MenuVerticalOffset"/> dependency property.
		/// </summary>
		public double MenuVerticalOffset {
			get { return (double)GetValue(MenuVerticalOffsetProperty); }
			set { SetValue(MenuVerticalOffsetProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="PathEntry"/> dependency property.
		/// </summary>
		[Localizability(LocalizationCategory.Title)]
		public string PathEntry {
			get { return (string)GetValue(PathEntryProperty); }
			set { SetValue(PathEntryProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="TailIndex"/> dependency property.
		/// </summary>
		public int TailIndex {
			get { return (int)GetValue(TailIndexProperty); }
			internal set { SetValue(TailIndexPropertyKey, value); }
		}

		#endregion

		#region Methods (Internal/Private)

		/// <summary>
		/// Applies the container style of the specified owner to this instance.
		/// </summary>
		/// <param name="owner">The <see cref="IBreadcrumbCommon"/> that supplies the style.</param>
		internal void ApplyContainerStyle(IBreadcrumbCommon owner) {
			// Only replace a style that was not set explicitly
			if ((!this.IsStyleAutoSet) && (DependencyProperty.UnsetValue != this.ReadLocalValue(StyleProperty)))
				return;

			Style style = owner.ItemContainerStyle;
			if ((style == null) && (owner.ItemContainerStyleSelector != null))
				style = owner.ItemContainerStyleSelector.SelectStyle(this.Data, this);

			if (style != null) {
				if (!style.TargetType.IsInstanceOfType(this))
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
						"The style target type '{0}' does not match the container type '{1}'.", style.TargetType.Name, this.GetType().Name));
				this.Style = style;
				this.IsStyleAutoSet = true;
			}
			else if (this.IsStyleAutoSet) {
				this.IsStyleAutoSet = false;
				this.ClearValue(StyleProperty);
			}
		}

		/// <summary>
		/// Gets or creates the container for the specified item.
		/// </summary>
		/// <param name="owner">The <see cref="IBreadcrumbCommon"/> that supplies styles and templates.</param>
		/// <param name="item">The item.</param>
		/// <returns>A <see cref="BreadcrumbItem"/>, or <see langword="null"/> if <paramref name="item"/> is <see langword="null"/>.</returns>
		internal static BreadcrumbItem CreateContainer(IBreadcrumbCommon owner, object item) {
			if (item == null)
				return null;

			// An item that is already a container is used as is
			var container = item as BreadcrumbItem;
			if (container != null)
				return container;

			container = new BreadcrumbItem();
			container.IsAutoGeneratedContainer = true;
			container.DataContext = item;
			if (owner == null)
				return container;

			container.ApplyContainerStyle(owner);

			DataTemplate template = owner.ItemTemplate;
			if (template == null) {
				DataTemplateSelector templateSelector = owner.ItemTemplateSelector;
				if (templateSelector != null)
					template = templateSelector.SelectTemplate(item, container);
			}

			// Show the item in the header through its template
			container.Header = item;
			if ((template != null) && (!container.IsPropertySet(HeaderedItemsControl.HeaderTemplateProperty)))
				container.HeaderTemplate = template;

			// Pass along the settings of a hierarchical template
			var hierarchicalTemplate = template as HierarchicalDataTemplate;
			if (hierarchicalTemplate == null)
				return container;

			if ((hierarchicalTemplate.ItemsSource != null) && (!container.IsPropertySet(ItemsControl.ItemsSourceProperty)))
				container.SetBinding(ItemsControl.ItemsSourceProperty, hierarchicalTemplate.ItemsSource);
			if ((hierarchicalTemplate.ItemTemplateSelector != null) && (!container.IsPropertySet(ItemsControl.ItemTemplateSelectorProperty)))
				container.ItemTemplateSelector = hierarchicalTemplate.ItemTemplateSelector;
			if ((hierarchicalTemplate.ItemTemplate != null) && (!container.IsPropertySet(ItemsControl.ItemTemplateProperty)))
				container.ItemTemplate = hierarchicalTemplate.ItemTemplate;

			return container;
		}

		/// <summary>
		/// Gets the delimited path of the specified item.
		/// </summary>
		/// <param name="item">The <see cref="BreadcrumbItem"/>.</param>
		/// <returns>The path, or <see langword="null"/> if <paramref name="item"/> is <see langword="null"/>.</returns>
		internal static string GetPath(BreadcrumbItem item) {
			if (item == null)
				return null;

			var parent = item.Parent as BreadcrumbItem;
			if (parent == null)
				return item.PathEntry;
			return string.Concat(GetPath(parent), DelimiterCharacter, item.PathEntry);
		}

		/// <summary>
		/// Gets the chain of containers from the specified root to the specified item.
		/// </summary>
		/// <param name="root">The root <see cref="BreadcrumbItem"/>.</param>
		/// <param name="item">The target <see cref="BreadcrumbItem"/>.</param>
		/// <returns>The containers, or <see langword="null"/> if <paramref name="item"/> does not descend from <paramref name="root"/>.</returns>
		internal static IList GetContainerPath(BreadcrumbItem root, BreadcrumbItem item) {
			if ((root == null) || (item == null))
				return null;

			var containers = new List<object>();
			bool found = false;
			while (item != null) {
				containers.Insert(0, item);
				if (object.ReferenceEquals(item, root)) {
					found = true;
					break;
				}
				item = item.Parent as BreadcrumbItem;
			}

			return found ? containers : null;
		}

		/// <summary>
		/// Gets the chain of containers that matches the specified delimited path.
		/// </summary>
		/// <param name="root">The root <see cref="BreadcrumbItem"/>.</param>
		/// <param name="path">The delimited path.</param>
		/// <returns>The containers, or <see langword="null"/> if the path could not be resolved.</returns>
		internal static IList GetContainersForPath(BreadcrumbItem root, string path) {
			if (string.IsNullOrEmpty(path))
				return null;

			var item = root;
			if (item == null)
				return null;

			string[] entries = path.Split(new char[] { DelimiterCharacter }, StringSplitOptions.RemoveEmptyEntries);
			if ((entries == null) || (entries.Length == 0))
				return null;

			if (string.Compare(item.PathEntry, entries[0], StringComparison.CurrentCultureIgnoreCase) != 0)
				return null;

			var containers = new List<object>(entries.Length);
			containers.Add(item);
			for (int index = 1; index < entries.Length; index++) {
				bool found = false;
				foreach (object child in item.Items) {
					var childItem = child as BreadcrumbItem;
					if ((childItem != null) && (string.Compare(childItem.PathEntry, entries[index], StringComparison.CurrentCultureIgnoreCase) == 0)) {
						containers.Add(childItem);
						item = childItem;
						found = true;
						break;
					}
				}

				if (!found)
					return null;
			}

			return containers;
		}

		/// <summary>
		/// Determines whether the specified property has a value or a local value.
		/// </summary>
		/// <param name="property">The <see cref="DependencyProperty"/> to examine.</param>
		/// <returns><c>true</c> if the property is set; otherwise, <c>false</c>.</returns>
		internal bool IsPropertySet(DependencyProperty property) {
			if (this.GetValue(property) == null)
				return (DependencyProperty.UnsetValue != this.ReadLocalValue(property));
			return true;
		}

		/// <summary>
		/// Measures this element with the specified size, adding its margin.
		/// </summary>
		/// <param name="size">The size without margin.</param>
		private void MeasureWithMargin(Size size) {
			Thickness margin = this.Margin;
			size.Width += margin.Left + margin.Right;
			size.Height += margin.Top + margin.Bottom;
			this.Measure(size);
		}

		/// <summary>
		/// Updates the expanded container to match the expanded item.
		/// </summary>
		private void RefreshExpandedContainer() {
			BreadcrumbItem container = CreateContainer(this, this.ExpandedItem);
			this.SetValue(ExpandedContainerPropertyKey, container);
		}

		/// <summary>
		/// Resets the layout state of this instance and its expanded containers.
		/// </summary>
		internal void ResetLayoutState() {
			this.ConstrainedWidth = double.NaN;
			this.IsMinimized = false;
			this.IsOverflowed = false;
			this.IsWidthConstrained = false;

			var container = this.ExpandedContainer;
			if (container != null)
				container.ResetLayoutState();
		}

		/// <summary>
		/// Notifies the parent <see cref="Breadcrumb"/> of a selection change.
		/// </summary>
		/// <param name="isSelected">Whether this instance is selected.</param>
		private void SetIsSelected(bool isSelected) {
			var breadcrumb = this.ParentBreadcrumb;
			if ((breadcrumb == null) || (breadcrumb.UpdatingSelection))
				return;
			breadcrumb.UpdateSelection(this, isSelected);
		}

		/// <summary>
		/// Sets the <see cref="ContainsSelection"/> property of all ancestor items.
		/// </summary>
		/// <param name="containsSelection">The value to set.</param>
		internal void SetContainsSelection(bool containsSelection) {
			var item = this.ParentBreadcrumbItem;
			while (item != null) {
				item.ContainsSelection = containsSelection;
				item = item.ParentBreadcrumbItem;
			}
		}

		/// <summary>
		/// Updates the tail indexes of the items that follow the selected item.
		/// </summary>
		/// <param name="tailCount">The number of tail items to keep.</param>
		internal void UpdateTailIndexes(int tailCount) {
			var item = this;
			while (item != null) {
				item.ClearValue(TailIndexPropertyKey);
				if (item.IsSelected)
					break;
				item = item.ExpandedContainer;
			}

			int tailIndex = 0;
			while ((item != null) && (item.ExpandedContainer != null)) {
				if (tailCount == 0) {
					// Collapse the remaining items
					item.ExpandedItem = null;
					return;
				}
				tailCount--;
				item = item.ExpandedContainer;
				item.TailIndex = tailIndex++;
			}
		}

		#endregion

		#region Methods (Public/Protected)

		/// <summary>
		/// Gets the last <see cref="BreadcrumbItem"/> in the collection.
		/// </summary>
		/// <returns>A <see cref="BreadcrumbItem"/>.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public BreadcrumbItem GetLastContainer() {
			var item = this.ExpandedContainer;
			if (item != null)
				return item.GetLastContainer();
			return this;
		}

		/// <summary>
		/// Gets the last item in the collection.
		/// </summary>
		/// <returns>An <see cref="object"/>.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public object GetLastItem() {
			var item = this.GetLastContainer();
			if (item != null)
				return item.Data;
			return null;
		}

		/// <summary>
		/// Provides the behavior for the Measure pass of layout. Classes can override this method to define their own Measure pass behavior.
		/// </summary>
		/// <param name="constraint">The size that this object can give to its child objects. Infinity can be specified as a value to indicate that the object will size to whatever content is available.</param>
		/// <returns>The size that this object determines it needs during layout, based on its calculations of child object allotted sizes.</returns>
		protected override Size MeasureOverride(Size constraint) {
			// The idea here is to find out the true size of this element
			Size infinite = new Size(BreadcrumbItem.MaximumMeasureSize, BreadcrumbItem.MaximumMeasureSize);
			Size measured1, measured2;
			if ((!this.IsSelected) || (this.IsInMeasureOverride))
				return base.MeasureOverride(constraint);
			else if (!this.IsLoaded)
			{
				this.RemeasureOnLoad = true;
				return base.MeasureOverride(constraint);
			}

			// Measure with a very large size
			try {
				IsInMeasureOverride = true;
				this.Measure(infinite);
				measured1 = DesiredSizeWithoutMargin;

				// Measure with actual constraint
				this.Measure(constraint);
				measured2 = DesiredSizeWithoutMargin;

				// Compare measured sizes
				if (measured2.Width < measured1.Width) {
					IsWidthConstrained = true;
					this.ConstrainedWidth = double.IsInfinity(constraint.Width) ? double.NaN : constraint.Width;
					this.UpdateLayout();
					this.MeasureWithMargin(constraint);
					measured2 = DesiredSizeWithoutMargin;
				}

				return measured2;
			}
			finally {
				IsInMeasureOverride = false;
			}
		}

		/// <summary>
		/// Raises the NavigateButtonClick event, allowing for customization of the ContextMenu it will display.
		/// </summary>
		/// <param name="e">A <see cref="ContextMenuItemRoutedEventArgs"/> that specifies the event data.</param>
		protected internal virtual void OnNavigateButtonClick(ContextMenuItemRoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the Selected event.
		/// </summary>
		protected virtual void OnSelected() {
			RaiseEvent(new RoutedEventArgs(SelectedEvent, this));
		}

		/// <summary>
		/// Handles the <see cref="Breadcrumb.SelectItem"/> command.
		/// </summary>
		/// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> event data.</param>
		protected virtual void OnSelectItem(ExecutedRoutedEventArgs e) {
			var item = this;
			if (e.Parameter == null) {
				// If selecting this item, make sure it's selected
				IsSelected = true;
				return;
			}
			else {
				// Otherwise, expand to the specified item
				item.ExpandedItem = e.Parameter;
				item = item.ExpandedContainer;
			}

			// Select the expanded container
			if (item != null)
				item.IsSelected = true;
		}

		/// <summary>
		/// Raises the Unselected event.
		/// </summary>
		protected virtual void OnUnselected() {
			RaiseEvent(new RoutedEventArgs(UnselectedEvent, this));
		}

		/// <summary>
		/// Called when the parent of this visual object is changed.
		/// Must be overridden in derived classes in order to provide proper layout pass behavior.
		/// </summary>
		/// <param name="oldParent">The old parent element. May be null to indicate that the element did not have a visual parent previously.</param>
		/// <exception cref="InvalidOperationException">This method has been called on a visual <see cref="Visual"/> that is sealed.</exception>
		protected override void OnVisualParentChanged(DependencyObject oldParent) {
			if ((VisualTreeHelper.GetParent(this) != null) && (this.IsSelected))
				this.SetIsSelected(true);
			base.OnVisualParentChanged(oldParent);
		}

		#endregion

		#region IBreadcrumbCommon Interface Implementation

		/// <summary>
		/// Gets or sets the <see cref="Style"/> that is applied to container elements generated for child items.
		/// </summary>
		Style IBreadcrumbCommon.ItemContainerStyle {
			get { return this.ItemContainerStyle; }
			set { this.ItemContainerStyle = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="StyleSelector"/> that will select a style for the generated container elements to use.
		/// </summary>
		StyleSelector IBreadcrumbCommon.ItemContainerStyleSelector {
			get { return this.ItemContainerStyleSelector; }
			set { this.ItemContainerStyleSelector = value; }
		}

		/// <summary>
		/// Gets or sets the template for children.
		/// </summary>
		DataTemplate IBreadcrumbCommon.ItemTemplate {
			get { return this.ItemTemplate; }
			set { this.ItemTemplate = value; }
		}

		/// <summary>
		/// Gets or sets the custom selector for the <see cref="DataTemplate"/> to be applied.
		/// </summary>
		DataTemplateSelector IBreadcrumbCommon.ItemTemplateSelector {
			get { return this.ItemTemplateSelector; }
			set { this.ItemTemplateSelector = value; }
		}

		#endregion

		#region Event Handlers/Callbacks

		/// <summary>
		/// Occurs whenever a dependency property is changed
		/// </summary>
		/// <param name="dependencyObject">DependencyObject</param>
		/// <param name="args">DependencyPropertyChangedEventArgs</param>
		private static void OnExpandedItemPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args) {
			((BreadcrumbItem)dependencyObject).RefreshExpandedContainer();
		}

		/// <summary>
		/// Occurs whenever a dependency property is changed
		/// </summary>
		/// <param name="dependencyObject">DependencyObject</param>
		/// <param name="args">DependencyPropertyChangedEventArgs</param>
		private static void OnIsSelectedPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args) {
			var instance = (BreadcrumbItem)dependencyObject;
			var newValue = (bool)args.NewValue;
			instance.SetIsSelected(newValue);
			if (newValue) {
				instance.OnSelected();

			}
			else {
				instance.OnUnselected();
			}
		}

		/// <summary>
		/// Occurs whenever a dependency property is changed
		/// </summary>
		/// <param name="dependencyObject">DependencyObject</param>
		/// <param name="args">DependencyPropertyChangedEventArgs</param>
		private static void OnTailIndexPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args) {
			var instance = dependencyObject as BreadcrumbItem;
			if (-1 == (int)args.NewValue)
				instance.IsTailItem = false;
			else instance.IsTailItem = true;

		}

		/// <summary>
		/// Occurs when this object has been loaded, passing along routed event args.
		/// </summary>
		/// <param name="sender">An <see cref="Object"/> that specifies the event sender.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that specifies the event data.</param>
		private void OnLoaded(object sender, RoutedEventArgs e) {
			if (this.RemeasureOnLoad) {
				this.RemeasureOnLoad = false;
				this.InvalidateMeasure();
				this.UpdateLayout();
			}
		}

		/// <summary>
		/// Occurs when the (overridable) <see cref="Breadcrumb.SelectItem"/> command is executed.
		/// </summary>
		/// <param name="sender">An <see cref="Object"/> that specifies the event sender.</param>
		/// <param name="e">The <see cref="ExecutedRoutedEventArgs"/> event data.</param>
		private static void OnSelectItem(object sender, ExecutedRoutedEventArgs e) {
			var item = sender as BreadcrumbItem;
			if (item != null)
				item.OnSelectItem(e);
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// The flags stored in the bit vector.
		/// </summary>
		private enum BitVectorFlags : int {
			IsAutoGeneratedContainer = 1,
			IsInMeasureOverride = 2,
			IsStyleAutoSet = 4,
			RemeasureOnLoad = 8,
		}

		#endregion
	}
}
