using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// The table row content for files.
    /// </summary>
    public class DistributionFileTableRowContent : RowContent
    {
        /// <summary>
        /// Values are keyed by column instance. IsSet, GetValue and RemoveValue all depend on the
        /// same descriptor column being passed.
        /// </summary>
        private readonly Dictionary<IDataColumn, object> _values = new Dictionary<IDataColumn, object>();

        /// <inheritdoc />
        public override IReadOnlyDictionary<IDataColumn, object> Values
        {
            get { return _values; }
        }

        /// <inheritdoc />
        public override IEnumerable<IMessage<IRowContent>> Messages
        {
            // Messages live in the data source, not in the row. Clearing or adding them goes
            // through DataSource.
            get { return DataSource.GetMessages(this); }
        }

        /// <summary>
        /// The table <see cref="DataSource"/>.
        /// </summary>
        public DistributionFilesTableDataSource DataSource { get; }

        /// <summary>
        /// Gets the associated distributed item.
        /// </summary>
        public DistributionMemberItemViewModel AssociatedItem { get; protected set; }

        /// <inheritdoc />
        public override bool IsSet(IDataColumn column)
        {
            return _values.ContainsKey(column);
        }

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column)
        {
            // Only the destination column can ever be edited. A null MemberContentType makes it
            // read-only.
            if (column == DistributionFilesTableDataSource.DestinationDescriptor.Column)
            {
                // Editable if the member can be installed to a location
                return AssociatedItem.MemberContentType?.HasInstallableLocation == true;
            }
            return false;
        }

        /// <inheritdoc />
        public override object GetValue(IDataColumn column)
        {
            // A column with no value yields null instead of throwing.
            return IsSet(column) ? _values[column] : null;
        }

        /// <inheritdoc />
        public override bool SetValue(IDataColumn column, object newValue)
        {
            // Outside writes to read-only columns are refused with false. Internal updates use
            // SetInitialRowColumnValue or SetColumnValueAndNotify, which skip this check.
            if (IsEditable(column))
            {
                _values[column] = newValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the associated <see cref="DataColumn"/> from the underlying dictionary of values.
        /// </summary>
        public void RemoveValue(IDataColumn column)
        {
            if (IsSet(column))
            {
                _values.Remove(column);
            }
        }

        internal static DistributionFileTableRowContent Create(DistributionFilesTableDataSource dataSource, DistributionMemberItemViewModel associatedItem)
        {
            var rowContent = new DistributionFileTableRowContent(dataSource, associatedItem);
            // The values are filled after construction, so a derived override of
            // InitializeRowColumnValues runs on a fully built object. Constructing directly leaves
            // _values empty.
            rowContent.InitializeRowColumnValues();
            return rowContent;
        }

        /// <summary>
        /// Creates a new instance of <see cref="DistributionFileTableRowContent"/>.
        /// </summary>
        protected DistributionFileTableRowContent(DistributionFilesTableDataSource dataSource, DistributionMemberItemViewModel associatedItem)
        {
            DataSource = dataSource;
            AssociatedItem = associatedItem;
            // Note: Remember to call InitializeRowColumnValues after instantiating a derived type.

            // Listen for value changes. If the property we are using for a value supports INotifyPropertyChanged,
            // we would like to respond to those notifications.
            WeakEventManager<DistributionMemberItemViewModel, PropertyChangedEventArgs>.AddHandler(associatedItem, "PropertyChanged", HandlePropertyChanged);
        }

        /// <summary>
        /// Initializes the row column values. To be called in a derived constructor after setting up values dictionary.
        /// </summary>
        protected virtual void InitializeRowColumnValues()
        {
            // Set up initial values and add handlers
            SetInitialRowColumnValue(DistributionFilesTableDataSource.IconColumnDescriptor.Column, GetIcon());
            // Initial values are stored without notification, because the row has not yet been
            // added to the data source.
            SetInitialRowColumnValue(DistributionFilesTableDataSource.NameColumnDescriptor.Column, AssociatedItem.DisplayName);
            SetInitialRowColumnValue(DistributionFilesTableDataSource.OutputColumnDescriptor.Column, AssociatedItem.OutputType);
            SetInitialRowColumnValue(DistributionFilesTableDataSource.DestinationDescriptor.Column, AssociatedItem.GetFormattedLocationString());
        }

        /// <summary>
        /// A row value. Each key in the dictionary should be a <see cref="DataColumn"/> expected by the data source
        /// or backing view. Use one of the <see cref="SetInitialRowColumnValue"/> or <see cref="SetColumnValueAndNotify"/>
        /// methods to populate this dictionary.
        /// </summary>
        protected void SetInitialRowColumnValue(IDataColumn column, object value)
        {
            _values[column] = value;
        }

        /// <summary>
        /// Sets a value for a table column and updates the table.
        /// </summary>
        /// <param name="column">The table column with which to associate the value.</param>
        /// <param name="value">The value associated with the table column.</param>
        protected void SetColumnValueAndNotify(IDataColumn column, object value)
        {
            _values[column] = value;
            NotifyRowColumnValueChanged();
        }

        /// <summary>
        /// Notify the DataSource that a single row has changed any of its <see cref="DataColumn"/> values.
        ///
        /// This is usually wired to value change events, but can also be used from expressly called methods.
        /// </summary>
        protected void NotifyRowColumnValueChanged()
        {
            // With no active rows, FirstOrDefault gives 0. The index reported is the data source's
            // first active row, not this row's own position.
            int activeRowIndex = this.DataSource.ActiveRowIndices.FirstOrDefault();
            // _values must hold at least one entry here, or First throws.
            // InitializeRowColumnValues fills all four columns.
            DataSource.NotifyRowColumnValueChanged(this, activeRowIndex, _values.Keys.First(), null, _values.Values.First());
        }

        /// <summary>
        /// Listens for events between the row data and associated distributed item.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(AssociatedItem.DisplayName):
                    SetColumnValueAndNotify(DistributionFilesTableDataSource.NameColumnDescriptor.Column, AssociatedItem.DisplayName);
                    break;
                // A change to either location part rebuilds the whole destination string.
                case nameof(AssociatedItem.RootLocation):
                case nameof(AssociatedItem.RelativeLocation):
                    SetColumnValueAndNotify(DistributionFilesTableDataSource.DestinationDescriptor.Column, AssociatedItem.GetFormattedLocationString());
                    break;
                case nameof(AssociatedItem.OutputType):
                    SetColumnValueAndNotify(DistributionFilesTableDataSource.OutputColumnDescriptor.Column, AssociatedItem.OutputType);
                    break;
                // Both the icon and the row's error message follow HasError. Property names that
                // are not listed are ignored.
                case nameof(AssociatedItem.HasError):
                    SetColumnValueAndNotify(DistributionFilesTableDataSource.IconColumnDescriptor.Column, GetIcon());
                    // Passing true flushes at once, because this is a single change outside the
                    // batched PopulateTable flush.
                    UpdateErrorStatus(true);
                    break;
            }
        }

        internal void UpdateErrorStatus(bool flushMessages)
        {
            if (AssociatedItem.HasError)
            {
                var message = AssociatedItem.AssociatedModel.GetUnableToResolveErrorMessage();
                DataSource.AddMessage(new Message<IRowContent>(this, DistributionFilesTableDataSource.IconColumnDescriptor.Column, MessageSeverity.Error, message));
                if (flushMessages)
                {
                    DataSource.FlushMessages();
                }
            }
            else
            {
                // This only clears messages on the icon column, which is where the error message
                // is attached.
                DataSource.ClearMessages(this, DistributionFilesTableDataSource.IconColumnDescriptor.Column);
            }
        }

        private ImageSource GetIcon()
        {
            if (AssociatedItem.HasError)
            {
                // While HasError is true, the error image replaces the item's own icon. Once it
                // clears, the next GetIcon returns AssociatedItem.Icon again.
                return NineGridParsing.LoadToImage(
                    ResourceHelpers.MakeResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Error.xml"),
                    null,
                    PlatformBrushes.NITrueWhiteBrush
                );
            }
            return AssociatedItem.Icon;
        }
    }
}
