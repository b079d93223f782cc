using System.Windows;

namespace NavigationExample {
	/// <summary>
	/// The example application.
	/// </summary>
	public partial class App : Application {
	}
}
