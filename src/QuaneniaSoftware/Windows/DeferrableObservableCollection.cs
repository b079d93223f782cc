using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Represents an observable collection of items.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	public class DeferrableObservableCollection<T> : ObservableCollection<T> {
	}
}
