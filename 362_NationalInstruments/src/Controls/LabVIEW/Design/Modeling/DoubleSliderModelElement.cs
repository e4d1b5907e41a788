namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a horizontal or vertical slider element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleSlider")]
    public class DoubleSliderModelElement : DoubleNumericModelElement
    {
    }
}
