/*
 * Builds and maintains a table model of a component's namespaces and files, with a tree column, a
 * path column, one boolean column chosen by component type, and an always-include column. The
 * constructor adds the columns, switches to treeble mode and fills rows recursively from the root
 * namespace. It then observes the in-edit configuration and the referencing envoy, and subscribes
 * to the envoy's message collection. Message adds and removes are routed to the row whose envoy is
 * the message's hint element, and the tree column of that row is told to refresh.
 * RemoveAllObservers undoes these subscriptions and detaches every row's observers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.Editors.StandardUIDataSources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This <see cref="ContentDataSource">data source</see> is responsible for populating the columns with content.
    /// </summary>
    public class ComponentItemDataSource : ContentDataSource, IModelObserver
    {
        /// <summary>
        /// The Export column descriptor.
        /// </summary>
        public static readonly ColumnDescriptor ExportColumnDescriptor = new ColumnDescriptor(
            new DataColumn(System.Xml.Linq.XName.Get("ExportColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.ComponentSourceTable_ExportColumnHeader, typeof(bool), false));

        /// <summary>
        /// The Top Level column descriptor.
        /// </summary>
        public static readonly ColumnDescriptor TopLevelColumnDescriptor = new ColumnDescriptor(
            new DataColumn(System.Xml.Linq.XName.Get("TopLevelColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.ComponentSourceTable_TopLevelColumnHeader, typeof(bool), false));

        /// <summary>
        /// The Always Include column descriptor.
        /// </summary>
        public static readonly ColumnDescriptor AlwaysIncludeColumnDescriptor = new ColumnDescriptor(
            new DataColumn(System.Xml.Linq.XName.Get("AlwaysIncludeColumn", "http://www.ni.com/GComponent.xsd"),
                LocalizedStrings.ComponentSourceTable_AlwaysIncludeColumnHeader, typeof(bool), false));

        /// <summary>
        /// The Path column descriptor.
        /// </summary>
        public static readonly PathColumnDescriptor ComponentPathColumnDescriptor = new PathColumnDescriptor(new ComponentPathColumn());

        /// <summary>
        /// GrabHandle column index.
        /// </summary>
        public const int GrabHandleColumnIndex = 0;

        /// <summary>
        /// The Tree column descriptor.
        /// </summary>
        public static readonly TreeColumnDescriptor ComponentTreeColumnDescriptor = TreeColumnDescriptor.CreateNewDescriptor(
            new TreeColumn(System.Xml.Linq.XName.Get("FilesColumn"),
                LocalizedStrings.ComponentSourceTable_FilesColumnHeader, false));

        /// <summary>
        /// Tree column index.
        /// </summary>
        /// <seealso cref="ComponentTreeColumnDescriptor"/>
        public const int TreeColumnIndex = 1;

        /// <summary>
        /// Path column index.
        /// </summary>
        /// <seealso cref="ComponentPathColumnDescriptor"/>
        public const int PathColumnIndex = 1;

        /// <summary>
        /// Exported column index.
        /// </summary>
        /// <seealso cref="ExportColumnDescriptor"/>
        public const int ExportedColumnIndex = 2;

        /// <summary>
        /// Top level column index.
        /// </summary>
        /// <seealso cref="TopLevelColumnDescriptor"/>
        public const int TopLevelColumnIndex = 2;

        /// <summary>
        /// Always include column index.
        /// </summary>
        /// <seealso cref="AlwaysIncludeColumnDescriptor"/>
        public const int AlwaysIncludeColumnIndex = 3;

        /// <summary>
        /// Casts every row to ComponentItemRowContent, so it throws if any other row type is in the
        /// table. The sequence is lazy, so each enumeration sees the rows present at that moment.
        /// </summary>
        private IEnumerable<ComponentItemRowContent> ComponentItemRowContents { get { return this.Cast<ComponentItemRowContent>(); } }
        
        /// <summary>
        /// The <see cref="ComponentViewModel"/> that this Source Table is based on.
        /// </summary>
        public ComponentViewModel ComponentViewModel { get; }

        ///<summary>
        ///The <see cref="ComponentDefinition"/> that this Source Table is based on.
        ///</summary>
        public ComponentDefinition ComponentDefinition { get { return ComponentViewModel.ComponentDefinition; } }

        ///<summary>
        ///The <see cref="InEditConfiguration"/> that this Source Table is based on.
        ///</summary>
        public ComponentConfiguration InEditConfiguration { get { return ComponentViewModel.InEditConfigurationViewModel.ComponentConfiguration; } }

        /// <summary>
        /// Constructs a new instance of <see cref="ComponentItemDataSource"/>.
        /// </summary>
        /// <param name="componentViewModel">The model object for the source table.</param>
        public ComponentItemDataSource(ComponentViewModel componentViewModel)
        {
            // Must be assigned first, because ComponentDefinition and InEditConfiguration both
            // read through this view model.
            ComponentViewModel = componentViewModel;
            // Rows are built before any observer is attached, so nothing reacts to notifications
            // raised while the table is first populated.
            Initialize();
            InEditConfiguration.AddObserver(this);
            this.ComponentDefinition.ReferencingEnvoy.AddObserver(this);
            // Only later changes arrive through this handler; messages that already exist are
            // shown only when ReflectExistingMessages is called.
            this.ComponentDefinition.ReferencingEnvoy.MessageScope.AllMessages.CollectionChanged += ComponentMessageCollectionChanged;
        }

        /// <summary>
        /// Detaches the message handler and envoy observer, every row's observers and the
        /// configuration observer.
        /// </summary>
        internal void RemoveAllObservers()
        {
            RemoveComponentMessageCollectionChangedEventHandler(ComponentDefinition.ReferencingEnvoy);
            RemoveAllRowObservers();
            InEditConfiguration.RemoveObserver(this);
        }

        /// <summary>
        /// Also called from ModelPropertyChanged with the envoy whose ReferencedFile changed. A
        /// null envoy is ignored.
        /// </summary>
        private void RemoveComponentMessageCollectionChangedEventHandler(Envoy envoy)
        {
            if (envoy == null)
            {
                return;
            }
            envoy.MessageScope.AllMessages.CollectionChanged -= ComponentMessageCollectionChanged;
            envoy.RemoveObserver(this);
        }

        internal void RemoveAllRowObservers()
        {
            // Only the rows' own observers are removed here; the rows stay in the table.
            foreach (var componentItemRow in ComponentItemRowContents)
            {
                componentItemRow.UnregisterObservers();
            }
        }

        /// <summary>
        /// Add error and warning messages to the UI for existing messages.
        /// </summary>
        internal void ReflectExistingMessages()
        {
            // Replays every message currently in the envoy's scope through the same path used for
            // newly added messages.
            AddMessagesToRow(this.ComponentDefinition.ReferencingEnvoy.MessageScope.AllMessages);
        }

        private void ComponentMessageCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled. Replace, Move and Reset notifications are ignored,
            // so they do not change any row's messages.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    NotifyComponentMessageAdded(e);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    NotifyComponentMessageRemoved(e);
                    break;
            }
        }

        private void NotifyComponentMessageAdded(NotifyCollectionChangedEventArgs e)
        {
            // Only the first new item is examined; when NewItems is null the test is false and
            // nothing happens.
            if (e.NewItems?[0] is MessageInfo)
            {
                var messageInfo = (MessageInfo)e.NewItems[0];
                AddMessagesToRow(messageInfo.ToEnumerable());
            }
        }

        private void NotifyComponentMessageRemoved(NotifyCollectionChangedEventArgs e)
        {
            // Same rule as for additions: only the first removed item is used, and a null OldItems
            // is ignored.
            if (e.OldItems?[0] is MessageInfo)
            {
                var messageInfo = (MessageInfo)e.OldItems[0];
                RemoveMessageFromRow(messageInfo);
            }
        }

        /// <summary>
        /// Messages that match no row are skipped. The HashSet collects each touched row once, so a
        /// row that receives several messages is refreshed only once.
        /// </summary>
        private void AddMessagesToRow(IEnumerable<MessageInfo> messageInfos)
        {
            var modifiedRows = new HashSet<ComponentItemRowContent>();
            foreach (var messageInfo in messageInfos)
            {
                var errorMessage = messageInfo.Message;
                var componentItemRowContent = (ComponentItemRowContent)GetCorrespondingRowContent(errorMessage);
                if (componentItemRowContent == null)
                {
                    continue;
                }
                // Creates the table message for the tree column, while the raw IMessage goes into
                // the row's own ErrorMessages list.
                var message = CreateMessageFromErrorOrWarning(errorMessage, componentItemRowContent);
                componentItemRowContent.ErrorMessages.Add(messageInfo.Message);
                AddMessage(message);
                modifiedRows.Add(componentItemRowContent);
            }
            // Flushing and refreshing happen only when at least one message found a row.
            if (modifiedRows.Any())
            {
                FlushMessages();
                // This row change causes the "Files" tree column and the associated status column to refresh, which includes the error or warning icon.
                // The following function causes the RowFormatter to refresh.
                foreach (ComponentItemRowContent modifiedRow in modifiedRows)
                {
                    // FirstOrDefault yields 0 when there are no active row indices. Null old and
                    // new values are passed because only the refresh matters, not the value
                    // change.
                    NotifyRowColumnValueChanged(modifiedRow, ActiveRowIndices.FirstOrDefault(), ComponentTreeColumnDescriptor.Column, null, null);
                }
            }
        }

        /// <summary>
        /// Finds the row the same way as when adding, then removes the first table message on that
        /// row whose FormattedText equals the removed message's text.
        /// </summary>
        private void RemoveMessageFromRow(MessageInfo messageInfo)
        {
            var errorMessage = messageInfo.Message;
            var componentItemRowContent = (ComponentItemRowContent)GetCorrespondingRowContent(errorMessage);
            if (componentItemRowContent == null)
            {
                return;
            }
            var selectedErrorMessage = GetMessages(componentItemRowContent);
            foreach (var message in selectedErrorMessage)
            {
                // Matching is by text, so if a row holds two messages with identical text,
                // whichever is found first is removed.
                if (!message.FormattedText.Equals(errorMessage.FormattedText))
                {
                    continue;
                }
                componentItemRowContent.ErrorMessages.Remove(errorMessage);
                RemoveMessage(message);
                NotifyRowColumnValueChanged(componentItemRowContent, ActiveRowIndices.FirstOrDefault(), ComponentTreeColumnDescriptor.Column, null, null);
                // Stops after one removal, so each removed MessageInfo takes away at most one
                // table message.
                break;
            }
        }

        private Message<IRowContent> CreateMessageFromErrorOrWarning(IMessage message, ComponentItemRowContent componentItemRowContent)
        {
            // Converts the source message severity into the table's severity scale so the tree
            // column shows the matching icon.
            var severity = message.Severity.ConvertMessageSeverityToTableMessageSeverity();
            return new Message<IRowContent>(componentItemRowContent, ComponentTreeColumnDescriptor.Column, severity, message.FormattedText);
        }

        private IRowContent GetCorrespondingRowContent(IMessage errorMessage)
        {
            // Messages whose hint element is not an Envoy have no row and are dropped by the
            // callers.
            var hintEnvoy = errorMessage.HintElement as Envoy;
            // Linear scan over all rows comparing the hint envoy with each row's envoy by ==; the
            // first match wins.
            return hintEnvoy == null ? null : this.OfType<ComponentItemRowContent>().FirstOrDefault(row => (hintEnvoy == row.EnvoyForRow));
        }

        private void Initialize()
        {
            InitializeColumns();
            // Treeble mode is set before rows are added, with the path column providing the
            // hierarchy.
            this.SetToTreebleMode(ComponentPathColumnDescriptor);
            // Columns and mode must exist before rows are added, since the rows set values on the
            // column descriptors.
            PopulateSourceTable();
        }
        #region columns

        private void InitializeColumns()
        {
            AddColumn(ComponentTreeColumnDescriptor);
            AddColumn(ComponentPathColumnDescriptor);
            // Only one of the two boolean columns is added, which is why the exported and
            // top-level index constants share the value 2.
            AddColumn(ComponentDefinition.ComponentType == ComponentType.VI ? ExportColumnDescriptor : TopLevelColumnDescriptor);
            AddColumn(AlwaysIncludeColumnDescriptor);
        }

        #endregion

        private void PopulateSourceTable()
        {
            // Starts the recursion: each namespace row creates rows for its child envoys, which in
            // turn recurse into nested namespaces.
            CreateNamespaceRowContent(ComponentDefinition.RootNamespace);
        }

        private bool IsRootNamespace(Envoy namespaceEnvoy)
        {
            return namespaceEnvoy == ComponentDefinition.RootNamespace;
        }

        /// <summary>
        /// Asks the host's file type manager for the envoy's overriding model definition type;
        /// envoys without file type info get no row.
        /// </summary>
        private bool ShouldCreateFileRow(Envoy envoyForRow)
        {
            // Only show supported envoys
            var fileTypeInfo = envoyForRow.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoyForRow.OverridingModelDefinitionType);
            return fileTypeInfo != null;
        }

        internal void RecordCollapsedRows()
        {
            ComponentViewModel.ComponentSourceTableViewModel.RecordCollapsedRows();
        }

        internal void RefreshSourceTable()
        {
            // Observers are removed before Clear so discarded rows stop reacting to model changes.
            foreach (var componentItemRow in ComponentItemRowContents)
            {
                componentItemRow.UnregisterObservers();
            }
            Clear();
            // Rebuilds every row from the root namespace, so per-row state such as attached
            // messages is not carried over.
            PopulateSourceTable();
        }

        /// <summary>
        /// A row is stale when its envoy is no longer rooted. Stale rows are first collected and
        /// removed in a second loop, because removing during the first loop would modify the table
        /// while it is being enumerated.
        /// </summary>
        internal void RemoveStaleRowsInTable()
        {
            var rowsToRemove = new List<ComponentItemRowContent>();
            foreach (var rowContent in ComponentItemRowContents)
            {
                if (rowContent.EnvoyForRow.Rooted)
                {
                    continue;
                }

                // Observers are unregistered before removal so the removed row stops tracking the
                // model.
                rowContent.UnregisterObservers();
                rowsToRemove.Add(rowContent);
            }
            foreach (var rowToRemove in rowsToRemove)
            {
                Remove(rowToRemove);
            }
        }

        /// <summary>
        /// A null envoy adds nothing. Scoping envoys become namespace rows, which recurse into
        /// their children and do not use the given parent row; other envoys become file rows under
        /// that parent only when their type is supported.
        /// </summary>
        internal void CreateRowContentIfNeeded(Envoy envoy, ComponentItemRowContent namespaceItemRowContent)
        {
            if (envoy == null)
                return;

            if (envoy.IsScopingEnvoy())
            {
                CreateNamespaceRowContent(envoy);
            }
            else if (ShouldCreateFileRow(envoy))
            {
                CreateFileRowContent(envoy, namespaceItemRowContent);
            }
        }

        private void CreateNamespaceRowContent(Envoy namespaceEnvoy)
        {
            // The root flag lets the root namespace get its own display name form.
            var displayName = ComponentItemRowContent.GetDisplayNameForEnvoy(namespaceEnvoy, IsRootNamespace(namespaceEnvoy));
            var pathData = ComponentItemRowContent.CreatePathDataFromEnvoy(namespaceEnvoy);
            pathData.DisplayName = displayName;
            var namespaceItemRowContent = new ComponentItemRowContent(this, namespaceEnvoy, pathData);
            // The namespace row is added before its children, so rows are added depth-first in
            // preorder. For example, root containing file A and namespace N with file B adds root,
            // A, N, B when A is enumerated before N.
            Add(namespaceItemRowContent);

            foreach (var envoy in namespaceEnvoy.Envoys)
            {
                CreateRowContentIfNeeded(envoy, namespaceItemRowContent);
            }
        }

        private void CreateFileRowContent(Envoy sourceEnvoy, ComponentItemRowContent parent)
        {
            // The file row's path is its parent namespace row's path plus the last segment of the
            // envoy's name.
            var fileRowContent = new ComponentItemRowContent(this, sourceEnvoy, new ComponentPathData(parent.Path, sourceEnvoy.Name.Last, false));

            // Values for both the export and top-level columns are set, even though only one of
            // those columns is in the table.
            fileRowContent.SetValue(ExportColumnDescriptor.Column, InEditConfiguration.IsExportedEnvoy(sourceEnvoy));
            fileRowContent.SetValue(TopLevelColumnDescriptor.Column, InEditConfiguration.IsTopLevelEnvoy(sourceEnvoy));
            fileRowContent.SetValue(AlwaysIncludeColumnDescriptor.Column, InEditConfiguration.IsAlwaysIncludedEnvoy(sourceEnvoy));
            Add(fileRowContent);
        }

        /// <summary>
        /// The old configuration is detached first and the new one attached last, so this data
        /// source never observes both at once while the rows are switched over.
        /// </summary>
        internal void RefreshOnInEditConfigurationChanged(ComponentConfiguration oldInEditConfiguration, ComponentConfiguration inEditConfiguration)
        {
            oldInEditConfiguration.RemoveObserver(this);

            foreach (var componentItemRow in this)
            {
                ((ComponentItemRowContent)componentItemRow).RefreshOnInEditConfigurationChanged(oldInEditConfiguration, inEditConfiguration);
            }
            
            inEditConfiguration.AddObserver(this);
        }

        /// <summary>
        /// Overriden <see cref="ContentDataSource.NotifyRowColumnValueChanged"/> in order to set <see cref="ColumnSortDescription.IsSorted"/> when a cell's value is changed.
        /// </summary>
        /// <param name="row">The row that the value was changed on.</param>
        /// <param name="index">The index of the row/</param>
        /// <param name="column">The column where the value was changed.</param>
        /// <param name="oldValue">The old column value.</param>
        /// <param name="newValue">The new column value.</param>
        public override void NotifyRowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
        {
            // When the changed column is the primary sort column, the first group is marked
            // unsorted so its order is redone after the value changes.
            if (PrimarySortDescription.Column == column)
            {
                GroupInfos.First().IsSorted = false;
            }
            base.NotifyRowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        #region Implementation of IModelObserver

        ///<inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            var envoy = modelElement as Envoy;
            // A ReferencedFile change on an envoy only detaches the message handler and observer
            // from that envoy; the method returns without looking at the transaction.
            if (envoy != null && propertyName == "ReferencedFile")
            {
                RemoveComponentMessageCollectionChangedEventHandler(envoy);
                return;
            }
            if (IsTransactionReplacingComponentItemPropertyMap(transactionItem))
            {
                // Replacing the whole item property map can change every row's values, so the
                // table is rebuilt rather than patched.
                RefreshSourceTable();
            }
        }

        private bool IsTransactionReplacingComponentItemPropertyMap(TransactionItem transactionItem)
        {
            // True only for a valid change of the ComponentItemPropertyMap property on a
            // ComponentConfiguration whose new value is not null; setting the map to null does not
            // refresh the table.
            var propertyChange = transactionItem.AsPropertyChange<ComponentConfiguration, Dictionary<Envoy, ComponentItemProperties>>(ComponentConfiguration.ComponentItemPropertyMapPropertyName);
            return propertyChange.IsValid && propertyChange.NewValue != null;
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Components of other types are ignored.
            var componentItemProperties = newComponent as ComponentItemProperties;
            if (componentItemProperties == null)
                return;

            // Enumerates the rows as ComponentItemRowContent, which throws if any row is another
            // type.
            foreach (ComponentItemRowContent row in this)
            {
                if (componentItemProperties.AssociatedEnvoy == row.EnvoyForRow)
                {
                    // The matching row observes the new properties so later edits reach it, and
                    // its three boolean cells are synced from them with change notifications.
                    componentItemProperties.AddObserver(row);
                    row.SetAndNotifyBooleanRowValueChanged(ExportColumnDescriptor.Column, componentItemProperties.Exported);
                    row.SetAndNotifyBooleanRowValueChanged(TopLevelColumnDescriptor.Column, componentItemProperties.TopLevel);
                    row.SetAndNotifyBooleanRowValueChanged(AlwaysIncludeColumnDescriptor.Column, componentItemProperties.AlwaysInclude);
                    // Only the first row for the envoy is updated.
                    return;
                }
            }
        }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement)
        {
            // Always reports true, whatever element is detached.
            return true;
        }
        
        #endregion
    }
}
