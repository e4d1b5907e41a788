using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using System.Windows;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls LVSliders into instances of Dido Sliders on the block diagram.
    /// </summary>
    [ExportPropertyValidator("LVSlider", NamespaceConstants.kPresentationNamespace)]
    public class OldLVSliderPropertyValidator : OldPointerPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                // An LVSlider becomes a Slider. A slider has no angles, so it derives from the
                // pointer validator and not the radial one.
                return "Slider";
            }
        }

        /// <summary>
        /// Performs the deserialization to the property.
        /// </summary>
        /// <param name="elementToValidate">Element being validated.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base conversion runs before the slider-specific renames and removals below.
            base.ValidatePropertiesCore(elementToValidate);

            // Rename Old Properties
            elementToValidate.RenameAttribute("IsDirectionReversed", "IsInverted");

            // Removing Old Properties
            elementToValidate.RemoveNamedProperty("DisplayAxis");
            // The thumb size cannot be carried over to the new control, so it is dropped.
            elementToValidate.RemoveNamedProperty("ThumbHeight");
            elementToValidate.RemoveNamedProperty("ThumbWidth");
            elementToValidate.RemoveNamedProperty("NumberOfTicks");

        }

        /// <summary>
        /// Gets the alignment for the major component.
        /// </summary>
        protected override RelativeAlignment PrimaryMajorBaselineAlignment
        {
            get
            {
                // Slider ticks are centered on the baseline.
                return RelativeAlignment.Center;
            }
        }

        /// <summary>
        /// Gets the size for the major visuals.
        /// </summary>
        /// <remarks>We need to handle the glyph sizes differently from the immediate and
        /// loaded legacy glyphs.  The legacy glyphs have different dimensions.</remarks>
        protected override Size PrimaryMajorSize
        {
            get
            {
                // Slider ticks are thinner and shorter than the radial ones.
                return new Size(1, 6);
            }
        }

        /// <summary>
        /// Gets the alignment for the minor component.
        /// </summary>
        protected override RelativeAlignment PrimaryMinorBaselineAlignment
        {
            get
            {
                return RelativeAlignment.Center;
            }
        }

        /// <summary>
        /// Gets the visibility for the minor component.
        /// </summary>
        protected override Visibility PrimaryMinorVisibility
        {
            get
            {
                // Minor ticks are hidden, so the minor size below has no visible effect by
                // default.
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the size for the minor visuals.
        /// </summary>
        /// <remarks>We need to handle the glyph sizes differently from the immediate and
        /// loaded legacy glyphs.  The legacy glyphs have different dimensions.</remarks>
        protected override Size PrimaryMinorSize
        {
            get
            {
                // This is half the length of a major tick.
                return new Size(1, 3);
            }
        }
    }
}
