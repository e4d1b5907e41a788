namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    
    /// <summary>
    /// Defines the source model for a numeric text box element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.DoubleNumericTextBox")]
    public class DoubleNumericTextBoxModelElement : DoubleNumericModelElement
    {
    }
}
