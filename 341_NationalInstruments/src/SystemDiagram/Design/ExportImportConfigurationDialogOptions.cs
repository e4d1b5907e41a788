using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Options for displaying an export or import configuration dialog.
    /// </summary>
    public sealed class ExportImportConfigurationDialogOptions
    {
        /// <summary>
        /// Gets the <see cref="IFacade"/> for accessing the application content.
        /// </summary>
        public IFacade Facade { get; internal set; }

        /// <summary>
        /// Gets the specified remote or local <see cref="SystemFilterOption"/>.
        /// </summary>
        public SystemFilterOption System { get; internal set; }

        /// <summary>
        /// Gets the <see cref="DocumentEditSite"/> to use.
        /// </summary>
        public DocumentEditSite Site { get; internal set; }
    }
}
