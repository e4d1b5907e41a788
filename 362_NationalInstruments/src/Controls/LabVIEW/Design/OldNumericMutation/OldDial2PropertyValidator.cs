using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;
using System.Windows;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls Dial2s into 
    /// instances of Dido Quarter Gauges on the block diagram.
    /// </summary>
    [ExportPropertyValidator("Dial2", NamespaceConstants.kPresentationNamespace)]
    public class OldDial2PropertyValidator : OldDialPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                // A Dial2 becomes a QuarterGauge. It inherits all of the Dial's property removals
                // and its rename.
                return "QuarterGauge";
            }
        }

        /// <summary>
        /// The maximum angle of this control at 360 deg.
        /// </summary>
        protected override double DefaultMaxAngle
        {
            // With the minimum of 270, the default sweep is 90 degrees, which is a quarter circle.
            get { return 360; }
        }

        /// <summary>
        /// The minimum angle of this control at 0 deg.
        /// </summary>
        protected override double DefaultMinAngle
        {
            // Used as the start angle when no MinimumAngle value was saved.
            get { return 270; }
        }

        /// <summary>
        /// Gets the alignment for the major component.
        /// </summary>
        protected override RelativeAlignment PrimaryMajorBaselineAlignment
        {
            get
            {
                // This repeats the Dial value, so a change to the Dial does not change the Dial2.
                return RelativeAlignment.Top;
            }
        }

        /// <summary>
        /// Gets the size for the major visuals.
        /// </summary>
        /// <remarks>We need to handle the glyph sizes differently from the immediate and
        /// loaded legacy glyphs.</remarks>
        protected override Size PrimaryMajorSize
        {
            get
            {
                // This is the same major tick size as the Dial, kept separate for the same reason.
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
                // Minor ticks stay visible, as they do on the Dial.
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the size for the minor visuals.
        /// </summary>
        /// <remarks>We need to handle the glyph sizes differently from the immediate and
        /// loaded legacy glyphs.</remarks>
        protected override Size PrimaryMinorSize
        {
            get
            {
                // Minor ticks are half the length of major ticks.
                return new Size(1.25, 6);
            }
        }
    }
}
