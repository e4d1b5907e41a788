using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Data source for the component item table
    /// </summary>
    internal class ComponentItemDataSource : ContentDataSource, IModelObserver
    {
        /// <summary>
        /// The first column (0th index) reserved as the grab handle for mobility framework
        /// </summary>
        public const int GrabHandleColumnIndex = 0;

        /// <summary>
        /// Tree column index.
        /// </summary>
        public const int TreeColumnIndex = 1;

        /// <summary>
        /// Path column index.
        /// </summary>
        public const int PathColumnIndex = 1;

        /// <summary>
        /// Exported column index.
        /// </summary>
        public const int ExportedColumnIndex = 2;

        /// <summary>
        /// Top level column index.
        /// </summary>
        public const int TopLevelColumnIndex = 2;

        /// <summary>
        /// Always include column index.
        /// </summary>
        public const int AlwaysIncludeColumnIndex = 3;

        /// <summary>
        /// Base component view model for this source data
        /// </summary>
        public ComponentViewModel ComponentViewModel { get; }

        /// <summary>
        /// ComponentDefinition held in viewModel below.
        /// </summary>
        public ComponentDefinition ComponentDefinition => ComponentViewModel.ComponentDefinition;

        /// <summary>
        /// InEditConfiguration held in viewModel below.
        /// </summary>
        public ComponentConfiguration InEditConfiguration => ComponentViewModel.InEditConfigurationViewModel.ComponentConfiguration;

        /// <summary>
        /// Every row this source adds is a ComponentItemRowContent, so the cast holds. Adding any
        /// other row type would make this enumeration throw.
        /// </summary>
        private IEnumerable<ComponentItemRowContent> ComponentItemRowContents => this.Cast<ComponentItemRowContent>();

        /// <summary>
        /// The Export Column Descriptor.
        /// </summary>
        public readonly ColumnDescriptor ExportColumnDescriptor = new ColumnDescriptor(new DataColumn(XName.Get("ExportColumn", "http://www.vendor.example/GComponent.xsd"),
            LocalizedStrings.ComponentSourceTable_ExportColumnHeader,
            typeof (bool), false));

        /// <summary>
        /// The TopLevel Column Descriptor.
        /// </summary>
        public readonly ColumnDescriptor TopLevelColumnDescriptor = new ColumnDescriptor(new DataColumn(XName.Get("TopLevelColumn", "http://www.vendor.example/GComponent.xsd"),
            LocalizedStrings.ComponentSourceTable_TopLevelColumnHeader,
            typeof (bool), false));

        /// <summary>
        /// The AlwaysInclude Column Descriptor.
        /// </summary>
        public readonly ColumnDescriptor AlwaysIncludeColumnDescriptor = new ColumnDescriptor(new DataColumn(XName.Get("AlwaysIncludeColumn", "http://www.vendor.example/GComponent.xsd"),
            LocalizedStrings.ComponentSourceTable_AlwaysIncludeColumnHeader,
            typeof (bool), false));

        /// <summary>
        /// Path column descriptor for components.
        /// </summary>
        public readonly PathColumnDescriptor ComponentPathColumnDescriptor = new PathColumnDescriptor(new ComponentPathColumn());

        /// <summary>
        /// Tree column descriptor for components.
        /// </summary>
        public readonly TreeColumnDescriptor ComponentTreeColumnDescriptor = TreeColumnDescriptor.CreateNewDescriptor(
            new TreeColumn(XName.Get("FilesColumn"), LocalizedStrings.ComponentSourceTable_FilesColumnHeader, false));

        /// <summary>
        /// Default constructor that takes the corresponding viewmodel
        /// </summary>
        /// <param name="componentViewModel"></param>
        public ComponentItemDataSource(ComponentViewModel componentViewModel)
        {
            // The view model must be assigned before Initialize. ComponentDefinition and
            // InEditConfiguration both read through it, and column setup depends on the component
            // type.
            ComponentViewModel = componentViewModel;

            // Setup columns and populate source table
            Initialize();

            // Add Observer
            InEditConfiguration.AddObserver(this);
            // This observer and the message handler below are attached to the same envoy.
            // RemoveComponentMessageCollectionChangedEventHandler detaches both together, so the
            // two must stay paired.
            ComponentDefinition.ReferencingEnvoy.AddObserver(this);

            // Hook events
            ComponentDefinition.ReferencingEnvoy.MessageScope.AllMessages.CollectionChanged += ComponentMessageCollectionChanged;
        }

        /// <summary>
        /// Remove all Observers from the source inputs.
        /// </summary>
        internal void RemoveAllObservers()
        {
            // Remove event handlers
            RemoveComponentMessageCollectionChangedEventHandler(ComponentDefinition.ReferencingEnvoy);

            // Row contents register their own observers, so each row has to be unregistered
            // separately. Removing only this source's observers would leave the rows subscribed.
            RemoveAllRowObservers();

            // Unsubscribe
            InEditConfiguration.RemoveObserver(this);
        }

        /// <summary>
        /// Helper method - deregister incomingEnvoy from the <see cref="ComponentMessageCollectionChanged"/> event handler and remove this datasources observer from it.
        /// </summary>
        /// <param name="envoy">Envoy whose event handlers and observers are to be removed.</param>
        private void RemoveComponentMessageCollectionChangedEventHandler(Envoy envoy)
        {
            // A null envoy means there is nothing to detach, so the method returns without doing
            // anything.
            if (envoy == null)
            {
                return;
            }

            // The handler is detached before the observer, so no further message events reach this
            // source while it is being torn down.
            envoy.MessageScope.AllMessages.CollectionChanged -= ComponentMessageCollectionChanged;
            envoy.RemoveObserver(this);
        }

        /// <summary>
        /// Unsubscribes all the observers from the envoys/configurations in the data source.
        /// </summary>
        internal void RemoveAllRowObservers()
        {
            // The rows are only unregistered here and stay in the table. RefreshSourceTable and
            // RemoveStaleRowsInTable remove the rows they unregister.
            foreach (var item in ComponentItemRowContents)
            {
                item.UnregisterObservers();
            }
        }

        /// <summary>
        /// Adds messages to the corresponding rows
        /// </summary>
        internal void ReflectExistingMessages()
        {
            // This replays the messages already in scope onto the rows. Only changes that arrive
            // after subscription come through the CollectionChanged handler.
            AddMessagesToRow(ComponentDefinition.ReferencingEnvoy.MessageScope.AllMessages);
        }

        /// <summary>
        /// Event handler for component message collection being updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComponentMessageCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled. Replace, Move and Reset actions are ignored, so
            // rows are not updated for them.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New message added
                    NotifyComponentMessageAdded(e);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // existing message removed
                    NotifyComponentMessageRemoved(e);
                    break;
            }
        }
        
        /// <summary>
        /// Helper method to update the corresponding row in the table for added message.
        /// </summary>
        /// <param name="e"><see cref="NotifyCollectionChangedEventArgs"/>message that was added.</param>
        private void NotifyComponentMessageAdded(NotifyCollectionChangedEventArgs e)
        {
            // Update the error messages in a row, will
            // need to create new message
            if (e.NewItems?[0] is MessageInfo)
            {
                // Only the first new item is handled. If one notification adds several messages,
                // the rest are not attached to rows.
                var messageInfo = (MessageInfo) e.NewItems[0];
                AddMessagesToRow(messageInfo.ToEnumerable());
            }
        }
        
        /// <summary>
        /// Helper method to update the corresponding row in the table for removed message.
        /// </summary>
        /// <param name="e"> <see cref="NotifyCollectionChangedEventArgs"/>message that was removed.</param>
        private void NotifyComponentMessageRemoved(NotifyCollectionChangedEventArgs e)
        {
            // Update the error messages in a row, will
            // need to create new message
            if (e.OldItems?[0] is MessageInfo)
            {
                // Only the first removed item is handled, which mirrors the add path.
                var messageInfo = (MessageInfo) e.OldItems[0];
                RemoveMessageFromRow(messageInfo);
            }
        }

        /// <summary>
        /// Helper method to associate messages with rows
        /// </summary>
        /// <param name="messageInfos"></param>
        private void AddMessagesToRow(IEnumerable<MessageInfo> messageInfos)
        {
            // A set is used so that each row is refreshed only once. For example, three messages
            // that hit the same row produce one refresh notification for it, not three.
            var rowContents = new HashSet<ComponentItemRowContent>();
            foreach (var messageInfo in messageInfos)
            {
                // Get message and corresponding row
                var errorMessage = messageInfo.Message;
                // The row is found through the message's hint element. A message whose hint is not
                // an Envoy, or whose envoy has no row, is skipped.
                var rowContent = (ComponentItemRowContent) GetCorrespondingRowContent(errorMessage);
                if (rowContent == null)
                {
                    continue;
                }

                // Create new error message
                var message = CreateMessageFromErrorOrWarning(errorMessage, rowContent);

                // Associate message to corresponding row
                rowContent.ErrorMessages.Add(messageInfo.Message);
                AddMessage(message);
                rowContents.Add(rowContent);
            }

            // If we have any messages, then flush messages so that eye-candy dances around
            if (rowContents.Any())
            {
                // Messages are flushed once, after all of them have been added, rather than once
                // per message.
                FlushMessages();

                // Tie in to dev valley madness to trigger visual refreshes
                foreach (var rowContent in rowContents)
                {
                    // The values passed are null because this call exists only to trigger a redraw
                    // of the tree cell, where the messages are shown. The index given is the first
                    // active row index, or 0 if there is none.
                    NotifyRowColumnValueChanged(rowContent, ActiveRowIndices.FirstOrDefault(), ComponentTreeColumnDescriptor.Column, null, null);
                }
            }
        }

        /// <summary>
        /// Helper method to remove messages from the corresponding rows
        /// </summary>
        /// <param name="messageInfo">message to be removed from the corresponding row.</param>
        private void RemoveMessageFromRow(MessageInfo messageInfo)
        {
            // Get message and corresponding row
            var errorMessage = messageInfo.Message;
            // A message with no matching row is ignored. This mirrors the add path.
            var rowContent = (ComponentItemRowContent) GetCorrespondingRowContent(errorMessage);
            if (rowContent == null)
            {
                return;
            }

            // Remove messages
            foreach (var message in GetMessages(rowContent))
            {
                // Table messages are matched by formatted text, so if two messages on a row have
                // the same text, the first one found is removed.
                if (message.FormattedText.Equals(errorMessage.FormattedText))
                {
                    rowContent.ErrorMessages.Remove(errorMessage);
                    RemoveMessage(message);

                    // Tie in to dev valley madness to trigger visual refreshes
                    NotifyRowColumnValueChanged(rowContent, ActiveRowIndices.FirstOrDefault(), ComponentTreeColumnDescriptor.Column, null, null);
                    // The loop stops after the first match, so only one message is removed for
                    // each removal event.
                    break;
                }
            }
        }

        /// <summary>
        /// Creates a group message on the main row informing user of messages one or more children contain
        /// </summary>
        /// <param name="message">Message to be added to the table.</param>
        /// <param name="componentItemRowContent">band new row at which message is created.</param>
        /// <returns> The group message added to the corresponding row in the table.</returns>
        private Message<IRowContent> CreateMessageFromErrorOrWarning(NationalInstruments.SourceModel.IMessage message, ComponentItemRowContent componentItemRowContent)
        {
            // The model severity is converted to the table's own severity scale. The message is
            // always placed on the tree column of the row.
            var severity = message.Severity.ConvertMessageSeverityToTableMessageSeverity();
            return new Message<IRowContent>(componentItemRowContent, ComponentTreeColumnDescriptor.Column, severity, message.FormattedText);
        }

        /// <summary>
        /// Finds row that this error message applies to
        /// </summary>
        /// <param name="errorMessage">Message whose corresponding row is to be fetched from the table.</param>
        /// <returns>Corresponding row content for the message.</returns>
        private IRowContent GetCorrespondingRowContent(NationalInstruments.SourceModel.IMessage errorMessage)
        {
            var hintEnvoy = errorMessage.HintElement as Envoy;
            if (hintEnvoy != null)
            {
                // The match is by envoy reference, and the first row found wins.
                return this.OfType<ComponentItemRowContent>().FirstOrDefault(row => row.EnvoyForRow == hintEnvoy);
            }
            return null;
        }

        /// <summary>
        /// Order matters here. Columns must exist before tree mode is set, and tree mode must be
        /// set before rows are added, because rows carry path data for the path column.
        /// </summary>
        private void Initialize()
        {
            // Setup columns in source table
            InitializeColumns();

            // Set PathColumnDescriptor to translate presentation data into path data
            SetToTreebleMode(ComponentPathColumnDescriptor);

            // Populate rows of source table based on in edit component
            PopulateSourceTable();
        }

        /// <summary>
        /// Setup columns of the source table
        /// </summary>
        private void InitializeColumns()
        {
            AddColumn(ComponentTreeColumnDescriptor);
            AddColumn(ComponentPathColumnDescriptor);
            // Only one flag column is added: the export column for NonViLvComp components and the
            // top-level column for every other type. Both use index 2, which is why
            // ExportedColumnIndex and TopLevelColumnIndex share a value. Rows still store values
            // for both columns.
            AddColumn(ComponentDefinition.ComponentType == ComponentType.NonViLvComp ? ExportColumnDescriptor : TopLevelColumnDescriptor);
            AddColumn(AlwaysIncludeColumnDescriptor);
        }

        /// <summary>
        /// Populate rows of source table based on in edit component
        /// </summary>
        private void PopulateSourceTable()
        {
            // Create row content recursively
            CreateNamespaceRowContent(ComponentDefinition.RootNamespace);
        }

        /// <summary>
        /// Determines whether the given namespace is the root namespace
        /// </summary>
        /// <param name="namespaceEnvoy">Namespace <see cref="Envoy"/> to be tested for root''ness</param>
        /// <returns><see langword="true"/> if namespaceEnvoy is root; <see langword="false"/> otherwise</returns>
        private bool IsRootNamespace(Envoy namespaceEnvoy)
        {
            // This compares against the definition's current RootNamespace. The root gets its own
            // display name.
            return namespaceEnvoy == ComponentDefinition.RootNamespace;
        }

        /// <summary>
        /// Determines whether row needs to be created for envoy.
        /// </summary>
        /// <param name="envoyForRow">envoy for which row needs to be created.</param>
        /// <returns><see langword="true"/> if row needs to be created; <see langword="false"/> otherwise</returns>
        private bool ShouldCreateFileRow(Envoy envoyForRow)
        {
            // A file row is created only for envoys whose model definition type is known to the
            // file type manager. Other envoys get no row.
            return envoyForRow.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoyForRow.OverridingModelDefinitionType) != null;
        }

        /// <summary>
        /// Calls the CaptureInEditOptions on all selected rows.
        /// </summary>
        internal void RecordCollapsedRows()
        {
            ComponentViewModel.ComponentSourceTableViewModel.RecordCollapsedRows();
        }

        /// <summary>
        /// Updates the rows in the Table based on updates to the Component
        /// </summary>
        internal void RefreshSourceTable()
        {
            // Clean up old rows
            foreach (var item in ComponentItemRowContents)
            {
                item.UnregisterObservers();
            }
            // Rows are unregistered before Clear, so that detached rows do not keep receiving
            // model notifications. The table is then rebuilt from the root namespace.
            this.Clear();

            // Setup rows and populate source table based on modified component
            PopulateSourceTable();
        }

        /// <summary>
        /// Removes stale rows. A row is stale when the envoy it is pointing to is no longer rooted. This is usually due
        /// to an add/move operation.
        /// </summary>
        internal void RemoveStaleRowsInTable()
        {
            // Stale rows are collected first and removed afterward, because removing rows while
            // enumerating this source would modify the collection being walked.
            var rowsToRemove = new List<ComponentItemRowContent>();

            // First prepare the list of rows to remove. We cannot remove rows directly while walking them since
            // we may have to walk up the namespace hierarchy and deleting in the middle of the hierarchy
            // walking is awkward.
            foreach (var itemRowContent in ComponentItemRowContents)
            {
                // An envoy that is no longer rooted is no longer in the model, so its row is
                // stale.
                if (!itemRowContent.EnvoyForRow.Rooted)
                {
                    // Row content is stale - remove it and all its observers
                    itemRowContent.UnregisterObservers();
                    rowsToRemove.Add(itemRowContent);
                }
            }

            // Now we can actually remove all the rows we have noted.
            foreach (var staleRowContent in rowsToRemove)
            {
                // Each stale row's observers were already removed in the first pass.
                Remove(staleRowContent);
            }
        }

        /// <summary>
        /// Recursively creates row content for the <paramref name="envoy">envoy</paramref> given. The namespaces are
        /// created as is and each file envoy child creates a row recursively
        /// </summary>
        /// <param name="envoy">envoy used to create row contents</param>
        /// <param name="namespaceItemRowContent"> The <see cref="ComponentItemRowContent"/> created for the parent envoy. This serves the parent for the descending nodes.</param>
        [PropertyChangePerformer]
        internal void CreateRowContentIfNeeded(Envoy envoy, ComponentItemRowContent namespaceItemRowContent)
        {
            // No rows are built while NewRootNamespace is set. Building is skipped until that
            // state clears.
            if (envoy == null || (ComponentDefinition.NewRootNamespace != null))
            {
                return;
            }

            // Scoping envoys become namespace rows, and the recursion continues through their
            // children. Other envoys become file rows only if their type is recognised.
            if (envoy.IsScopingEnvoy())
            {
                // A nested namespace row does not receive the parent row. Its path comes from its
                // own envoy.
                CreateNamespaceRowContent(envoy);
            }
            else if (ShouldCreateFileRow(envoy))
            {
                // The file row's path is built from the parent namespace row, so the parent row
                // must already exist.
                CreateFileRowContent(envoy, namespaceItemRowContent);
            }
        }

        /// <summary>
        /// Creates Namespace Row Content
        /// </summary>
        /// <param name="namespaceEnvoy">Namespace <see cref="Envoy"/> used to create this row</param>
        private void CreateNamespaceRowContent(Envoy namespaceEnvoy)
        {
            // Get display name for namespaceEnvoy
            var displayName = ComponentItemRowContent.GetDisplayNameForEnvoy(namespaceEnvoy, IsRootNamespace(namespaceEnvoy));

            // Create path data for tree mode
            var pathData = ComponentItemRowContent.CreatePathDataFromEnvoy(namespaceEnvoy);
            // The display name replaces the default one on the path data, so the root namespace
            // can be labelled differently.
            pathData.DisplayName = displayName;

            // Create rowcontent
            var rowContent = new ComponentItemRowContent(this, namespaceEnvoy, pathData);
            // The namespace row is added before its children, so parents always come before their
            // descendants in the table.
            Add(rowContent);

            // Create Children
            foreach (var childEnvoy in namespaceEnvoy.Envoys)
            {
                // Each child receives this row as its parent, and the recursion goes as deep as
                // the namespace nesting.
                CreateRowContentIfNeeded(childEnvoy, rowContent);
            }
        }

        /// <summary>
        /// Creates Row Content
        /// </summary>
        /// <param name="sourceEnvoy">Envoy that is used to create row content.</param>
        /// <param name="parent">row content namespace.</param>
        private void CreateFileRowContent(Envoy sourceEnvoy, ComponentItemRowContent parent)
        {
            // Representing an envoy, last name of the name is as-is the file
            var isDirectoryRepresentingSourceFile = false;

            // Create path data for tree mode
            var pathData = new ComponentPathData(parent.Path, sourceEnvoy.Name.Last, isDirectoryRepresentingSourceFile);

            // Create rowcontent
            var rowContent = new ComponentItemRowContent(this, sourceEnvoy, pathData);

            // Set to preference from ComponentView
            rowContent.SetValue(ExportColumnDescriptor.Column, InEditConfiguration.IsExportedEnvoy(sourceEnvoy));
            // The top-level value is stored even when its column is not shown, so both flags stay
            // current whichever column is used.
            rowContent.SetValue(TopLevelColumnDescriptor.Column, InEditConfiguration.IsTopLevelEnvoy(sourceEnvoy));
            // Values are set before Add, so the row enters the table already holding the
            // configuration's flags.
            rowContent.SetValue(AlwaysIncludeColumnDescriptor.Column, InEditConfiguration.IsAlwaysIncludedEnvoy(sourceEnvoy));
            // File rows have no children, so no recursion happens here.
            Add(rowContent);
        }

        /// <summary>
        /// Refreshes column values after a change in Configuration
        /// </summary>
        /// <param name="oldInEditConfiguration"></param>
        /// <param name="inEditConfiguration"></param>
        internal void RefreshOnInEditConfigurationChanged(ComponentConfiguration oldInEditConfiguration, ComponentConfiguration inEditConfiguration)
        {
            // Remove things from inputs
            oldInEditConfiguration.RemoveObserver(this);

            // Each row moves its own observers from the old configuration to the new one. This
            // source re-subscribes only after that is done.
            foreach (var rowContent in this)
            {
                // The cast relies on every row being a ComponentItemRowContent.
                var componentRow = (ComponentItemRowContent) rowContent;
                componentRow.RefreshOnInEditConfigurationChanged(oldInEditConfiguration, inEditConfiguration);
            }

            // Add to new inputs
            inEditConfiguration.AddObserver(this);
        }

        /// <summary>
        /// Implementation of NotifyRowColumnValueChanged that resets IsSorted flag
        ///   if we change the entities.
        /// </summary>
        /// <param name="row">The row</param>
        /// <param name="index">The index</param>
        /// <param name="column">The column</param>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        public override void NotifyRowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
        {
            // A change in the primary sort column makes the current order unreliable, so the first
            // group is marked unsorted. This assumes at least one group exists.
            if (PrimarySortDescription.Column == column)
            {
                // First throws if GroupInfos is empty.
                GroupInfos.First().IsSorted = false; // Invalidate the sort.
            }

            // The base notification runs after the sort flag is reset, so any handler it triggers
            // sees the sort as invalidated.
            base.NotifyRowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        // NOTE: We are observing the InEditConfiguration object - since it is a PropertyMap, we can simply
        //   ignore all PropertyChanged events - Transactions that replace the component item property map
        //   will be handled by the ModelPropertyChanged since this DataSource already observes model updates
        //   for the InEditConfiguration object.
        //
        /// <summary>
        /// Model Property Changed
        /// </summary>
        /// <param name="modelElement">Element that was modified</param>
        /// <param name="propertyName">Name of the property that was modified</param>
        /// <param name="transactionItem">Transaction item containing the details about the modification</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // If we get a ReferencedFile change, remove the message collection changed event handler. It has become null because CurrentComp has been removed from its parent
            var envoy = modelElement as Envoy;

            // A ReferencedFile change leaves the envoy's message scope unusable, so only the
            // handler and observer are detached here. The table is not rebuilt.
            if (envoy != null && propertyName == "ReferencedFile")
            {
                RemoveComponentMessageCollectionChangedEventHandler(envoy);
                // This returns early, so the transaction is never checked for a property map
                // replacement.
                return;
            }

            // This can happen due to replacing the inEditConfiguration with a newer one (esp. new consumed fgvs were added.)
            if (IsTransactionReplacingComponentItemPropertyMap(transactionItem))
            {
                // A replaced property map can change every row's flags and set of items, so the
                // whole table is rebuilt instead of patched.
                RefreshSourceTable();
            }
        }

        /// <summary>
        /// Helper method - determine if a property map replacing transaction contains the inEditConfiguration that this instance cares about.
        /// </summary>
        /// <param name="transactionItem">Transaction to investigate.</param>
        /// <returns><see langword="true"/> is transactionItem has property map that caller cares about; <see langword="false"/> otherwise.</returns>
        private bool IsTransactionReplacingComponentItemPropertyMap(TransactionItem transactionItem)
        {
            // This change is relevant only if it sets the component item property map of a
            // ComponentConfiguration.
            var propertyChange = transactionItem.AsPropertyChange<ComponentConfiguration, Dictionary<Envoy, ComponentItemProperties>>(ComponentConfiguration.ComponentItemPropertyMapPropertyName);
            // A change that clears the map to null does not count as a replacement and does not
            // trigger a rebuild.
            return propertyChange.IsValid && propertyChange.NewValue != null;
        }

        /// <summary>
        /// Handles Component Item Properties added.
        /// This happens when consumed Fgvs are added to the Configuration
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="newComponent"></param>
        /// <param name="insertedAtIndex"></param>
        /// <param name="transactionItem"></param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only additions of item properties matter here. Other added elements are ignored.
            var newComponentItem = newComponent as ComponentItemProperties;
            if (newComponentItem == null)
            {
                // Nothing is done for other element types.
                return;
            }

            // Get row that needs this property and update
            foreach (var row in this)
            {
                // Rows are matched by envoy identifier, not by reference, because the properties
                // refer to the envoy through stored information.
                var compRow = (ComponentItemRowContent) row;
                // Rows whose identifier does not match are skipped.
                if (newComponentItem.AssociatedEnvoyInformation.Identifier != compRow.EnvoyForRow.Identifier)
                {
                    // The search continues to the next row.
                    continue;
                }

                // Subscribe to notifications for row content
                newComponentItem.AddObserver(compRow);

                // Each flag is set and announced, so cells that are already displayed update.
                compRow.SetAndNotifyBooleanRowValueChanged(ExportColumnDescriptor.Column, newComponentItem.Exported);
                compRow.SetAndNotifyBooleanRowValueChanged(TopLevelColumnDescriptor.Column, newComponentItem.TopLevel);
                compRow.SetAndNotifyBooleanRowValueChanged(AlwaysIncludeColumnDescriptor.Column, newComponentItem.AlwaysInclude);
                // Only the first matching row is updated, so this assumes one row per identifier.
                break;
            }
        }

        /// <summary>
        /// Handles item removal
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="oldComponent"></param>
        /// <param name="transactionItem"></param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Determine if a specific <see cref="Element"/> can be detached.
        /// </summary>
        /// <param name="modelElement"><see cref="Element"/> that is being detached from this observer.</param>
        /// <returns><see langword="true"/> if the element can be removed; <see langword="false"/> otherwise.</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Always returning true lets any element detach from this observer.
            return true;
        }
    }
}
