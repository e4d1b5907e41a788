using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls Knob2s into 
    /// instances of Dido Knobs on the block diagram.
    /// </summary>
    [ExportPropertyValidator("Knob2", NamespaceConstants.kPresentationNamespace)]
    public class OldKnob2PropertyValidator : OldKnobPropertyValidator
    {
        /// <summary>
        /// Provides the name of the new class.
        /// Examples: "Knob", "Meter", "LVSlider", "NumericTextBox", etc.
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                // A Knob2 maps to the same class as a Knob and inherits its angles and tick
                // settings.
                return "Knob";
            }
        }
    }
}
