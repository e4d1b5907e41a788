/*
 * Keeps a LabVIEW-style data grid model's columns, its array-of-cluster data type and its row data
 * in step, and turns the model into XAML for the LVDataGrid control. Column edits (insert, move,
 * remove) first renumber the columns' Index values, then call RegenerateDataType, which saves the
 * current ItemsSource and default value, builds a new cluster type from the columns and rebuilds
 * DefaultRowValue. UpdateItemsSource then rebuilds every saved row from a copy of the new default
 * row, using a modifier that moves old field values to their new positions. The nested helper
 * renames or inverts some properties while generating XAML.
 */
namespace NationalInstruments.Controls.SourceModel
{
    using NationalInstruments;
    using NationalInstruments.Compiler;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Design;
    using NationalInstruments.Controls.LabVIEW.Design.Resources;
    using NationalInstruments.Controls.SourceModel.Internal;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DataValues;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Linking;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
using System.Windows.Controls;

    public abstract class LVDataGridModelBase : TabularControlModel, IConfigurationPaneControl, IDataTypeReferenceOwner, IDirectionalControl, IUIModelContext
    {
        public const string RowHeightsName = "RowHeights";
        public const string DataGridTypeName = "Type";
        /// <summary>
        /// Rows saved by RegenerateDataType just before the grid type is replaced, and read by
        /// AdaptItemsSource to rebuild ItemsSource under the new column layout.
        /// </summary>
        private IList<ICluster> _oldItemsSource;
        /// <summary>
        /// Default value saved next to _oldItemsSource; AdaptItemsSource sets it back to null after
        /// using it, so it is applied once per column edit.
        /// </summary>
        private IList<ICluster> _oldDefaultValue;
        public const string ColumnSizeModeName = "ColumnSizeMode";
        /// <summary>
        /// Template row with one field per column in Index order, each holding its column's default
        /// value; every rebuilt row starts as a deep copy of it.
        /// </summary>
        private ICluster _defaultRowValue;
        public const string ColumnSeparatorLockedName = "ColumnSeparatorLocked";
        /// <summary>
        /// Column width of 50 pixels.
        /// </summary>
        public static readonly DataGridLength DefaultDataGridColumnWidth = new DataGridLength(50.0, DataGridLengthUnitType.Pixel);
        /// <summary>
        /// Exposed property whose default value is an empty string; the XAML helper writes it as
        /// RowHeightExceptions.
        /// </summary>
        public static readonly PropertySymbol RowHeightsSymbol = UIModel.ExposePropertySymbol<LVDataGridModelBase>("RowHeights", string.Empty);
        /// <summary>
        /// Eight column kinds offered to users, each pairing a column element model type with the
        /// factory that creates it and its localized display name.
        /// </summary>
        public static readonly IReadOnlyList<DataGridColumnType> LVDataGridColumnTypes = new DataGridColumnType[] { new DataGridColumnType(typeof(StringControlModel), new Func<IElementCreateInfo, VisualModel>(LVDataGridColumnElementCreationHelper.CreateStringControl), LocalizedStrings.DataGridCommands_ColumnType_String), new DataGridColumnType(typeof(NumericTextBoxModel), new Func<IElementCreateInfo, VisualModel>(LVDataGridColumnElementCreationHelper.CreateNumericTextBox), LocalizedStrings.DataGridCommands_ColumnType_Numeric), new DataGridColumnType(typeof(LVCheckBoxModel), new Func<IElementCreateInfo, VisualModel>(LVCheckBoxModel.Create), LocalizedStrings.DataGridCommands_ColumnType_CheckBox), new DataGridColumnType(typeof(BooleanLEDModel), new Func<IElementCreateInfo, VisualModel>(BooleanLEDModel.Create), LocalizedStrings.DataGridCommands_ColumnType_LED), new DataGridColumnType(typeof(EnumSelectorModel), new Func<IElementCreateInfo, VisualModel>(LVDataGridColumnElementCreationHelper.CreateEnumSelector), LocalizedStrings.DataGridCommands_ColumnType_Enum), new DataGridColumnType(typeof(RingSelectorModel), new Func<IElementCreateInfo, VisualModel>(LVDataGridColumnElementCreationHelper.CreateRingSelector), LocalizedStrings.DataGridCommands_ColumnType_Ring), new DataGridColumnType(typeof(ComboBoxSelectorModel), new Func<IElementCreateInfo, VisualModel>(LVDataGridColumnElementCreationHelper.CreateComboBoxSelector), LocalizedStrings.DataGridCommands_ColumnType_ComboBox), new DataGridColumnType(typeof(StatusIndicatorModel), new Func<IElementCreateInfo, VisualModel>(LVDataGridColumnElementCreationHelper.CreateStatusIndicator), LocalizedStrings.DataGridCommands_ColumnType_StatusIndicator) };
        /// <summary>
        /// The grid's data type property, whose default is the Void type until RegenerateDataType
        /// sets an array type.
        /// </summary>
        public static readonly PropertySymbol DataGridTypeSymbol = UIModel.ExposePropertySymbol<LVDataGridModelBase>("Type", NationalInstruments.DataTypes.PFTypes.Void);
        public static readonly PropertySymbol ColumnSizeModeSymbol = UIModel.ExposePropertySymbol<LVDataGridModelBase>("ColumnSizeMode", DataGridColumnSizeMode.None);
        /// <summary>
        /// Defaults to false, which the XAML helper emits as CanUserResizeColumns set to true.
        /// </summary>
        public static readonly PropertySymbol ColumnSeparatorLockedSymbol = UIModel.ExposePropertySymbol<LVDataGridModelBase>("ColumnSeparatorLocked", false);

