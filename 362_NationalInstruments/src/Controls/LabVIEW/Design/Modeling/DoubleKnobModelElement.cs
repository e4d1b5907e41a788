namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a knob element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleKnob")]
    public class DoubleKnobModelElement : DoubleNumericModelElement
    {
    }
}
