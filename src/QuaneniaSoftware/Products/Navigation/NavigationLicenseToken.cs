namespace QuaneniaSoftware.Products.Navigation {
	/// <summary>
	/// Represents the license token of the navigation controls.
	/// </summary>
	public class NavigationLicenseToken : QuaneniaLicenseToken {
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationLicenseToken"/> class.
		/// </summary>
		/// <param name="instance">The control instance that uses the license.</param>
		public NavigationLicenseToken(object instance) : base(AssemblyInfo.Instance, instance) {
		}
	}
}
