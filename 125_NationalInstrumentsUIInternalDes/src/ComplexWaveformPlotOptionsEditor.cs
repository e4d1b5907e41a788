using System;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Provides an editor for editing the <see cref="ComplexWaveformPlotOptions"/> object.
	/// </summary>
	internal class ComplexWaveformPlotOptionsEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComplexWaveformPlotOptionsEditor"/>.
		/// </summary>
		public ComplexWaveformPlotOptionsEditor()
			: base()
		{
		}

		/// <summary>
		/// Gets the editor style implemented by the editor.
		/// Returns <see cref="System.Drawing.Design.UITypeEditorEditStyle.DropDown" />.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that can be used to gain additional context information.</param>
		/// <returns>
		/// The method returns <see cref="System.Drawing.Design.UITypeEditorEditStyle.DropDown" />.
		/// </returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Creates the object that specifies the user interface that appears in the
		/// editor.
		/// </summary>
		/// <param name="value">The <see cref="ComplexWaveformPlotOptions"/> to edit.</param>
		/// <returns>The instance of the <see cref="ComplexWaveformPlotOptionsEditorUI"/>
		/// that appears in the editor.</returns>
		protected virtual ComplexWaveformPlotOptionsEditorUI CreateEditorUI(ComplexWaveformPlotOptions value)
		{
			return new ComplexWaveformPlotOptionsEditorUI(value);
		}

		/// <summary>
		/// Edits the value using the drop-down editor.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> 
		/// that can be used to gain additional context information.</param>
		/// <param name="provider">A service provider object through which editing services.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// A value of any other type, or null, fails this cast and is returned as it came in.
			ComplexWaveformPlotOptions editObject = value as ComplexWaveformPlotOptions;

			// Without a provider the editor cannot be shown, so the value is
			// returned unchanged.
			if (null != provider && null != editObject)
			{
				if (provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
					is System.Windows.Forms.Design.IWindowsFormsEditorService service)
				{
                    // The drop-down UI is disposed once the drop-down closes, so its Value is read
                    // inside the using block.
                    using (ComplexWaveformPlotOptionsEditorUI editorUI = CreateEditorUI(editObject))
					{
						// DropDownControl blocks until the user closes the drop-down; only then is
						// the edited value read back.
						service.DropDownControl (editorUI);
						// The UI replaces its options object on every radio button change, so the
						// result is a new instance whenever anything was changed.
						value = editorUI.Value;
					}	// using
				}	// if service (IWindowsFormsEditorService)
			}	//if provider && null != editObject

			return value;
		}
	}	// ComplexWaveformPlotOptionsEditor
}	// NationalInstruments.UI.Internal.Design
