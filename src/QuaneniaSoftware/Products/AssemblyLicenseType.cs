namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Specifies the type of license applied to an assembly.
	/// </summary>
	public enum AssemblyLicenseType {
		/// <summary>
		/// The assembly needs a license key.
		/// </summary>
		LicenseKeyed,

		/// <summary>
		/// The assembly needs no license key.
		/// </summary>
		Unlicensed,
	}
}
