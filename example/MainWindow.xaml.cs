using QuaneniaSoftware.Windows.Controls.Navigation.Serialization;
using System.Windows;

namespace NavigationExample {
	/// <summary>
	/// The main window of the example.
	/// </summary>
	public partial class MainWindow : Window {
		private NavigationBarLayoutSerializer serializer = new NavigationBarLayoutSerializer();

		/// <summary>
		/// Initializes a new instance of the <see cref="MainWindow"/> class.
		/// </summary>
		public MainWindow() {
			InitializeComponent();
		}

		/// <summary>
		/// Restores the saved layout of the navigation bar.
		/// </summary>
		private void OnRestoreLayoutClick(object sender, RoutedEventArgs e) {
			if (!string.IsNullOrEmpty(layoutTextBox.Text))
				serializer.LoadFromString(layoutTextBox.Text, navigationBar);
		}

		/// <summary>
		/// Saves the layout of the navigation bar.
		/// </summary>
		private void OnSaveLayoutClick(object sender, RoutedEventArgs e) {
			layoutTextBox.Text = serializer.SaveToString(navigationBar);
		}
	}
}
