/*
 * Shows a data accessor's label as read-only text: once the template is applied, the template's
 * text box is bound one time to the label's localized display text, shifted by a margin and locked
 * against editing.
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
    public class TestPanelDataAccessorLabel : TextContentElementView
	{
	
		/// <summary>
        /// On template application
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var part = (TransactedTextBox)GetTemplateChild("PART_TextContent");

            var dataAccessor = ((IViewModel)ViewModel).Model as DataAccessor;
            PlatformBinding binding = ElementLocalizationHelpers.CreateLocalizedDisplayBinding(dataAccessor.Label, "Label.Text", DiagramText.ContentPropertySymbol);
            // With one-time binding, later changes to the label text do not update the box until
            // the template is applied again.
            binding.Binding.Mode = BindingMode.OneTime;
            part.SetBinding(TextBox.TextProperty, binding);
            part.Margin = new Thickness(5, -5, 1, 1);
            part.IsReadOnly = true;
        }
    }
}
