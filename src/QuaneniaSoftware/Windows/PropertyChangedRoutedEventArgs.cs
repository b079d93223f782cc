using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for routed events that report the change of a property value.
	/// </summary>
	/// <typeparam name="T">The type of the property value.</typeparam>
	public class PropertyChangedRoutedEventArgs<T> : RoutedEventArgs {
		private T oldValue;
		private T newValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyChangedRoutedEventArgs{T}"/> class.
		/// </summary>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		public PropertyChangedRoutedEventArgs(T oldValue, T newValue) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyChangedRoutedEventArgs{T}"/> class.
		/// </summary>
		/// <param name="routedEvent">The event token associated with these event parameters.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>
		/// Gets the old property value.
		/// </summary>
		public T OldValue {
			get { return oldValue; }
		}

		/// <summary>
		/// Gets the new property value.
		/// </summary>
		public T NewValue {
			get { return newValue; }
		}
	}
}
