namespace QuaneniaSoftware.Windows.Controls.Navigation.Themes {
	using QuaneniaSoftware.Windows.Controls.Navigation;
	using System.Windows;

	/// <summary>
	/// Provides the resource keys of a <see cref="NavigationBar"/>.
	/// </summary>
	public static class NavigationBarCommonDictionary {
		static private ComponentResourceKey borderBrushKey;
		static private ComponentResourceKey paneHeaderBackgroundNormalBrushKey;

		/// <summary>
		/// Gets the key to the border <see cref="System.Windows.Media.Brush"/>.
		/// </summary>
		public static ResourceKey BorderBrushKey {
			get {
				if (borderBrushKey == null) borderBrushKey = new ComponentResourceKey(typeof(NavigationBar), "Border_Brush");
				return borderBrushKey;
			}
		}

		/// <summary>
		/// Gets the key to the background <see cref="System.Windows.Media.Brush"/> of the pane header row.
		/// </summary>
		public static ResourceKey PaneHeaderBackgroundNormalBrushKey {
			get {
				if (paneHeaderBackgroundNormalBrushKey == null) paneHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(NavigationBar), "PaneHeaderBackgroundNormal_Brush");
				return paneHeaderBackgroundNormalBrushKey;
			}
		}
	}
}
