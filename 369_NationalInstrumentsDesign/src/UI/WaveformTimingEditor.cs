/*
 * Edits a WaveformTiming in a modal dialog. EditValue uses the editor service to open a
 * WaveformTimingEditorDialog seeded with the current timing. If the user confirms with OK, it
 * returns a new regular-interval timing built from the dialog's SampleInterval and TimeStamp.
 * Cancelling, a value that is not a WaveformTiming, or a missing provider or service returns the
 * original value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides an editing interface for a <seealso cref="WaveformTiming"/>.
    /// </summary>
    internal class WaveformTimingEditor : UITypeEditor
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public WaveformTimingEditor()
        { 
        }

        /// <see cref="UITypeEditor.GetEditStyle"/>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <see cref="UITypeEditor.EditValue"/>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null && value is WaveformTiming)
            {
                WaveformTiming originalValue = (WaveformTiming)value;
                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService))
                    as IWindowsFormsEditorService;
                if (editorService != null)
                {
                    using (WaveformTimingEditorDialog editorDialog = 
                        new WaveformTimingEditorDialog(originalValue))
                    {
                        // Any result other than OK keeps the original object, so closing the
                        // dialog any other way discards the edits.
                        if (editorService.ShowDialog(editorDialog) == DialogResult.OK)
                        {
                            // The result is always a regular-interval timing, whatever kind of
                            // timing came in.
                            value = WaveformTiming.CreateWithRegularInterval(
                                editorDialog.SampleInterval, 
                                editorDialog.TimeStamp);
                        }
                    }
                }
            }
            return value;
        }
    }
}
