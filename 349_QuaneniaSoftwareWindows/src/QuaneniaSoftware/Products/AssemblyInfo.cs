using System.Globalization;
using System.Windows;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Reflects information about a licensed assembly at run time.
	/// </summary>
	public abstract class AssemblyInfo {

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		protected AssemblyInfo() {
		}

		/// <summary>
		/// Gets the type of license currently applied to the assembly.
		/// </summary>
		public abstract AssemblyLicenseType LicenseType { get; }

		/// <summary>
		/// Gets the platform of the assembly.
		/// </summary>
		public abstract AssemblyPlatform Platform { get; }

		/// <summary>
		/// Returns the associated product code.
		/// </summary>
		public abstract string ProductCode { get; }

		/// <summary>
		/// Returns the associated product ID.
		/// </summary>
		public abstract int ProductId { get; }

		/// <summary>
		/// Shows a window that displays information about a product license.
		/// </summary>
		/// <param name="license">The license to describe.</param>
		public virtual void ShowLicenseWindow(QuaneniaLicense license) {
			string text;
			if ((license != null) && license.IsValid)
				text = string.Format(CultureInfo.CurrentCulture, "The Quanenia product '{0}' is licensed to '{1}'.", this.ProductCode, license.Licensee);
			else
				text = string.Format(CultureInfo.CurrentCulture, "No valid license was found for the Quanenia product '{0}'.", this.ProductCode);
			MessageBox.Show(text, "Quanenia license", MessageBoxButton.OK);
		}
	}
}
