using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Defines a <see cref="ColorRamp"/> containing a blend from a color to
    /// transparent. You can configure the color with the <see cref="FadeColor"/>
    /// property.
    /// </summary>
    public class FadeRamp : ColorRamp
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "The static constructor must finish before the properties are used.")]
        static FadeRamp()
        {
            FadeColorProperty = DependencyProperty.Register("FadeColor", 
                typeof(Color), typeof(FadeRamp), 
                new PropertyMetadata(Colors.Black));
        }

        /// <summary>
        /// Identifies the <see cref="FadeColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FadeColorProperty;

        /// <summary>
        /// Gets or sets a color to fade to zero alpha.
        /// </summary>
        public Color FadeColor
        {
            get { return (Color)GetValue(FadeColorProperty); }
            set { SetValue(FadeColorProperty, value); }
        }

        /// <inheritdoc />
        public override void GetColorData(int[] colorData)
        {
            var color = FadeColor;
            // Only the RGB bits are kept; alpha is computed per entry below.
            int rgb = color.GetColorValue() & 0xFFFFFF;

            for (int i = 0; i < colorData.Length; i++)
            {
                // Alpha falls linearly from the colour's own alpha toward zero. For 4 entries and
                // A=255: 255, 191, 127, 63. The last entry is never fully transparent, and the
                // integer division truncates.
                int alpha = (colorData.Length - i) * color.A / colorData.Length;
                colorData[i] = (alpha << 24) | rgb;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return String.Concat(base.ToString(), ", FadeColor=", FadeColor);
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            return new FadeRamp();
        }
    }
}
