namespace NationalInstruments.Controls.Rendering
{
    using System;
    using NationalInstruments.Controls.Internal;
    using System.Windows.Markup;
    using System.Windows.Media;

    /// <summary>
    /// Markup extension used to generate phosphor brushes.
    /// </summary>
    [MarkupExtensionReturnType(typeof(SolidColorBrush))]
    public class PhosphorBrushExtension : MarkupExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PhosphorBrushExtension"/> class.
        /// </summary>
        public PhosphorBrushExtension()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhosphorBrushExtension"/> class.
        /// </summary>
        /// <param name="color">The color of the phosphor brush.</param>
        public PhosphorBrushExtension(Color color)
        {
            Color = color;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhosphorBrushExtension"/> class.
        /// </summary>
        /// <param name="colorRamp">The color ramp.</param>
        public PhosphorBrushExtension(ColorRamp colorRamp)
        {
            ColorRamp = colorRamp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhosphorBrushExtension"/> class.
        /// </summary>
        /// <param name="color">The color of the phosphor brush.</param>
        /// <param name="colorRamp">The color ramp.</param>
        public PhosphorBrushExtension(Color color, ColorRamp colorRamp)
        {
            Color = color;
            ColorRamp = colorRamp;
        }

        /// <summary>
        /// Gets or sets the phosphor brush color.
        /// </summary>
        public Color? Color { get; set; }

        /// <summary>
        /// Gets or sets the phosphor color ramp.
        /// </summary>
        public ColorRamp ColorRamp { get; set; }

        /// <summary>
        /// Returns object value for the property on which the extension is applied.
        /// </summary>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return GeneratePhosphorBrush(Color, ColorRamp);
        }

        /// <summary>
        /// Generates a SolidColorBrush with phosphor mode set.
        /// </summary>
        /// <param name="color">The color of the brush.</param>
        /// <param name="colorRamp">The color ramp to apply to the brush.</param>
        /// <remarks>
        /// If color is null, the color is chosen from the first color
		/// of the color ramp if a color ramp is given.
        /// If a color ramp is not provided and color is not provided,
		/// the color is initialized to Black.
        /// New color combos that lead to discrepancies in brush color
		/// and color ramp first color will alert the user by
		/// setting the phosphor mode to Paused.
        /// </remarks>
        public static SolidColorBrush GeneratePhosphorBrush(Color? color, ColorRamp colorRamp)
        {
            // With no colour given, the brush takes the first ramp colour, or Black when there is
            // no ramp.
            var brushColor = color ?? GetBrushColor(colorRamp);
            // Paused is chosen only when both a colour and a ramp are given and they disagree.
            // With a colour only, brushColor equals color, so the mode stays Immediate.
            var mode = (color != null &&
                          colorRamp != null &&
                          color != GetBrushColor(colorRamp))
                          ? PhosphorMode.Paused
                          : PhosphorMode.Immediate;

            var phosphorBrush = new SolidColorBrush(brushColor);
            Phosphor.SetColorRamp(phosphorBrush, colorRamp);
            Phosphor.SetMode(phosphorBrush, mode);

            return phosphorBrush;
        }

        private static Color GetBrushColor(ColorRamp colorRamp)
        {
            if (colorRamp == null)
            {
                return Colors.Black;
            }

            // The ramp writes its colour table into a 256-entry buffer; only entry 0 is read.
            var tempColorData = new int[256];
            colorRamp.GetColorData(tempColorData);
            return tempColorData[0].GetColor();
        }
    }
}
