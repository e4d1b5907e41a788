/*
 * Abstract base for external library source-file documents. It exposes its definition as an
 * ExternalLibraryDefinition, creates no default edit controls, leaves overlay help content to
 * derived types, and fills the configuration pane header with the standard document icon, name,
 * type and header commands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;

namespace NationalInstruments.ExternalCode.Design
{
    public abstract class ExternalLibraryDocument : SourceFileDocument, IProvideOverlayHelp
    {
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls() => Enumerable.Empty<IDocumentEditControlInfo>();
        /// <summary>
        /// Uses an as-cast, so this is null whenever Definition is not an
        /// ExternalLibraryDefinition.
        /// </summary>
        public ExternalLibraryDefinition Library => Definition as ExternalLibraryDefinition;

        /// <inheritdoc />
        public abstract IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent();

        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // The four header commands are added while the scope returned here is open, and it is
            // disposed once they have been added.
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationCustomHeaderContent(
                    DocumentCommands.EditIconCommand,
                    DocumentCommands.EditDocumentNameCommand,
                    DocumentCommands.DocumentTypeCommand,
                    DocumentCommands.DocumentHeaderCommand);
            }
        }
    }
}
