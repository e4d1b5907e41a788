namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for an odometer element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.Odometer")]
    public class OdometerModelElement : DoubleNumericModelElement
    {
    }
}
