/*
 * Model element for the LVCheckBox control. It reuses the content-control text editing and gives
 * the editing TextBox a 15-unit left margin.
 */
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Controls.LabVIEW;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using System.Windows.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	[ExportXamlElement("NationalInstruments.Controls.LVCheckBox")]
	public class CheckBoxModelElement : ContentControlModelElement
	{
		public override void CustomizeTextBox(TextBox box)
		{
			base.CustomizeTextBox(box);
			// This is set after the base call, so it overrides any margin the base customization
			// applied.
			box.Margin = new Thickness(15.0, 0, 0, 0);
		}
	}
}
