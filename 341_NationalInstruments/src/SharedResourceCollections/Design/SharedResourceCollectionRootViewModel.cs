/*
 * Drives the editor for a shared resource collection. It builds one category per system hardware
 * group of adoptable kinds, plus a trailing unknown category. It routes components added to or
 * removed from the facade's root tree to the matching category's cards. It also keeps the
 * document's error and warning status current, observing the root tree and message scope from
 * initialization until removal. After a completed transaction it selects tagged processes on the
 * UI dispatcher. As a designer parent it accepts children but does no reparenting work.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SharedResourceCollections.Design;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Collections.Specialized;
using System.Text;
using NationalInstruments.CommonModel;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// View model for the root of the shared resource collection.
    /// </summary>
    public class SharedResourceCollectionRootViewModel : ElementViewModel, IDesignerParent, IWeightedService
    {
        /// <summary>
        /// Created on first access of RootItems and kept afterwards. ComponentAdded and
        /// ComponentRemoved read it too, so their first call can trigger the build.
        /// </summary>
        private ObservableCollection<CategoryViewModel> _rootItems;

        public SharedResourceCollectionRootViewModel(SharedResourceCollection definition) : base(definition)
        {
        }

        protected override void OnInitialized()
        {      
            base.OnInitialized();
            // Observing the facade's root tree is what routes component additions and removals to
            // this view model.
            NotificationManager.AddObserver((Element)this.SharedResourceCollection.SystemModelFacade.RootTree, this);
            // Sets the initial status before any message change arrives.
            NotifyOfMessageChange();

            // Subscribes so that each change to the scope's messages recomputes the counts.
            // Removed detaches the handler.
            if (SharedResourceCollection.MessageScope != null)
            {
                SharedResourceCollection.MessageScope.AllMessages.CollectionChanged +=
                    HandleMessageCollectionChanged;
            }
        }

        private void HandleMessageCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyOfMessageChange();
        }

        /// <summary>
        /// Gets the document edit control for this root
        /// </summary>
        public SharedResourceCollectionDocumentEditControl CollectionDocumentEditor
        {
            get { return (SharedResourceCollectionDocumentEditControl)DocumentEditor; }
        }

        /// <summary>
        /// Gets or sets the shared resource collection.
        /// </summary>
        public SharedResourceCollection SharedResourceCollection
        {
            get { return (SharedResourceCollection)Model; }
            set
            {
                Model = value;
            }
        }

        /// <inheritdoc/>
        public override bool CanDelete => false;

        /// <inheritdoc/>
        public override bool FavorChildSelection => true;

        /// <summary>
        /// Gets the child view model corresponding to the child model
        /// or creates a new view model if necessary.
        /// </summary>
        public CardViewModel AddChild(ISystemModelContent child)
        {
            // Returns null when the found or created view model is not a CardViewModel.
            return FindOrCreateChildViewModel((Element)child) as CardViewModel;
        }

        /// <summary>
        /// Root nodes for the palette control
        /// </summary>
        public ObservableCollection<CategoryViewModel> RootItems
        {
            get
            {
                if (_rootItems == null)
                {
                    _rootItems = CreateRootItems();
                }
                return _rootItems;
            }
        }

        /// <summary>
        /// Categories appear in ascending group weight, each named after its group. The unknown
        /// category is always last.
        /// </summary>
        private ObservableCollection<CategoryViewModel> CreateRootItems()
        {
            var rootItems = new ObservableCollection<CategoryViewModel>();
            var curator = Host.GetSharedExportedValue<ICurator>();
            var facade = SharedResourceCollection.SystemModelFacade;

            foreach(var groupByHardwareGroup in GetSystemHardwareGroupsSortedByAdoptableKindsWeight())
            {
                var desiredCategoryVm = new CategoryViewModel(groupByHardwareGroup
                    .Select((KindInfo g) => g.Name),facade, this);
                desiredCategoryVm.Name = groupByHardwareGroup.Key.Name;
                // Looks up catalog metadata for the group's kinds and adds each entry's XName key
                // as an adoptable item.
                desiredCategoryVm.AddAdoptableItems(curator.Catalog.GetMetadata(groupByHardwareGroup).Select((KeyValuePair<XName, CatalogMetadata> x) => x.Key));
                rootItems.Add(desiredCategoryVm);
            }

            var unknownCategory = new UnknownCategoryViewModel(UnknownKind.Name.ToEnumerable(), facade, this);

            rootItems.Add(unknownCategory);
            return rootItems;
        }

        /// <summary>
        /// Drops kinds without a hardware group service. Example: kinds A and B in a group of
        /// weight 2 and kind C in a group of weight 1 give C's group first, then the group holding
        /// A and B.
        /// </summary>
        private IEnumerable<IGrouping<SystemHardwareGroup, KindInfo>> GetSystemHardwareGroupsSortedByAdoptableKindsWeight()
        {
            return Host.GetSharedResourceAdoptableKinds().
                Where(kind => GetSystemHardwareGroupServiceForKind(kind) != null)
.                       GroupBy(kind => GetSystemHardwareGroupServiceForKind(kind).Group)
                .OrderBy(group => group.Key.Weight);                            
        }

        private ISystemHardwareGroupService GetSystemHardwareGroupServiceForKind(KindInfo kind)
        {
            // Only the first group service of a kind decides its group.
            return kind.QueryService<ISystemHardwareGroupService>().FirstOrDefault();
        }

        /// <inheritdoc/>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
            // Only direct children of the root tree become cards.
            if (owner == SharedResourceCollection.SystemModelFacade.RootTree)
            {
                var content = newComponent as ISystemModelContent;
                // The first category with a matching kind takes the card, so category order
                // settles overlaps. Content that matches no category gets no card.
                var category = RootItems.FirstOrDefault(c => c.Kinds.Any(kind => KindUtilities.IsKind(content, kind)));
                if (category != null)
                {
                    category.AddCard(content);

                    // The usage event is labelled CopyPaste when the transaction carries an
                    // interaction tag with the Paste flag. Otherwise it is logged without an
                    // action label.
                    var tag = TagCollectionHelpers.GetFirstTag<InteractiveOperationTag>(transactionItem.ParentTransaction);
                    NodeDropUsageEvent.Log(
                        tag != null && tag.Kind.HasFlag(InteractiveOperationKind.Paste)
                            ? "CopyPaste"
                            : string.Empty,
                        string.Empty, content.Kind.Name.LocalName, category.Parent?.EditControl?.RootModel?.SpecificKind, MovementSource.TransactionManager.ToString(),
                        false, UsageDataLoggingUtilities.GetDocumentUsageLogInfo(category.Parent?.EditSite?.ActiveDocument?.Envoy));
                }
            }
        }        
        
        /// <inheritdoc/>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (owner == SharedResourceCollection.SystemModelFacade.RootTree)
            {
                var content = oldComponent as ISystemModelContent;
                var category = RootItems.FirstOrDefault(c => c.Kinds.Any(kind => KindUtilities.IsKind(content, kind)));
                if (category != null)
                {
                    // After removing the card, the category is told of the removal and the status
                    // is recomputed, since the removal can change the messages.
                    category.RemoveCard(content);
                    category.OnCardRemoved();
                    NotifyOfMessageChange();
                }
            }
        }

        /// <inheritdoc/>
        public ReparentingStyle ReparentingStyle { get { return ReparentingStyle.GridPreserved; } }

        /// <inheritdoc/>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Any child may be added, but CanRemoveChildren is always false and the reparenting
            // methods below have empty bodies.
            return true;
        }

        /// <inheritdoc/>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return false;
        }

        /// <inheritdoc/>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc/>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc/>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc/>
        public SMPoint PastePositionOffset { get; private set; }

        /// <inheritdoc/>
        public virtual void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Creates all the Context Help Services that apply to this view model
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Registers a help service built from this element's full help ID and its
            // documentation instance name.
            SetService<IContextHelpInfoService>(
                new DefaultContextHelpInfoService(CreateFullHelpIdForElement(this), Element.Documentation.InstanceName, false));
        }

        /// <inheritdoc/>
        public override void Removed()
        {
            // Detaches the handler attached in OnInitialized, so the message collection no longer
            // references this view model.
            if (SharedResourceCollection.MessageScope != null)
            {
                SharedResourceCollection.MessageScope.AllMessages.CollectionChanged -=
                    HandleMessageCollectionChanged;
            }

            base.Removed();
        }

        /// <summary>Update the message in the document status bar.  This should be called if changes occur that
        /// might impact how many errors or warnings should be displayed.</summary>
        internal void NotifyOfMessageChange()
        {
            // Returns early unless the model is a shared resource collection whose message scope
            // is an envoy, leaving the previous status in place.
            if(!(Model is SharedResourceCollection sharedResourceCollection) || !(sharedResourceCollection.MessageScope is Envoy messageEnvoy)) 
                return;
            
            int numberOfErrors = 0;
            int numberOfWarnings = 0;
            
            // Counts messages across all mirroring groups. Severities that are neither warnings
            // nor errors are not counted.
            foreach(MessageInfo messageInfo in messageEnvoy.CalculateAllMirroringGroupMessages())
            {
                var messageSeverity = messageInfo.Message.Severity;
                // Warnings are tested first, so a message is never counted both as a warning and
                // as an error.
                if (messageSeverity.IsWarning())
                {
                    numberOfWarnings++;
                }
                else if (messageSeverity == MessageSeverity.Error)
                {
                    numberOfErrors++;
                }
            }
            UpdateDocumentStatus(numberOfErrors, numberOfWarnings);
        }

        private void UpdateDocumentStatus(int numberOfErrors, int numberOfWarnings)
        {
            // Nothing is updated when the editor's document is not a shared resource collection
            // document.
            if (CollectionDocumentEditor.Document is SharedResourceCollectionDocument collectionDocument)
            {
                var status = SharedResourceCollectionDocumentStatus.Good;
                StringBuilder builder = new StringBuilder();
                // Error text precedes warning text. For example, 2 errors and 1 warning produce 2
                // with the plural error string, then 1 with the singular warning string, and the
                // status is Error.
                if (numberOfErrors > 0)
                {
                    status = SharedResourceCollectionDocumentStatus.Error;
                    string errorKindString = numberOfErrors > 1 ? LocalizedStrings.SourceFileMessageControl_Errors : LocalizedStrings.SourceFileMessageControl_Error;
                    builder.Append(numberOfErrors + " " + errorKindString + " ");
                }
                if (numberOfWarnings > 0)
                {
                    if (status == SharedResourceCollectionDocumentStatus.Good) // Only replace with warning if we're not already showing an error.
                    {
                        status = SharedResourceCollectionDocumentStatus.Warning;
                    }
                    string warningKindString = numberOfWarnings > 1 ? LocalizedStrings.SourceFileMessageControl_Warnings : LocalizedStrings.SourceFileMessageControl_Warning;
                    builder.Append(numberOfWarnings + " " + warningKindString);
                }

                // With no errors or warnings nothing is appended, and the status is Good.
                collectionDocument.DocumentStatusString = builder.ToString();
                collectionDocument.DocumentStatus = status;
            }
        }
        
        /// <summary>
        /// Invoked when a transaction has finished and its state becomes Completed.
        /// </summary>
        protected override void HandleStateChanged(object sender, TransactionEventArgs e)
        {
            // Nothing is done while the transaction manager is still transacting.
            if (TransactionManager.IsTransacting)
                return;
            if (e.Reason == TransactionChangeReason.Completed)
            {
                // Only tags that ask to select the added model are acted on.
                foreach (var tag in e.TransactionInfo.GetTag<ProcessSelectAfterCreationTag>()
                    .Where(tag => tag.SelectAddedDocumentModel))
                {
                    if (tag.ProcessToSelect != null)
                    {
                        // Selection is queued on the view's dispatcher, so it runs after this
                        // handler returns.
                        EditControl.View
                            .Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid,
                                (Action)(() =>
                                {
                                    // Without a selection tool the selection request is dropped.
                                    var selectionToolViewModel = EditControl.FindTool<SelectionToolViewModel>();
                                    if (selectionToolViewModel != null)
                                    {
                                        selectionToolViewModel.SelectItem((Element)tag.ProcessToSelect, false);
                                    }
                                }));
                    }
                }
            }

        }
    }
}
