namespace QuaneniaSoftware.Products.Navigation {
	/// <summary>
	/// Identifies the string resources of the navigation controls.
	/// </summary>
	public enum SRName {
		/// <summary>
		/// The automation name of the customize button.
		/// </summary>
		UINavigationBarCustomizeButtonAutomationName,

		/// <summary>
		/// The text of the options menu item; <c>{0}</c> is the title of the bar.
		/// </summary>
		UINavigationBarCustomizeMenuItemOptionsText,

		/// <summary>
		/// The text of the menu item that lists the panes to show or hide.
		/// </summary>
		UINavigationBarCustomizeMenuItemAddRemoveButtonsText,
	}

	/// <summary>
	/// Provides the string resources of the navigation controls.
	/// </summary>
	internal static class SR {
		/// <summary>
		/// Gets the specified string resource.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <returns>The string resource.</returns>
		public static string GetString(SRName name) {
			switch (name) {
				case SRName.UINavigationBarCustomizeButtonAutomationName:
					return "Configure Buttons";
				case SRName.UINavigationBarCustomizeMenuItemOptionsText:
					return "{0} Options...";
				default:
					return "Add or Remove Buttons";
			}
		}
	}
}
