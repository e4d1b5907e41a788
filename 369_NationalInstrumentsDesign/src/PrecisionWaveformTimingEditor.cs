using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Allows the user to modify the value of precision waveform timing property.
    /// </summary>
    internal class PrecisionWaveformTimingEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrecisionWaveformTimingEditor"/> class.
        /// </summary>
        public PrecisionWaveformTimingEditor()
        {
        }

        /// <summary>
        /// Gets the editor style used by this editor.
        /// </summary>
        /// <param name="context"> An object that provides a format context. </param>
        /// <returns> A <see cref="UITypeEditorEditStyle" /> value that indicates the style of editor used by <see cref="EditValue" />. </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the specified value using the editor style provided by <see cref="GetEditStyle" />.
        /// </summary>
        /// <param name="context"> An <see cref="ITypeDescriptorContext" /> that can be used to gain additional context information. </param>
        /// <param name="provider"> A provider through which the editor can obtain services such as <see cref="IWindowsFormsEditorService" />. </param>
        /// <param name="value"> The object to edit. </param>
        /// <returns> The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a provider or a PrecisionWaveformTiming value, the incoming value is
            // returned unchanged.
            if (provider != null && value is PrecisionWaveformTiming)
            {
                PrecisionWaveformTiming timing = (PrecisionWaveformTiming)value;

                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

                // Without the Windows Forms editor service no dialog can be shown, so the value is
                // left as it was.
                if (editorService != null)
                {
                    using (PrecisionWaveformTimingEditorDialog dialog = new PrecisionWaveformTimingEditorDialog(timing))
                    {
                        if (editorService.ShowDialog(dialog) == DialogResult.OK)
                        {
                            // A new timing is built from the dialog rather than changing the old
                            // one, and it always has a regular interval, whatever kind of timing
                            // was passed in.
                            value = PrecisionWaveformTiming.CreateWithRegularInterval(dialog.SampleInterval, dialog.TimeStamp);
                        }
                    }
                }
            }

            return value;
        }
    }
}
