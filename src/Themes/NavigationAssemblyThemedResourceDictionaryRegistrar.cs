namespace QuaneniaSoftware.Windows.Controls.Navigation.Themes {
	using QuaneniaSoftware.Windows.Themes;

	/// <summary>
	/// Registers the themed resource dictionaries of this assembly with the <see cref="ThemeManager"/>.
	/// </summary>
	public class NavigationAssemblyThemedResourceDictionaryRegistrar {

		/// <summary>
		/// Registers the themed resource dictionaries of the <see cref="Breadcrumb"/>.
		/// </summary>
		public void Register() {
			ThemeManager.RegisterThemedResourceDictionary(BreadcrumbClassicDictionary.Instance);
			ThemeManager.RegisterThemedResourceDictionary(BreadcrumbLunaMetallicDictionary.Instance);
			ThemeManager.RegisterThemedResourceDictionary(BreadcrumbLunaHomesteadDictionary.Instance);
			ThemeManager.RegisterThemedResourceDictionary(BreadcrumbAeroNormalColorDictionary.Instance);
		}
	}
}
