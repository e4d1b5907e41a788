using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A document for editing control definition files.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ControlDefinitionDocument))]
    public class ControlDefinitionDocument : VisualDefinitionDocument, IProvideOverlayHelp
    {
        /// <summary>
        /// Gets the default name for a <see cref="ControlDefinitionDocument"/>.
        /// </summary>
        public static readonly string DefaultDocumentName = string.Format("{0}.gctrl", LocalizedStrings.ControlDefinitionDocumentType_DefaultDocumentName);

        /// <inheritdoc />
        public ControlDefinitionDocument()
        {
        }

        /// <summary>
        /// Gets the control definition associated with this document.
        /// </summary>
        public ControlDefinition ControlDefinition => VisualDefinition as ControlDefinition;

        /// <inheritdoc />
        public override ControlPanelModel ControlPanel
        {
            // Null when the visual definition is not a ControlDefinition or has not been loaded.
            get { return ControlDefinition?.ControlPanel; }
        }

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // This document always opens with exactly one editor, the control definition panel,
            // with empty image paths.
            List<IDocumentEditControlInfo> editControlInfos = new List<IDocumentEditControlInfo>();
            var controlDefinitionDocumentEditControlInfo = new ControlDefinitionDocumentEditControlInfo(
                this,
                LocalizedStrings.ControlDefinitionPanelTitle,
                String.Empty,
                String.Empty,
                String.Empty);
            editControlInfos.Add(controlDefinitionDocumentEditControlInfo);
            return editControlInfos;
        }

        /// <inheritdoc />
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);

            using (context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    context.Add(VisualDefinitionDocumentCommands.DocumentErrorStatusCommand, ShellToolBarButtonVisualFactory.NoMask);
                }
            }
        }

        /// <summary>
        /// Retrieves the overlay help content available per document type.
        /// </summary>
        /// <returns>
        /// A list of overlay help contents that will be displayed when overlay help is activated.
        /// </returns>
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // A new list is built on each call, so callers may change it freely.
            return new List<DocumentOverlayHelpContent>()
            {
                new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Editor, "NI.OverlayHelp:DocumentControlDefinition",
                    LocalizedStrings.OverlayHelpControlDefinition_DocumentDescriptionTitle)
            };
        }
    }
}
