/*
 * Provides a modal editor for a format string. When the value is a string and an editor service is
 * available, the dialog is shown with that string, and its ComplexFormatString is returned only if
 * the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using NationalInstruments;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// The UITypeEditor for the ComplexGraph.FormatString property.
	/// </summary>
	internal class ComplexFormatStringEditor : UITypeEditor
	{
		///<inheritdoc />
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal; 
		}

		///<inheritdoc />
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			
			object newValue = value;
			string theFormatString = value as string;
			if (theFormatString != null)
			{
				IWindowsFormsEditorService edSvc 
					= provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (edSvc != null)
				{
					using (ComplexFormatStringEditorDialog dlg
							   = new ComplexFormatStringEditorDialog(context, provider, theFormatString))
					{
						// Cancel, a value that is not a string, or a missing editor service all
						// leave the original value as the result.
						if (edSvc.ShowDialog(dlg) == System.Windows.Forms.DialogResult.OK)
							newValue = dlg.ComplexFormatString;
					}
				}
			}
			return newValue;
		}
	}
}
