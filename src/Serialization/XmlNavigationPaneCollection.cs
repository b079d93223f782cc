using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Serialization {
	/// <summary>
	/// Represents a collection of XmlNavigationPane instances.
	/// </summary>
	public class XmlNavigationPaneCollection : QuaneniaSoftware.Windows.DeferrableObservableCollection<XmlNavigationPane> {}

}
