namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Specifies the size in which a <see cref="NavigationPane"/> button is displayed.
	/// </summary>
	public enum NavigationPaneVariantSize {
		/// <summary>
		/// The pane button is not displayed.
		/// </summary>
		Collapsed,

		/// <summary>
		/// A small button in the row below the large buttons.
		/// </summary>
		Small,

		/// <summary>
		/// A button of a minimized <see cref="NavigationBar"/>.
		/// </summary>
		Medium,

		/// <summary>
		/// A full-width button.
		/// </summary>
		Large,
	}
}
