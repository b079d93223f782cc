namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Represents information about a product assembly.
	/// </summary>
	public abstract class AssemblyInfo {

		/// <summary>
		/// Gets the type of license applied to the assembly.
		/// </summary>
		public abstract AssemblyLicenseType LicenseType { get; }

		/// <summary>
		/// Gets the platform targeted by the assembly.
		/// </summary>
		public abstract AssemblyPlatform Platform { get; }

		/// <summary>
		/// Gets the product code of the assembly.
		/// </summary>
		public abstract string ProductCode { get; }

		/// <summary>
		/// Gets the product ID.
		/// </summary>
		public abstract int ProductId { get; }
	}
}
