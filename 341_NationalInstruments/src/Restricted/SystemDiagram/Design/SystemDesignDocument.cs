/*
 * Serves as the design-view document of a system diagram, exported through MEF as a non-shared
 * part so each import gets its own instance. When hardware matches change, it adds or removes a
 * discovered-hardware alert depending on whether hardware matching is enabled and which partial
 * matches changed. It contributes the hardware-matching toolbar group, an export drop-down limited
 * to eligible controllers, add-hardware launchers and overlay help. Its edit control is offered
 * only when the system diagram feature is activated. Once initialized to an envoy, alias name
 * edits on the model go through a nested asynchronous setter that renames and refactors.
 */
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [Export(typeof(SystemDesignDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{495AA1A8-C920-40F8-ABA2-A59C0AEC3910}")]
    public class SystemDesignDocument : SystemDiagramDocument
    {
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);

            // Runs after the base call, so alias name changes on the model are applied by
            // AliasNameRefactorSetter and report its last rename transaction.
            Model.AliasNameSetter = new RenameAndRefactorAsyncValueSetter();
        }

        protected override void HandleMatchesChanged(object sender, MatchesChangedEventArgs args)
        {
            // The base handling always runs first, even when this override returns early and
            // leaves the alert untouched.
            base.HandleMatchesChanged(sender, args);

            // We only show the discovered hardware alert when we add partial matches.
            var addedContent = args.PartialMatchesChanged.Any();
            if (!addedContent)
            {
                return;
            }

            // Only a change coming from hardware can raise the banner; changes from other sources
            // can at most remove it.
            var mismatchAlert = args.Source == MatchChangeSource.HardwareChange;
            if (!IsHardwareMatchingEnabled())
            {
                // Passing false while matching is disabled always removes the alert, because
                // UpdateMismatchAlert re-checks the enabled state.
                UpdateMismatchAlert(false);
                return;
            }

            // Example: a hardware change whose partial-match changes include no MatchMade entry
            // passes false, so the alert is removed only if no root still has partial matches.
            var hasPartialMatchesToShow = args.PartialMatchesChanged.Any(match => match.ChangeType == MatchChangeType.MatchMade);
            UpdateMismatchAlert(mismatchAlert && hasPartialMatchesToShow);
        }

        private void UpdateMismatchAlert(bool showBanner)
        {
            // Showing the banner skips the partial-match query below.
            if (showBanner)
            {
                var message = LocalizedStrings.DiscoveredHardwareHasChanged;
                SystemDiagramAlertUtilities.AddDiscoveryAlert(this, message, default);
                return;
            }

            // Remove alert if there are no partial matches or hardware matching is disabled.
            var partialMatches = HardwareMatchmaker.GetSystemDiagramRootsWithPartialMatches(Model.SystemModelFacade);
            // A false request alone does not remove the alert: it stays while any system diagram
            // root still has partial matches and matching is enabled.
            if(partialMatches.IsEmpty() || !IsHardwareMatchingEnabled())
            {
                SystemDiagramAlertUtilities.RemoveDiscoveryAlert(this);
            }
        }

        /// <inheritdoc/>
        public override string DocumentName => LocalizedStrings.SystemDesignDocumentDisplayName;

        /// <inheritdoc/>
        internal override string PaletteIdentifier => "SystemDiagram";

        protected override string ClipboardDataFormat => SystemDiagramConstants.ClipboardDataFormat;

        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // When the feature is not activated, the sequence is empty and the document offers no
            // edit control.
            if (SystemDiagramFeatureVisibility.IsActivated(Host))
            {
                yield return CreateSplitViewEditorInfoWithDiagramEditControlType<SystemDesignEditControl>(
                    "NI.SystemDesigner.SystemDesignEditControl");
            }
        }

        /// <inheritdoc/>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);

            using (context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    using (context.AddGroup(ToolbarCommands.HardwareMatchingGroup, DropDownButtonLayoutFactory.ForToolBarWithoutImageMask))
                    {
                        context.Add(ToolbarCommands.EnableHardwareMatching);
                        context.Add(ToolbarCommands.DisableHardwareMatching);
                    }

                    // The predicate decides which content gets the export command, limiting it to
                    // controllers that pass IsSystemControllerThatSupportsExport.
                    CreateExportDropDownCommandContent(
                        context,
                        SystemDesignerViewSelection.Design,
                        IsSystemControllerThatSupportsExport);
                }
            }

            // The same add-hardware launcher is placed both in this palette footer and in the
            // context palette top shelf below.
            using (PaletteFooterContentBuilderHelpers.AddPaletteFooterContent(context, "SD_DISCOVERED_HARDWARE"))
            {
                context.Add(AddHardwareDialogCommands.ShowAddHardwareDialogToolLauncher);
            }

            using (context.AddContextPaletteTopShelfPaletteCommandContent())
            {
                context.Add(AddHardwareDialogCommands.ShowAddHardwareDialogToolLauncher);
            }
        }

        private bool IsSystemControllerThatSupportsExport(ISystemModelContent content)
        {
            // Content that is not a system controller never supports export.
            if (!content.IsSystemController())
            {
                return false;
            }

            // Controllers in a remote system qualify only while the remote hardware configuration
            // export toggle is on; local controllers pass regardless of it.
            if (!NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsExportRemoteHardwareConfigurationEnabled && content.IsInRemoteSystem())
            {
                return false;
            }

            return true;
        }

        
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // The base help entries come first, and this document's main entry is appended after
            // them.
            return base.GetOverlayHelpContent().Concat(new []
            {
                 new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.Main, OverlayHelpSystemDiagramDomain + "Design.SystemDiagram",
                    LocalizedStrings.OverlayHelpSD_SystemDesignDocumentTitle),
            });
        }

        /// <summary>
        /// Yields false when the envoy's reference definition does not implement
        /// IHardwareMatchmakerProvider or is null.
        /// </summary>
        private bool IsHardwareMatchingEnabled() => (Envoy.ReferenceDefinition as IHardwareMatchmakerProvider)?.HardwareMatchingEnabled ?? false;

        private sealed class RenameAndRefactorAsyncValueSetter : IAsyncSymbolValueSetter<string>
        {
            /// <summary>
            /// A new AliasNameRefactorSetter is built for every call, and the returned transaction
            /// is read only after the rename and refactor has completed.
            /// </summary>
            public async Task<ICompletedTransaction> SetSymbolValueAsync(ISystemModelContent content, DynamicPropertySymbol<string> symbol, string value)
            {
                var renameResult = new AliasNameRefactorSetter(content);
                renameResult.Symbol = symbol;

                await renameResult.RefactorAndRenameAsync(value);

                return renameResult.LastRenameTransaction;
            }
        }
    }
}
