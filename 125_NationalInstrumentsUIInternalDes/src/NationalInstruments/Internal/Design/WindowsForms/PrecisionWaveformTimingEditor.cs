using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments;

namespace NationalInstruments.Internal.Design.WindowsForms
{
    /// <summary>
    /// A <b>UITypeEditor</b> for editing <b>Waveform</b> Timing information.
    /// </summary>
    internal class PrecisionWaveformTimingEditor : UITypeEditor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PrecisionWaveformTimingEditor():base(){}

        /// <summary>
        /// When overridden in a derived class, gets the editing style of the <see cref="EditValue()"/> method.
        /// </summary>
        /// <param name="context">
        /// The <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.
        /// </param>
        /// <returns>
        /// A <see cref="UITypeEditorEditStyle"/> enumeration value indicating the provided editing style.
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// When associated with a <b>Waveform</b> instance,
        /// shows a PrecisionTiming editor dialog for editing Waveform Precision Timing information and
        /// returns the <b>Waveform</b> with updated Precision Timing information
        /// </summary>
        /// <param name="context">
        /// The <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.
        /// </param>
        /// <param name="provider">An <see cref="IServiceProvider"></see> that this editor can use to obtain services.</param>
        /// <param name="value">The <b>Waveform</b> for which the PrecisionTiming editor will be displayed.</param>
        /// <returns>The <b>Waveform</b> with updated Precision Timing information
        /// </returns>
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            PrecisionWaveformTiming precisionTiming = value as PrecisionWaveformTiming;
            // If the value is not a PrecisionWaveformTiming or there is no provider, the value is
            // returned unchanged and no dialog appears.
            if (provider != null && precisionTiming != null)
            {
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

                if (edSvc != null)
                {
                    // The dialog edits its own copies of the timing values, and the using block
                    // disposes it whether or not OK was chosen.
                    using (PrecisionWaveformTimingEditorDialog editorDialog = new PrecisionWaveformTimingEditorDialog(precisionTiming))
                    {
                        if (edSvc.ShowDialog(editorDialog) == DialogResult.OK)
                        {
                            // On OK a new regular-interval timing is built from the three edited
                            // values, replacing the whole value rather than changing it in place.
                            // Any other dialog result keeps the original.
                            value = PrecisionWaveformTiming.CreateWithRegularInterval(editorDialog.SampleInterval,
                                                                                    editorDialog.TimeStamp,
                                                                                    editorDialog.TimeOffset);
                        }
                    }
                }
            }
            return value;
        }
    }
}
