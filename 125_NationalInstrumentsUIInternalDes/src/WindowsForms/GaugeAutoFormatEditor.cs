using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>
    /// This is the auto-format editor for Gauge. Its default format is GaugeAutoFormat.Default.
    /// </summary>
    internal class GaugeAutoFormatEditor : AutoFormatEditor
    {
        #region Constructor

        /// <summary>   Constructs a new GaugeAutoFormatEditor. </summary>
        ///
        /// <param name="formatType">   Type of the format. </param>
        /// <param name="site">         The designer hosting site. </param>
        public GaugeAutoFormatEditor(Type formatType, System.ComponentModel.ISite site) :
            base(formatType, site, GaugeAutoFormat.Default)
        {
        }
        #endregion

        #region AutoFormatEditor Overrides

        /// <summary>   Creates an IControlBase to be used as a format preview. </summary>
        /// <returns>   The new format preview control. </returns>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // A new Gauge is returned on each call, so each preview gets a separate control to
            // apply formats to.
            return new Gauge();
        }
        #endregion
    }
}
