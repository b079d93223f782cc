using QuaneniaSoftware.Products.Navigation;
using QuaneniaSoftware.Products;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
using QuaneniaSoftware.Windows.Themes;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Represents a bar of stacked <see cref="Expander"/>s.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The contained disposable object is disposed on unload.")]
	public abstract class ExpanderBar : Selector {
		private QuaneniaLicenseToken license;
		private bool initializingSelection;

		/// <summary>
		/// Identifies the <see cref="CanExpandMultiple"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanExpandMultipleProperty = DependencyProperty.Register("CanExpandMultiple", typeof(bool), typeof(ExpanderBar), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnCanExpandMultipleChanged)));

		/// <summary>
		/// Identifies the <see cref="Theme"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ThemeProperty = ThemeManager.ThemeProperty.AddOwner(typeof(ExpanderBar));

		/// <summary>
		/// Static constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ExpanderBar() {
			// Override metadata
			IsTabStopProperty.OverrideMetadata(typeof(ExpanderBar), new FrameworkPropertyMetadata(false));
			ItemsPanelProperty.OverrideMetadata(typeof(ExplorerBar), new FrameworkPropertyMetadata(new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)))));
			FocusableProperty.OverrideMetadata(typeof(ExpanderBar), new FrameworkPropertyMetadata(false));
			SnapsToDevicePixelsProperty.OverrideMetadata(typeof(ExpanderBar), new FrameworkPropertyMetadata(true));

			// Handle the collapsing and expanding of child Expanders
			EventManager.RegisterClassHandler(typeof(ExpanderBar), Expander.CollapsedEvent, new RoutedEventHandler(OnExpanderCollapsed));
			EventManager.RegisterClassHandler(typeof(ExpanderBar), Expander.ExpandedEvent, new RoutedEventHandler(OnExpanderExpanded));

			if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted) new NavigationAssemblyThemedResourceDictionaryRegistrar().Register();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpanderBar"/> class.
		/// </summary>
		protected ExpanderBar() {
			AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(this.OnExpanderBarLoaded));
			AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(this.OnExpanderBarUnloaded));
			ItemContainerGenerator.StatusChanged += new EventHandler(this.OnItemContainerGeneratorStatusChanged);
		}

		/// <summary>
		/// Initializes the selection once the containers of a new template are generated, and ensures the selected <see cref="Expander"/> is expanded, as after the items are replaced.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnItemContainerGeneratorStatusChanged(object sender, EventArgs e) {
			if (ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated) return;

			if (initializingSelection) {
				initializingSelection = false;
				InitializeSelection();
			}
			EnsureSingleExpander();
		}


		/// <summary>
		/// Ensures the selected <see cref="Expander"/> is expanded.
		/// </summary>
		private void EnsureSingleExpander() {
			if (SelectedIndex == -1) return;

			Expander expander = ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as Expander;
			if ((expander != null) && !expander.IsExpanded) expander.IsExpanded = true;
		}

		/// <summary>
		/// Called when the CanExpandMultiple property value changes.
		/// </summary>
		/// <param name="d">The object being changed.</param>
		/// <param name="e">The event data.</param>
		private static void OnCanExpandMultipleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ExpanderBar expanderBar = (ExpanderBar)d;
			// If no longer can expand multiple, collapse all but the first expanded Expander
			if (!expanderBar.CanExpandMultiple) {
				bool foundSelectedExpander = false;
				for (int i = 0; i < expanderBar.Items.Count; i++) {
					Expander expander = expanderBar.ItemContainerGenerator.ContainerFromIndex(i) as Expander;
					if ((expander != null) && expander.IsExpanded) {
						if (!foundSelectedExpander) {
							foundSelectedExpander = true;
						} else {
							expander.IsExpanded = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Occurs when an expander is collapsed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private static void OnExpanderCollapsed(object sender, RoutedEventArgs e) {
			Expander expander = e.OriginalSource as Expander;
			if ((expander == null) || (ItemsControl.ItemsControlFromItemContainer(expander) != sender)) return;

			ExpanderBar expanderBar = (ExpanderBar)sender;
			int index = expanderBar.ItemContainerGenerator.IndexFromContainer(expander);
			if (expanderBar.SelectedIndex == index) {
				expanderBar.UpdateSelectedItem(index);
			}
		}

		/// <summary>
		/// Occurs when an expander is expanded.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private static void OnExpanderExpanded(object sender, RoutedEventArgs e) {
			Expander expander = e.OriginalSource as Expander;
			if ((expander == null) || (ItemsControl.ItemsControlFromItemContainer(expander) != sender)) return;

			ExpanderBar expanderBar = (ExpanderBar)sender;
			int index = expanderBar.ItemContainerGenerator.IndexFromContainer(expander);
			if ((index != -1) && (expanderBar.SelectedIndex != index)) {
				expanderBar.SelectedIndex = index;
			}

			if (!expanderBar.CanExpandMultiple) {
				for (int i = 0; i < expanderBar.Items.Count; i++) {
					Expander existingExpander = expanderBar.ItemContainerGenerator.ContainerFromIndex(i) as Expander;
					if ((existingExpander != null) && existingExpander.IsExpanded && (existingExpander != expander)) existingExpander.IsExpanded = false;
				}
			}
		}

		/// <summary>
		/// Occurs when the ExpanderBar is loaded.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnExpanderBarLoaded(object sender, RoutedEventArgs e) {
			this.license = new NavigationLicenseToken(this);
			EnsureSingleExpander();
		}

		/// <summary>
		/// Occurs when the ExpanderBar is unloaded.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnExpanderBarUnloaded(object sender, RoutedEventArgs e) {
			if (license != null) {
				license.Dispose();
				license = null;
			}
		}

		/// <summary>
		/// Updates the selected item.
		/// </summary>
		/// <param name="index">The index of an item to skip, or <c>-1</c>.</param>
		private void UpdateSelectedItem(int index) {
			int selectedIndex = -1;
			int containerIndex = 0;
			Expander expander;
			while (containerIndex < this.Items.Count) {
				if (containerIndex != index) {
					expander = this.ItemContainerGenerator.ContainerFromIndex(containerIndex) as Expander;
					if ((expander != null) && expander.IsExpanded) {
						selectedIndex = containerIndex;
						break;
					}
				}
				containerIndex++;
			}

			// If only one expander may be open, fall back to the first eligible item
			if ((selectedIndex == -1) && !CanExpandMultiple) {
				if ((this.Items.Count > 0) && (index != 0)) {
					selectedIndex = 0;
				} else if ((this.Items.Count > 1) && (index != 1)) {
					selectedIndex = 1;
				}
			}
			
			this.SelectedIndex = selectedIndex;
		}


		/// <summary>
		/// Gets or sets whether more than one expander can be open simultaneously.
		/// </summary>
		/// <value>A boolean value.</value>
		public bool CanExpandMultiple {
			get { 
				return (bool)GetValue(CanExpandMultipleProperty); }
			set { 
				SetValue(CanExpandMultipleProperty, value); }
		}

		/// <summary>
		/// Returns a value indicating whether the specified object is its own container.
		/// </summary>
		/// <returns>True if the item is an Expander; otherwise, false.</returns>
		/// <param name="item">Determines whether to check if the specified item is (or is eligible to be) its own container.</param>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			if (item is Expander) return true;

			return false;
		}

		/// <summary>
		/// In the simplest, most common case, causes the template to be applied by calling <see cref="FrameworkElement.ApplyTemplate"/>. Deriving classes can override this method to support additional template definition scenarios.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// The selection is initialized from the expanders once they are generated
			initializingSelection = true;
		}

		/// <summary>
		/// Returns class-specific an instance of <see cref="AutomationPeer"/>.  In simple cases, an automation peer returned from this method simply acts as a passthrough for the same subset of virtual methods that <see cref="UIElement"/> implements.  Subclasses can override this method and return a class-specific <see cref="AutomationPeer"/> subclass for extended automation support.
		/// </summary>
		/// <returns>A class-specific <see cref="AutomationPeer"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new ExpanderBarAutomationPeer(this);
		}

		/// <summary>
		/// Raises the <see cref="Selector.SelectionChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
			base.OnSelectionChanged(e);

			EnsureSingleExpander();

			// Show evaluation notes as needed
			if (!IsLoaded) return;
			if ((license == null) || license.IsValid || license.IsUnlicensedProduct) return;
			if (SelectedIndex <= 0) return;

			string sampleNotes = ExpanderBarResources.SampleNotes;
			if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
				sampleNotes += Environment.NewLine + Environment.NewLine + ExpanderBarResources.Copyright;
			MessageBox.Show(
				sampleNotes,
				ExpanderBarResources.EvaluationVersion,
				MessageBoxButton.OK, MessageBoxImage.Information
			);
		}

		/// <summary>
		/// Shows the about window.
		/// </summary>
		public void ShowAboutWindow() {
			if (license != null) license.ShowAboutWindow();
		}


		/// <summary>
		/// Creates or identifies the element that is used to display the given item.
		/// </summary>
		/// <returns>An Expander.</returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new Expander();
		}

		/// <summary>
		/// Initializes the selection, adjusting the selection state appropriately
		/// </summary>
		protected virtual void InitializeSelection() {
			this.UpdateSelectedItem(-1);
		}


		/// <summary>
		/// Gets or sets the theme.
		/// </summary>
		/// <value>A string value.</value>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string Theme {
			get { 
				return (string)GetValue(ThemeProperty); }
			set { 
				SetValue(ThemeProperty, value); }
		}
	}
}
