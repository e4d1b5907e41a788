using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Abstract class representing a row for the Native library members table.
    /// </summary>
    public abstract class ExternalLibraryTableRowContent : RowContent, IModelObserver
    {
        /// <summary>
        /// Backing field for the Model property
        /// </summary>
        private Content _model;

        /// <inheritdoc />
        public abstract void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem);

        /// <inheritdoc />
        public abstract void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem);

        /// <inheritdoc />
        public abstract void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem);

        /// <inheritdoc />
        public abstract bool ModelDetached(Element modelElement);

        /// <summary>
        /// Holds the external library source model element information.
        /// </summary>
        public ExternalLibraryDataSource DataSource { get; set; }

        /// <summary>
        /// Refers to the model element that this row content displays.
        /// </summary>
        public virtual Content Model
        {
            get
            {
                return _model;
            }

            protected set
            {
                // Setting the same instance again is ignored, so an observer is never registered
                // twice on one model.
                if (!ReferenceEquals(_model, value))
                {
                    // The old model is released before the swap so that it stops sending
                    // notifications to this row.
                    _model?.RemoveObserver(this);
                    _model = value;
                    _model?.AddObserver(this);
                }
            }
        }

        /// <summary>
        /// Holds data for the path column of the row.
        /// </summary>
        public PathData Path { get; set; }

        /// <summary>
        /// Backing field for the Values property. Holds the values for each column in the row.
        /// </summary>
        protected readonly Dictionary<IDataColumn, object> _values = new Dictionary<IDataColumn, object>();

        /// <summary>
        /// Constructor used by subclasses to initialize the row content.
        /// </summary>
        /// <param name="dataSource">DataSource</param>
        /// <param name="content">The model content</param>
        protected ExternalLibraryTableRowContent(ExternalLibraryDataSource dataSource, Content content)
        {
            DataSource = dataSource;
            Model = content;
        }

        /// <inheritdoc />
        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        /// <inheritdoc />
        public override bool IsSet(IDataColumn column)
        {
            return _values.ContainsKey(column);
        }

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column)
        {
            // the path and name cells are editable
            if (column == ExternalLibraryDataSource.MemberPathColumnDescriptor.Column ||
                column == ExternalLibraryDataSource.NameTreeColumnDescriptor.Column)
            {
                return true;
            }

            return base.IsEditable(column);
        }

        /// <inheritdoc />
        public override object GetValue(IDataColumn column)
        {
            if (column == ExternalLibraryDataSource.MemberPathColumnDescriptor.Column)
            {
                return Path;
            }

            // An unset column reads as null rather than throwing.
            return !IsSet(column) ? null : _values[column];
        }

        /// <inheritdoc />
        public override bool SetValue(IDataColumn column, object newValue)
        {
            // Values are compared by reference, so an equal but distinct string still reaches the
            // model update.
            if (IsSet(column) && _values.TryGetValue(column, out var oldValue) && oldValue == newValue)
            {
                return false;
            }

            if (IsEditable(column))
            {
                // Returning true only means the edit was handed on; the model may reject it or
                // apply it later.
                UpdateModelOnCellValueSet(column, newValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the new value in the ExternalLibrary source model element
        /// </summary>
        /// <param name="column">Column</param>
        /// <param name="newValue">New value</param>
        protected abstract void UpdateModelOnCellValueSet(IDataColumn column, object newValue);

        /// <summary>
        /// Sets the cell content, and notifies rows and column observers about the new value
        /// </summary>
        /// <param name="column">Column</param>
        /// <param name="newValue">New value</param>
        public void SetAndNotifyRowValueChanged(IDataColumn column, object newValue)
        {
            if (IsEditable(column))
            {
                // The old value is read before the write, so observers get the true previous
                // value; for the path column that is the previous Path.
                object oldValue = GetValue(column);
                _values[column] = newValue;
                if (column == ExternalLibraryDataSource.MemberPathColumnDescriptor.Column)
                {
                    // if we assign the new value using SetPath, we might not notify the observer
                    // (and thus we produce an infinite loop of row content computing paths)
                    Path = (PathData)newValue;
                }

                // The row index is looked up for every notification, so a row already taken out of
                // the data source is reported at whatever index IndexOf returns.
                DataSource.NotifyRowColumnValueChanged(this, DataSource.IndexOf(this), column, oldValue, newValue);
            }
        }

        /// <summary>
        /// Default behavior for a row content "Delete". It stops observing the content's model,
        /// and removes itself from the source row contents.
        /// </summary>
        public virtual void DeleteRowContent()
        {
            // The observer is removed before the row is removed, so no model event reaches a row
            // that is leaving the grid.
            Model?.RemoveObserver(this);
            DataSource.RemoveItemAt(DataSource.IndexOf(this));
        }
    }
}
