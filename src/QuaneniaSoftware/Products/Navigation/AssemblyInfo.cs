using System;
using System.Security;
// NOTE: Do not add using directives for any license type namespaces. This will result in accidental licensing bugs.

namespace QuaneniaSoftware.Products.Navigation {
	/// <summary>
	/// Represents information about the assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {

		private static AssemblyInfo instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		private AssemblyInfo() {
		}

		/// <summary>
		/// Gets the singleton instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		public static AssemblyInfo Instance {
			get {
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}

		/// <summary>
		/// Gets the type of license applied to the assembly.
		/// </summary>
		/// <value>
		/// A <see cref="AssemblyLicenseType"/> value indicating the type of license applied to the
		/// assembly.
		/// </value>
		public override AssemblyLicenseType LicenseType {
			get { return AssemblyLicenseType.LicenseKeyed; }
		}

		/// <summary>
		/// Gets the platform targeted by the assembly.
		/// </summary>
		/// <value>
		/// A <see cref="AssemblyPlatform"/> value indicating the platform targeted by the assembly.
		/// </value>
		public override AssemblyPlatform Platform {
			get { return AssemblyPlatform.Wpf; }
		}

		/// <summary>
		/// Gets the product code of for the assembly.
		/// </summary>
		/// <value>
		/// A <see cref="String"/> containing the product code of the assembly.
		/// </value>
		public sealed override string ProductCode {
			get { return Tokens.NAVIGATION; }
		}

		/// <summary>
		/// Gets the product ID.
		/// </summary>
		/// <value>
		/// An <see cref="Int32"/> value containing the product ID.
		/// </value>
		public sealed override int ProductId {
			get { return 16; }
		}

	}

}
