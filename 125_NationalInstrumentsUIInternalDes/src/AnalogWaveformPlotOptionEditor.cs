using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Used to edit the display mode of a serial analog plot. 
	/// </summary>
	internal class AnalogWaveformPlotOptionEditor : UITypeEditor
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public AnalogWaveformPlotOptionEditor() { }
		#endregion

		#region UITypeEditor members
		/// <summary>
		/// Returns the edit style (DropDown).
		/// </summary>
		/// <param name="context">Not used.</param>
		/// <returns>UITypeEditorEditStyle.DropDown</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Create the UI for the editor.
		/// </summary>
		/// <returns>The created UI.</returns>
		protected virtual AnalogWaveformPlotOptionEditorUI CreateEditorUI(AnalogWaveformPlotOptions value)
		{
			return new AnalogWaveformPlotOptionEditorUI(value);
		}

		/// <summary>
		/// Edits the value.
		/// </summary>
		/// <param name="context">Not used.</param>
		/// <param name="provider">Service provider for editor services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The edited value.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			AnalogWaveformPlotOptions options = value as AnalogWaveformPlotOptions;				
			// A null provider or a value of another type returns the value unchanged without
			// showing anything.
			if ((null != provider) && (null != options))
			{
				_editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (null != _editorService)
				{
					// DropDownControl blocks until the drop-down closes, so Value is read after
					// the user's choice and before the control is disposed.
					using (AnalogWaveformPlotOptionEditorUI editorCtrl = CreateEditorUI(options))
					{
						_editorService.DropDownControl(editorCtrl);
						value = editorCtrl.Value;
					}
				}
			}
			// If no editor service is found, the original value comes back unchanged.
			return value;
		}
		#endregion

		#region Private Members
		// Provides methods for showing and hiding the editor.
		private IWindowsFormsEditorService _editorService;
		#endregion
	}
}
