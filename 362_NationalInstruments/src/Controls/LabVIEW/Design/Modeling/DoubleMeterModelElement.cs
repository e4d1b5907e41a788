namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a meter element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleMeter")]
    public class DoubleMeterModelElement : DoubleNumericModelElement
    {
    }
}
