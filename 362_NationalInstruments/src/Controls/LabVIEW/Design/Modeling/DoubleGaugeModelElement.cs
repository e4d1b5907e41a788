namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a gauge element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleGauge")]
    public class DoubleGaugeModelElement : DoubleNumericModelElement
    {
    }
}
