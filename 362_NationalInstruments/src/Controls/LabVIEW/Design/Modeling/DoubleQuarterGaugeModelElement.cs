namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a quarter gauge element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleQuarterGauge")]
    public class DoubleQuarterGaugeModelElement : DoubleNumericModelElement
    {
    }
}
