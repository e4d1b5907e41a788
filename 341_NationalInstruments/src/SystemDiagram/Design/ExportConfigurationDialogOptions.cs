using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This class holds options for showing the export configuration dialog.
    /// </summary>
    public sealed class ExportConfigurationDialogOptions
    {
        /// <summary>
        /// Gets the active system diagram that contains the ports the user is configuring.
        /// </summary>
        public IFacade Facade { get; internal set; }

        /// <summary>
        /// Gets the DocumentEditSite which contains the export configuration dialog.
        /// </summary>
        public DocumentEditSite Site { get; internal set; }

        /// <summary>
        /// Gets the target System, used to filter the configuration dialog based upon a deployment target.
        /// </summary>
        public SystemFilterOption System { get; internal set; }
    }
}
