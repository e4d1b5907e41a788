using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    // Written new (declared in no part): the data source of a system document's table (SCT) view, whose rows are the
    // SystemDocumentSctRowContent of the document's system model contents. Its subclasses (system design, system
    // management, live system) choose the filter options, the columns and the contents that get rows; only the members
    // that the callers use are written.

    /// <summary>
    /// The rows and columns of a system document's table view, with its filter options.
    /// </summary>
    public abstract class SystemDocumentSctDataSource : ContentDataSource
    {
        private SystemDocumentSctFilterOption _showAllFilterOption;
        private SystemDocumentSctFilterOption _hardwareFilterOption;
        private SystemDocumentSctFilterOption _softwareFilterOption;
        private SystemDocumentSctFilterOption _selectedFilterOption;
        private Action<ISystemModelContent, string> _aliasCallback;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentSctDataSource"/> class.
        /// </summary>
        /// <param name="systemDiagramDefinition">The document's definition.</param>
        /// <param name="isTreeColumnReadOnly">Whether the names in the tree column can't be edited.</param>
        protected SystemDocumentSctDataSource(SystemDiagramDefinition systemDiagramDefinition, bool isTreeColumnReadOnly)
        {
            SystemDiagramDefinition = systemDiagramDefinition;
            ColumnManager = new SystemDocumentSctColumnManager(isTreeColumnReadOnly);
        }

        /// <summary>Gets the document's definition.</summary>
        public SystemDiagramDefinition SystemDiagramDefinition { get; }

        /// <summary>Gets the columns of the table.</summary>
        public SystemDocumentSctColumnManager ColumnManager { get; }

        /// <summary>Gets the system model facade of the document.</summary>
        public IFacade Facade => SystemDiagramDefinition.FindSystemModelFacade();

        /// <summary>Gets the filter options offered, in order.</summary>
        public abstract IEnumerable<SystemDocumentSctFilterOption> FilterOptions { get; }

        /// <summary>Gets whether the table can't be edited.</summary>
        public abstract bool IsReadOnly { get; }

        /// <summary>Gets the option that shows every row.</summary>
        public virtual SystemDocumentSctFilterOption ShowAllFilterOption => _showAllFilterOption ??= new SystemDocumentSctFilterOption(
            "ShowAll", LocalizedStrings.SystemDiagramConstants_ShowAllDisplayName, new SystemDocumentSctFilterDescription(null, null), false);

        /// <summary>Gets the option that shows the hardware rows and their columns.</summary>
        public virtual SystemDocumentSctFilterOption HardwareFilterOption => _hardwareFilterOption ??= CreateKindFilterOption<HardwareKind>("Hardware");

        /// <summary>Gets the option that shows the software rows and their columns.</summary>
        public virtual SystemDocumentSctFilterOption SoftwareFilterOption => _softwareFilterOption ??= CreateKindFilterOption<SoftwareKind>("Software");

        /// <summary>Gets or sets the option chosen (the show-all option until one is chosen).</summary>
        public SystemDocumentSctFilterOption SelectedFilterOption
        {
            get => _selectedFilterOption ?? ShowAllFilterOption;
            set => _selectedFilterOption = value;
        }

        /// <summary>Gets whether the chosen option lists its rows flat rather than as a tree.</summary>
        public bool IsFlatFilterMode => SelectedFilterOption?.IsFlatMode ?? false;

        /// <summary>Gets or sets the base of the unique names given to the rows whose names are set together.</summary>
        public string BaseName { get; set; }

        /// <summary>Gets or sets the names already given while names are set together, or null.</summary>
        public ISet<string> UniqueNamesToSet { get; set; }

        /// <summary>Gets whether a column is shown in this table.</summary>
        /// <param name="column">The column.</param>
        /// <returns>True to show it.</returns>
        public virtual bool ShouldIncludeColumn(DataColumn column) => true;

        /// <summary>Gets whether a system model content gets a row: it does when it is shown in the document.</summary>
        /// <param name="content">The content.</param>
        /// <returns>True if it gets a row.</returns>
        protected internal virtual bool ShouldCreateRowContentFor(ISystemModelContent content) => content != null;

        /// <summary>
        /// Gets whether a column applies to rows of a kind: the table service of the kind (and of the kinds derived
        /// from it, when <paramref name="includeDerivedKinds"/>) shows it.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="kind">The kind.</param>
        /// <param name="includeDerivedKinds">Whether the services of the derived kinds are asked too.</param>
        /// <returns>True if the column applies.</returns>
        protected bool ShouldShowColumnForKind(IDataColumn column, KindInfo kind, bool includeDerivedKinds) =>
            column == ColumnManager.TreeColumn
            || (includeDerivedKinds ? KindInfo.SelfAndDerivedKinds(kind) : new[] { kind })
                .SelectMany(GetServices)
                .Any(service => service.ShouldShowColumn(column, Facade));

        /// <summary>Gets the first table service registered for a kind.</summary>
        /// <param name="kind">The kind.</param>
        /// <returns>The service, or null.</returns>
        public ISystemDocumentSctContentService GetService(KindInfo kind) => GetServices(kind).FirstOrDefault();

        /// <summary>Gets the table services registered for a kind.</summary>
        /// <param name="kind">The kind.</param>
        /// <returns>The services.</returns>
        public IEnumerable<ISystemDocumentSctContentService> GetServices(KindInfo kind) => kind.QueryService<ISystemDocumentSctContentService>();

        /// <summary>Gets the path of a content's row, from its kind's table service.</summary>
        /// <param name="content">The content.</param>
        /// <returns>The path.</returns>
        public PathData GetPathData(ISystemModelContent content) => GetService(content.Kind).GetPathData(content);

        /// <summary>Finds the first row (among the rows shown) of a system model content.</summary>
        /// <param name="content">The content.</param>
        /// <param name="rowContent">The row, or null.</param>
        /// <returns>The row's index, or -1.</returns>
        public int FindRowForSystemModelContent(ISystemModelContent content, out SystemDocumentSctRowContent rowContent)
        {
            for (int index = 0; index < Count; ++index)
            {
                if (this[index] is SystemDocumentSctRowContent row && row.Content == content)
                {
                    rowContent = row;
                    return index;
                }
            }
            rowContent = null;
            return -1;
        }

        /// <summary>Finds the index of the first row (among the rows shown) of a system model content.</summary>
        /// <param name="content">The content.</param>
        /// <returns>The row's index, or -1.</returns>
        public int FindRowIndexForSystemModelContent(ISystemModelContent content) => FindRowForSystemModelContent(content, out _);

        /// <summary>Gets the index of a row among the rows shown, or -1 when it is not shown.</summary>
        /// <param name="row">The row.</param>
        public int IndexOf(IRowContent row) => ActiveRows.IndexOf(row);

        /// <summary>Finds the row of a system model content among all the rows, those filtered out included.</summary>
        /// <param name="content">The content.</param>
        /// <param name="rowContent">The row, or null.</param>
        /// <returns>True if it has one.</returns>
        public bool FindUnderlyingRowForSystemModelContent(ISystemModelContent content, out SystemDocumentSctRowContent rowContent)
        {
            rowContent = UnderlyingRows.OfType<SystemDocumentSctRowContent>().FirstOrDefault(row => row.Content == content);
            return rowContent != null;
        }

        /// <summary>
        /// Updates the rows after contents were added to, moved within or removed from the document's system model (the
        /// table's creation rule calls it with the changes of one kind). An insert adds the rows of the contents
        /// themselves; a paste those of the contents and all their descendants; a move puts the contents' rows back
        /// under their new owner; a remove takes away the rows of the contents and their descendants.
        /// </summary>
        /// <param name="contents">The contents whose owner changed.</param>
        /// <param name="kind">The kind of the change.</param>
        public virtual void ContentOwnerChanged(IEnumerable<ISystemModelContent> contents, OwnerChangeKind kind)
        {
            var changed = contents.ToList();
            switch (kind)
            {
                case OwnerChangeKind.Insert:
                    AddRowsFor(changed);
                    break;
                case OwnerChangeKind.Paste:
                    AddRowsFor(changed.SelectMany(content => content.SelfAndDescendantContent));
                    break;
                case OwnerChangeKind.Move:
                    RemoveRowsFor(changed);
                    AddRowsFor(changed);
                    break;
                case OwnerChangeKind.Remove:
                    RemoveRowsFor(changed.SelectMany(content => content.SelfAndDescendantContent));
                    break;
            }
        }

        /// <summary>
        /// Called by a row for every dynamic property change on a content of the document (whichever row's content it is):
        /// a change that makes the content qualify for rows adds them, one that makes it stop qualifying removes them.
        /// </summary>
        /// <param name="content">The content whose property changed.</param>
        /// <param name="propertyName">The property's name.</param>
        /// <param name="transactionItem">The change.</param>
        public virtual void DynamicPropertyChangedHandler(ISystemModelContent content, string propertyName, DynamicPropertyTransactionItem transactionItem)
        {
            bool hasRow = FindUnderlyingRowForSystemModelContent(content, out _);
            bool shouldHaveRow = ShouldCreateRowContentFor(content);
            if (shouldHaveRow && !hasRow)
            {
                AddRowsFor(new[] { content });
            }
            else if (!shouldHaveRow && hasRow)
            {
                RemoveRowsFor(new[] { content });
            }
        }

        private void AddRowsFor(IEnumerable<ISystemModelContent> contents)
        {
            var rows = contents
                .Where(ShouldCreateRowContentFor)
                .SelectMany(content => GetServices(content.Kind)
                    .Where(service => service.HasRowContent)
                    .SelectMany(service => service.CreateRowContents(content, this)))
                .ToList();
            if (rows.Count > 0)
            {
                AddItems(rows);
            }
        }

        private void RemoveRowsFor(IEnumerable<ISystemModelContent> contents)
        {
            var removed = new HashSet<ISystemModelContent>(contents);
            RemoveWhere(row => row is SystemDocumentSctRowContent sctRow && removed.Contains(sctRow.Content));
        }

        /// <summary>
        /// Has the names that the rows set (<see cref="SetAliasName"/>) given by a callback until the result is disposed.
        /// </summary>
        /// <param name="callback">Sets the name of a content.</param>
        /// <returns>Ends the use of the callback.</returns>
        public IDisposable SetAliasCallback(Action<ISystemModelContent, string> callback)
        {
            var previous = _aliasCallback;
            _aliasCallback = callback;
            return new AliasCallbackScope(this, previous);
        }

        /// <summary>Sets the name of a content through the callback in use, if any.</summary>
        /// <param name="content">The content.</param>
        /// <param name="name">The name.</param>
        public void SetAliasName(ISystemModelContent content, string name) => _aliasCallback?.Invoke(content, name);

        private SystemDocumentSctFilterOption CreateKindFilterOption<TKind>(string name)
            where TKind : Kind
        {
            return new SystemDocumentSctFilterOption(
                name,
                name,
                new SystemDocumentSctFilterDescription(
                    row => (row as SystemDocumentSctRowContent)?.Content?.IsKind<TKind>() ?? false,
                    column => ShouldShowColumnForKind(column, Facade.Curator.GetKind<TKind>(), false)),
                false);
        }

        private sealed class AliasCallbackScope : IDisposable
        {
            private readonly SystemDocumentSctDataSource _dataSource;
            private readonly Action<ISystemModelContent, string> _previous;

            public AliasCallbackScope(SystemDocumentSctDataSource dataSource, Action<ISystemModelContent, string> previous)
            {
                _dataSource = dataSource;
                _previous = previous;
            }

            public void Dispose() => _dataSource._aliasCallback = _previous;
        }
    }
}
