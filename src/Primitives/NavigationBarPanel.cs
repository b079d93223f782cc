namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives {
	using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
	using QuaneniaSoftware.Windows.Data;
	using QuaneniaSoftware.Windows.Media;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	#region NavigationBarPanel

	/// <summary>
	/// Represents a panel used by the <see cref="NavigationBar"/> to create the panes.
	/// </summary>
	public class NavigationBarPanel : Panel {
		private Border		borderPaneHeader;		// The header
		private NavigationBarCustomizeButton	customizeButton;		// The customize button
		private static readonly DependencyPropertyKey	largePaneCountPropertyKey	= DependencyProperty.RegisterReadOnly("LargePaneCount", typeof(int), typeof(NavigationBarPanel), new FrameworkPropertyMetadata(0), new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));
		private static readonly DependencyPropertyKey	paneHeightPropertyKey		= DependencyProperty.RegisterReadOnly("PaneHeight", typeof(double), typeof(NavigationBarPanel), new FrameworkPropertyMetadata(0.0), new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));
		private static readonly DependencyPropertyKey	smallPaneCountPropertyKey	= DependencyProperty.RegisterReadOnly("SmallPaneCount", typeof(int), typeof(NavigationBarPanel), new FrameworkPropertyMetadata(0), new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));
		private static readonly DependencyPropertyKey	smallPaneWidthPropertyKey	= DependencyProperty.RegisterReadOnly("SmallPaneWidth", typeof(double), typeof(NavigationBarPanel), new FrameworkPropertyMetadata(0.0), new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));
		
		/// <summary>
		/// Identifies the <see cref="LargePaneCount"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty LargePaneCountProperty = largePaneCountPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="PaneHeight"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PaneHeightProperty = paneHeightPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="SmallPaneCount"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SmallPaneCountProperty = smallPaneCountPropertyKey.DependencyProperty;

		internal static readonly DependencyProperty SmallPaneWidthProperty = smallPaneWidthPropertyKey.DependencyProperty;

		internal double SmallPaneWidth {
			get { return (double)GetValue(SmallPaneWidthProperty); }
			private set { SetValue(smallPaneWidthPropertyKey, value); }
		}

		// ************************************************************************
		// OVERRIDES - LAYOUT
		// ************************************************************************
		#region OVERRIDES - LAYOUT

		#region ArrangeOverride()

		/// <summary>
		/// Arranges the content elements of a <see cref="Panel"/> element.
		/// </summary>
		/// <param name="finalSize">The size that a <see cref="Panel"/> element should use to arrange its child elements.</param>
		/// <returns>The actual size of the element.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			NavigationBar navigationBar = (NavigationBar)VisualTreeHelperExtended.GetAncestor(this, typeof(NavigationBar));
			if (navigationBar != null) {
				// Calculate the allowable height
				int numPaneSlots = Math.Min(navigationBar.MaxLargePaneCount, Math.Max(0, (int)Math.Floor(Math.Min(100000, finalSize.Height) / PaneHeight) - 1)) + 1;
				
				double x = finalSize.Width - SmallPaneCount * SmallPaneWidth;

				if (customizeButton != null) x = x - customizeButton.DesiredSize.Width;

				double curX = x, curY = 0, extraWidth = finalSize.Width - ((customizeButton != null) ? customizeButton.DesiredSize.Width : 0);
				int curIndex = 0;
				NavigationPane navigationPane;
				foreach (UIElement uiElement in InternalChildren) {
					navigationPane = uiElement as NavigationPane;
					if (navigationPane != null) {
						if (navigationPane.Visibility == Visibility.Visible) {
							if (!navigationBar.IsMinimized) {
								if (curIndex < numPaneSlots - 1) {
									// Large pane
									curIndex++;
									navigationPane.Arrange(new Rect(0, curY, finalSize.Width, PaneHeight));
									curY += PaneHeight;
								}
								else if (SmallPaneWidth <= extraWidth) {
									// Small pane
									extraWidth -= SmallPaneWidth;
									navigationPane.Arrange(new Rect(curX, curY, SmallPaneWidth, PaneHeight));
									curX += SmallPaneWidth;
								}
								else {
									// Collapsed pane
									navigationPane.Arrange(new Rect(-100, -100, 0, 0));
								}
							}
							else {
								// Medium pane
								if (curIndex < numPaneSlots - 1) {
									// Only place visible medium panes if there is enough room in the window
									curIndex++;
									navigationPane.Arrange(new Rect(0, curY, finalSize.Width, PaneHeight));
									curY += PaneHeight;
								}
								else {
									// Collapsed pane
									navigationPane.Arrange(new Rect(-100, -100, 0, 0));
								}
							}
						}
					}
				}

				if (borderPaneHeader != null) {
					borderPaneHeader.Arrange(new Rect(0, curY, finalSize.Width, PaneHeight));
				}

				if (customizeButton != null) {
					customizeButton.Arrange(new Rect(finalSize.Width - customizeButton.DesiredSize.Width, curY, customizeButton.DesiredSize.Width, PaneHeight));
				}

				return new Size(finalSize.Width, numPaneSlots * PaneHeight);
			}
			return new Size(0, 0);
		}
		#endregion

		#region GetVisualChild()

		/// <summary>
		/// Gets the <see cref="Visual"/> child at the specified index position.
		/// </summary>
		/// <param name="index">The zero-based index position of the child to retrieve.</param>
		/// <returns>The <see cref="Visual"/> child at the specified index position.</returns>
		protected override Visual GetVisualChild(int index) {
			int headerCount = (borderPaneHeader != null) ? 1 : 0;
			if ((borderPaneHeader != null) && (index == 0)) {
				return borderPaneHeader;
			}
			else if ((index == base.VisualChildrenCount + headerCount) && (customizeButton != null)) {
				return customizeButton;
			}
			else {
				return base.GetVisualChild(index - headerCount);
			}
		}
		#endregion

		#region LogicalChildren

		/// <summary>
		/// Gets an enumerator that can iterate the logical children of the <see cref="NavigationBarPanel"/>.
		/// </summary>
		/// <value>
		/// An <see cref="IEnumerator"/> that can be used to iterate the logical children of the <see cref="NavigationBarPanel"/>.
		/// </value>
		protected override IEnumerator LogicalChildren {
			get {
				IList<object> logicalChildrenList = new List<object>();

				if (borderPaneHeader != null) logicalChildrenList.Add(borderPaneHeader);
				IEnumerator baseEnumerator = base.LogicalChildren;
				if (baseEnumerator != null) {
					baseEnumerator.Reset();
					while (baseEnumerator.MoveNext()) logicalChildrenList.Add(baseEnumerator.Current);
				}
				if (customizeButton != null) logicalChildrenList.Add(customizeButton);
				if (logicalChildrenList.Count > 0) {
					return logicalChildrenList.GetEnumerator();
				}
				return null;
			}
		}
		#endregion

		#region MeasureOverride()

		/// <summary>
		/// When implemented in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="FrameworkElement"/>-derived class.
		/// </summary>
		/// <param name="availableSize">The available size that parent elements can give to the child elements.</param>
		/// <returns>The size that the <see cref="FrameworkElement"/> should have.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			NavigationBar navigationBar = (NavigationBar)VisualTreeHelperExtended.GetAncestor(this, typeof(NavigationBar));
			if (navigationBar != null) {
				if (borderPaneHeader == null) {
					borderPaneHeader = new Border();
					borderPaneHeader.SetResourceReference(Border.BackgroundProperty, NavigationBarCommonDictionary.PaneHeaderBackgroundNormalBrushKey);
					borderPaneHeader.SetResourceReference(Border.BorderBrushProperty, NavigationBarCommonDictionary.BorderBrushKey);
					borderPaneHeader.BorderThickness = new Thickness(0, 1, 0, 0);
					this.AddLogicalChild(borderPaneHeader);
					this.AddVisualChild(borderPaneHeader);
				}

				if (navigationBar.IsCustomizationEnabled) {
					if (customizeButton == null) {
						customizeButton = new NavigationBarCustomizeButton();
						this.AddLogicalChild(customizeButton);
						this.AddVisualChild(customizeButton);
					}
				}
				else {
					if (customizeButton != null) {
						this.RemoveVisualChild(customizeButton);
						this.RemoveLogicalChild(customizeButton);
						customizeButton = null;
					}
				}

				// Get the width to pass for UpdateLayout()
				double layoutMeasureWidth = Math.Min(30000, availableSize.Width);
				double layoutMeasureWidthLarge = Math.Min(20000, availableSize.Width);
				double layoutMeasureWidthSmall = Math.Min(10000, availableSize.Width);

				LargePaneCount = 0;
				SmallPaneCount = 0;
				SmallPaneWidth = 0;
				PaneHeight = 0;

				// Determine largest possible layout width and height
				foreach (UIElement uiElement in InternalChildren) {
					NavigationPane navigationPane = uiElement as NavigationPane;
					if ((navigationPane != null) && (navigationPane.Visibility == Visibility.Visible)) {
						if (!navigationBar.IsMinimized) {
							navigationPane.VariantSize = NavigationPaneVariantSize.Large;
							navigationPane.Measure(new Size(layoutMeasureWidth, double.PositiveInfinity));
							navigationPane.UpdateLayout();
							PaneHeight = Math.Max(PaneHeight, navigationPane.DesiredSize.Height);

							navigationPane.VariantSize = NavigationPaneVariantSize.Small;
							navigationPane.Measure(new Size(layoutMeasureWidthSmall, double.PositiveInfinity));
							navigationPane.UpdateLayout();
							SmallPaneWidth = Math.Max(SmallPaneWidth, navigationPane.DesiredSize.Width);
							PaneHeight = Math.Max(PaneHeight, navigationPane.DesiredSize.Height);
						}
						else {
							navigationPane.VariantSize = NavigationPaneVariantSize.Medium;
							navigationPane.Measure(new Size(layoutMeasureWidthLarge, double.PositiveInfinity));
							navigationPane.UpdateLayout();
							PaneHeight = Math.Max(PaneHeight, navigationPane.DesiredSize.Height);
						}
					}
				}

				borderPaneHeader.Measure(availableSize);

				if (customizeButton != null) {
					customizeButton.Measure(availableSize);
					customizeButton.UpdateLayout();
					PaneHeight = Math.Max(PaneHeight, customizeButton.DesiredSize.Height);
				}

				// Calculate the allowable height
				int numPaneSlots = Math.Min(navigationBar.MaxLargePaneCount, Math.Max(0, (int)Math.Floor(Math.Min(100000, availableSize.Height) / PaneHeight) - 1)) + 1;

				Size sizeLarge = new Size(0, PaneHeight);
				double remainingWidth = availableSize.Width - ((customizeButton != null) ? customizeButton.DesiredSize.Width : 0);
				
				foreach (UIElement uiElement in InternalChildren) {
					NavigationPane navigationPane = uiElement as NavigationPane;
					if (navigationPane != null) {
						if (navigationPane.Visibility != Visibility.Visible) {
							// Hidden pane
							navigationPane.VariantSize = NavigationPaneVariantSize.Collapsed;
						}
						else if (!navigationBar.IsMinimized) {
							// Determine whether or not we can measure any large panes
							if (LargePaneCount < numPaneSlots - 1) {
								// Large pane
								LargePaneCount++;
								navigationPane.VariantSize = NavigationPaneVariantSize.Large;
								navigationPane.Measure(new Size(availableSize.Width, PaneHeight));
								sizeLarge.Width = Math.Max(sizeLarge.Width, navigationPane.DesiredSize.Width);
								sizeLarge.Height += PaneHeight;
							}
							else if (SmallPaneWidth <= remainingWidth) {
								// Small pane
								SmallPaneCount++;
								remainingWidth -= SmallPaneWidth;
								navigationPane.VariantSize = NavigationPaneVariantSize.Small;
								navigationPane.Measure(new Size(SmallPaneWidth, PaneHeight));
							}
							else {
								// Collapsed pane
								navigationPane.VariantSize = NavigationPaneVariantSize.Collapsed;
								navigationPane.Measure(new Size(0, 0));
							}
						}
						else {
							if (LargePaneCount < numPaneSlots - 1) {
								// Medium pane
								LargePaneCount++;
								navigationPane.VariantSize = NavigationPaneVariantSize.Medium;
								navigationPane.Measure(new Size(availableSize.Width, PaneHeight));
								sizeLarge.Width = Math.Max(sizeLarge.Width, navigationPane.DesiredSize.Width);
								sizeLarge.Height += PaneHeight;
							}
							else {
								// Collapsed pane
								navigationPane.VariantSize = NavigationPaneVariantSize.Collapsed;
								navigationPane.Measure(new Size(0, 0));
							}
						}
					}
				}

				sizeLarge.Width = Math.Max(sizeLarge.Width, SmallPaneCount * SmallPaneWidth);
				return sizeLarge;
			}
			return new Size(0, 0);
		}
		#endregion

		#region VisualChildrenCount

		/// <summary>
		/// Gets the number of visual child elements within this element.
		/// </summary>
		/// <value>
		/// The number of visual child elements for this element.
		/// </value>
		protected override int VisualChildrenCount {
			get {
				int headerCount = (borderPaneHeader != null) ? 1 : 0;
				return (headerCount + base.VisualChildrenCount + ((customizeButton != null) ? 1 : 0));
			}
		}
		#endregion
		#endregion

		#region LargePaneCount
		
		/// <summary>
		/// Gets the large pane count for the <see cref="NavigationBarPanel"/>.
		/// </summary>
		/// <value>The large pane count as an <see cref="int"/>.</value>
		public int LargePaneCount {
			get { return (int)GetValue(LargePaneCountProperty); }
			private set { SetValue(largePaneCountPropertyKey, value); }
		}
		#endregion

		#region PaneHeight
		
		/// <summary>
		/// Gets the pane height for the <see cref="NavigationBarPanel"/>.
		/// </summary>
		/// <value>The pane height as an <see cref="double"/>.</value>
		public double PaneHeight {
			get { return (double)GetValue(PaneHeightProperty); }
			private set { SetValue(paneHeightPropertyKey, value); }
		}
		#endregion

		#region SmallPaneCount
		
		/// <summary>
		/// Gets the small pane count for the <see cref="NavigationBarPanel"/>.
		/// </summary>
		/// <value>The small pane count as an <see cref="int"/>.</value>
		public int SmallPaneCount {
			get { return (int)GetValue(SmallPaneCountProperty); }
			private set { SetValue(smallPaneCountPropertyKey, value); }
		}
		#endregion
	}
	#endregion
}
