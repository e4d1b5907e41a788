namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a glass tank element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleGlassTank")]
    public class DoubleGlassTankModelElement : DoubleNumericModelElement
    {
    }
}
