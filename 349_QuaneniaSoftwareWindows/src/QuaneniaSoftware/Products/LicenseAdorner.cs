using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Covers an element that has no valid license with a notice saying so.
	/// </summary>
	internal class LicenseAdorner : Adorner {

		private readonly QuaneniaLicense license;

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseAdorner"/> class.
		/// </summary>
		/// <param name="license">The license of the element.</param>
		/// <param name="adornedElement">The element to cover.</param>
		public LicenseAdorner(QuaneniaLicense license, UIElement adornedElement) : base(adornedElement) {
			if (license == null)
				throw new ArgumentNullException(nameof(license));

			this.license = license;
			this.IsHitTestVisible = false;
		}

		/// <summary>
		/// Draws the notice over the adorned element.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for the adorner.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			Rect bounds = new Rect(this.AdornedElement.RenderSize);
			drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF)), null, bounds);

			string text = string.Format(CultureInfo.CurrentCulture, "Unlicensed Quanenia product '{0}'", this.license.AssemblyInfo.ProductCode);
			FormattedText formattedText = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
				new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal), SystemFonts.MessageFontSize, Brushes.DarkRed);
			drawingContext.DrawText(formattedText, new Point(4, 4));
		}
	}
}
