namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a positive numeric control element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.PositiveNumericControl")]
    public class PositiveNumericControlModelElement : DoubleNumericModelElement
    {
    }
}
