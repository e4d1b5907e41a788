namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using System.Windows.Controls;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using System.Windows;

    /// <summary>
    /// Allows proper editing of spacing for a RadioButton with LVText style
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.LVRadioButton")]
    public class RadioButtonModelElement : ContentControlModelElement
    {
        /// <summary>
        /// Customizes a textbox used in editing.
        /// </summary>
        /// <param name="box">the textbox to work on</param>
        public override void CustomizeTextBox(TextBox box)
        {
            base.CustomizeTextBox(box);
            // The 15-unit left margin moves the caption editor past the radio glyph so it lines up
            // with the shown text.
            box.Margin = new Thickness(15, 0, 0, 0);
        }
    }
}
