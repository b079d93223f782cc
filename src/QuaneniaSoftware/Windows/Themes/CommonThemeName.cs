namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Specifies the names of the common themes.
	/// </summary>
	public enum CommonThemeName {
		/// <summary>
		/// The Windows Classic theme.
		/// </summary>
		Classic,

		/// <summary>
		/// The Luna theme with the Metallic color scheme.
		/// </summary>
		LunaMetallic,

		/// <summary>
		/// The Luna theme with the Homestead color scheme.
		/// </summary>
		LunaHomestead,

		/// <summary>
		/// The Aero theme with the normal color scheme.
		/// </summary>
		AeroNormalColor,
	}
}
