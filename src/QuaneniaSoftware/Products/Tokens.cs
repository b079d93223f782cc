namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Contains the product codes.
	/// </summary>
	public static class Tokens {
		/// <summary>
		/// The product code of the navigation controls.
		/// </summary>
		public const string NAVIGATION = "Navigation";
	}
}
