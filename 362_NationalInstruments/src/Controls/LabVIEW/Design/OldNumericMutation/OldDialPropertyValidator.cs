using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using System.Windows;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls Dials (1) into 
    /// instances of Dido Gauges on the block diagram.
    /// </summary>
    [ExportPropertyValidator("Dial", NamespaceConstants.kPresentationNamespace)]
    public class OldDialPropertyValidator : OldRadialPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                // A Dial becomes a Gauge.
                return "Gauge";
            }
        }

        /// <summary>
        /// The minimum angle of this control at 0 deg.
        /// </summary>
        protected override double DefaultMinAngle
        {
            // Used as the start angle when the saved design has no MinimumAngle value.
            get { return 120; }
        }

        /// <summary>
        /// The maximum angle of this control at 360 deg.
        /// </summary>
        protected override double DefaultMaxAngle
        {
            // Together with the minimum of 120, this gives a default sweep of 300 degrees.
            get { return 420; }
        }

        /// <summary>
        /// Performs the deserialization to the property.
        /// </summary>
        /// <param name="elementToValidate">Element being validated.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base rebuilds the scale arc before the Dial-only settings are handled.
            base.ValidatePropertiesCore(elementToValidate);

            //Removing Old Properties
            elementToValidate.RemoveNamedProperty("DisplaySecondScale");
            // The second scale and the warning arc have no counterpart on the new control, so
            // their settings are dropped.
            elementToValidate.RemoveNamedProperty("DisplayWarningArc");
            elementToValidate.RemoveNamedProperty("Maximum2");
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
                // Major ticks on a Dial are aligned to the top of the baseline.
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
                // This is the width and length of a major tick. Major ticks are twice the length
                // of minor ticks.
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
                // Unlike the Knob, the Dial keeps its minor ticks visible.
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
                // This is half the length of a major tick.
                return new Size(1.25, 6);
            }
        }
    }
}
