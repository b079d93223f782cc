using System.Windows;

namespace QuaneniaSoftware.Windows.Input {
	/// <summary>
	/// Provides data for routed events that can be cancelled.
	/// </summary>
	public class CancelRoutedEventArgs : RoutedEventArgs {
		private bool cancel;

		/// <summary>
		/// Gets or sets whether the event should be cancelled.
		/// </summary>
		/// <value><c>true</c> if the event should be cancelled; otherwise, <c>false</c>.</value>
		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}
	}
}
