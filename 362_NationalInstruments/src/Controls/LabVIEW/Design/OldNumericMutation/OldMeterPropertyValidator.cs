using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using System.Windows;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls Meters into 
    /// instances of Dido Meters on the block diagram.
    /// </summary>
    [ExportPropertyValidator("Meter", NamespaceConstants.kPresentationNamespace)]
    public class OldMeterPropertyValidator : OldRadialPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                // A Meter becomes a Meter; only its properties are converted.
                return "Meter";
            }
        }

        /// <summary>
        /// The maximum angle of this control at 360 deg.
        /// </summary>
        protected override double DefaultMaxAngle
        {
            // With the minimum of 180, the default sweep is 180 degrees, which is a half circle.
            get { return 360; }
        }

        /// <summary>
        /// The minimum angle of this control at 0 deg.
        /// </summary>
        protected override double DefaultMinAngle
        {
            // Used as the start angle when no MinimumAngle value was saved.
            get { return 180; }
        }

        /// <summary>
        /// Performs the deserialization to the property.
        /// </summary>
        /// <param name="elementToValidate">Element being validated.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base rebuilds the scale arc before the Meter-specific settings are removed.
            base.ValidatePropertiesCore(elementToValidate);

            //Removing Old Properties
            elementToValidate.RemoveNamedProperty("DisplayColorRamp");
            // The second scale has no counterpart on the new control, so its settings are dropped.
            elementToValidate.RemoveNamedProperty("DisplaySecondScale");
            elementToValidate.RemoveNamedProperty("DisplayWarningArc");
            // Thickness is dropped because the tick sizes are now supplied by the properties
            // below.
            elementToValidate.RemoveNamedProperty("MajorTickThickness");
            elementToValidate.RemoveNamedProperty("MajorTickThickness2");
            elementToValidate.RemoveNamedProperty("Maximum2");
            elementToValidate.RemoveNamedProperty("MeterFaceBrush");
            elementToValidate.RemoveNamedProperty("Minimum2");

            //Renaming New Properties
            elementToValidate.RenameAttribute("NeedleBrush", "PointerBrush");

            // Removing Extra Properties
            elementToValidate.RemoveNamedProperty("ScaleLabelBrush");
            // The brushes and bounds for the warning arc go together with DisplayWarningArc above.
            elementToValidate.RemoveNamedProperty("WarningArcBrush");
            elementToValidate.RemoveNamedProperty("WarningArcMaximumValue");
            elementToValidate.RemoveNamedProperty("WarningArcMinimumValue");
        }

        /// <summary>
        /// Gets the alignment for the major component.
        /// </summary>
        protected override RelativeAlignment PrimaryMajorBaselineAlignment
        {
            get
            {
                // Meter ticks are aligned to the top, as they are on the Dial.
                return RelativeAlignment.Top;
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
                return new Size(1.25, 12);
            }
        }

        /// <summary>
        /// Gets the alignment for the minor component.
        /// </summary>
        protected override RelativeAlignment PrimaryMinorBaselineAlignment
        {
            get
            {
                return RelativeAlignment.Top;
            }
        }

        /// <summary>
        /// Gets the visibility for the minor component.
        /// </summary>
        protected override Visibility PrimaryMinorVisibility
        {
            get
            {
                // Minor ticks stay visible on a Meter.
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
                return new Size(1.25, 6);
            }
        }
    }
}
