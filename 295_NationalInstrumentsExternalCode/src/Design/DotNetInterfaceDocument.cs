/*
 * Defines the editor document for .NET interface (.dni) files, exported through MEF as a
 * SourceFileDocument with a non-shared policy, so each opened file gets its own instance. It adds
 * its own binding keyword after the inherited ones and supplies one overlay help entry for the
 * document. It builds exactly one edit control, which receives the library as a
 * DotNetInterfaceDefinition, and it fills the configuration pane with a group of three read-only
 * labels for the assembly version, culture and public key token.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.Shell;
using  NationalInstruments.Restricted;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// .NET interface document class.
    /// </summary>
    [Export(typeof(SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class DotNetInterfaceDocument : ExternalLibraryDocument
    {
        /// <summary>
        /// .NET interface document identifier
        /// </summary>
        public const string DotNetInterfaceDocumentIdentifier = "DotNetInterfaceDocument";

        #region Binding Keywords

        /// <summary>
        /// .NET interface binding keyword
        /// </summary>
        public static readonly BindingKeyword DotNetInterfaceDocumentBindingKeyword = new BindingKeyword(
            "DotNetInterfaceDocument", "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        /// <summary>
        /// Gets the binding keywords.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // Repeat(1) turns the single keyword into a one-element sequence so it can be
            // concatenated. The inherited keywords keep their order and this keyword always comes
            // last.
            get { return base.BindingKeywords.Concat(DotNetInterfaceDocumentBindingKeyword.Repeat(1)); }
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Gets the overlay help content
        /// </summary>
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Returns a new list holding one entry, tied to the document visual and labelled with
            // the document's display name resource.
            return new List<DocumentOverlayHelpContent>
                       {
                           new DocumentOverlayHelpContent(
                               OverlayHelpProviderVisualId.Document,
                               "NI.OverlayHelp:DNIDocument",
                               Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_DisplayName)
                       };
        }

        /// <summary>
        /// Gets the settings content.
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The cast requires Library to be a DotNetInterfaceDefinition, or creating the edit
            // controls throws InvalidCastException. The three empty strings fill the palette
            // identifier and the large and small image paths, matching the view info constructor.
            yield return new DotNetInterfaceDocumentEditorViewInfo<DocumentEditControlViewModel, DotNetInterfaceDocumentEditorView>(
                    DotNetInterfaceDocumentEditorView.UniqueId,
                    this,
                    (SourceModel.DotNetInterfaceDefinition)Library,
                    Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_DotNetInterfaceEditorDisplayName,
                    string.Empty,
                    string.Empty,
                    string.Empty);
        }

        #endregion

        #region UI

        /// <summary>
        /// Creates the the initial command content for this document instance.
        /// </summary>
        /// <param name="context">Content creation context</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Each using scope closes its own section when disposed. Anything added inside the
            // group scope goes into that group, and the group goes into the configuration pane.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(DotNetInterfaceCommands.CreateAssemblyPropertiesGroupCommand))
                {
                    // StaticTextFactory renders each command as plain text, so version, culture
                    // and public key token are shown but cannot be edited here.
                    context.Add(DotNetInterfaceCommands.AssemblyVersionLabelCommand, new StaticTextFactory());
                    context.Add(DotNetInterfaceCommands.AssemblyCultureLabelCommand, new StaticTextFactory());
                    context.Add(DotNetInterfaceCommands.AssemblyPublicKeyTokenLabelCommand, new StaticTextFactory());
                }
            }
        }
        #endregion
    }
}
