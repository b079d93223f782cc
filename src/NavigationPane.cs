using QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Represents a pane of a <see cref="NavigationBar"/>: a button that selects it, and the content the bar shows while it is selected.
	/// </summary>
	public class NavigationPane : Expander {

		// VariantSizeProperty property
		private static readonly DependencyPropertyKey VariantSizePropertyKey = DependencyProperty.RegisterReadOnly("VariantSize", typeof(NavigationPaneVariantSize), typeof(NavigationPane),
			new FrameworkPropertyMetadata(NavigationPaneVariantSize.Large, FrameworkPropertyMetadataOptions.AffectsMeasure));

		/// <summary>
		/// Identifies the <see cref="VariantSize"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="VariantSize"/> dependency property.</returns>
		public static readonly DependencyProperty VariantSizeProperty = VariantSizePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="DefaultSortOrder"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="DefaultSortOrder"/> dependency property.</returns>
		public static readonly DependencyProperty DefaultSortOrderProperty =
			DependencyProperty.Register("DefaultSortOrder", typeof(int), typeof(NavigationPane),
			new FrameworkPropertyMetadata(-1));

		/// <summary>
		/// Identifies the <see cref="ImageSourceLarge"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="ImageSourceLarge"/> dependency property.</returns>
		public static readonly DependencyProperty ImageSourceLargeProperty =
			DependencyProperty.Register("ImageSourceLarge", typeof(ImageSource), typeof(NavigationPane),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="ImageSourceSmall"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="ImageSourceSmall"/> dependency property.</returns>
		public static readonly DependencyProperty ImageSourceSmallProperty =
			DependencyProperty.Register("ImageSourceSmall", typeof(ImageSource), typeof(NavigationPane),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="Title"/> dependency property.
		/// </summary>
		/// <returns>The identifier for the <see cref="Title"/> dependency property.</returns>
		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register("Title", typeof(string), typeof(NavigationPane),
			new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsMeasure));

		/// <summary>
		/// Initializes the <see cref="NavigationPane"/> class.
		/// </summary>
		static NavigationPane() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationPane), new FrameworkPropertyMetadata(typeof(NavigationPane)));
		}

		/// <summary>
		/// Gets or sets the position of the pane in the default order, or -1 until the bar assigns one.
		/// </summary>
		public int DefaultSortOrder {
			get { return (int)GetValue(DefaultSortOrderProperty); }
			set { SetValue(DefaultSortOrderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image shown on the large and medium pane buttons.
		/// </summary>
		public ImageSource ImageSourceLarge {
			get { return (ImageSource)GetValue(ImageSourceLargeProperty); }
			set { SetValue(ImageSourceLargeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image shown on the small pane button and in menus.
		/// </summary>
		public ImageSource ImageSourceSmall {
			get { return (ImageSource)GetValue(ImageSourceSmallProperty); }
			set { SetValue(ImageSourceSmallProperty, value); }
		}

		/// <summary>
		/// Gets or sets the title shown on the pane button and in the bar header.
		/// </summary>
		[Localizability(LocalizationCategory.Title)]
		public string Title {
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>
		/// Gets the size in which the pane button is displayed.
		/// </summary>
		public NavigationPaneVariantSize VariantSize {
			get { return (NavigationPaneVariantSize)GetValue(VariantSizeProperty); }
			internal set { SetValue(VariantSizePropertyKey, value); }
		}

		/// <summary>
		/// Returns a <see cref="NavigationPaneAutomationPeer"/> for use by the UI automation infrastructure.
		/// </summary>
		/// <returns>A <see cref="NavigationPaneAutomationPeer"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new NavigationPaneAutomationPeer(this);
		}
	}
}
