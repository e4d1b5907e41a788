/*
 * Base view model for one group of items in a distribution document. Subclasses supply the id,
 * weight, display name and add dialog. It holds the group's item view models and observes each
 * item's model element, refreshing command content when an item's HasError changes. It also builds
 * the group's header commands (remove errors, add) and its anchor-link entry. Initialize must run
 * before anything that reaches the distribution view model, such as Host, EditControl or adding
 * items. OnCleanup drops that link and stops observing items. The edit control is found as the
 * already-bound document for the distribution's envoy.
 */
#region Using Directives

using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Globalization;
using NationalInstruments.Restricted.ComponentEditor.Design;
using static NationalInstruments.Core.QueryServiceExtensions;
using NationalInstruments.MocCommon.ComponentEditor.Resources;

#endregion

namespace NationalInstruments.ComponentEditor.Design
{
    public abstract class DistributionGroupViewModel : ViewModelBase, IModelObserver, IDistributionLockedDocumentCommandParameter
    {
        private readonly ObservableCollection<DistributionItemViewModel> m_Items = new ObservableCollection<DistributionItemViewModel>();
        /// <summary>
        /// One static instance serves every group; the group to scroll to travels in the command
        /// parameter.
        /// </summary>
        internal static readonly ShellRelayCommand ScrollToAnchorPointCommand = new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ScrollToAnchorPoint));
        /// <summary>
        /// Added to the heaviest existing command weight so the add button sorts just after it.
        /// </summary>
        protected const double CommandWeightDelta = 0.00001;
        private DistributionViewModel _distributionViewModel;

        /// <summary>
        /// Created on first read of RemoveErrorsCommand, then reused.
        /// </summary>
        private ICommandEx? _removeErrorsCommand;
        public abstract string GroupId { get; }
        public abstract double Weight { get; }
        public abstract string DisplayName { get; }

        public abstract FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionDefinition distribution);

        public ICompositionHost? Host => DistributionViewModel?.Host;

        public virtual ICommandEx HeaderRootCommand => null;

        public virtual string AddButtonLabel => LocalizedStrings.DistributionDocument_AddOtherFilesCommand;

        public virtual string IconPath => @"Resources/FilesPane_16x16.png";

        public DistributionViewModel DistributionViewModel => _distributionViewModel;

        public ObservableCollection<DistributionItemViewModel> Items => m_Items;

        /// <summary>
        /// The item is added and observed before the refresh, so the header's error-based commands
        /// see the new item.
        /// </summary>
        internal void AddItem(DistributionItemViewModel viewModel)
        {
            AddItemCore(viewModel);
            viewModel.Element.AddObserver(this);
            RefreshHeaderCommands();
        }

        protected virtual void AddItemCore(DistributionItemViewModel viewModel)
        {
            Items.Add(viewModel);
        }

        internal void RemoveItem(Element oldComponent)
        {
            // The element stops being observed after its view models are gone, and the refresh
            // then updates the header for the smaller set.
            RemoveItemCore(oldComponent);
            oldComponent.RemoveObserver(this);
            RefreshHeaderCommands();
        }

        protected virtual void RemoveItemCore(Element oldComponent)
        {
            // Every view model matching the element is removed, so duplicates for the same target
            // all go.
            Items.RemoveWhere(x => ElementMatchesViewModel(oldComponent, x));
        }

        /// <summary>
        /// Elements that are not DistributionMemberDependencySource never match. Otherwise the cast
        /// assumes the item is a DistributionMemberItemViewModel, and items match when their
        /// targets are equal.
        /// </summary>
        protected virtual bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            if ((!(oldComponent is DistributionMemberDependencySource dependencySource)))
            {
                return false;
            }
            return ((DistributionMemberItemViewModel)viewModel).AssociatedModel.Target.Equals(dependencySource.Target);
        }

        public virtual void Initialize(DistributionViewModel viewModel)
        {
            _distributionViewModel = viewModel;
        }

        public virtual void AttachToVisual(PlatformVisual visual)
        {
            BindToView(visual);
        }

        /// <summary>
        /// Items stay in the collection; only the back reference and the observer registrations are
        /// dropped.
        /// </summary>
        public virtual void OnCleanup()
        {
            _distributionViewModel = null;
            foreach (var item in Items)
            {
                item.Element.RemoveObserver(this);
            }
        }

        protected virtual bool ShowRemoveErrorsCommandInHeader => false;

        public bool HasErrors => Items.Any(x => x.HasError);

        public int ErrorCount => Items.Count(x => x.HasError);

        /// <summary>
        /// Only a change to the property named HasError triggers a refresh; all other property
        /// changes are ignored.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == nameof(DistributionItemViewModel.HasError))
            {
                RefreshHeaderCommands();
            }
        }

        /// <summary>
        /// When the document isn't bound or has no edit site, this does nothing.
        /// </summary>
        private void RefreshHeaderCommands() => EditControl?.EditSite?.RefreshCommandContent(RefreshCommandOption.All, false);

        /// <summary>
        /// Structural changes under observed elements are ignored here; items enter and leave only
        /// through AddItem and RemoveItem.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement) => false;

        /// <summary>
        /// Null when the document isn't bound, isn't a DistributionDocument, or its edit control is
        /// a different type.
        /// </summary>
        internal DistributionDocumentEditControl? EditControl => Document?.DistributionEditorViewModel?.EditControl as DistributionDocumentEditControl;

        private DistributionDocument? Document
        {
            get
            {
                var host = Host;
                // A disposed or missing host yields no document manager, so Document becomes null.
                var documentManager = host != null && !host.IsDisposed ? host.GetSharedExportedValue<IDocumentManager>() : null;
                var envoy = _distributionViewModel?.DistributionDefinition.ReferencingEnvoy;
                return documentManager?.GetAlreadyBoundDocument(envoy) as DistributionDocument;
            }
        }

        /// <summary>
        /// The parameter carries this view model as a service, which is how the static handlers
        /// find the group. Its UniqueId is the command prefix, then GroupId, then ":RemoveErrors".
        /// </summary>
        public ICommandEx RemoveErrorsCommand
        {
            get
            {
                if (_removeErrorsCommand == null)
                {
                    var command = new DistributionShellRelayCommand(HandleRemoveErrors, CanRemoveErrors)
                    {
                        UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + this.GroupId + ":RemoveErrors",
                        LabelTitle = RemoveErrorsLabel
                    };
                    var commandParameter = new BaseCommandParameter();
                    commandParameter.AttachService(this);
                    _removeErrorsCommand = command.SetParameter(commandParameter);
                }
                return _removeErrorsCommand;
            }
        }

        /// <summary>
        /// Besides enabling the command, this refreshes its label and shows it only while the group
        /// has an item with an error. Without a group service it is disabled.
        /// </summary>
        static private bool CanRemoveErrors(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = parameter.QueryService<DistributionGroupViewModel>().FirstOrDefault();
            if (viewModel == null)
            {
                return false;
            }
            parameter.LabelTitle = viewModel.RemoveErrorsLabel;
            parameter.Visible = viewModel.HasErrors;
            return true;
        }

        /// <summary>
        /// All deletions share one user transaction, so they commit together. The erroring items
        /// are copied to a list first, so the loop doesn't enumerate Items while elements are
        /// deleted.
        /// </summary>
        static private void HandleRemoveErrors(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = parameter.QueryService<DistributionGroupViewModel>().FirstOrDefault();
            if (viewModel == null)
            {
                return;
            }
            using (var transaction = viewModel.DistributionViewModel.TransactionManager.BeginTransaction("Remove distribution errors.", TransactionPurpose.User))
            {
                foreach (var item in viewModel.Items.Where(x => x.HasError).ToList())
                {
                    item.Element.Delete();
                }
                transaction.Commit();
            }
        }

        protected virtual string RemoveErrorsLabel => LocalizedStrings.DistributionGroupHeader_RemoveErrorsLabel;

        /// <summary>
        /// Non-distribution documents get nothing. Header content is added only when
        /// HeaderRootCommand is set. The anchor link and the subclass hook run for every
        /// distribution document.
        /// </summary>
        internal void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            if (!(document is DistributionDocument distributionDocument))
            {
                return;
            }

            if (HeaderRootCommand != null)
            {
                using (context.AddGroupHeaderContent(HeaderRootCommand))
                {
                    var editorViewModel = distributionDocument.DistributionEditorViewModel;
                    AddCommandsToHeader(context, editorViewModel);
                    AppendAddCommandToHeader(context, editorViewModel);
                }
            }

            using (context.AddAnchorLinkPanelContent())
            {
                // The anchor entry reuses the group's weight for ordering, and its parameter is
                // this group, which ScrollToAnchorPoint casts back.
                context.Add(ScrollToAnchorPointCommand.SetUniqueId(DistributionCommands.DistributionCommandsUniqueIdPrefix + GroupId + ":AnchorLink")
                    .SetLabelTitle(this.DisplayName).SetWeight(Weight).SetParameter(this),
                    new ShellToolBarButtonVisualFactory() { ShowContentLabel = true });
            }

            CreateCommandContentForDistributionDocument(context, distributionDocument);
        }

        /// <summary>
        /// By default only the remove-errors button is added, and only when
        /// ShowRemoveErrorsCommandInHeader is true.
        /// </summary>
        protected virtual void AddCommandsToHeader(ICommandPresentationContext context, DistributionEditorViewModel editorViewModel)
        {
            if (ShowRemoveErrorsCommandInHeader)
            {
                ICommandEx removeErrorsCommand = this.RemoveErrorsCommand;

                context.Add(removeErrorsCommand, DistributionVisualFactories.DistributionGroupHeaderButtonWithText);
            }
        }

        /// <summary>
        /// This can be overriden in order to add other command content to the document from this file group instance.
        /// </summary>
        protected virtual void CreateCommandContentForDistributionDocument(ICommandPresentationContext context, DistributionDocument document)
        {
        }

        /// <summary>
        /// Each read builds a new command instance.
        /// </summary>
        public virtual ICommandEx AddButtonCommand => CreateDefaultAddNewItemCommand();

        private ICommandEx CreateDefaultAddNewItemCommand()
        {
            // The parameter is the distribution view model, but HandleAdd reads the instance
            // field, not the parameter.
            return new DistributionShellRelayCommand(HandleAdd)
            {
                UniqueId = AddCommandUniqueId,
                LabelTitle = GetAddButtonLabelTitle(),
                Weight = Weight,
                SmallImageSource = (ImageSource)ResourceHelpers.LoadBitmapImage(typeof(DistributionDocument), IconPath)
            }.SetParameter(DistributionViewModel);
        }

        protected string AddCommandUniqueId
        {
            get
            {
                return DistributionCommands.DistributionCommandsUniqueIdPrefix + GroupId + ":AddCommand";
            }
        }

        protected PlatformImage AddButtonImage
        {
            get
            {
                return ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(typeof(DistributionDocument), "Resources/Add_16x16.png"));
            }
        }

        public IEnumerable<ILockDocument> DocumentLocks => DistributionViewModel?.DocumentLocks ?? Enumerable.Empty<ILockDocument>();

        /// <summary>
        /// For current weights 1.0 and 2.5 this returns 2.5; a null or empty command list gives 0.
        /// </summary>
        protected double GetMaxCommandWeightInCommandContext(ICommandPresentationContext context)
        {
            var currentWeight = 0d;
            if ((context.CurrentCommands != null) && context.CurrentCommands.Any())
            {
                currentWeight = context.CurrentCommands.Max(c => c.Weight);
            }
            return currentWeight;
        }

        /// <summary>
        /// Current weights 1.0 and 2.5 place the add button at 2.50001, after every command already
        /// in the header. A null AddButtonCommand adds nothing.
        /// </summary>
        protected virtual void AppendAddCommandToHeader(ICommandPresentationContext context, DistributionEditorViewModel editorViewModel)
        {
            var command = AddButtonCommand;
            if (command != null)
            {
                var weightedCommand = new ShellCommandInstance(command).SetUniqueId(AddCommandUniqueId).SetLabelTitle(GetAddButtonLabelTitle()).SetWeight(GetMaxCommandWeightInCommandContext(context) + CommandWeightDelta);
                weightedCommand.SmallImageSource = (ImageSource)AddButtonImage;

                context.Add(weightedCommand, DistributionVisualFactories.DistributionGroupHeaderLastButtonWithoutText);
            }
        }

        /// <summary>
        /// Falls back to AddButtonLabel when the edit site, the definition or the dialog is
        /// missing. Otherwise it builds a dialog view model just to put its title into the ellipsis
        /// label format.
        /// </summary>
        private string GetAddButtonLabelTitle()
        {
            if (EditControl?.EditSite == null || _distributionViewModel?.DistributionDefinition == null)
            {
                return AddButtonLabel;
            }
            var dialogViewModel = CreateAddDialogViewModel(EditControl.EditSite, _distributionViewModel.DistributionDefinition);
            return dialogViewModel == null
                ? AddButtonLabel
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_CommandNameWithEllipsis, dialogViewModel.DialogTitle);
        }

        /// <summary>
        /// The dialog runs asynchronously and its task isn't awaited, so the command returns at
        /// once; a null dialog does nothing.
        /// </summary>
        private void HandleAdd(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            FilteredTreeViewDialogViewModel dialogViewModel = CreateAddDialogViewModel(site, _distributionViewModel.DistributionDefinition);
            if (dialogViewModel == null)
            {
                return;
            }

            dialogViewModel.ShowDialogAndUpdateItemsInModelAsync().IgnoreAwait2();
        }

        private static void ScrollToAnchorPoint(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast relies on the parameter set on the anchor-link command, which is the group
            // itself.
            var modelViewModel = (DistributionGroupViewModel)parameter.Parameter;
            modelViewModel.DistributionViewModel.DocumentEditor.ViewModel.AnchorLinkPanelViewModel.ScrollToGroup(modelViewModel);
        }
    }
}
