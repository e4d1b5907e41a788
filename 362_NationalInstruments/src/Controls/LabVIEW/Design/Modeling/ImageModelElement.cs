/*
 * Designer model element for the image control with three fixed answers: it is a drop object, it
 * adds no default terminal when dropped, and it asks for tab stop ribbon content to be hidden.
 */
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// ModelElement for the Controls.Image control.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.LVImage")]
    public class ImageModelElement : FrontPanelModelElement, IDropObject, ISuppressTabStopRibbonContent
    {
        #region IDropObject Implementation
        /// <summary>
        /// Always true, so the image is handled as a drop object.
        /// </summary>
        bool IDropObject.IsDropObject
        {
            get { return true; }
        }
        #endregion

        public override bool DropDefaultTerminal
        {
            get { return false; }
        }

        #region ISuppressTabStopRibbonContent Implementation
        /// <summary>
        /// Value indicating whether to suppress tab stop ribbon content.
        /// </summary>
        public bool HideTabStop
        {
            get { return true; }
        }
        #endregion
    }
}
