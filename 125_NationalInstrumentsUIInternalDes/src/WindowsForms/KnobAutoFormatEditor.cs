using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>    Editor for knob auto formats. </summary>
    internal class KnobAutoFormatEditor : AutoFormatEditor
    {
        #region Constructor

        /// <summary>   Constructs a new KnobAutoFormatEditor. </summary>
        ///
        /// <param name="formatType">   Type of the format. </param>
        /// <param name="site">         The designer hosting site. </param>
        public KnobAutoFormatEditor(Type formatType, System.ComponentModel.ISite site) :
            base(formatType, site, KnobAutoFormat.Raised3DKnob)
        {
        }
        #endregion

        #region AutoFormatEditor Overrides

        /// <summary>   Creates an IControlBase to be used as a format preview. </summary>
        /// <returns>   The new format preview control. </returns>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // A new Knob is returned on each call, so each preview gets a separate control.
            return new Knob();
        }
        #endregion
    }
}
