/*
 * Shows a data accessor's localized label as read-only text in the test panel, binding the
 * template's text box to the label's display text each time the template is applied.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// A View for a Variable Label.
    /// </summary>
    public class TestPanelDataAccessorLabel : TextContentElementView
    {
        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must supply a TransactedTextBox named PART_TextContent for the steps
            // below to work.
            var textbox = (TransactedTextBox)GetTemplateChild("PART_TextContent");

            // Create a binding for the Content
            var binding = (ViewModel.Model as NationalInstruments.MocCommon.SourceModel.DataAccessor).Label.CreateLocalizedDisplayBinding("Label.Text", DiagramText.ContentPropertySymbol);
            // OneTime reads the label text once, so later label edits do not refresh this view.
            binding.Binding.Mode = BindingMode.OneTime;
            textbox.SetBinding(TextBox.TextProperty, binding);

            textbox.Margin = new Thickness(5, -5, 1, 1);
            textbox.IsReadOnly = true;
        }
    }
}
