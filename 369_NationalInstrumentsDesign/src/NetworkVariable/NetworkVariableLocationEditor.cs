/*
 * Edits a string location property through a modal network variable browser dialog that opens on
 * the current value; the chosen location replaces the value only when the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using NationalInstruments.NetworkVariable.WindowsForms;

namespace NationalInstruments.Design.NetworkVariable
{
	/// <summary>
	/// Provides a UITypeEditor that launches the network variable browser.
	/// </summary>
	internal class NetworkVariableLocationEditor : UITypeEditor
	{
		/// <inheritdoc />
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a context instance, the edit style falls back to the base class.
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}

		/// <inheritdoc />
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object returnValue = value;
			using (NetworkVariableBrowserDialog networkVariableBrowserDialog = new NetworkVariableBrowserDialog())
			{
				// A value that is not a string opens the dialog with a null selection.
				networkVariableBrowserDialog.SelectedLocation = value as string;
				if(networkVariableBrowserDialog.ShowDialog()== DialogResult.OK)
				{
					returnValue = networkVariableBrowserDialog.SelectedLocation;
				}
			}
			// A cancelled dialog returns the incoming value unchanged.
			return returnValue;
		}
	}
}
