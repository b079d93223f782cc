using QuaneniaSoftware.Windows;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Provides arguments for events of properties whose values are <see cref="BreadcrumbItem"/>s.
	/// </summary>
	public class BreadcrumbItemPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<BreadcrumbItem> {
		/// <summary>
		/// Initializes a new instance of the <see cref="BreadcrumbItemPropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="oldValue">The old property value</param>
		/// <param name="newValue">The new property value</param>
		public BreadcrumbItemPropertyChangedRoutedEventArgs(BreadcrumbItem oldValue, BreadcrumbItem newValue) : base(oldValue, newValue) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="BreadcrumbItemPropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The event token associated with these event parameters.</param>
		/// <param name="oldValue">The old property value</param>
		/// <param name="newValue">The new property value</param>
		public BreadcrumbItemPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, BreadcrumbItem oldValue, BreadcrumbItem newValue) : base(routedEvent, oldValue, newValue) {}
	}
}
