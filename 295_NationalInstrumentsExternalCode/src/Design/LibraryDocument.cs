using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    ///     Represents the document for any library.
    /// </summary>
    public abstract class LibraryDocument : SourceFileDocument, IProvideOverlayHelp
    {
        /// <summary>
        ///     A reference to our Library definition type.
        /// </summary>
        public LibraryDefinition Library
        {
            // Null when the definition is not a library definition.
            get { return Definition as LibraryDefinition; }
        }

        /// <summary>
        ///     Please override this to create default edit controls.
        /// </summary>
        /// <returns>Edit control infos</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // A library document shows no edit controls unless a derived class provides them.
            return Enumerable.Empty<IDocumentEditControlInfo>();
        }

        /// <summary>
        ///     Creates the header pane content for the library document.
        /// </summary>
        /// <param name="context">The context used for the command entries</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // The scope closes the header section, so all four commands go into the same
            // configuration header.
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationCustomHeaderContent(
                    DocumentCommands.EditIconCommand,
                    DocumentCommands.EditDocumentNameCommand,
                    DocumentCommands.DocumentTypeCommand,
                    DocumentCommands.DocumentHeaderCommand);
            }
        }

        /// <summary>
        /// Returns the content to be displayed in the document overlay help for this document.
        /// </summary>
        /// <returns>The content to display.</returns>
        public abstract IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent();
    }

    /// <summary>
    /// This document type provides the shell the ability to create documents for the specified type of library accessor
    /// </summary>
    /// <typeparam name="T">the type of SharedLibraryDocument to create</typeparam>
    public class LibraryDocumentType<T> : EnvoyManagerDocumentType where T : LibraryDocument, new()
    {
        /// <summary>
        ///     Creates a document for the specified Envoy.
        /// </summary>
        /// <param name="envoy">The Envoy.</param>
        /// <returns>A document for the specified Envoy.</returns>
        protected override Document CreateDocumentCore(Envoy envoy)
        {
            // The envoy is not passed in; the host creates the document and the document type ties
            // it to the envoy.
            return Host.CreateInstance<T>();
        }
    }
}
