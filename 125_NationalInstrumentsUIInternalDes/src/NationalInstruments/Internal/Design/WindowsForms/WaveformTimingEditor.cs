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
    internal class WaveformTimingEditor : UITypeEditor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WaveformTimingEditor():base(){}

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
            // Modal style puts an ellipsis button in the property grid that opens the dialog
            // through EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// When associated with a <b>Waveform</b> instance,
        /// shows a Timing editor dialog for editing Waveform Timing information and
        /// returns the <b>Waveform</b> with updated Timing information
        /// </summary>
        /// <param name="context">
        /// The <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.
        /// </param>
        /// <param name="provider">An <see cref="IServiceProvider"></see> that this editor can use to obtain services.</param>
        /// <param name="value">The <b>Waveform</b> for which the Timing editor will be displayed.</param>
        /// <returns>The <b>Waveform</b> with updated Timing information
        /// </returns>
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
           WaveformTiming timing = value as WaveformTiming;
            // Values that are not WaveformTiming, or calls without a provider, pass through
            // unchanged.
            if (provider != null && timing != null)
            {
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

                if (edSvc != null)
                {
                    // The dialog copies the incoming timing into its own fields and is disposed
                    // when the block ends.
                    using (WaveformTimingEditorDialog editorDialog = new WaveformTimingEditorDialog(timing))
                    {
                        if (edSvc.ShowDialog(editorDialog) == DialogResult.OK)
                        {
                            // A new regular-interval timing replaces the value only on OK;
                            // cancelling leaves the original object in place.
                            value = WaveformTiming.CreateWithRegularInterval(  editorDialog.SampleInterval,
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
