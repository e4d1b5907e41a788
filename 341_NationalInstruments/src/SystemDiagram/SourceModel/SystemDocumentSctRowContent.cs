/*
 * Represents one table row for a piece of system model content and caches its column values in a
 * dictionary keyed by data column. The constructor registers the columns for the content's kind
 * with the data source's column manager. It then fills the cache from the content's property
 * values and starts observing the content and its SystemHardware. OnRemove detaches those
 * observers. The path and tree columns are computed when read, and other reads come from the
 * cache. Writes go to the data source's facade or alias setter, not to the cache. Model change
 * notifications are passed back to the data source.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Linking;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    public class SystemDocumentSctRowContent : RowContent, IModelObserver
    {
        /// <summary>
        /// Starts with the path entry. Each registered column adds an entry that holds null until a
        /// value is cached or updated.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values;

        public SystemDocumentSctDataSource DataSource { get; }

        /// <summary>
        /// Read by SystemDocumentSctFilterDescription, which leaves hidden rows out.
        /// </summary>
        public bool Hidden { get; internal set; } = false;

        public bool IsReadOnly { get; set; } = false;

        public KindInfo Kind { get; }

        public ISystemModelContent Content { get; }

        public PathData Path { get; internal set; }

        public IProcess Process => Content as IProcess;

        internal SystemModelContent SystemModelContent => Content as SystemModelContent;

        public SystemDocumentSctRowContent(
            ISystemModelContent systemModelContent,
            SystemDocumentSctDataSource dataSource,
            PathData path)
        {
            Content = systemModelContent;
            DataSource = dataSource;
            Path = path;
            _values = new Dictionary<IDataColumn, object>()
            {
                {SystemDocumentSctColumnManager.PathColumn, path}
            };
            // A row with no content keeps only its path value. Kind stays null, no columns or
            // observers are set up, and OnRemove skips observer removal.
            if (Content == null)
            {
                return;
            }
            Kind = dataSource.GetService(Content.Kind).Kind;
            // Registering the columns adds a null entry for each one, so IsSet reports the column
            // even if the content has no value for it. CacheColumnValues then overwrites the
            // entries that have values.
            var symbolsForDataColumns = SystemDocumentSctContentUtilities.GetSymbolsForDataColumns(dataSource.GetServices(Content.Kind));
            foreach (KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties> pair in symbolsForDataColumns)
            {
                SetColumnProperties(pair);
            }
            CacheColumnValues(symbolsForDataColumns.Select(pair => pair.Key));
            AddObservers();
        }

        /// <summary>
        /// The hardware is observed as well as the content, so MainLabel changes reach
        /// ModelPropertyChanged. Content that is not in a system document yields no hardware and is
        /// skipped.
        /// </summary>
        protected void AddObservers()
        {
            ((Element)Content).AddObserver(this);
            SystemDocumentContent.TryGetSystemDocumentContent(Content, out SystemHardware systemHardware);
            systemHardware?.AddObserver(this);
        }

        /// <summary>
        /// Must detach exactly what AddObservers attached, or the row keeps receiving notifications
        /// after removal.
        /// </summary>
        protected virtual void RemoveObservers()
        {
            ((Element)Content).RemoveObserver(this);
            SystemDocumentContent.TryGetSystemDocumentContent(Content, out SystemHardware systemHardware);
            systemHardware?.RemoveObserver(this);
        }

        /// <summary>
        /// Shows or hides this row; the data source's filters leave hidden rows out.
        /// </summary>
        public void ShowOrHideRowContent(bool show)
        {
            Hidden = !show;
            // Hidden is read only when filters run, so the data source must refilter before the
            // change shows.
            DataSource.RefreshFilter();
        }

        internal void OnRemove()
        {
            if (Content == null)
            {
                return;
            }
            RemoveObservers();
        }

        private void SetColumnProperties(KeyValuePair<DynamicPropertySymbol, SystemDocumentSctColumnProperties> pair)
        {
            // The alias has no column of its own because it is shown in the tree column. A
            // read-only alias therefore makes the tree column read-only for this kind.
            if (pair.Key == Symbols.AliasName)
            {
                if (pair.Value.IsReadOnly)
                {
                    DataSource.ColumnManager.SetReadOnlyColumn(Kind, DataSource.ColumnManager.TreeColumn);
                }
            }
            else
            {
                AddColumnForSymbol(pair.Key, pair.Value, null);
            }
        }

        protected void AddColumnForSymbol(
            DynamicPropertySymbol symbol,
            SystemDocumentSctColumnProperties properties,
            object initialValue)
        {
            // Columns are shared across kinds. The lowest weight any kind asks for wins: weights 3
            // and then 1 leave the column at 1. The display name and tooltip come from the first
            // kind that supplies them.
            double weight = properties.Weight;
            var dataColumn = DataSource.ColumnManager.GetColumn(symbol);
            if (weight < dataColumn.Weight)
            {
                dataColumn.Weight = weight;
            }
            // Add throws if this row already holds the column, so each symbol can be registered
            // only once per row.
            _values.Add(dataColumn, initialValue);
            if (properties.IsReadOnly)
            {
                // Read-only status is recorded per kind, so the same column can stay editable for
                // other kinds.
                DataSource.ColumnManager.SetReadOnlyColumn(Kind, dataColumn);
            }
            if (string.IsNullOrEmpty(dataColumn.DisplayName))
            {
                dataColumn.DisplayName = properties.DisplayName;
            }
            if (string.IsNullOrEmpty(dataColumn.ToolTip))
            {
                dataColumn.ToolTip = properties.ToolTip;
            }
        }

        private void CacheColumnValues(IEnumerable<DynamicPropertySymbol> includedSymbols)
        {
            foreach (KeyValuePair<DynamicPropertySymbol, object> symbolToValue in Content.Values)
            {
                // Only symbols that were registered as columns are cached. AliasName is skipped
                // because the tree column reads the name directly from the content.
                if (symbolToValue.Key != Symbols.AliasName && includedSymbols.Contains(symbolToValue.Key))
                {
                    var column = DataSource.ColumnManager.GetColumn(symbolToValue.Key);
                    _values[column] = symbolToValue.Value;
                }
            }
        }

        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        public override bool IsSet(IDataColumn column)
        {
            // Tree and path columns are computed, so they count as set without a cache entry.
            // Other columns count as set only when registered for this row, even if their value is
            // null.
            if (column is TreeColumn || column == SystemDocumentSctColumnManager.PathColumn)
            {
                return true;
            }
            return Values.ContainsKey(column);
        }

        public override bool IsEditable(IDataColumn column)
        {
            // All four must allow editing: the row, the column itself, registration for this row,
            // and the per-kind read-only setting.
            return !IsReadOnly && !column.IsReadOnly && IsSet(column) && !DataSource.ColumnManager.IsReadOnly(Kind, column);
        }

        public override object GetValue(IDataColumn column)
        {
            object obj;
            if (column == SystemDocumentSctColumnManager.PathColumn)
            {
                obj = Path;
            }
            else if (column is TreeColumn && Content.IsRooted())
            {
                using (SystemModelContent.AcquireModelReadLock())
                {
                    var editableName = SystemDocumentSctContentUtilities.GetEditableName(Content);
                    obj = !string.IsNullOrEmpty(editableName) ? editableName : Path.DisplayName;
                }
            }
            else
            {
                // A cached null becomes an empty string for string columns and the column default
                // for other types. A column missing from the cache returns null.
                if (Values.TryGetValue(column, out obj) && obj == null)
                {
                    obj = column.Type == typeof(string) ? string.Empty : column.DefaultValue;
                }
            }
            return obj;
        }

        public override bool SetValue(IDataColumn column, object newValue)
        {
            // True only when a write was issued. Locked content shows an error and returns false,
            // and so does a value the column cannot convert. The cache is not changed here.
            bool flag = false;
            if (IsEditable(column))
            {
                ILockStatus lockStatus = LockStatus.Query(Content);
                if (lockStatus != null && lockStatus.IsLocked)
                {
                    SystemDiagramCommandHelpers.ShowLockedTargetErrorMessage(lockStatus);
                }
                else if (SystemDocumentSctContentUtilities.IsNameDataColumn(column))
                {
                    flag = SetLabelName(newValue);
                }
                else if (column.TryConvertValue(newValue, out object convertedValue))
                {
                    // Any editable column other than the name column must be a
                    // SystemDocumentSctDataColumn, otherwise this cast throws.
                    DynamicPropertySymbol dynamicPropertySymbol = ((SystemDocumentSctDataColumn)column).DynamicPropertySymbol;
                    DataSource.Facade.SetValueUnsafe(Content, dynamicPropertySymbol, convertedValue);
                    flag = true;
                }
            }
            return flag;
        }

        private bool SetLabelName(object newValue)
        {
            string labelStringOrDefault = LabelService.GetLabelStringOrDefault(SystemModelContent);
            string str = (string)newValue;
            // Only a changed label is written. The comparison is ordinal, so a change of case
            // alone counts as a change.
            bool flag = string.CompareOrdinal(str, labelStringOrDefault) != 0;
            // A label that must be unique keeps its current value when its base storage name
            // matches the data source's BaseName, ignoring case.
            if (flag && !string.IsNullOrEmpty(DataSource.BaseName) && LabelService.LabelMustBeUnique(SystemModelContent) && string.Equals(labelStringOrDefault.GetBaseStorageName(), DataSource.BaseName, StringComparison.OrdinalIgnoreCase))
            {
                flag = false;
            }
            if (flag)
            {
                if (LabelService.LabelMustBeUnique(SystemModelContent))
                {
                    // The first name variant not yet claimed through this data source is chosen.
                    // It is then made unique within the envoy's parent scope and recorded, so
                    // later renames avoid it.
                    if (DataSource.UniqueNamesToSet != null)
                    {
                        str = str.EnumerateStorageNameVariants().First(n => !DataSource.UniqueNamesToSet.Contains(n));
                    }
                    Envoy associatedEnvoy = EnvoyManagementUtilities.GetAssociatedEnvoy(DataSource.Facade, InternalsHelper.GetInternalsIfDefinedOrDesktopHost(SystemModelContent));
                    if (associatedEnvoy != null)
                    {
                        str = associatedEnvoy.ParentScope.GetUniqueStorageName(str, StringComparison.Ordinal);
                    }
                    DataSource.UniqueNamesToSet?.Add(str);
                }
                // Returns true even when the stored name differs from the requested one because of
                // uniqueness adjustments.
                DataSource.SetAliasName(SystemModelContent, str);
            }
            return flag;
        }

        internal virtual void OnPathChanged(int pathElementIndex, string pathElement)
        {
            // Stores the current Path object again under the path column.
            UpdateCachedColumnValue(SystemDocumentSctColumnManager.PathColumn, Path);
        }

        protected internal void UpdateCachedColumnValue(IDataColumn column, object newValue)
        {
            _values[column] = newValue;
        }

        protected bool RemoveCachedColumnValue(IDataColumn column)
        {
            return _values.Remove(column);
        }

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only rooted elements are handled. A dynamic property change on any observed content
            // is forwarded to the data source. When the change is on this row's own content, the
            // rows named by the refresh services are repainted too.
            if (modelElement.State == ElementState.Rooted)
            {
                if (transactionItem is DynamicPropertyTransactionItem propertyTransactionItem)
                {
                    if (modelElement is ISystemModelContent systemModelContent)
                    {
                        DataSource.DynamicPropertyChangedHandler(systemModelContent, propertyName, propertyTransactionItem);
                        if (systemModelContent == SystemModelContent)
                        {
                            CheckRefreshService(systemModelContent, propertyTransactionItem);
                            return;
                        }
                    }
                }
                else if (modelElement is SystemHardware && propertyName == nameof(SystemHardware.MainLabel))
                {
                    // A MainLabel change on the hardware recomputes the path display name and
                    // reports it on the tree column.
                    Path.DisplayName = SystemDocumentSctContentUtilities.GetDisplayNameForPath(Content);
                    DataSource.NotifyRowColumnValueChanged(this, DataSource.ActiveRowIndices.FirstOrDefault(), DataSource.ColumnManager.TreeColumn, null, Path);
                }
            }
        }

        private void CheckRefreshService(
            ISystemModelContent systemModelContent,
            DynamicPropertyTransactionItem propertyTransactionItem)
        {
            // Distinct ensures that content requested by several refresh services is repainted
            // only once.
            foreach (ISystemModelContent systemModelContent1 in systemModelContent.QueryService<SystemDiagramVisualRefreshService>().SelectMany(r => r.GetContentToRefresh(systemModelContent, propertyTransactionItem.SymbolValueUpdate)).Distinct())
            {
                RefreshViewForContent(systemModelContent1);
            }
        }

        private void RefreshViewForContent(ISystemModelContent systemModelContent)
        {
            var rowIndex = DataSource.FindRowForSystemModelContent(systemModelContent, out SystemDocumentSctRowContent sctRowContent);
            // -1 means the content has no row in this data source, so nothing is repainted.
            if (rowIndex == -1)
                return;
            // The path is passed as both the old and the new value. The notification only prompts
            // a repaint of the tree column.
            sctRowContent.DataSource.NotifyRowColumnValueChanged(sctRowContent, rowIndex, DataSource.ColumnManager.TreeColumn, sctRowContent.Path, sctRowContent.Path);
        }

        /// <summary>
        /// Adding or removing components needs no row update here. Derived rows can override these
        /// handlers.
        /// </summary>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }
    }
}
