using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls LVSlider2s into instances of Dido Slider on the block diagram.
    /// </summary>
    [ExportPropertyValidator("LVSlider2", NamespaceConstants.kPresentationNamespace)]
    public class OldLVSlider2PropertyValidator : OldLVSliderPropertyValidator
    {
    }
}
