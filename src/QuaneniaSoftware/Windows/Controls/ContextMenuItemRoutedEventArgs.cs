using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Provides data for routed events that let a handler customize a <see cref="ContextMenu"/> before it is displayed.
	/// </summary>
	public class ContextMenuItemRoutedEventArgs : RoutedEventArgs {
		private ContextMenu item;

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenuItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The <see cref="ContextMenu"/> that will be displayed.</param>
		/// <param name="routedEvent">The routed event identifier for this instance.</param>
		/// <param name="source">An alternate source that will be reported when the event is handled.</param>
		public ContextMenuItemRoutedEventArgs(ContextMenu item, RoutedEvent routedEvent, object source) : base(routedEvent, source) {
			this.item = item;
		}

		/// <summary>
		/// Gets or sets the <see cref="ContextMenu"/> that will be displayed.
		/// </summary>
		/// <value>The <see cref="ContextMenu"/>; <see langword="null"/> or an empty menu displays nothing.</value>
		public ContextMenu Item {
			get { return item; }
			set { item = value; }
		}
	}
}
