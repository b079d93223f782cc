namespace QuaneniaSoftware.Windows.Controls.Navigation.Themes {
	using QuaneniaSoftware.Windows.Media;
	using QuaneniaSoftware.Windows.Themes;
	using System;
	using System.Reflection;
	using System.Resources;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Effects;

	/// <summary>
	/// Represents the Aero Normal color-specific resource dictionary for a <see cref="Breadcrumb"/>.
	/// </summary>
	public sealed class BreadcrumbAeroNormalColorDictionary : BreadcrumbCommonDictionary {
		private static BreadcrumbAeroNormalColorDictionary instance;

		/// <summary>
		/// Gets the globally shared resource dictionary instance.
		/// </summary>
		/// <value>The globally shared <see cref="ThemedResourceDictionary"/> instance.</value>
		public static BreadcrumbAeroNormalColorDictionary Instance {
			get {
				if (instance == null) instance = new BreadcrumbAeroNormalColorDictionary();
				return instance;
			}
		}
		#region LocationUri
		/// <summary>
		/// Gets the location of the themed resource dictionary.
		/// </summary>
		/// <value>The <see cref="Uri"/> location of the themed resource dictionary.</value>
		public override Uri LocationUri {
			get { return GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), ".Themes.BreadcrumbAeroNormalColor.xaml"); }
		}
		#endregion

		#region Theme
		/// <summary>
		/// Gets the theme for an associated resource dictionary.
		/// </summary>
		/// <value>The theme for an associated resource dictionary.</value>
		public override string Theme { get { return CommonThemeName.AeroNormalColor.ToString(); } }
		#endregion
	}
}
