/*
 * Provides the shell commands for a system diagram's visual style: switching selected structures
 * between the parts-view and icon-view facades, choosing the vertical size of hardware parts
 * views, and setting a custom image on selected nodes. Each command is a
 * ShellSelectionRelayCommand that pairs an On handler with a Can handler, and both receive the
 * same parameter, selection, composition host and edit site. The Can handlers for the choice
 * commands also fill in the ChoiceCommandParameter's choices and current pick, so the UI shows the
 * selection's state before anything runs. Each On handler that changes nodes makes all of its
 * assignments inside one transaction and commits only after every node is updated.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.Core.IO;
    using NationalInstruments.Design;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Restricted.FeatureToggles;
    using NationalInstruments.Restricted.MetaDiagram.Design;
    using NationalInstruments.Restricted.SystemDiagram.Design;
    using NationalInstruments.Restricted.SystemDiagram.SourceModel;
    using NationalInstruments.Restricted.SystemDesigner.Resources;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemModel;
    using PartsViewSize = NationalInstruments.SystemDiagram.SourceModel.PartsViewVerticalSize;

    /// <summary>
    /// Commands that are global to the system diagram design experience.
    /// </summary>
    public static class VisualStyleCommands
    {
        /// <summary>
        /// Command layout weight for <see cref="VisualStyleCommands.SwitchToIconViewFacade"/>.
        /// </summary>
        public const double SwitchToIconViewFacadeWeight = 0.05;

        /// <summary>
        /// Command layout weight for <see cref="VisualStyleCommands.SwitchToPartsViewFacade"/>.
        /// </summary>
        public const double SwitchToPartsViewFacadeWeight = 0.05;

        /// <summary>
        /// Command layout weight for <see cref="VisualStyleCommands.PartsViewMaximizeParts"/>.
        /// </summary>
        public const double PartsViewMaximizePartsWeight = 0.3;

        /// <summary>
        /// Command layout weight for <see cref="VisualStyleCommands.PartsViewMinimizeParts"/>.
        /// </summary>
        public const double PartsViewMinimizePartsWeight = 0.3;

        /// <summary>
        /// Command which toggles between facades in the associated <see cref="SystemDiagramStructure"/>.
        /// </summary>
        public static readonly ICommandEx ToggleViewFacade = new ShellSelectionRelayCommand(OnToggleViewFacade, CanToggleViewFacade)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_View,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "ToggleViewFacade"),
            UIType = "radioGroup",
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
        };

        /// <summary>
        /// Command which toggles between parts view vertical sizes.
        /// </summary>
        public static readonly ICommandEx PartsViewVerticalSize = new ShellSelectionRelayCommand(OnPartsViewVerticalSize, CanPartsViewVerticalSize)
        {
            LabelTitle = LocalizedStrings.SystemHardwareConstants_VerticalSize,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "PartsViewVerticalSize"),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
        };

        /// <summary>
        /// Command which switches selected hardware to the icon view facade.
        /// </summary>
        public static readonly ICommandEx SwitchToIconViewFacade = new ShellSelectionRelayCommand(OnIconViewSwitch, CanSwitchViewFacade)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Context_IconView,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "SwitchToIconViewFacade"),
            Weight = SwitchToIconViewFacadeWeight,
        };

        /// <summary>
        /// Command which switches selected hardware to the parts view facade.
        /// </summary>
        public static readonly ICommandEx SwitchToPartsViewFacade = new ShellSelectionRelayCommand(OnPartsViewSwitch, CanSwitchViewFacade)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Context_PartsView,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "SwitchToPartsViewFacade"),
            Weight = SwitchToPartsViewFacadeWeight,
        };

        /// <summary>
        /// Command which will set the size of the parts view to fully expanded (all hardware node parts easily visible).
        /// </summary>
        public static readonly ICommandEx PartsViewMaximizeParts = new ShellSelectionRelayCommand(OnPartsViewMaximizeParts, CanPartsViewVerticalSizeChange)
        {
            LabelTitle = LocalizedStrings.SystemHardwareConstants_Context_FullyExpanded,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "PartsViewMaximizeParts"),
            Weight = PartsViewMaximizePartsWeight,
        };

        /// <summary>
        /// Command which will set the size of the parts view to Ports Only (parts view panels removed).
        /// </summary>
        public static readonly ICommandEx PartsViewMinimizeParts = new ShellSelectionRelayCommand(OnPartsViewMinimizeParts, CanPartsViewVerticalSizeChange)
        {
            LabelTitle = LocalizedStrings.SystemHardwareConstants_Context_PortsOnly,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "PartsViewMinimizeParts"),
            Weight = PartsViewMinimizePartsWeight,
        };

        /// <summary>
        /// Command which will set the attribute <see cref="SystemDiagramDynamicProperties.LogicalProperties.ImagePath"/> of selected node.
        /// </summary>
        public static readonly ICommandEx CustomImage = new ShellSelectionRelayCommand(OnExecuteCustomImageCommand, CanExecuteCustomImageCommand)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("VisualStyleCommands", "CustomImage"),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
        };

        /// <summary>
        /// Executes the radio-group toggle by applying whichever facade the user picked in the
        /// ChoiceCommandParameter to every selected structure.
        /// </summary>
        private static void OnToggleViewFacade(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The cast throws if the shell passes any other parameter type; this command relies on
            // the radio-group UI type supplying a ChoiceCommandParameter.
            var choiceParameter = (ChoiceCommandParameter)parameter;
            // The document is not null-checked here because CanToggleViewFacade, through
            // CanSwitchViewFacade, has already required a system diagram document for this site.
            var document = (SystemDiagramDocument)SystemDiagramCommandHelpers.GetSystemDiagramDocument(site);
            // Chosen holds one of the two facade values offered in CanToggleViewFacade's choices,
            // so the cast back to SystemDiagramFacade matches what was stored.
            SwitchViewFacade(selection, (SystemDiagramFacade)choiceParameter.Chosen, document.Model.TransactionManager);
        }

        /// <summary>
        /// Decides whether the radio group is enabled and, as a side effect, fills in its choices
        /// and marks the facade that all selected structures share.
        /// </summary>
        private static bool CanToggleViewFacade(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The list is materialized once because it is enumerated up to four times below: in
            // CanSwitchViewFacade, in two All checks and in the Any check.
            var viewModels = selection.OfType<SystemDiagramStructureViewModel>().ToList();

            // Ensure command state is valid.
            if (!CanSwitchViewFacade(parameter, viewModels, host, site))
            {
                // Stops before the parameter is touched, so choices are never set up when there is
                // no structure selection or no system diagram document.
                return false;
            }

            // The parameter object persists between calls, so the choices set below survive later
            // enablement queries.
            var choiceParameter = (ChoiceCommandParameter)parameter;

            // Ensure the choices are initialized.
            if (choiceParameter.Choices == null)
            {
                // Choices are built only the first time; afterwards the same array is reused and
                // only Chosen is updated.
                choiceParameter.Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        SystemHardwareConstants.PartsViewFacade,
                        PlatformImage.NullImage,
                        LocalizedStrings.SystemDiagramCommands_RightRail_PartsView),
                    new ChoiceCommandParameterChoice(
                        SystemHardwareConstants.IconViewFacade,
                        PlatformImage.NullImage,
                        LocalizedStrings.SystemDiagramCommands_RightRail_IconView),
                };
            }

            // Select the correct facade.
            if (viewModels.All(x => ((SystemDiagramStructure)x.Structure).ViewFacade == SystemHardwareConstants.PartsViewFacade))
            {
                // Chosen is set only when every selected structure agrees; for a mix of parts and
                // icon views neither branch runs and Chosen keeps whatever value it held before.
                choiceParameter.Chosen = SystemHardwareConstants.PartsViewFacade;
            }
            else if (viewModels.All(x => ((SystemDiagramStructure)x.Structure).ViewFacade == SystemHardwareConstants.IconViewFacade))
            {
                // For example, three structures all showing the icon view land here, while two
                // icon views and one parts view fall through both branches.
                choiceParameter.Chosen = SystemHardwareConstants.IconViewFacade;
            }

            // Ensure all view models are on the root diagram.
            if (viewModels.Any(viewModel => !IsOnRootDiagram(viewModel)))
            {
                // This check comes after Chosen is updated, so the radio group still shows the
                // current facade even when it is disabled because some structure is nested below
                // the root diagram.
                return false;
            }

            // Enabled only when there is a structure selection, a document, and every selected
            // structure sits directly on the root diagram.
            return true;
        }

        /// <summary>
        /// Extension helper that treats a view model as being on the root diagram when its content
        /// is attached to the model and has no parent.
        /// </summary>
        private static bool IsOnRootDiagram(this SystemDocumentStructureViewModel viewModel)
        {
            // The content is read once and both conditions must hold, so detached content and
            // nested content each return false.
            var content = viewModel.SystemModelContent;

            // Check if the content is rooted and has no parent.
            return content.IsRooted() && content.Parent == null;
        }

        /// <summary>
        /// Enables the vertical-size choice only behind the collapsed-parts-view feature toggle and
        /// builds its choice list from what the selected hardware contains.
        /// </summary>
        private static bool CanPartsViewVerticalSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Ensure the Parts View Vertical Size feature is enabled.
            if (!SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled)
            {
                // With the toggle off the command is disabled, and OnPartsViewVerticalSize does
                // nothing in that state.
                return false;
            }

            // Only hardware view models count; other selected items are ignored both here and in
            // OnPartsViewVerticalSize.
            var viewModels = selection.OfType<SystemHardwareViewModel>().ToList();

            // There should be at least one selected view model.
            if (!viewModels.Any())
            {
                // This empty check is also the precondition for AreViewModelVerticalSizesSame and
                // for viewModels[0] below, both of which need at least one element.
                return false;
            }

            // The cast assumes the shell supplies a ChoiceCommandParameter for this command, as it
            // does for the facade toggle.
            var choiceParameter = (ChoiceCommandParameter)parameter;

            // Ensure the choices are initialized.
            if (choiceParameter.Choices == null)
            {
                // Searches each selected hardware item and all of its descendants for slot
                // content, which decides whether the empty-hidden size is offered.
                var hasSlots = viewModels.SelectMany(x => x.SystemModelContent.SelfAndDescendantContent).Any(x => x.IsKind<SlotKind>());
                // Choices are listed in the order fully expanded, empty hidden (when present),
                // ports only.
                var choices = new List<ChoiceCommandParameterChoice>();
                // The images are read through Value, so each image is produced on first use and
                // shared afterwards.
                choices.Add(new ChoiceCommandParameterChoice(PartsViewSize.FullyExpanded, SystemDiagramCommandImages.PartsViewFullyExpanded.Value, LocalizedStrings.SystemHardwareConstants_Vertical_FullyExpanded));
                // Without any slot content in the selection the list has only two entries.
                if (hasSlots)
                {
                    // Added only for selections that contain slots, since this size concerns empty
                    // slots.
                    choices.Add(new ChoiceCommandParameterChoice(PartsViewSize.EmptyHidden, SystemDiagramCommandImages.PartsViewEmptyHidden.Value, LocalizedStrings.SystemHardwareConstants_Vertical_EmptyHidden));
                }

                // The ports-only choice always comes last, whether or not slots are present.
                choices.Add(new ChoiceCommandParameterChoice(PartsViewSize.Minimized, SystemDiagramCommandImages.PartsViewMinimized.Value, LocalizedStrings.SystemHardwareConstants_Vertical_PortsOnly));

                // The list is built once, from the selection at that time; a later selection with
                // different slot content reuses the stored choices.
                choiceParameter.Choices = choices;
            }

            // Check if the vertical size can be changed.
            if (viewModels.All(x => x.Hardware?.CanChangeVerticalSize() != true))
            {
                // Disabled only when no selected hardware can change its vertical size; a null
                // Hardware counts as unable. For example, with one null Hardware and one that can
                // change, the command stays enabled.
                return false;
            }

            // Select the correct vertical size type; leave it unselected if more than one is present.
            if (AreViewModelVerticalSizesSame(viewModels))
            {
                // When sizes differ Chosen is left unchanged; when they agree the first item's
                // size stands for all of them.
                choiceParameter.Chosen = viewModels[0].Hardware.PartsViewVerticalSize;
            }

            // The document check comes last, so choices and Chosen are updated even when no system
            // diagram document is available.
            return SystemDiagramCommandHelpers.GetSystemDiagramDocument(site) != null;
        }

        /// <summary>
        /// Reports whether every view model has the same parts-view vertical size as the first;
        /// callers must pass a non-empty sequence because First throws on an empty one.
        /// </summary>
        private static bool AreViewModelVerticalSizesSame(IEnumerable<SystemHardwareViewModel> viewModels)
        {
            // Reads Hardware without a null check, so every element is expected to have hardware
            // here.
            var firstSize = viewModels.First().Hardware.PartsViewVerticalSize;
            // The first element is compared with itself as well, which is harmless; a single
            // element always returns true.
            return viewModels.All(x => x.Hardware.PartsViewVerticalSize == firstSize);
        }

        /// <summary>
        /// Applies the vertical size picked in the choice parameter to every selected hardware item
        /// as one undoable change.
        /// </summary>
        private static void OnPartsViewVerticalSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Repeats the feature-toggle check from CanPartsViewVerticalSize so the execute path
            // is a no-op while the feature is off.
            if (SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled)
            {
                var choiceParameter = (ChoiceCommandParameter)parameter;
                // Relies on the enablement check having confirmed that a system diagram document
                // exists.
                var document = (SystemDiagramDocument)SystemDiagramCommandHelpers.GetSystemDiagramDocument(site);
                // Every hardware item's size is set within this one transaction, so the change
                // undoes as a single step.
                using (var transaction = document.Model.TransactionManager.BeginTransaction("Switch parts view vertical size."))
                {
                    // Non-hardware items in a mixed selection are skipped rather than rejected.
                    foreach (var viewModel in selection.OfType<SystemHardwareViewModel>())
                    {
                        // Chosen is one of the PartsViewVerticalSize values stored in the choices,
                        // so the cast back is consistent.
                        viewModel.Hardware.PartsViewVerticalSize = (PartsViewSize)choiceParameter.Chosen;
                    }

                    // Commit runs only after every assignment has completed.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Shared enablement check for the icon-view and parts-view switch commands, also reused by
        /// CanToggleViewFacade.
        /// </summary>
        private static bool CanSwitchViewFacade(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Needs at least one structure view model and a system diagram document; the document
            // check is skipped when there is no structure.
            return selection.OfType<SystemDiagramStructureViewModel>().Any()
                && SystemDiagramCommandHelpers.GetSystemDiagramDocument(site) != null;
        }

        /// <summary>
        /// Context-menu handler that forces the icon-view facade on the selected structures,
        /// regardless of their current facades.
        /// </summary>
        private static void OnIconViewSwitch(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // CanSwitchViewFacade has already ensured a system diagram document is present.
            var document = (SystemDiagramDocument)SystemDiagramCommandHelpers.GetSystemDiagramDocument(site);
            SwitchViewFacade(selection, SystemHardwareConstants.IconViewFacade, document.Model.TransactionManager);
        }

        /// <summary>
        /// Shared worker for all three facade commands: sets one facade on every selected structure
        /// inside a single transaction.
        /// </summary>
        private static void SwitchViewFacade(IEnumerable<IViewModel> selection, SystemDiagramFacade viewFacade, ITransactionManager transactionManager)
        {
            // Get the hardware from the selection.
            var hardware = selection.OfType<SystemDiagramStructureViewModel>().Select(vm => vm.Structure).Cast<SystemDiagramStructure>();
            // The selection is filtered lazily and enumerated only here, inside the transaction.
            using (var transaction = transactionManager.BeginTransaction("Switch view facade"))
            {
                // Each structure view model's Structure is cast to SystemDiagramStructure, so a
                // structure of another type would throw during this loop.
                foreach (var tool in hardware)
                {
                    // Structures already using this facade are assigned again as well; no
                    // comparison is made first.
                    tool.ViewFacade = viewFacade;
                }

                // All structures change together or, if an exception escapes the loop, Commit is
                // never reached.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Context-menu counterpart of OnIconViewSwitch that forces the parts-view facade.
        /// </summary>
        private static void OnPartsViewSwitch(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var document = (SystemDiagramDocument)SystemDiagramCommandHelpers.GetSystemDiagramDocument(site);
            // Uses the same transaction path as the toggle, so undo behaves the same whichever
            // command made the change.
            SwitchViewFacade(selection, SystemHardwareConstants.PartsViewFacade, document.Model.TransactionManager);
        }

        /// <summary>
        /// Enablement for the maximize and minimize context commands; it tests for structure view
        /// models and a document, while the feature toggle is checked in ResizePartsViewHelper at
        /// execute time.
        /// </summary>
        private static bool CanPartsViewVerticalSizeChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Unlike CanPartsViewVerticalSize, this neither consults the feature toggle nor
            // inspects whether the hardware can change size.
            return selection.OfType<SystemDiagramStructureViewModel>().Any()
                && SystemDiagramCommandHelpers.GetSystemDiagramDocument(site) != null;
        }

        /// <summary>
        /// Sets every selected hardware item's parts view to fully expanded.
        /// </summary>
        private static void OnPartsViewMaximizeParts(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ResizePartsViewHelper(site, selection, PartsViewSize.FullyExpanded);
        }

        /// <summary>
        /// Shared worker for the maximize and minimize commands: writes one fixed size to all
        /// selected hardware in a single transaction.
        /// </summary>
        private static void ResizePartsViewHelper(DocumentEditSite site, IEnumerable<IViewModel> selection, PartsViewSize size)
        {
            // While the collapsed-parts-view toggle is off, the context commands run but change
            // nothing.
            if (SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled)
            {
                var document = (SystemDiagramDocument)SystemDiagramCommandHelpers.GetSystemDiagramDocument(site);
                // The using declaration disposes the transaction at the end of the if block, after
                // Commit has run.
                using var transaction = document.Model.TransactionManager.BeginTransaction("Resize view vertical size.");
                // Only hardware view models are resized; other selected items pass through
                // untouched.
                foreach (var viewModel in selection.OfType<SystemHardwareViewModel>())
                {
                    viewModel.Hardware.PartsViewVerticalSize = size;
                }

                // Commit follows the loop, so the resize is one undo step covering all hardware.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Sets every selected hardware item's parts view to ports only, the minimized size.
        /// </summary>
        private static void OnPartsViewMinimizeParts(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ResizePartsViewHelper(site, selection, PartsViewSize.Minimized);
        }

        /// <summary>
        /// Always returns true; its only work is filling the text parameter with the label the
        /// image command should show for the current selection.
        /// </summary>
        private static bool CanExecuteCustomImageCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Materialized into an array because it is read several times: length, First twice,
            // and All.
            var customImageViewModelcollectionArray = selection.OfType<ICustomImageViewModel>().ToArray();

            // Get image path value from the selection. If all image paths are the same indicating that all the parameters have the same mixed image path
            // it should be allowed to select. Otherwise it should not be allowed to select.
            if (customImageViewModelcollectionArray.Length > 0)
            {
                // The first node's path is the reference every other node is compared against.
                var referenceImagePath = customImageViewModelcollectionArray.First().ImagePath;
                // Plain string equality, so two paths that differ only in case count as different.
                var hasSameImagePath = customImageViewModelcollectionArray.All(node => node.ImagePath == referenceImagePath);
                // When the parameter carries no text, nothing is updated and the command still
                // reports enabled.
                if (parameter is TextCommandParameter textCommandParameter)
                {
                    // Shows the select-image prompt when the first node still uses its default
                    // image, otherwise the file name from its path; for example, a custom path
                    // ending in logo.png displays logo.png.
                    var textToDisplay = customImageViewModelcollectionArray.First().ImagePath.Equals(customImageViewModelcollectionArray.First().DefaultImagePath) ? LocalizedStrings.ImageSelection_SelectImage : LongPath.GetFileName(referenceImagePath);
                    // Nodes with differing paths produce an empty label instead of one node's file
                    // name.
                    textCommandParameter.Text = hasSameImagePath ? textToDisplay : string.Empty;
                }
            }

            // Reached for an empty selection too, so the command is never disabled by this
            // handler.
            return true;
        }

        /// <summary>
        /// Applies the path in the text parameter to every selected custom-image node.
        /// </summary>
        private static void OnExecuteCustomImageCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Selected items that are not custom-image view models are ignored.
            var customImageViewModelcollectionArray = selection.OfType<ICustomImageViewModel>().ToArray();
            var firstViewModel = customImageViewModelcollectionArray.FirstOrDefault();
            // Does nothing when no custom-image node is selected or the parameter carries no text.
            if (firstViewModel == null || !(parameter is TextCommandParameter textCommandParameter))
            {
                return;
            }

            // A null text becomes empty, which UpdateImageForNodes treats as clearing the image
            // path.
            var imagePath = textCommandParameter.Text ?? string.Empty;
            // The transaction comes from this facade's manager rather than the document model used
            // by the other commands.
            var staticSimulationModel = SystemDiagramCommandHelpers.GetSystemDiagramFacade(site, selection);

            // The whole array is passed, so every selected node receives the same path.
            UpdateImageForNodes(customImageViewModelcollectionArray, imagePath, host, staticSimulationModel);
        }

        /// <summary>
        /// Stores the image in the project and writes the resulting path onto each node within one
        /// transaction.
        /// </summary>
        private static void UpdateImageForNodes(IEnumerable<ICustomImageViewModel> nodes, string imagePath, ICompositionHost host, IFacade facade)
        {
            // Both services are fetched from the composition host before the transaction begins.
            var imageUsageRegister = host.GetSharedExportedValue<IImageUsageRegister>();
            var project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

            // Saving the image and updating the nodes happen inside the same transaction.
            using (var transaction = facade.TransactionManager.BeginTransaction("Update image path"))
            {
                // An empty path skips saving and clears the nodes; otherwise the path returned by
                // EnsureImageIsSavedToProjectImageDirectory, not the chosen path, is what gets
                // stored.
                var imageFilePath = imagePath.Length > 0 ? ImagePersistenceManager.EnsureImageIsSavedToProjectImageDirectory(imagePath, null, imageUsageRegister, project) : string.Empty;
                // The image is resolved once before the loop, so a multi-node selection does not
                // repeat the save.
                foreach (var node in nodes)
                {
                    // Each node gets the same stored path, so a later CanExecuteCustomImageCommand
                    // sees matching paths and shows one label.
                    node.ImagePath = imageFilePath;
                }

                // Commit comes after every node is updated, so the path change undoes as a single
                // step.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets a collection of file dialog filters to be used for image selection.
        /// </summary>
        /// <remarks>
        /// We do not use <see cref="FileDialogFilters"/> from platform since there are multiple types of images
        /// the user can select while using Image Selection Dialog in the Ports view while configuring a
        /// module that support different images for different platforms.
        /// </remarks>
        public static IEnumerable<FileDialogFilter> ImageFileDialogFilter
        {
            // An iterator: no filters are built until the caller enumerates, and each enumeration
            // creates fresh FileDialogFilter objects.
            get
            {
                // The order of the platform's image file-name filters is kept unchanged.
                foreach (var filter in FileDialogFilterUtilities.ImageFileNameFilters)
                {
                    // Each key and value pair is passed through in the same order to the
                    // FileDialogFilter constructor.
                    yield return new FileDialogFilter(filter.Key, filter.Value);
                }
            }
        }
    }
}
