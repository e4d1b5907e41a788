namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a compass element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.Compass")]
    public class CompassModelElement : DoubleNumericModelElement
    {
    }
}
