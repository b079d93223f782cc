using QuaneniaSoftware.Windows.Controls.Navigation.Primitives;
using QuaneniaSoftware.Windows.Data;
using QuaneniaSoftware.Windows.Media;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Represents an control similar to the Office 2007 navigation controls.
	/// </summary>
	[TemplatePart(Name = "PART_ContentArea", Type = typeof(UIElement))]
	[TemplatePart(Name = "PART_Splitter", Type = typeof(NavigationBarSplitter))]
	[TemplatePart(Name = "PART_PopupContent", Type = typeof(FrameworkElement))]
	[TemplatePart(Name = "PART_PopupResizeGrip", Type = typeof(Thumb))]
	public class NavigationBar : ExpanderBar {

		// Static
		#if CODE_ANALYSIS
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		#endif
		static NavigationBar() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationBar), new FrameworkPropertyMetadata(typeof(NavigationBar)));
			ItemsPanelProperty.OverrideMetadata(typeof(NavigationBar), new FrameworkPropertyMetadata(new ItemsPanelTemplate(new FrameworkElementFactory(typeof(NavigationBarPanel)))));
			CanExpandMultipleProperty.OverrideMetadata(typeof(NavigationBar), new FrameworkPropertyMetadata(false, null, new CoerceValueCallback(CoerceCanExpandMultiple)));

			CommandManager.RegisterClassCommandBinding(typeof(NavigationBar), new CommandBinding(NavigationBarCommands.ShowMorePanes, OnShowMorePanes, OnCanShowMorePanes));
			CommandManager.RegisterClassCommandBinding(typeof(NavigationBar), new CommandBinding(NavigationBarCommands.ShowFewerPanes, OnShowFewerPanes, OnCanShowFewerPanes));
			CommandManager.RegisterClassCommandBinding(typeof(NavigationBar), new CommandBinding(NavigationBarCommands.ShowOptionsWindow, OnShowOptionsWindow));
			CommandManager.RegisterClassCommandBinding(typeof(NavigationBar), new CommandBinding(NavigationBarCommands.TogglePaneVisibility, OnTogglePaneVisibility));
			CommandManager.RegisterClassCommandBinding(typeof(NavigationBar), new CommandBinding(NavigationBarCommands.SelectPane, OnSelectPane));
		}
		private static object CoerceCanExpandMultiple(DependencyObject depObj, object value) {
			return false;
		}

		// Splitter field
		private NavigationBarSplitter splitter;

		// PopupResizeGrip field
		private Thumb popupResizeGrip;

		// PopupContentConstant field
		private const string PART_PopupContent = "PART_PopupContent";

		// PopupResizeGripConstant field
		private const string PART_PopupResizeGrip = "PART_PopupResizeGrip";

		// ContentAreaConstant field
		private const string PART_ContentArea = "PART_ContentArea";

		// SplitterConstant field
		private const string PART_Splitter = "PART_Splitter";

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public NavigationBar() {
			ItemContainerGenerator.StatusChanged += new EventHandler(this.OnSelectedContainerGeneratorStatusChanged);

			this.CoerceValue(HeaderFontSizeProperty);   // Force the binding to update if it's an auto-size property
		}

		/// <summary>
		/// Updates <see cref="HeaderFontSize"/> when the font size changes.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);
			if (e.Property == Control.FontSizeProperty)
				this.CoerceValue(HeaderFontSizeProperty);   // Force the binding to update if it's an auto-size property
		}

		/// <summary>
		/// Gets or sets whether the panes are visible.
		/// </summary>
		/// <remarks>When this property is false, only the active pane headers will show.</remarks>
		public bool ArePanesVisible {
			get { return (bool)GetValue(ArePanesVisibleProperty); }
			set { SetValue(ArePanesVisibleProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="ArePanesVisible"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="ArePanesVisible"/> dependency property.</returns>
		public static readonly DependencyProperty ArePanesVisibleProperty =
			DependencyProperty.Register("ArePanesVisible", typeof(bool), typeof(NavigationBar),
			new FrameworkPropertyMetadata(true));

		private UIElement ContentArea {
			get {
				return (UIElement)GetTemplateChild(PART_ContentArea);
			}
		}

		// MaxPopupHeightProperty property
		private static readonly DependencyPropertyKey MaxPopupHeightPropertyKey = DependencyProperty.RegisterReadOnly("MaxPopupHeight", typeof(double), typeof(NavigationBar), new FrameworkPropertyMetadata(double.NaN), ValidationHelper.ValidateDoubleIsPositiveOrNaN);
		/// <summary>
		/// Identifies the <see cref="ContentWidth"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="ContentWidth"/> dependency property.</returns>
		public static readonly DependencyProperty ContentWidthProperty =
			DependencyProperty.Register("ContentWidth", typeof(double), typeof(NavigationBar), 
			new FrameworkPropertyMetadata(Double.NaN, FrameworkPropertyMetadataOptions.AffectsMeasure), ValidationHelper.ValidateDoubleIsPositiveOrNaN);

		/// <summary>
		/// Gets or sets the width used for measuring and arranging the container. 
		/// </summary>
		/// <returns>The default is <see cref="F:System.Double.NaN"/>.</returns>
		public double ContentWidth {
			get { return (double)GetValue(ContentWidthProperty); }
			set { SetValue(ContentWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the font size used for the pane headers.
		/// </summary>
		/// <remarks>When this property is <see cref="F:System.Double.NaN"/>, a size 40% larger than the control font size is used.</remarks>
		public double HeaderFontSize {
			get { return (double)GetValue(HeaderFontSizeProperty); }
			set { SetValue(HeaderFontSizeProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="HeaderFontSize"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="HeaderFontSize"/> dependency property.</returns>
		public static readonly DependencyProperty HeaderFontSizeProperty =
			DependencyProperty.Register("HeaderFontSize", typeof(double), typeof(NavigationBar),
			new FrameworkPropertyMetadata(Double.NaN, null, CoerceHeaderFontSize), ValidationHelper.ValidateDoubleIsPositiveOrNaN);

		private static object CoerceHeaderFontSize(DependencyObject depObj, object value) {
			NavigationBar owner = (NavigationBar)depObj;

			// If no value was provided, use a size 40% larger than the control font size
			if (Double.IsNaN((double)value))
				return owner.FontSize * 1.4;

			// Return the original value
			return value;
		}

		/// <summary>
		/// Occurs when the customize button is clicked, allowing for customization of the ContextMenu it will display.
		/// </summary>
		[Description("Occurs when the customize button is clicked, allowing for customization of the ContextMenu it will display.")]
		public event EventHandler<ContextMenuItemRoutedEventArgs> CustomizeButtonClick {
			add { AddHandler(CustomizeButtonClickEvent, value); }
			remove { RemoveHandler(CustomizeButtonClickEvent, value); }
		}

		/// <summary>
		/// Identifies the CustomizeButtonClick routed event.
		/// </summary>
		public static readonly RoutedEvent CustomizeButtonClickEvent =
			EventManager.RegisterRoutedEvent("CustomizeButtonClick", RoutingStrategy.Bubble,
			typeof(EventHandler<ContextMenuItemRoutedEventArgs>), typeof(NavigationBar));

		/// <summary>
		/// Gets or sets whether a customize button is displayed in the bottom-right corner.
		/// </summary>
		public bool IsCustomizationEnabled {
			get { return (bool)GetValue(IsCustomizationEnabledProperty); }
			set { SetValue(IsCustomizationEnabledProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="IsCustomizationEnabled"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="IsCustomizationEnabled"/> dependency property.</returns>
		public static readonly DependencyProperty IsCustomizationEnabledProperty =
			DependencyProperty.Register("IsCustomizationEnabled", typeof(bool), typeof(NavigationBar),
			new FrameworkPropertyMetadata(true,	OnIsCustomizationEnabledChanged));
		private static void OnIsCustomizationEnabledChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) {
			NavigationBar owner = (NavigationBar)depObj;
			NavigationBarPanel panel = (NavigationBarPanel)VisualTreeHelperExtended.GetFirstDescendant(owner, typeof(NavigationBarPanel));
			if (panel != null) {
				panel.InvalidateMeasure();
				panel.InvalidateArrange();
			}
		}

		/// <summary>
		/// Gets or sets whether the control can be minimized.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Minimizable")]
		public bool IsMinimizable {
			get { return (bool)GetValue(IsMinimizableProperty); }
			set { SetValue(IsMinimizableProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="IsMinimizable"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="IsMinimizable"/> dependency property.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Minimizable")]
		public static readonly DependencyProperty IsMinimizableProperty =
			DependencyProperty.Register("IsMinimizable", typeof(bool), typeof(NavigationBar),
			new FrameworkPropertyMetadata(true, OnIsMinimizableChanged));
		private static void OnIsMinimizableChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) {
			NavigationBar owner = (NavigationBar)depObj;
			if (!owner.IsMinimizable && owner.IsMinimized)
				owner.IsMinimized = false;
		}

		/// <summary>
		/// Gets or sets whether the control is minimized.
		/// </summary>
		public bool IsMinimized {
			get { return (bool)GetValue(IsMinimizedProperty); }
			set { SetValue(IsMinimizedProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="IsMinimized"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="IsMinimized"/> dependency property.</returns>
		public static readonly DependencyProperty IsMinimizedProperty =
			DependencyProperty.Register("IsMinimized", typeof(bool), typeof(NavigationBar),
			new FrameworkPropertyMetadata(false, OnIsMinimizedChanged));
		private static void OnIsMinimizedChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) {
			NavigationBar owner = (NavigationBar)depObj;

			// Force desired width of splitters to be auto
			Grid parent = owner.Parent as Grid;
			if (parent == null) {
				UserControl parentUserControl = owner.Parent as UserControl;
				if (parentUserControl != null)
					parent = parentUserControl.Parent as Grid;
			}
			if (parent != null) {
				int columnIndex = Grid.GetColumn(owner);
				if ((columnIndex >= 0) && (columnIndex < parent.ColumnDefinitions.Count))
					parent.ColumnDefinitions[columnIndex].Width = GridLength.Auto;

				int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
				for (int index = 0; index < childrenCount; index++) {
	                GridSplitter splitter = VisualTreeHelper.GetChild(parent, index) as GridSplitter;
					if ((splitter != null) && (splitter.ResizeDirection == GridResizeDirection.Columns)) {
						if (Grid.GetColumn(splitter) == columnIndex - 1) {
							switch (splitter.ResizeBehavior) {
								case GridResizeBehavior.CurrentAndNext:
								case GridResizeBehavior.PreviousAndNext:
									splitter.Visibility = (owner.IsMinimized ? Visibility.Hidden : Visibility.Visible);
									break;
							}
						}
						else if (Grid.GetColumn(splitter) == columnIndex) {
							switch (splitter.ResizeBehavior) {
								case GridResizeBehavior.CurrentAndNext:
								case GridResizeBehavior.PreviousAndCurrent:
									splitter.Visibility = (owner.IsMinimized ? Visibility.Hidden : Visibility.Visible);
									break;
							}
						}
						else if (Grid.GetColumn(splitter) == columnIndex + 1) {
							if (splitter.ResizeBehavior == GridResizeBehavior.PreviousAndCurrent || splitter.ResizeBehavior == GridResizeBehavior.PreviousAndNext)
								splitter.Visibility = (owner.IsMinimized ? Visibility.Hidden : Visibility.Visible);
						}
					}
				}
			}

			if (owner.IsMinimized)
				owner.OnMinimized(new RoutedEventArgs(MinimizedEvent, owner));
			else {
				// The popup only shows while minimized
				owner.IsPopupOpen = false;
				owner.OnExpanded(new RoutedEventArgs(ExpandedEvent, owner));
			}
		}

		/// <summary>
		/// Occurs when the <see cref="IsMinimized"/> property changes to true.
		/// </summary>
		[Description("Occurs when the IsMinimized property changes to true.")]
		public event RoutedEventHandler Minimized {
			add { AddHandler(MinimizedEvent, value); }
			remove { RemoveHandler(MinimizedEvent, value); }
		}
		/// <summary>
		/// Identifies the Minimized routed event.
		/// </summary>
		public static readonly RoutedEvent MinimizedEvent =
			EventManager.RegisterRoutedEvent("Minimized", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NavigationBar));

		/// <summary>
		/// Occurs when the <see cref="IsMinimized"/> property changes to false.
		/// </summary>
		[Description("Occurs when the IsMinimized property changes to false.")]
		public event RoutedEventHandler Expanded {
			add { AddHandler(ExpandedEvent, value); }
			remove { RemoveHandler(ExpandedEvent, value); }
		}
		/// <summary>
		/// Identifies the Expanded routed event.
		/// </summary>
		public static readonly RoutedEvent ExpandedEvent =
			EventManager.RegisterRoutedEvent("Expanded", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NavigationBar));

		/// <summary>
		/// Gets or sets whether the pane popup is open.
		/// </summary>
		public bool IsPopupOpen {
			get { return (bool)GetValue(IsPopupOpenProperty); }
			set { SetValue(IsPopupOpenProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="IsPopupOpen"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="IsPopupOpen"/> dependency property.</returns>
		public static readonly DependencyProperty IsPopupOpenProperty =
			DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(NavigationBar),
			new FrameworkPropertyMetadata(false, OnIsPopupOpenChanged));
		private static void OnIsPopupOpenChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) {
			NavigationBar owner = (NavigationBar)depObj;
			if (owner.IsPopupOpen)
				owner.OnPopupOpened(new RoutedEventArgs(PopupOpenedEvent, owner));
			else
				owner.OnPopupClosed(new RoutedEventArgs(PopupClosedEvent, owner));
		}

		/// <summary>
		/// Occurs when the <see cref="IsPopupOpen"/> property changes to true.
		/// </summary>
		[Description("Occurs when the IsPopupOpen property changes to true.")]
		public event RoutedEventHandler PopupOpened {
			add { AddHandler(PopupOpenedEvent, value); }
			remove { RemoveHandler(PopupOpenedEvent, value); }
		}
		/// <summary>
		/// Identifies the PopupOpened routed event.
		/// </summary>
		public static readonly RoutedEvent PopupOpenedEvent =
			EventManager.RegisterRoutedEvent("PopupOpened", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NavigationBar));

		/// <summary>
		/// Occurs when the <see cref="IsPopupOpen"/> property changes to false.
		/// </summary>
		[Description("Occurs when the IsPopupOpen property changes to false.")]
		public event RoutedEventHandler PopupClosed {
			add { AddHandler(PopupClosedEvent, value); }
			remove { RemoveHandler(PopupClosedEvent, value); }
		}
		/// <summary>
		/// Identifies the PopupClosed routed event.
		/// </summary>
		public static readonly RoutedEvent PopupClosedEvent =
			EventManager.RegisterRoutedEvent("PopupClosed", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler), typeof(NavigationBar));

		/// <summary>
		/// Gets or sets the maximum number of panes to use the 'large pane' layout.
		/// </summary>
		public int MaxLargePaneCount {
			get { return (int)GetValue(MaxLargePaneCountProperty); }
			set { SetValue(MaxLargePaneCountProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="MaxLargePaneCount"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="MaxLargePaneCount"/> dependency property.</returns>
		public static readonly DependencyProperty MaxLargePaneCountProperty =
			DependencyProperty.Register("MaxLargePaneCount", typeof(int), typeof(NavigationBar), 
			new FrameworkPropertyMetadata(5, OnMaxLargePaneCountChanged), ValidationHelper.ValidateDoubleIsPositive);
		private static void OnMaxLargePaneCountChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) {
			NavigationBar owner = (NavigationBar)depObj;
			NavigationBarPanel panel = (NavigationBarPanel)VisualTreeHelperExtended.GetFirstDescendant(owner, typeof(NavigationBarPanel));
			if (panel != null) {
				panel.InvalidateMeasure();
				panel.InvalidateArrange();
			}
		}

		/// <summary>
		/// Gets the maximum desired height of the popup control.
		/// </summary>
		public double MaxPopupHeight {
			get { return (double)GetValue(MaxPopupHeightProperty); }
			private set { SetValue(MaxPopupHeightPropertyKey, value); }
		}
		/// <summary>
		/// Identifies the <see cref="MaxPopupHeight"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="MaxPopupHeight"/> dependency property.</returns>
		public static readonly DependencyProperty MaxPopupHeightProperty =
			MaxPopupHeightPropertyKey.DependencyProperty;

		/// <summary>
		/// Gets or sets whether the control shows minimizes to the left (when docked).
		/// </summary>
		public bool MinimizesLeft {
			get { return (bool)GetValue(MinimizesLeftProperty); }
			set { SetValue(MinimizesLeftProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="MinimizesLeft"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="MinimizesLeft"/> dependency property.</returns>
		public static readonly DependencyProperty MinimizesLeftProperty =
			DependencyProperty.Register("MinimizesLeft", typeof(bool), typeof(NavigationBar),
			new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Gets or sets the resize mode for the popup.
		/// </summary>
		public ControlResizeMode PopupResizeMode {
			get { return (ControlResizeMode)GetValue(PopupResizeModeProperty); }
			set { SetValue(PopupResizeModeProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="PopupResizeMode"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="PopupResizeMode"/> dependency property.</returns>
		public static readonly DependencyProperty PopupResizeModeProperty =
			DependencyProperty.Register("PopupResizeMode", typeof(ControlResizeMode), typeof(NavigationBar),
			new FrameworkPropertyMetadata(ControlResizeMode.Both));

		// SelectedPaneProperty property
		private static readonly DependencyPropertyKey SelectedPanePropertyKey = DependencyProperty.RegisterReadOnly("SelectedPane", typeof(NavigationPane), typeof(NavigationBar), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

		/// <summary>
		/// Gets the current pane.
		/// </summary>
		public NavigationPane SelectedPane {
			get { return (NavigationPane)GetValue(SelectedPaneProperty); }
			private set { SetValue(SelectedPanePropertyKey, value); }
		}

		/// <summary>
		/// Identifies the <see cref="SelectedPane"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="SelectedPane"/> dependency property.</returns>
		public static readonly DependencyProperty SelectedPaneProperty =
			SelectedPanePropertyKey.DependencyProperty;

		/// <summary>
		/// Gets or sets the title shown in the automation framework.
		/// </summary>
		/// <value>The default is an empty string.</value>
		[Localizability(LocalizationCategory.Title)]
		public string Title {
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}
		/// <summary>
		/// Identifies the <see cref="Title"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="Title"/> dependency property.</returns>
		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register("Title", typeof(string), typeof(NavigationBar),
			new FrameworkPropertyMetadata("", null));

		/// <summary>
		/// Creates or identifies the element that is used to display the given item.
		/// </summary>
		/// <returns>
		/// A <see cref="NavigationPane"/>.
		/// </returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new NavigationPane();
		}

		/// <summary>
		/// Returns a value that indicates whether the specified item is (or is eligible to be) its own container.
		/// </summary>
		/// <returns>
		/// true if the item is a <see cref="NavigationPane"/>; otherwise, false.
		/// </returns>
		/// <param name="item">The item to check. </param>
		/// <remarks>The <b>OnIsItemItsOwnContainerOverride</b> method is called on every item in the <see cref="ItemsControl.Items"/>. It allows only those items that are Panes to be their own containers.</remarks>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is NavigationPane);
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>	
		public override void OnApplyTemplate() {
			// Remember the selected item
			object selectedItem = this.SelectedItem;

			base.OnApplyTemplate();

			// Restore the selected item
			if (Items.Contains(selectedItem))
				SelectedItem = selectedItem;

			if (this.popupResizeGrip != null)
				popupResizeGrip.DragDelta -= new DragDeltaEventHandler(OnPopupResizeGripDragDelta);
			this.popupResizeGrip = GetTemplateChild(PART_PopupResizeGrip) as Thumb;
			if (this.popupResizeGrip != null)
				popupResizeGrip.DragDelta += new DragDeltaEventHandler(OnPopupResizeGripDragDelta);

			if (this.splitter != null) {
				splitter.DragDelta -= new DragDeltaEventHandler(OnSplitterDragDelta);
			}
			this.splitter = Splitter;
			if (this.splitter == null)
				return;
			splitter.DragDelta += new DragDeltaEventHandler(OnSplitterDragDelta);
		}

		/// <summary>
		/// Initializes the selection from the panes, unless a pane is already selected, as one restored from a layout.
		/// </summary>
		protected override void InitializeSelection() {
			if (SelectedIndex == -1)
				base.InitializeSelection();
		}

		/// <summary>
		/// Raises the <see cref="NavigationBar.CustomizeButtonClickEvent"/> routed event.
		/// </summary>
		/// <param name="e">A <see cref="ContextMenuItemRoutedEventArgs"/> that contains the event data. </param>
		protected internal virtual void OnCustomizeButtonClick(ContextMenuItemRoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the <see cref="Expanded"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.RoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnExpanded(RoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the <see cref="Minimized"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.RoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnMinimized(RoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the <see cref="NavigationBar.PopupClosedEvent"/> routed event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.RoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnPopupClosed(RoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Raises the <see cref="NavigationBar.PopupOpenedEvent"/> routed event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.RoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnPopupOpened(RoutedEventArgs e) {
			RaiseEvent(e);
		}

		/// <summary>
		/// Receives notification of a left mouse button down event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains information about the event.</param>
		protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
			// Close the popup if the user clicks outside the pane
			if ((!e.Handled) && (IsPopupOpen)) {
				UIElement contentArea = ContentArea;
				if (contentArea != null) {
					Rect relativeRect = new Rect(new Point(0, 0), contentArea.RenderSize);
					if (!relativeRect.Contains(e.GetPosition(contentArea))) {
						IsPopupOpen = false;
						e.Handled = true;
					}
				}
			}
			
			base.OnPreviewMouseDown(e);
		}

		/// <summary>
		/// Called when the <see cref="Selector.SelectedItem"/> changes.
		/// </summary>
		/// <param name="e">A <see cref="SelectionChangedEventArgs"/> that contains the event data.</param>
		protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
			NavigationPane targetPane = this.SelectedItem as NavigationPane;
			if ((targetPane == null) && (SelectedIndex != -1))
				targetPane = this.ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as NavigationPane;
			this.SelectedPane = targetPane;
			base.OnSelectionChanged(e);
		}

		/// <summary>
		/// Gets a window that allows for customization of the <see cref="NavigationBar"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		protected virtual Window GetOptionsWindow() {
			AssignDefaultSortOrders();
			return new NavigationBarOptionsWindow(this);
		}
		/// <summary>
		/// Displays a window to allow for customization of the <see cref="NavigationBar"/>.
		/// </summary>
		public virtual void ShowOptionsWindow() {
			Window optionsWindow = GetOptionsWindow();
			if (optionsWindow != null) {
				optionsWindow.Owner = (Window)VisualTreeHelperExtended.GetAncestor(this, typeof(Window));
				optionsWindow.ShowDialog();
			}
		}

		private void OnSelectedContainerGeneratorStatusChanged(object sender, EventArgs e) {
			if (ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
				return;

			var pane = (this.SelectedItem as NavigationPane);
			if (pane != null)
				return;

			if (SelectedIndex == -1)
				return;

			pane = this.ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as NavigationPane;

			if (pane == SelectedPane)
				return;

			SelectedPane = pane;
		}

		/// <summary>
		/// Allows showing fewer large pane buttons while there is one.
		/// </summary>
		private static void OnCanShowFewerPanes(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = (((NavigationBar)sender).LargePaneCount > 0);
		}

		/// <summary>
		/// Allows showing more large pane buttons while a shown pane has a small or no button.
		/// </summary>
		private static void OnCanShowMorePanes(object sender, CanExecuteRoutedEventArgs e) {
			NavigationBar owner = (NavigationBar)sender;
			e.CanExecute = (owner.LargePaneCount < owner.ActivePaneCount);
		}

		/// <summary>
		/// Resizes the popup of a minimized bar as <see cref="PopupResizeMode"/> allows.
		/// </summary>
		private void OnPopupResizeGripDragDelta(object sender, DragDeltaEventArgs e) {
			FrameworkElement popupContent = GetTemplateChild(PART_PopupContent) as FrameworkElement;
			if (popupContent == null)
				return;

			// Resize the width of the content, which the popup shares with the content area
			if ((PopupResizeMode == ControlResizeMode.Horizontal) || (PopupResizeMode == ControlResizeMode.Both)) {
				double width = (Double.IsNaN(ContentWidth) ? popupContent.ActualWidth : ContentWidth);
				ContentWidth = Math.Max(popupContent.MinWidth, width + (MinimizesLeft ? e.HorizontalChange : -e.HorizontalChange));
			}

			// Resize the height of the popup, no taller than the maximum
			if ((PopupResizeMode == ControlResizeMode.Vertical) || (PopupResizeMode == ControlResizeMode.Both))
				popupContent.Height = Math.Max(popupContent.MinHeight, Math.Min(MaxPopupHeight, popupContent.ActualHeight + e.VerticalChange));
		}

		/// <summary>
		/// Selects the pane given as the command parameter by expanding it.
		/// </summary>
		private static void OnSelectPane(object sender, ExecutedRoutedEventArgs e) {
			NavigationPane pane = e.Parameter as NavigationPane;
			if (pane != null)
				pane.IsExpanded = true;
		}

		/// <summary>
		/// Shows one large pane button fewer.
		/// </summary>
		private static void OnShowFewerPanes(object sender, ExecutedRoutedEventArgs e) {
			NavigationBar owner = (NavigationBar)sender;
			owner.MaxLargePaneCount = Math.Max(0, owner.LargePaneCount - 1);
		}

		/// <summary>
		/// Shows one large pane button more.
		/// </summary>
		private static void OnShowMorePanes(object sender, ExecutedRoutedEventArgs e) {
			NavigationBar owner = (NavigationBar)sender;
			owner.MaxLargePaneCount = Math.Min(owner.ActivePaneCount, owner.LargePaneCount + 1);
		}

		/// <summary>
		/// Shows the options window.
		/// </summary>
		private static void OnShowOptionsWindow(object sender, ExecutedRoutedEventArgs e) {
			((NavigationBar)sender).ShowOptionsWindow();
		}

		/// <summary>
		/// Shows or hides the pane given as the command parameter.
		/// </summary>
		private static void OnTogglePaneVisibility(object sender, ExecutedRoutedEventArgs e) {
			NavigationPane pane = e.Parameter as NavigationPane;
			if (pane != null)
				pane.Visibility = (pane.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible);
		}

		private void OnSplitterDragDelta(object sender, DragDeltaEventArgs e) {
			// Verify we have a panel
			NavigationBarPanel panel = Panel;
			if (panel == null)
				return;

			// Check for setting size of large pane list
			if ((e.VerticalChange < 0) && (-e.VerticalChange >= panel.PaneHeight)) {
				int activePaneCount = ActivePaneCount;
				// Ensure that there are additional small panes
				if (LargePaneCount < activePaneCount) {
					UIElement contentArea = ContentArea;
					// Ensure that there is enough room
					if (contentArea != null) {
						int availablePaneCount = (int)(Math.Max(0, contentArea.RenderSize.Height - 16) / panel.PaneHeight);
						if (availablePaneCount > 0) {
							this.MaxLargePaneCount = Math.Min(activePaneCount, MaxLargePaneCount + Math.Min(availablePaneCount, (int)(-e.VerticalChange / panel.PaneHeight)));
							return;
						}
					}
				}
			}
			else if ((MaxLargePaneCount > 0) && (e.VerticalChange > 0) && (e.VerticalChange >= panel.PaneHeight)) {
				this.MaxLargePaneCount = Math.Max(0, MaxLargePaneCount - (int)(e.VerticalChange / panel.PaneHeight));
			}
		}

		/// <summary>
		/// Returns a <see cref="Size"/> that represents the size that is required to arrange content.
		/// </summary>
		/// <returns>
		/// A <see cref="Size"/> that represents the size that is required to arrange content.
		/// </returns>
		/// <param name="arrangeBounds">The size that this element should use to arrange itself and its children.</param>
		protected override Size ArrangeOverride(Size arrangeBounds) {
			// Make sure the width has not exceeded the measured value when minimized
			if (IsMinimized) {
				arrangeBounds.Width = Math.Min(DesiredSize.Width, arrangeBounds.Width);
			}

			Size retVal = base.ArrangeOverride(arrangeBounds);

			if (!IsMinimized) {
				// Store the arranged width
				ContentWidth = retVal.Width;
			}
			else {
				// Handle popup height
				UIElement contentArea = ContentArea;
				NavigationBarPanel panel = Panel;
				if ((contentArea != null) && (panel != null)) {
					Rect contentAreaRelativeRect = contentArea.TransformToAncestor(this).TransformBounds(new Rect(new Point(0, 0), contentArea.RenderSize));
					Rect panelRelativeRect = panel.TransformToAncestor(this).TransformBounds(new Rect(new Point(0, 0), panel.RenderSize));
					MaxPopupHeight = Math.Max(100, Math.Max(contentAreaRelativeRect.Bottom, panelRelativeRect.Bottom) - Math.Min(contentAreaRelativeRect.Top, panelRelativeRect.Top) - panel.PaneHeight);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Measures the children of a <see cref="T:QuaneniaSoftware.Windows.Controls.Navigation.NavigationBar"/> in anticipation of arranging them during the <see cref="M:System.Windows.Controls.ItemsControl.ArrangeOverride(System.Windows.Size)"/> pass.
		/// </summary>
		/// <returns>
		/// The size that the <see cref="T:QuaneniaSoftware.Windows.Controls.Navigation.NavigationBar"/> determines it needs during layout, based on its calculations of children sizes up to the given <paramref name="availableSize"/>.
		/// </returns>
		/// <param name="availableSize">The available size that was given by the layout system.</param>
		/// <filterpriority>1</filterpriority>
		protected override Size MeasureOverride(Size availableSize) {
			Size retVal;

			if (IsMinimized) {
				// Let the control use the original size determination
				retVal = base.MeasureOverride(availableSize);
			}
			else {
				// If a constant width is set, store it now
				if (!Double.IsNaN(ContentWidth))
					availableSize.Width = Math.Min(availableSize.Width, ContentWidth);

				// Let the control use the original height determination
				retVal = base.MeasureOverride(availableSize);

				// If a constant width is set, use it now
				if (!Double.IsNaN(ContentWidth))
					retVal.Width = Math.Min(availableSize.Width, ContentWidth);
			}

			return retVal;
		}

		/// <summary>
		/// Gets the <see cref="NavigationBarPanel"/> that hosts the panes.
		/// </summary>
		private NavigationBarPanel Panel {
			get {
				return (NavigationBarPanel)VisualTreeHelperExtended.GetFirstDescendant(this, typeof(NavigationBarPanel));
			}
		}

		/// <summary>
		/// Gets the <see cref="NavigationBarSplitter"/> used to resize the large pane list.
		/// </summary>
		private NavigationBarSplitter Splitter {
			get {
				return (NavigationBarSplitter)GetTemplateChild(PART_Splitter);
			}
		}

		/// <summary>
		/// Gets how many total panes are showing.
		/// </summary>
		internal int ActivePaneCount {
			get {
				int retVal = 0;
				for (int index = 0; index < Items.Count; index++) {
					NavigationPane pane = this.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
					if (pane != null && (pane.Visibility == Visibility.Visible))
						retVal++;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Gets how many large panes are showing.
		/// </summary>
		internal int LargePaneCount {
			get {
				NavigationBarPanel panel = Panel;
				return (panel != null ? panel.LargePaneCount : 0);
			}
		}

		/// <summary>
		/// Assigns a default sort order to each <see cref="NavigationPane"/> if none has been assigned yet.
		/// </summary>
		private void AssignDefaultSortOrders() {
			NavigationPane pane;
			for (int index = 0; index < Items.Count; index++) {
				pane = this.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
				if ((pane != null) && (pane.DefaultSortOrder != -1))
					return;
			}

			for (int index = 0; index < Items.Count; index++) {
				pane = this.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
				if (pane != null)
					pane.DefaultSortOrder = index;
			}
		}
	}
}
