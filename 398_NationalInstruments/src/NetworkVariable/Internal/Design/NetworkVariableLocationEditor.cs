using NationalInstruments.Internal.Design;

namespace NationalInstruments.NetworkVariable.Internal.Design
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using NationalInstruments.NetworkVariable.WindowsForms;
	using System.Drawing.Design;

	/// <summary>
	/// Exposes an editor for a NetworkVariableLocation URL string.
	/// </summary>
	internal class NetworkVariableLocationEditor : UITypeEditor
	{
		/// <summary>
		/// Shows the editor as a modal dialog.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <returns>A UITypeEditorEditStyle value that indicates the style of editor used by EditValue.</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal only when there is an instance to edit. Otherwise the base style applies,
			// which shows no button.
			if(context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}

		/// <summary>
		/// Opens the browser.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The selected location, or the original value if the browser was cancelled.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object original = value;
			using(NetworkVariableBrowserDialog browser = new NetworkVariableBrowserDialog())
			{
				// A value that is not a string reaches the dialog as null.
				browser.SelectedLocation = original as string;
				// Any result other than OK leaves the value as passed in, so cancelling changes
				// nothing.
				if(DialogResult.OK == browser.ShowDialog())
				{
					// Read inside the using block, before the dialog is disposed.
					value = browser.SelectedLocation;
				}
			}
			return value;
		}
	}
}
