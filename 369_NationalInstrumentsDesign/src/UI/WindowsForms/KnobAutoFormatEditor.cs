/*
 * Auto-format editor for knobs that starts with the Raised3DKnob format and previews formats on a
 * new Windows Forms Knob created by CreateFormatPreviewControl.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class KnobAutoFormatEditor : AutoFormatEditor
    {
        public KnobAutoFormatEditor(
            Type formatType,
            ISite site)
            : base(formatType, site, KnobAutoFormat.Raised3DKnob)
        {
        }

        protected override IControlBase CreateFormatPreviewControl()
        {
            return new NationalInstruments.UI.WindowsForms.Knob();
        }
    }
}
