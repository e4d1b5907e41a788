using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a custom editor User Interface (UI) for 
    /// <see cref="AnalogWaveformPlotOptions"/>.
    /// </summary>
    internal class AnalogWaveformPlotOptionEditor : UITypeEditor
    {
        /// <summary>
        /// The service is held in a field so it is available for the duration of the drop-down.
        /// </summary>
        private IWindowsFormsEditorService _editorService;
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="AnalogWaveformPlotOptionEditor"/> class.
        /// </summary>
        public AnalogWaveformPlotOptionEditor()
        {
        }

        /// <summary>
        /// Gets the editor style used by the EditValue method.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> 
        /// that can be used to gain additional context information.</param>
        /// <returns>A <see cref="UITypeEditorEditStyle"/> value that 
        /// indicates the style of editor used by EditValue. 
        /// If the UITypeEditor does not support this method, then GetEditStyle 
        /// will return UITypeEditorEditStyle.None.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Returns the form used by the editor to modify 
        /// the value. This method is called by EditValue.
        /// </summary>
        /// <param name="value">The <see cref="AnalogWaveformPlotOptions"/>
        /// value to edit.</param>
        /// <returns>The form to be shown by the editor.</returns>
        protected virtual AnalogWaveformPlotOptionEditorUI CreateEditorUI(AnalogWaveformPlotOptions value)
        {
            return new AnalogWaveformPlotOptionEditorUI(value);
        }

        /// <summary>
        /// Edits the specified value using the editor style provided
        /// by GetEditStyle. 
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>
        /// that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object 
        /// through which editor services can be obtained.</param>
        /// <param name="value">The <see cref="AnalogWaveformPlotOptions"/>
        /// value to edit.</param>
        /// <returns>The new value of the object. If the value of the
        /// object has not changed, this should return the same
        /// object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no provider, or a value that is not an AnalogWaveformPlotOptions, the value is
            // returned unchanged.
            if (provider != null && value is AnalogWaveformPlotOptions)
            {
                AnalogWaveformPlotOptions currentValue = (AnalogWaveformPlotOptions)value;
                _editorService =
                    provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

                if (_editorService != null)
                {
                    // A fresh editor UI is built for each edit and disposed once the drop-down
                    // closes.
                    using (AnalogWaveformPlotOptionEditorUI editorUI = CreateEditorUI(currentValue))
                    {
                         // DropDownControl blocks until the drop-down closes, so Value is read
                         // only after the user has finished.
                         _editorService.DropDownControl(editorUI);
                         // The value is always taken from the UI, whether or not the user changed
                         // anything.
                         value = editorUI.Value;
                    }
                }
            }
            return value;
        }
    }
}
