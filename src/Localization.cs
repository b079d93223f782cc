using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Provides the localizable strings of the navigation controls.
	/// </summary>
	internal static class Localization {
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>() {
			{ "BreadcrumbButtonBase.AutomationProperties.Name", "Menu" },
			{ "BreadcrumbButtonBase.PopupIndicatorDownArrowGlyphBrush", "Foreground" },
			{ "BreadcrumbButtonBase.PopupIndicatorDownArrowGlyphData", "M 3.5,1 L 7.5,4.5 L 3.5,8 Z" },
			{ "BreadcrumbItemNavigateButton.AutomationProperties.Name", "Show Child Items" },
			{ "BreadcrumbOverflowButton.AutomationProperties.Name", "Show Hidden Items" },
			{ "NavigationBarMinimizedPopupToggleButton.AutomationProperties.Name", "Show Navigation Pane" },
		};

		/// <summary>
		/// Gets the string with the specified key.
		/// </summary>
		/// <param name="key">The key of the string.</param>
		/// <returns>The string, or <see langword="null"/> if the key is unknown.</returns>
		public static string Resolve(string key) {
			string value;
			return strings.TryGetValue(key, out value) ? value : null;
		}
	}
}
