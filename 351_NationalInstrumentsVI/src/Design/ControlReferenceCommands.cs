/*
 * Defines three shell commands that create static control references: from the current selection,
 * from a context menu, or from a front panel model passed as the command parameter. It also
 * defines the hooks that add these commands to the context menu and the configuration pane. Each
 * path turns its input into VisualModels, where a data accessor stands for the control it binds
 * to. It then creates one StaticControlReference per model inside a single transaction and adds
 * them to the owning VI's unplaced diagram items. Finally it switches to a diagram editor and asks
 * the site for each new node's view model. Menu and pane entries appear only for a VI whose target
 * scope's binding keywords include the front panel's binding keyword, and only when the active
 * editor is not the icon and connector pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides commands for a locked opportunistic control reference.
    /// </summary>
    public static class ControlReferenceCommands
    {
        #region Fields

        /// <summary>
        /// The command name in the context menu used to create the control reference.
        /// </summary>
        public static readonly string CreateControlReferenceCommandName = LocalizedStrings.ControlReferenceCommands_CreateControlReferenceCommandName;

        #endregion

        #region Commands     

        /// <summary>
        /// Create control reference command.
        /// </summary>
        public static readonly ICommandEx CreateControlReferenceCommand = new ShellSelectionRelayCommand(OnCreateControlReference, CanCreateControlReference)
        {
            LabelTitle = CreateControlReferenceCommandName,
            UIType = "button",
            UniqueId = "NI.ControlReferenceCommands:CreateControlReferenceCommand"
        };

        /// <summary>
        /// Create control reference command in context menu.
        /// </summary>
        public static readonly ICommandEx CreateControlReferenceContextMenuCommand = new ShellSelectionRelayCommand(OnCreateControlReferenceContextMenu, CanCreateControlReference)
        {
            UniqueId = "DataAccessorEditor.CreateControlReferenceCommand",
            LabelTitle = CreateControlReferenceCommandName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.3
        };

        /// <summary>
        /// Create opportunistic control reference from a panel.
        /// </summary>
        public static readonly ICommandEx CreatePanelReferenceCommand = new ShellRelayCommand(OnCreatePanelReference, CanCreatePanelReference)
        {
            LabelTitle = LocalizedStrings.ControlReferenceCommands_CreatePanelReferenceCommandName,
            UIType = "button",
            UniqueId = "NI.ControlReferenceCommands:CreatePanelReferenceCommand",
        };

        /// <summary>
        /// Enabled only when a site with an edit control exists and that control is not read-only;
        /// a null site or control makes the comparison null == false, which is false.
        /// </summary>
        private static bool CanCreatePanelReference(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site?.EditControl?.IsReadOnly == false;
        }
        #endregion

        #region Private Methods

        private static void OnCreateControlReference(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            CreateControlReferenceFromModelsAndHighlight(
                selection.Select(vm => GetModelForControlReference(vm)).OfType<VisualModel>(),
                site);
        }

        /// <summary>
        /// Unlike the panel check, a missing site or edit control does not disable this command;
        /// only an edit control that is read-only does.
        /// </summary>
        private static bool CanCreateControlReference(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site != null && site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }
            // Items whose resolved model is not a VisualModel are dropped before the check, so an
            // empty selection, or one with no visual models, makes All return true.
            return selection.Select(vm => GetModelForControlReference(vm)).OfType<VisualModel>().All(model => model.IsControlReferenceSupported());
        }

        /// <summary>
        /// A DataAccessor is replaced by its ItemBindingControlElement so the reference targets the
        /// bound control; any other model is returned as is and may not be a VisualModel.
        /// </summary>
        private static object GetModelForControlReference(IViewModel selectedItemViewModel)
        {
            if (selectedItemViewModel.Model is DataAccessor)
            {
                return ((DataAccessor)selectedItemViewModel.Model).ItemBindingControlElement;
            }

            return selectedItemViewModel.Model;
        }

        private static void OnCreateControlReferenceContextMenu(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected item is used; the selection must be non-empty, and that item
            // must be an ElementViewModel, because the result is dereferenced without a null
            // check.
            var selectedItemViewModel = selection.First() as ElementViewModel;
            // A hard cast, so it throws if the resolved model is not a VisualModel.
            var referencedModel = (VisualModel)GetModelForControlReference(selectedItemViewModel);
            if (selectedItemViewModel is DataAccessorEditor)
            {
                // For a data accessor editor nothing is created yet: the placement tool gets a
                // factory and starts placement at the mouse position, so the node is built only
                // when the placement tool calls that factory.
                var placementVM = PlacementViewModel.GetPlacementTool(selectedItemViewModel.EditControl);
                Func<Node> createControlReference = () => CreateControlReferenceNodeInternal(referencedModel);
                placementVM.BeginPlacement(createControlReference, UIPosition.GetCurrentMousePosition(selectedItemViewModel.EditControl.EditPanel));
            }
            else
            {
                // Any other item gets a single reference, created and added to the unplaced
                // diagram items as the button command does.
                CreateControlReferenceFromModelsAndHighlight(referencedModel.ToEnumerable(), site);
            }
        }

        /// <summary>
        /// Adds the create control reference command to the context menu for valid items
        /// </summary>
        /// <param name="context">The command presentation context</param>
        public static void AddContextMenuCommands(ICommandPresentationContext context)
        {
            // The context must be a CreateContextMenuRoutedEventArgs, or the cast throws.
            var crc = (CreateContextMenuRoutedEventArgs)context;
            // No entry is added if any selected item lacks support, if the selection is not
            // selectable, or if the keywords include "Running"; an empty selection passes the All
            // check here.
            if (!crc.Selection.All(SelectedItemSupportsControlReferences) || !crc.IsSelectable() || crc.CurrentKeywords.Contains("Running"))
            {
                return;
            }
            if (DoesDocumentOrTargetSupportControlReference(Document.GetDocument(crc.ViewModelSource.View)))
            {
                // The command gets weight 0.58 and the separator 0.57, which fixes their relative
                // order among the menu items.
                crc.Add(new ShellCommandInstance(CreateControlReferenceContextMenuCommand)
                {
                    Weight = 0.58,
                    SmallImageSource = null
                });
                crc.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.57
                });
            }
        }

        /// <summary>
        /// Adds the create control reference command to the configuration pane
        /// </summary>
        /// <param name="context">The command presentation context</param>
        public static void AddConfigurationPaneCommands(ICommandPresentationContext context)
        {
            // Unlike the context menu, an empty selection adds nothing here.
            if (!context.Selection.Any() ||
                !context.Selection.All(SelectedItemSupportsControlReferences))
            {
                return;
            }
            // The document comes from the first DocumentEditSite service; with no site the
            // document is null and the support check returns false.
            if (DoesDocumentOrTargetSupportControlReference(context.QueryService<DocumentEditSite>().FirstOrDefault()?.ActiveDocument))
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ProgrammingAssistanceGroupCommand))
                    {
                        context.Add(CreateControlReferenceCommand);
                    }
                }
            }
        }

        internal static bool DoesDocumentOrTargetSupportControlReference(Document document)
        {
            // True only if every condition holds: the document is a VIDocument, its envoy has an
            // owning true target scope that is an ITargetScopeService, that scope's binding
            // keywords contain the front panel's PanelBindingKeyword, and the active edit control
            // is not an IconAndConnectorPaneDocumentEditControl.
            if (document is VIDocument vi && (
                vi.Envoy.GetOwningTrueTargetScope() is ITargetScopeService targetScope &&
                targetScope.Envoy.BindingKeywords.Contains(vi.VirtualInstrument.FrontPanel.PanelBindingKeyword) &&
                !(vi.ActiveEditControl is IconAndConnectorPaneDocumentEditControl)))
            {
                return true;
            }
            return false;
        }

        private static bool SelectedItemSupportsControlReferences(IViewModel viewModel)
        {
            // Because && binds tighter than ||, an item qualifies either as an IUIViewModel whose
            // own model passes the check, or as a DataAccessorEditor whose bound control passes
            // it.
            return viewModel is IUIViewModel && DoesModelSupportControlReference(viewModel.Model) ||
                IsDataAccessorSupportingControlReference(viewModel);
        }

        private static bool IsDataAccessorSupportingControlReference(IViewModel viewModel)
        {
            if (viewModel is DataAccessorEditor dataAccessorViewModel)
            {
                return DoesModelSupportControlReference(GetModelForControlReference(dataAccessorViewModel));
            }
            return false;
        }

        private static bool DoesModelSupportControlReference(object model)
        {
            // Follower models are excluded even though they are VisualModels.
            return model is VisualModel && !(model is IFollowerModel);
        }

        internal static void OnCreatePanelReference(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter must carry the front panel's VisualModel. If it does not and execution
            // continues, the as-cast yields null, and the helper returns at once because the
            // array's first element is null.
            Log.AssertIsNotNull(2303451488, parameter.Parameter as VisualModel, "FrontPanel source model must be passed as command parameter. Otherwise, we will have nothing to create panel reference from");
            var frontPanelModel = parameter.Parameter as VisualModel;
            CreateControlReferenceFromModelsAndHighlight(new[] { frontPanelModel }, site);
        }

        private static void CreateControlReferenceFromModelsAndHighlight(IEnumerable<VisualModel> models, DocumentEditSite site)
        {
            // An empty sequence creates nothing and does not switch editors.
            var firstModel = models.FirstOrDefault();
            if (firstModel == null)
            {
                return;
            }
            // The VI is taken from the first model's Definition and cast to VirtualInstrument, so
            // every reference is added to that one VI's diagram.
            var vi = (VirtualInstrument)firstModel.Definition;
            var controlReferences = new List<StaticControlReference>();
            // All nodes are created in one transaction and collected in a list so they can be
            // looked up after it finishes; models is enumerated again here after FirstOrDefault.
            models.TransactOnElements("Create Control Reference", model =>
            {
                var newReference = CreateControlReferenceNodeInternal(model);
                controlReferences.Add(newReference);
                vi.DiagramUnplacedItems.AddNode(newReference);
            });
            if (site != null)
            {
                // The first open diagram editor is chosen; if none is open, null is passed to
                // SwitchToEditor.
                var diagramEditInfo = site.ActiveEditors.OfType<IDiagramEditorInfo>().FirstOrDefault();
                site.SwitchToEditor(diagramEditInfo);
                // The view model of each new reference is looked up in creation order.
                foreach (var item in controlReferences)
                {
                    site.FindViewModelForModelElement(item, new FindViewModelOptions(true, true, true), null);
                }
            }
        }

        private static StaticControlReference CreateControlReferenceNodeInternal(VisualModel model)
        {
            // The node is only created and bound to its source visual here; the caller must add it
            // to a diagram.
            var newReference = StaticControlReference.Create(ElementCreateInfo.ForNew);
            newReference.SourceVisual = model;
            return newReference;
        }
        #endregion
    }
}
