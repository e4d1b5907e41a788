/*
 * Builds the shell commands that create control reference and panel reference nodes from selected
 * front panel models, and adds them to context menus and the configuration pane. Every create path
 * ends in CreateControlReferenceFromModelsAndHighlight. That method makes one ControlReferenceNode
 * per model in a single transaction and adds each node to the VI's unplaced diagram items. It then
 * switches the edit site to a diagram editor and looks up each new node there. A selected data
 * accessor is first resolved to its item binding control element, and the context menu and pane
 * entries are hidden unless DoesDocumentOrTargetSupportControlReference accepts the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines all the control references commands
    /// </summary>
    public static class ControlReferenceCommands
    {
        /// <summary>
        /// Binding keywords that hide the menu and pane entries when any of them appears in a VI
        /// envoy's inherited keywords; Intersect matches them as exact strings.
        /// </summary>
        private static readonly IEnumerable<string> ExcludedTargetAndDocumentKeywords = new[] {"Fpga", "RealTimeVILibBindingKeyword", "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument", "VireoBrowserTarget"};

        #region CreateControlReferenceCommand

        /// <summary>
        /// Define the create control reference command
        /// </summary>
        public static readonly string CreateControlReferenceCommandName = LocalizedStrings.ControlReferenceCommands_CreateControlReferenceCommandName;

        /// <summary>
        /// Defines the CreateControlReference command
        /// </summary>
        public static readonly ICommandEx CreateControlReferenceCommand = new ShellSelectionRelayCommand(OnCreateControlReference, CanCreateControlReference) { LabelTitle = CreateControlReferenceCommandName, UIType = "button", UniqueId = "NI.ControlReferenceCommands:CreateControlReferenceCommand" };

        /// <summary>
        /// Can-execute check for CreatePanelReferenceCommand; it never looks at the command
        /// parameter, so OnCreatePanelReference relies on the caller passing a VisualModel.
        /// </summary>
        private static bool CanCreatePanelReference(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Panel references can only be created in an editable document; a null site or edit
            // control returns false.
            return site?.EditControl?.IsReadOnly is false;
        }

        private static void OnCreateControlReference(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // OfType drops resolved models that are not VisualModel, so for a mixed selection only
            // the visual models get references.
            CreateControlReferenceFromModelsAndHighlight(selection.Select((vm) => GetModelForControlReference(vm)).OfType<VisualModel>(), site);
        }

        private static bool CanCreateControlReference(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only an existing read-only editor disables the command; unlike
            // CanCreatePanelReference, a null site or edit control still lets it run.
            if (site is not null && site.EditControl is not null && site.EditControl.IsReadOnly)
                return false;
            // All is true for an empty sequence, so a selection with no visual models still
            // reports executable; creation then returns early because there is no first model.
            return selection.Select(vm => GetModelForControlReference(vm)).OfType<VisualModel>().All(model => model.IsControlReferenceSupported());
        }

        /// <summary>
        /// Picks the element a reference should point to: the bound control element for a data
        /// accessor, otherwise the view model's own model, which may not be a VisualModel, so
        /// callers filter or cast.
        /// </summary>
        private static object GetModelForControlReference(IViewModel selectedItemViewModel)
        {
            //If the selectedItemViewModel is a data accessor we are returning its item binding control element
            if (selectedItemViewModel.Model is DataAccessor)
                return ((DataAccessor) selectedItemViewModel.Model).ItemBindingControlElement;
            return selectedItemViewModel.Model;
        }

        /// <summary>
        /// Defines the CreateControlReference command for the context menu
        /// </summary>
        public static readonly ICommandEx CreateControlReferenceContextMenuCommand = new ShellSelectionRelayCommand(OnCreateControlReferenceContextMenu, CanCreateControlReference)
        {
            UniqueId = "DataAccessorEditor.CreateControlReferenceCommand",
            LabelTitle = CreateControlReferenceCommandName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.3
        };

        private static void OnCreateControlReferenceContextMenu(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected item is used; the casts throw if it is not an
            // ElementViewModel or its resolved model is not a VisualModel.
            var viewModel = (ElementViewModel)selection.First();
            var referencedModel = (VisualModel)GetModelForControlReference(viewModel);
            //If the selectedItemViewModel is a data accessor this means we belong to the FP editor, so we open the palette to select a place where to place it
            if (viewModel is DataAccessorEditor)
            {
                // For a data accessor editor the node is not added to unplaced items; the
                // placement tool calls the factory below and lets the user drop it, starting from
                // the mouse position in the edit panel.
                var panel = PlacementViewModel.GetPlacementTool(viewModel.EditControl);
                Func<Node> placeElementFunc = () => CreateControlReferenceNodeInternal(referencedModel);
                panel.BeginPlacement(placeElementFunc, UIPosition.GetMousePositionRelativeTo(viewModel.EditControl.EditPanel));
                return;
            }
            CreateControlReferenceFromModelsAndHighlight(referencedModel.ToEnumerable(), site);
        }

        /// <summary>
        /// Called when the EditWindowContextMenuRequested event is fired, adds commands to the event args, the drag and drop handler uses that to populatethe context menu
        /// </summary>
        /// <param name="context">The context args</param>
        public static void AddContextMenuCommands(ICommandPresentationContext context)
        {
            // The cast assumes the context is always a context menu request.
            var args = (CreateContextMenuRoutedEventArgs)context;
            // Adds nothing when any selected item cannot be referenced, when the selection is not
            // selectable, or when the "Running" binding keyword is present.
            if (!args.Selection.All(SelectedItemSupportsControlReferences) || !args.IsSelectable()
                || DesignerContextMenuSupport.GetBindingKeywords(args).Contains((BindingKeyword)"Running"))
                return;
            if (DoesDocumentOrTargetSupportControlReference(Document.GetDocument(args.ViewModelSource.View)))
            {
                args.Add(new ShellCommandInstance(CreateControlReferenceContextMenuCommand)
                {
                    Weight = 0.58,
                    SmallImageSource = null
                });
                // The separator's weight of 0.57 sits just below the command's 0.58, so the two
                // are ordered next to each other.
                args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) {Weight = 0.57});
            }
        }

        /// <summary>
        /// Add commands to the configuration pane commands given the context
        /// </summary>
        /// <param name="context">The context args</param>
        public static void AddConfigurationPaneCommands(ICommandPresentationContext context)
        {
            // An empty selection is rejected explicitly because All alone would return true for
            // it.
            if (!context.Selection.Any() || !context.Selection.All(SelectedItemSupportsControlReferences))
                return;
            // With no site the document is null, which DoesDocumentOrTargetSupportControlReference
            // treats as unsupported.
            var site = context.QueryService<DocumentEditSite>().FirstOrDefault();
            if (DoesDocumentOrTargetSupportControlReference(site?.ActiveDocument))
            {
                // The nested using scopes place the command inside the programming assistance
                // group of the configuration pane and close each scope on dispose.
                using (NationalInstruments.Design.ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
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
            var viDocument = document as VIDocument;
            if (viDocument == null)
            {
                return false;
            }
            // Supported only when the icon editor is not active and the envoy inherits none of the
            // excluded keywords.
            return viDocument.ActiveEditControl is not IconDocumentEditControl && !viDocument.Envoy.InheritedBindingKeywords.Intersect(ExcludedTargetAndDocumentKeywords).Any();
        }

        private static bool SelectedItemSupportsControlReferences(IViewModel viewModel)
        {
            // && binds tighter than ||: either a UI view model whose model qualifies, or a data
            // accessor editor whose bound control element qualifies.
            return viewModel is IUIViewModel && DoesModelSupportControlReference(viewModel.Model) || IsDataAccessorSupportingControlReference(viewModel);
        }

        private static bool IsDataAccessorSupportingControlReference(IViewModel viewModel)
        {
            var target = viewModel as DataAccessorEditor;
            return target is not null && DoesModelSupportControlReference(GetModelForControlReference(target));
        }

        private static bool DoesModelSupportControlReference(Object model)
        {
            // Follower models are excluded even though they are visual models.
            return model is VisualModel && model is not IFollowerModel;
        }
        #endregion

        #region CreatePanelReferenceCommand
        
        /// <summary>
        /// Defines the CreatePanelReference command.
        /// </summary>
        public static readonly ICommandEx CreatePanelReferenceCommand = new ShellRelayCommand(OnCreatePanelReference, CanCreatePanelReference)
        {
            LabelTitle = LocalizedStrings.ControlReferenceCommands_CreatePanelReferenceCommandName,
            UIType = "button",
            UniqueId = "NI.ControlReferenceCommands:CreatePanelReferenceCommand"
        };

        internal static void OnCreatePanelReference(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var model = parameter.Parameter as VisualModel;
            // The assert reports a call whose parameter is not a VisualModel.
            Log.AssertIsNotNull(0x894BE160, model, "FrontPanel source model must be passed as command parameter. Otherwise, we will have nothing to create panel reference from");
            CreateControlReferenceFromModelsAndHighlight(model.ToEnumerable(), site);
        }
        #endregion CreatePanelReferenceCommand

        private static void CreateControlReferenceFromModelsAndHighlight(IEnumerable<VisualModel> models, DocumentEditSite site)
        {
            VisualModel firstVisualModel = models.FirstOrDefault();
            if (firstVisualModel == null)
                return;
            // The first model's Definition supplies the VI for every node, so all models must
            // belong to the same VirtualInstrument; the cast throws if it is not one.
            var vi = (VirtualInstrument) firstVisualModel.Definition;
            var controlReferences = new List<ControlReferenceNode>();
            // Creating every node inside one named transaction keeps the whole batch together as a
            // single change.
            models.TransactOnElements("Create Control Reference", (model) =>
            {
                ControlReferenceNode newReferenceNode = CreateControlReferenceNodeInternal(model);
                controlReferences.Add(newReferenceNode);
                vi.DiagramUnplacedItems.AddNode(newReferenceNode);
            });
            if (site is not null)
            {
                // Switches to the first active diagram editor, which may be null when none is
                // open.
                var editorInfo = site.ActiveEditors.OfType<IDiagramEditorInfo>().FirstOrDefault();
                site.SwitchToEditor(editorInfo);
                foreach (var controlReference in controlReferences)
                {
                    // Each new node is looked up only after the switch, so the search runs against
                    // the diagram editor.
                    site.FindViewModelForModelElement(controlReference, new FindViewModelOptions(true, true, true), null);
                }
            }
        }

        private static ControlReferenceNode CreateControlReferenceNodeInternal(VisualModel model)
        {
            // No transaction is opened here; the SourceVisual assignment relies on the caller's
            // transaction, such as the one opened by TransactOnElements.
            ControlReferenceNode node = ControlReferenceNode.Create(ElementCreateInfo.ForNew);
            node.SourceVisual = model;
            return node;
        }
    }
}
