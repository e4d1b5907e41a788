using System;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A helper-class to convert the array viewer model into a control.
    /// </summary>
    public class HtmlArrayViewerXamlHelper : ArrayViewerModel.ArrayViewerXamlHelper
    {
        /// <summary>
        /// Gets the type of the control to be created.
        /// </summary>
        /// <returns>The control type.</returns>
        public override Type ControlType
        {
            get
            {
                // The array viewer is shown with the HtmlArrayViewer design control instead of the
                // base helper's control.
                return typeof(NationalInstruments.HtmlControls.Design.HtmlArrayViewer);
            }
        }
    }
}
