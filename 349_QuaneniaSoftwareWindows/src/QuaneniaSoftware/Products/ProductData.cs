using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Represents information about a licensed product 
	/// </summary>
	public class ProductData {

		/// <summary>
		/// Internal, so only this assembly can tie display data to a product code.
		/// </summary>
		internal AlgorithmGLicenseProductCodes ProductCode { get; set; }

		/// <summary>
		/// Gets or sets a value that holds text describing the product.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets a value that holds an image representing the product.
		/// </summary>
		public ImageSource ImageSource { get; set; }

		/// <summary>
		/// Gets or sets a value that indicates whether to show that the customer is licensed or unlicensed for this product.
		/// </summary>
		public bool IsLicensed { get; set; }

		/// <summary>
		/// Gets or sets a value that holds the name of the product.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ProductData"/> object should have a visual emphasis.
		/// </summary>
		public bool UseEmphasis { get; set; }

	}

}