        public event TypeChangeEventHandler TypeChanged;

        /// <summary>
        /// Does nothing; the grid adds no bookkeeping when models are added to it as a context.
        /// </summary>
        public void AddToContext(IEnumerable<UIModel> addedModels)
        {
        }

        public void RemoveFromContext(IEnumerable<Tuple<UIModel, IUIModelContext>> removedContent)
        {
        }

        /// <summary>
        /// Returns the requested name unchanged, so this context never makes names unique.
        /// </summary>
        public string CreateUniqueName(string desiredName, UIModel modelToAdd) => 
            desiredName;

        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // A parsed grid gets its columns one at a time, so the data type is rebuilt again once
            // parsing has finished and every column is present.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, new Action<Element, IElementServices>(LVDataGridModelBase.FixupDataType));
            }
        }

        /// <summary>
        /// Runs after parsing completes; does nothing for elements that are not data grids.
        /// </summary>
        private static void FixupDataType(Element element, IElementServices services)
        {
            LVDataGridModelBase dataGrid = element as LVDataGridModelBase;
            if (dataGrid != null)
            {
                dataGrid.RegenerateDataType();
            }
        }

        protected override void AddParsedComponent(Element component)
        {
            base.AddParsedComponent(component);
            // Each parsed column changes the row layout, so the default row and the data type are
            // rebuilt right away rather than only at the end.
            if (component is LVDataGridColumnModel)
            {
                this.UpdateDefaultRowValue();
                this.RegenerateDataType();
            }
        }

        /// <summary>
        /// When sorting is switched on and no column has a sort direction yet, the column with
        /// Index 0 is made ascending so that exactly one column is sorted. First throws if no
        /// column has Index 0, so the columns are expected to be numbered from zero.
        /// </summary>
        protected override void CanUserSortColumnsChanging(bool newValue)
        {
            if (newValue && ((this.Columns.FirstOrDefault<LVDataGridColumnModel>(x => x.SortDirection != null) == null) && this.Columns.Any<LVDataGridColumnModel>()))
            {
                this.Columns.First<LVDataGridColumnModel>(c => c.Index == 0).SortDirection = new ListSortDirection?(ListSortDirection.Ascending);
            }
        }

        public virtual LVDataGridColumnModel CreateColumnModel() => 
            LVDataGridColumnModel.Create(ElementCreateInfo.ForNew);

        public abstract NationalInstruments.DataTypes.ValriTor DataGridType { get; set; }

        /// <summary>
        /// Read-write when any column is editable; otherwise it follows the default property's data
        /// item, or the parent control if there is no data item.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                if (this.Columns.Any<LVDataGridColumnModel>(x => !x.IsReadOnly))
                {
                    return Directionality.ToServer;
                }
                DataItem dataItem = DataItemHelpers.GetDefaultPropertyDataItem(IPanelControlModelExtensions.ToBindable(this));
                if (dataItem == null)
                {
                    // With no data item, a parent that is not an IDirectionalControl yields the
                    // enum's default value.
                    return (IViewElementHelper.GetParent(this) as IDirectionalControl)?.Directionality ?? default(Directionality);
                }
                Directionality directionality = DirectionalityHelper.GetDirectionalityFromDataItem(dataItem);
                // A data item that reports the default directionality is treated as an indicator.
                return ((directionality == default(Directionality)) ? Directionality.Indicator : directionality);
            }
            set
            {
                // Setting the current value again does nothing, so no transaction entry is
                // recorded.
                if (value != this.Directionality)
                {
                    // Columns become editable only for ToServer; both other values make every
                    // column read-only.
                    this.Columns.ForEach<LVDataGridColumnModel>(x => x.IsReadOnly = value != Directionality.ToServer);
                    this.TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                    this.IsReadOnly = value == Directionality.Indicator;
                    if (value == Directionality.ToServer)
                    {
                        // Sorting is turned off when the grid becomes editable.
                        this.CanUserSortColumns = false;
                    }
                }
            }
        }

        public abstract IList<ICluster> ItemsSource { get; set; }

        /// <summary>
        /// Column components in ascending Index order, evaluated again on every access; Index, not
        /// the order in Components, sets field positions in the data type.
        /// </summary>
        public IEnumerable<LVDataGridColumnModel> Columns =>
            from x in base.Components.OfType<LVDataGridColumnModel>()
            orderby x.Index
            select x;

        public IEnumerable<Element> ColumnElements =>
            from x in this.Columns select x.ColumnElement;

        public void InsertColumn(LVDataGridColumnModel columnModel)
        {
            this.InsertColumn(columnModel, null);
        }

        /// <summary>
        /// Adds a column at index, or at the end when index is null, shifting later columns up by
        /// one. For example, with columns 0, 1 and 2 and index 1, the old columns 1 and 2 become 2
        /// and 3 and the new column takes 1. The new column is not yet among the components while
        /// the loop runs, so it is not shifted.
        /// </summary>
        public void InsertColumn(LVDataGridColumnModel columnModel, int? index)
        {
            int insertIndex = index ?? this.Columns.Count<LVDataGridColumnModel>();
            columnModel.Index = insertIndex;
            foreach (LVDataGridColumnModel model in from column in this.Columns.Reverse<LVDataGridColumnModel>()
                where column.Index >= insertIndex
                select column)
            {
                model.Index++;
            }
            // RegenerateDataType must run before UpdateItemsSource, because it saves the old rows
            // and builds the new default row that AdaptItemsSource uses.
            this.ComponentsForModify.Add(columnModel);
            this.RegenerateDataType();
            this.UpdateItemsSource(ColumnsCollectionModificationType.Add, insertIndex);
        }

        /// <summary>
        /// Moves one column and shifts the ones between by one place. For fromIndex 3 and toIndex
        /// 1, column 3 becomes 1, column 1 becomes 2 and column 2 becomes 3; for fromIndex 1 and
        /// toIndex 3, column 1 becomes 3, column 2 becomes 1 and column 3 becomes 2.
        /// </summary>
        public void MoveColumn(int fromIndex, int toIndex)
        {
            int headIndex = Math.Min(fromIndex, toIndex);
            int tailIndex = Math.Max(fromIndex, toIndex);
            int shift = (fromIndex > toIndex) ? 1 : -1;
            foreach (LVDataGridColumnModel model in from column in this.Columns
                where (column.Index >= headIndex) && (column.Index <= tailIndex)
                select column)
            {
                model.Index = (model.Index == fromIndex) ? toIndex : (model.Index + shift);
            }
            this.RegenerateDataType();
            this.UpdateItemsSource(ColumnsCollectionModificationType.Moved, new Tuple<int, int>(fromIndex, toIndex));
        }

        /// <summary>
        /// Builds a cluster with one field per column, typed by the column's ValueType and named by
        /// its Header in Index order, and wraps it in an array. Returns that bare array type even
        /// when DataGridType receives a typedef form of it.
        /// </summary>
        public NationalInstruments.DataTypes.ValriTor RegenerateDataType()
        {
            NationalInstruments.DataTypes.ValriTor type;
            NIClusterBuilder cluster = NationalInstruments.DataTypes.PFTypes.Factory.DefineCluster();
            foreach (LVDataGridColumnModel model in this.Columns)
            {
                cluster.DefineField(model.ValueType, model.Header);
            }
            type = cluster.CreateType().MakeArray();
            // The old rows and default value must be saved before DataGridType is assigned, since
            // they are the input for the later UpdateItemsSource call.
            this._oldItemsSource = this.ItemsSource;
            IDefaultValueProvider defaultValueProvider = this.GetDefaultValueProvider();
            if (defaultValueProvider != null)
            {
                this._oldDefaultValue = defaultValueProvider.DefaultValue as IList<ICluster>;
            }
            this.DataGridType = TypeDefinitionDependencyExtensions.MakeTypedefIfNeeded(this, type);
            // Hook for derived classes, called after the new type is set and before the default
            // row is rebuilt.
            this.OnRegenerateDataTypeDataGridTypeSet();
            this.UpdateDefaultRowValue();
            return type;
        }

        protected virtual void OnRegenerateDataTypeDataGridTypeSet()
        {
        }

        protected virtual void OnTypeChanged(NationalInstruments.DataTypes.ValriTor oldType, NationalInstruments.DataTypes.ValriTor newType)
        {
            if (this.TypeChanged != null)
            {
                this.TypeChanged(this, new TypeChangeEventArgs(oldType, newType));
            }
        }

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            // These five grid properties report the value type declared on their symbol; the base
            // class handles every other property.
            if ((name == CanUserSortColumnsName) || ((name == ColumnHeaderVisibilityName) || ((name == "ColumnSeparatorLocked") || ((name == "ColumnSizeMode") || (name == RowHeaderVisibilityName)))))
            {
                return identifier.ValueType;
            }
            return base.GetPropertyType(identifier);
        }

        public abstract NationalInstruments.DataTypes.ValriTor GetOwnedDataType(PropertySymbol symbol);
        /// <summary>
        /// For ISearchable, uses the base service or a new default one and clears its child
        /// elements, so search does not walk into the grid's children.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchable.ChildElements = Enumerable.Empty<Element>();
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Removes the column at index, then shifts every later column down by one; for columns 0
        /// to 3 with index 1 removed, 2 becomes 1 and 3 becomes 2. The removed column is already
        /// gone when the loop runs, so the loop sees only the later columns.
        /// </summary>
        public void RemoveColumn(int index)
        {
            this.ComponentsForModify.RemoveWhere<Element>(x => (x is LVDataGridColumnModel) && (((LVDataGridColumnModel) x).Index == index));
            foreach (LVDataGridColumnModel model in from column in this.Columns
                where column.Index >= index
                select column)
            {
                model.Index--;
            }
            this.RegenerateDataType();
            this.UpdateItemsSource(ColumnsCollectionModificationType.Remove, index);
        }

        /// <summary>
        /// Every symbol sets the same property, since the grid owns one data type.
        /// </summary>
        public void SetOwnedDataType(NationalInstruments.DataTypes.ValriTor dataType, PropertySymbol symbol)
        {
            this.DataGridType = dataType;
        }

        /// <summary>
        /// Rebuilds the template row from the columns. If there are no columns it returns with
        /// DefaultRowValue unchanged.
        /// </summary>
        public void UpdateDefaultRowValue()
        {
            List<LVDataGridColumnModel> columns = this.Columns.OrderBy<LVDataGridColumnModel, int>(x => x.Index).ToList<LVDataGridColumnModel>();
            if (!columns.Any<LVDataGridColumnModel>())
            {
                return;
            }
            int count = columns.Count;
            string[] names = new string[count];
            object[] values = new object[count];
            int position = 0;
            foreach (LVDataGridColumnModel column in columns)
            {
                names[position] = column.Header;
                VisualModel columnElement = column.ColumnElement;
                if (columnElement != null)
                {
                    // A column without an element, or whose element has no default bindable
                    // property, leaves null in its field.
                    PropertySymbol bindableProperty = IPanelControlModelExtensions.ToBindable(columnElement).DefaultBindableProperty;
                    if (bindableProperty != null)
                    {
                        DefaultValueProvider provider = new DefaultValueProvider(columnElement.GetPropertyType(bindableProperty));
                        values[position] = provider.GetValueInstance();
                    }
                }
                position++;
            }
            // The row is stored through a one-row ClusterFieldCollection and read back as cluster
            // 0; if that result is not an IndexingCluster, the cast gives null.
            ClusterFieldCollection rows = new ClusterFieldCollection(1);
            rows.SetCluster(0, new DynamicCluster(names, values));
            this.DefaultRowValue = rows.GetCluster(0) as IndexingCluster;
        }

        /// <summary>
        /// Picks the modifier that matches the kind of column edit. parameter is the column index
        /// for Add, Remove and TypeChanged, and a Tuple of from and to indexes for Moved; any other
        /// kind does nothing.
        /// </summary>
        public void UpdateItemsSource(ColumnsCollectionModificationType type, object parameter)
        {
            switch (type)
            {
                case ColumnsCollectionModificationType.Add:
                    this.AdaptItemsSource(parameter, new Func<object, int, ICluster, ICluster, int>(LVDataGridModelBase.ColumnAddedModifier));
                    return;
                case ColumnsCollectionModificationType.Remove:
                    this.AdaptItemsSource(parameter, new Func<object, int, ICluster, ICluster, int>(LVDataGridModelBase.ColumnRemovedModifier));
                    return;
                case ColumnsCollectionModificationType.TypeChanged:
                    this.AdaptItemsSource(parameter, new Func<object, int, ICluster, ICluster, int>(LVDataGridModelBase.ColumnTypeChangedModifier));
                    return;
                case ColumnsCollectionModificationType.Moved:
                    this.AdaptItemsSource(parameter, new Func<object, int, ICluster, ICluster, int>(LVDataGridModelBase.ColumnsReorderedModifier));
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Each old row becomes a deep copy of DefaultRowValue that the modifier fills with old
        /// values, so fields the modifier skips keep the new default. A row whose copy or old value
        /// is null stays unset in the new collection. Does nothing when no rows were saved.
        /// </summary>
        private void AdaptItemsSource(object parameter, Func<object, int, ICluster, ICluster, int> modifier)
        {
            if (this._oldItemsSource != null)
            {
                int rowCount = this._oldItemsSource.Count;
                // The new row width comes from DefaultRowValue, which RegenerateDataType has
                // already rebuilt for the new column count.
                int rowItemSize = this.DefaultRowValue.Count;
                ClusterFieldCollection items = new ClusterFieldCollection(rowCount);
                for (int row = 0; row < rowCount; row++)
                {
                    ICluster newRowValue = ((IDeepCopyData) this.DefaultRowValue).DeepCopy() as ICluster;
                    ICluster oldRowValue = this._oldItemsSource[row];
                    if ((newRowValue != null) && (oldRowValue != null))
                    {
                        modifier(parameter, rowItemSize, newRowValue, oldRowValue);
                        items.SetCluster(row, newRowValue);
                    }
                }
                // Replaces the rows even when there are none, so a saved empty list gives an empty
                // collection.
                this.ItemsSource = items;
            }
            if (this._oldDefaultValue != null)
            {
                int rowCount = this._oldDefaultValue.Count;
                int rowItemSize = this.DefaultRowValue.Count;
                ClusterFieldCollection defaultValue = new ClusterFieldCollection(rowCount);
                for (int row = 0; row < rowCount; row++)
                {
                    ICluster newRowValue = ((IDeepCopyData) this.DefaultRowValue).DeepCopy() as ICluster;
                    ICluster oldRowValue = this._oldDefaultValue[row];
                    if ((newRowValue != null) && (oldRowValue != null))
                    {
                        modifier(parameter, rowItemSize, newRowValue, oldRowValue);
                        defaultValue.SetCluster(row, newRowValue);
                    }
                }
                IDefaultValueProvider defaultValueProvider = this.GetDefaultValueProvider();
                // The rebuilt default is assigned only when the provider can reset to default;
                // _oldDefaultValue is cleared either way.
                if ((defaultValueProvider != null) && defaultValueProvider.CanResetToDefault)
                {
                    defaultValueProvider.DefaultValue = defaultValue;
                }
                this._oldDefaultValue = null;
            }
        }

        /// <summary>
        /// Opposite of MoveColumn's renumbering: new field f inside the range takes old field
        /// f+shift, and the target takes the moved value. For fromIndex 3 and toIndex 1, field 1
        /// gets old 3, field 2 gets old 1 and field 3 gets old 2. The return value is always 0 and
        /// is not used.
        /// </summary>
        private static int ColumnsReorderedModifier(object parameter, int rowItemSize, ICluster newRowValue, ICluster oldRowValue)
        {
            Tuple<int, int> move = (Tuple<int, int>) parameter;
            int fromIndex = move.Item1;
            int toIndex = move.Item2;
            int headIndex = Math.Min(fromIndex, toIndex);
            int tailIndex = Math.Max(fromIndex, toIndex);
            int shift = (fromIndex > toIndex) ? -1 : 1;
            for (int field = 0; field < rowItemSize; field++)
            {
                if ((field >= headIndex) && (field <= tailIndex))
                {
                    newRowValue[field] = (field == toIndex) ? oldRowValue[fromIndex] : oldRowValue[field + shift];
                }
                else
                {
                    newRowValue[field] = oldRowValue[field];
                }
            }
            return 0;
        }

        /// <summary>
        /// Copies every field except the changed column, which keeps the new default of its new
        /// type, since the old value may not fit that type.
        /// </summary>
        private static int ColumnTypeChangedModifier(object parameter, int rowItemSize, ICluster newRowValue, ICluster oldRowValue)
        {
            int changedIndex = (int) parameter;
            for (int field = 0; field < rowItemSize; field++)
            {
                if (field != changedIndex)
                {
                    newRowValue[field] = oldRowValue[field];
                }
            }
            return 0;
        }

        /// <summary>
        /// Fields before the new column keep their place, fields after it read from one place
        /// earlier, and the new column keeps its default. For addedIndex 1 and three new fields,
        /// field 0 gets old 0, field 1 stays default and field 2 gets old 1.
        /// </summary>
        private static int ColumnAddedModifier(object parameter, int rowItemSize, ICluster newRowValue, ICluster oldRowValue)
        {
            int addedIndex = (int) parameter;
            for (int field = 0; field < rowItemSize; field++)
            {
                if (field < addedIndex)
                {
                    newRowValue[field] = oldRowValue[field];
                }
                else if (field > addedIndex)
                {
                    newRowValue[field] = oldRowValue[field - 1];
                }
            }
            return 0;
        }

        /// <summary>
        /// Every field at or after the removed index reads from one place later. With removedIndex
        /// 1 and two new fields, field 0 gets old 0 and field 1 gets old 2, so the old row must be
        /// one field wider than the new one.
        /// </summary>
        private static int ColumnRemovedModifier(object parameter, int rowItemSize, ICluster newRowValue, ICluster oldRowValue)
        {
            int removedIndex = (int) parameter;
            for (int field = 0; field < rowItemSize; field++)
            {
                if (field < removedIndex)
                {
                    newRowValue[field] = oldRowValue[field];
                }
                else
                {
                    newRowValue[field] = oldRowValue[field + 1];
                }
            }
            return 0;
        }

        /// <summary>
        /// Font changes made to the grid also apply to the content of every column.
        /// </summary>
        public override void SetFontFamily(string fontFamily)
        {
            base.SetFontFamily(fontFamily);
            foreach (LVDataGridColumnModel model in this.Columns)
            {
                model.SetContentFontFamily(fontFamily);
            }
        }

        public override void SetFontSize(float fontSize)
        {
            base.SetFontSize(fontSize);
            foreach (LVDataGridColumnModel model in this.Columns)
            {
                model.SetContentFontSize(fontSize);
            }
        }

        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);
            foreach (LVDataGridColumnModel model in this.Columns)
            {
                // Columns always receive true for mergeUnderlineAndStrikeout, whatever value the
                // grid received.
                model.SetContentFontStyle(fontStyle, true);
            }
        }

        public string RowHeights
        {
            get => 
                base.ImmediateValueOrDefault<string>(RowHeightsSymbol);
            set
            {
                base.SetOrReplaceImmediateValue(RowHeightsSymbol, value);
            }
        }

        public DataGridColumnSizeMode ColumnSizeMode
        {
            get => 
                base.ImmediateValueOrDefault<DataGridColumnSizeMode>(ColumnSizeModeSymbol);
            set
            {
                base.SetOrReplaceImmediateValue(ColumnSizeModeSymbol, value);
            }
        }

        public ICluster DefaultRowValue
        {
            get => 
                this._defaultRowValue;
            // Skips work when the new value equals the current one. Otherwise it stores a deep
            // copy so that later changes to the caller's cluster do not reach the template. The
            // change is recorded as non-persisted, and the callback writes a deep copy of the
            // value it receives back into the field.
            set
            {
                ICluster cluster = this._defaultRowValue;
                if ((cluster == null) || !cluster.Equals(value))
                {
                    this._defaultRowValue = (ICluster) ((IDeepCopyData) value).DeepCopy();
                    base.TransactionRecruiter.EnlistNonPersistedElementChange<ICluster>(this, "DefaultRowValue", cluster, this._defaultRowValue, delegate (ICluster d, TransactionItemCallbackReason _) {
                        this._defaultRowValue = (ICluster) ((IDeepCopyData) d).DeepCopy();
                    }, TransactionHints.Semantic);
                }
            }
        }

        public bool ColumnSeparatorLocked
        {
            get => 
                base.ImmediateValueOrDefault<bool>(ColumnSeparatorLockedSymbol);
            set
            {
                base.SetOrReplaceImmediateValue(ColumnSeparatorLockedSymbol, value);
            }
        }

        /// <summary>
        /// The grid cannot be sized beyond 4096 by 4096.
        /// </summary>
        public override SMSize MaximumSize =>
            (SMSize) new System.Windows.Size(4096.0, 4096.0);

        /// <summary>
        /// Turns grid models into LVDataGrid XAML: each column goes into a Columns collection, and
        /// some model properties are renamed or changed on the way.
        /// </summary>
        protected abstract class LVDataGridXamlGenerationHelperBase : TabularControlModel.TabularControlXamlGenerationHelperBase
        {
            /// <summary>
            /// Generated column elements, filled by VisitComponent and held by this helper
            /// instance.
            /// </summary>
            private readonly ICollection<TypelessXamlElement> _columns = new Collection<TypelessXamlElement>();

            /// <summary>
            /// ColumnSeparatorLocked is written as CanUserResizeColumns and RowHeights as
            /// RowHeightExceptions; other names use the base mapping.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string name = propertyName.Name;
                if (name == "ColumnSeparatorLocked")
                {
                    return new NameWithNamespace("CanUserResizeColumns", string.Empty);
                }
                if (name != "RowHeights")
                {
                    return base.AttributeName(model, propertyName);
                }
                return new NameWithNamespace("RowHeightExceptions", string.Empty);
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Every generated grid has the context menu attached property set to true, and a
                // binding to its panel label when it has one.
                uiElement.AttributePropertyValues.Add(LVDataGridContextMenuManager.AttachContextMenuProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation"), true);
                AttachPanelLabel(LVDataGridContextMenuManager.LabelProperty, model, uiElement, context);
                base.GenerateAdditionalData(model, uiElement, context);
            }

            /// <summary>
            /// Binds the attached property by ElementName to the label's generated element name;
            /// nothing is added when the control has no UIModel label.
            /// </summary>
            private static void AttachPanelLabel(System.Windows.DependencyProperty attachedProperty, UIModel dataGridModel, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                UIModel model = dataGridModel.ToPanelControl().Label as UIModel;
                if (model != null)
                {
                    MarkupExtension extension = new MarkupExtension {
                        Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                    };
                    extension.Properties.Add(new NameWithNamespace("ElementName", string.Empty), context.ComputeElementName(model));
                    xaml.AttributePropertyValues.Add(attachedProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation"), extension);
                }
            }

            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Columns are generated as their own XAML and added under Columns; other
                // components go to the base visitor.
                if (component is LVDataGridColumnModel)
                {
                    TypelessXamlElement xaml = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    uiElement.AddSimpleComponent(xaml, "Columns", this._columns);
                }
                else
                {
                    base.VisitComponent(model, component, uiElement, context);
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Models that are not LVDataGridModelBase emit no property at all, not even
                // through the base visitor.
                LVDataGridModelBase dataGrid = model as LVDataGridModelBase;
                if (dataGrid != null)
                {
                    string name = propertySymbol.Name;
                    if (name == "ColumnSeparatorLocked")
                    {
                        // The locked flag is inverted, because the control's property means the
                        // opposite: a locked separator means columns cannot be resized.
                        bool canUserResizeColumns = !(bool) propertyValue.CurrentValue;
                        uiElement.AttributePropertyValues.Add(this.AttributeName(model, propertySymbol), canUserResizeColumns);
                        return;
                    }
                    if (name == "ColumnSizeMode")
                    {
                        // ColumnSizeMode is not written to XAML.
                        return;
                    }
                    if (name != "RowHeights")
                    {
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                    }
                    else
                    {
                        // RowHeights is written from the property expression itself, not from its
                        // current value.
                        uiElement.AttributePropertyValues.Add(this.AttributeName(model, propertySymbol), propertyValue);
                    }
                }
            }

            protected LVDataGridXamlGenerationHelperBase()
            {
            }

            /// <summary>
            /// Generated XAML targets the LVDataGrid control type.
            /// </summary>
            public override Type ControlType =>
                typeof(LVDataGrid);
        }
    }
}
