namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.LabVIEW.VI.SourceModel;

    /// <summary>
    /// Model element for the media viewer control.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.LVMediaViewer")]
    public class LVMediaViewerModelElement : ControlModelElement
    {
        /// <summary>
        /// Gets a value indicating whether a default terminal is dropped along with this element.
        /// </summary>
        /// <value><c>true</c> if a default terminal is dropped; otherwise, <c>false</c>.</value>
        public override bool DropDefaultTerminal
        {
            // Placing a media viewer never adds a default terminal along with it.
            get
            {
                return false;
            }
        }
    }
}
