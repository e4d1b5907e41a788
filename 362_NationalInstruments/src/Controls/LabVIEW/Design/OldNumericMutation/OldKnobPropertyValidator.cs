using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using System.Windows;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls Knob into 
    /// instances of Dido Knobs on the block diagram.
    /// </summary>
    [ExportPropertyValidator("Knob", NamespaceConstants.kPresentationNamespace)]
    public class OldKnobPropertyValidator : OldRadialPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                // A Knob becomes a Knob; only its properties are converted.
                return "Knob";
            }
        }
        
        /// <summary>
        /// The minimum angle of this control at 0 deg.
        /// </summary>
        protected override double DefaultMinAngle
        {
            // Used as the start angle when no MinimumAngle value was saved.
            get { return 150; }
        }

        /// <summary>
        /// The maximum angle of this control at 360 deg.
        /// </summary>
        protected override double DefaultMaxAngle
        {
            // With the minimum of 150, the default sweep is 240 degrees.
            get { return 390; }
        }

        /// <summary>
        /// Gets the alignment for the major component.
        /// </summary>
        protected override RelativeAlignment PrimaryMajorBaselineAlignment
        {
            get
            {
                // Unlike the Dial and the Meter, Knob ticks are centered on the baseline.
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
                // This is the same major tick size as the gauges.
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
                // Minor ticks are hidden on a Knob, so the minor size below has no visible effect
                // unless this value changes.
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
                // This size is still supplied so that every kind provides a value.
                return new Size(1.25, 6);
            }
        }
    }
}
