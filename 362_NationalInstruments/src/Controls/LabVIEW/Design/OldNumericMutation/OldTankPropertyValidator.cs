using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls Tanks into instances of Dido Tank on the block diagram.
    /// </summary>
    [ExportPropertyValidator("Tank", NamespaceConstants.kPresentationNamespace)]
    public class OldTankPropertyValidator : OldPointerPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                return "Tank";
            }
        }

        /// <summary>
        /// Performs the deserialization to the property.
        /// </summary>
        /// <param name="elementToValidate">Element being validated.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base conversion runs before Depth is mapped to Value.
            base.ValidatePropertiesCore(elementToValidate);

            // Rename Old Properties
            OldNumericsPropertyValidator.ConvertDisplayToVisibility(elementToValidate, "DisplayBubbles", "BubbleVisibility");

            // The lookup matches on the name alone, ignoring the namespace, and takes the first
            // match.
            var depthProp = elementToValidate.AttributePropertyValues.Keys.FirstOrDefault(nwns => nwns.Name == "Depth");
            if (depthProp != null)
            {
                object prop = elementToValidate.AttributePropertyValues[depthProp];
                // A markup extension is renamed without a default, so the extension object moves
                // as it is.
                if (prop is MarkupExtension)
                {
                    elementToValidate.RenameAttribute( "Depth", "Value" );
                }
                else
                {
                    // For a plain value, "0.0" is supplied as the default for the renamed Value
                    // attribute.
                    elementToValidate.RenameAttribute( "Depth", "Value", "0.0" );
                }
            }
        }

        /// <summary>
        /// Gets the alignment for the major component.
        /// </summary>
        protected override RelativeAlignment PrimaryMajorBaselineAlignment
        {
            get
            {
                // Tank ticks are centered on the baseline.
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
                // Tank major ticks are the shortest of all the controls here.
                return new Size(1, 5);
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
                // Minor ticks stay visible on a Tank.
                return Visibility.Visible;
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
                // This is a little more than half the length of a major tick.
                return new Size(1, 3);
            }
        }
    }
}
