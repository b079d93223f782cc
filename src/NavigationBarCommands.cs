using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Provides the commands of a <see cref="NavigationBar"/>.
	/// </summary>
	public static class NavigationBarCommands {
		/// <summary>
		/// Selects the <see cref="NavigationPane"/> given as the command parameter.
		/// </summary>
		public static readonly RoutedUICommand SelectPane = new RoutedUICommand("Select Pane", "SelectPane", typeof(NavigationBarCommands));

		/// <summary>
		/// Shows fewer large pane buttons.
		/// </summary>
		public static readonly RoutedUICommand ShowFewerPanes = new RoutedUICommand("Show Fewer Buttons", "ShowFewerPanes", typeof(NavigationBarCommands));

		/// <summary>
		/// Shows more large pane buttons.
		/// </summary>
		public static readonly RoutedUICommand ShowMorePanes = new RoutedUICommand("Show More Buttons", "ShowMorePanes", typeof(NavigationBarCommands));

		/// <summary>
		/// Shows the options window of the bar.
		/// </summary>
		public static readonly RoutedUICommand ShowOptionsWindow = new RoutedUICommand("Options", "ShowOptionsWindow", typeof(NavigationBarCommands));

		/// <summary>
		/// Shows or hides the <see cref="NavigationPane"/> given as the command parameter.
		/// </summary>
		public static readonly RoutedUICommand TogglePaneVisibility = new RoutedUICommand("Toggle Pane Visibility", "TogglePaneVisibility", typeof(NavigationBarCommands));
	}
}
