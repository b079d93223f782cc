// Stand-in for the maker's licence service, which can't be had here. It refuses every licence:
// IsValid is always false, and no key, setting or date makes it pass.
using System;
using System.Globalization;
using System.Windows;

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Represents the license of a product assembly used by a control instance.
	/// </summary>
	public class QuaneniaLicenseToken : IDisposable {
		private AssemblyInfo assemblyInfo;
		private object instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicenseToken"/> class.
		/// </summary>
		/// <param name="assemblyInfo">The information about the product assembly.</param>
		/// <param name="instance">The control instance that uses the license.</param>
		public QuaneniaLicenseToken(AssemblyInfo assemblyInfo, object instance) {
			this.assemblyInfo = assemblyInfo;
			this.instance = instance;
		}

		/// <summary>
		/// Gets whether a valid license was found. The stand-in finds none.
		/// </summary>
		public bool IsValid {
			get { return false; }
		}

		/// <summary>
		/// Gets whether the product needs no license key.
		/// </summary>
		public bool IsUnlicensedProduct {
			get { return assemblyInfo.LicenseType != AssemblyLicenseType.LicenseKeyed; }
		}

		/// <summary>
		/// Shows the product's name, id and platform, and that it is not licensed.
		/// </summary>
		public void ShowAboutWindow() {
			MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "{0} (product {1}, {2})\nThis copy is not licensed.",
				assemblyInfo.ProductCode, assemblyInfo.ProductId, assemblyInfo.Platform), "About");
		}

		/// <summary>
		/// Releases the control instance.
		/// </summary>
		public void Dispose() {
			instance = null;
		}
	}
}
