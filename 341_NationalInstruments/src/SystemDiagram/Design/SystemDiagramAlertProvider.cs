using System;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides alerts for System Designer documents.
    /// </summary>
    public abstract class SystemDiagramAlertProvider : EnvoyService
    {
        /// <summary>
        /// Creates an alert for a new document, if needed.
        /// </summary>
        /// <param name="document">Document to add the alert to.</param>
        public virtual void AddAlertToNewDocumentIfNeeded(DefinitionDocument document) { }

        /// <summary>
        /// Creates an updater to update the alerts on a document.
        /// </summary>
        /// <param name="document">Document to update the alerts on.</param>
        /// <returns>The IDisposable from the updater.</returns>
        public virtual IDisposable CreateAlertUpdaterForDocument(DefinitionDocument document) { return null; }
    }
}
