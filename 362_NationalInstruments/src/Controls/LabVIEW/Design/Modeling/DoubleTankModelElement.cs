namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a tank element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleTank")]
    public class DoubleTankModelElement : DoubleNumericModelElement
    {
    }
}
