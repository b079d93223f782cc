namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Specifies the platform targeted by an assembly.
	/// </summary>
	public enum AssemblyPlatform {
		/// <summary>
		/// Windows Presentation Foundation.
		/// </summary>
		Wpf,
	}
}
