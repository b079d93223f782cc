namespace QuaneniaSoftware.Windows.Controls.Navigation.Themes {
	using QuaneniaSoftware.Windows.Controls.Navigation;
	using System.Windows;

	/// <summary>
	/// Represents the common resource dictionary for a <see cref="Breadcrumb"/>.
	/// </summary>
	public abstract class BreadcrumbCommonDictionary : BreadcrumbBaseDictionary {
		static private ComponentResourceKey dropDownArrowGeometryKey;
		static private ComponentResourceKey themeColorKey;
		static private ComponentResourceKey comboBoxStyleKey;
		static private ComponentResourceKey editingButtonStyleKey;

		/// <summary>
		/// Gets the key to the drop down arrow <see cref="System.Windows.Media.Geometry"/>.
		/// </summary>
		public static ResourceKey DropDownArrowGeometryKey {
			get {
				if (dropDownArrowGeometryKey == null) dropDownArrowGeometryKey = new ComponentResourceKey(typeof(Breadcrumb), "DropDownArrow_Geometry");
				return dropDownArrowGeometryKey;
			}
		}

		/// <summary>
		/// Gets the key for a theme color.
		/// </summary>
		/// <remarks>
		/// The actual type of the value returned for this resource will depend on the actual theme.
		/// </remarks>
		public static ResourceKey ThemeColorKey {
			get {
				if (themeColorKey == null) themeColorKey = new ComponentResourceKey(typeof(Breadcrumb), "ThemeColor");
				return themeColorKey;
			}
		}

		/// <summary>
		/// Gets the key to the node combo box style.
		/// </summary>
		public static ResourceKey ComboBoxStyleKey {
			get {
				if (comboBoxStyleKey == null) comboBoxStyleKey = new ComponentResourceKey(typeof(Breadcrumb), "ComboBoxStyle");
				return comboBoxStyleKey;
			}
		}

		/// <summary>
		/// Gets the key to the editing button style.
		/// </summary>
		public static ResourceKey EditingButtonStyleKey {
			get {
				if (editingButtonStyleKey == null) editingButtonStyleKey = new ComponentResourceKey(typeof(Breadcrumb), "EditingButtonStyle");
				return editingButtonStyleKey;
			}
		}
	}
}
