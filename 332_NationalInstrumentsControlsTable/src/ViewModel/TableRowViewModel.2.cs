using NationalInstruments.Controls.Tables.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Base view model for a row of a table.
    /// </summary>
    public abstract class TableRowViewModel : CustomTypeDescriptor, INotifyPropertyChanged, ITreeItem<TableRowViewModel>
    {
        /// <summary>
        /// Backing field for AreChildrenCollapsed. Write it through the property so that listeners
        /// are notified of the change.
        /// </summary>
        private bool _areChildrenCollapsed;

        /// <summary>
        /// Constructor for the <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that uses the <see cref="TableRowViewModel"/>.</param>
        protected TableRowViewModel(TableViewModel tableViewModel)
        {
            // The style defaults to Default for every row, and derived rows can overwrite it
            // afterwards.
            RowStyleType = RowStyleType.Default;
            TableViewModel = tableViewModel;

            // Children starts empty and is never null. The list itself is replaced nowhere in this
            // class; only its contents change.
            Children = new List<TableRowViewModel>();

            Messages = new ObservableCollection<MessageViewModel>();

            // Any add, remove or reset of Messages raises PropertyChanged for "Messages" so that
            // bindings to the collection refresh. This goes straight to
            // InvokePropertyChangedEvent, so an override of OnPropertyChanged does not see it.
            Messages.CollectionChanged += (_, __) => { InvokePropertyChangedEvent(nameof(Messages)); };
        }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>The image source.</value>
        public System.Windows.Media.ImageSource Icon { get; set; }

        /// <summary>
        /// Gets the <see cref="TableViewModel"/> controlling the <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <value>The <see cref="TableViewModel"/> that controls the <see cref="TableRowViewModel"/>.</value>
        public TableViewModel TableViewModel { get; private set; }

        /// <summary>Gets or sets a value indicating whether the row is selected.</summary>
        /// <value><c>true</c> if the row is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected
        {
            // Selection is not stored on the row. The table is the only source, so TableViewModel
            // must be set before this is read.
            get { return TableViewModel.IsRowSelected(this); }
            set
            {
                if (value)
                {
                    // Setting true adds this row to the existing selection rather than replacing
                    // it.
                    TableViewModel.SelectRow(this);
                }
                else
                {
                    TableViewModel.DeselectRow(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the children of the <see cref="TableRowViewModel"/> are visible in the <see cref="TableViewModel"/>.
        /// </summary>
        /// <value>
        /// <c>true</c> if the children of the <see cref="TableRowViewModel"/> are collapsed; otherwise, <c>false</c>.
        /// </value>
        public bool AreChildrenCollapsed
        {
            get { return _areChildrenCollapsed; }
            set
            {
                // Equal values return early, so setting the same state twice raises no event.
                if (_areChildrenCollapsed != value)
                {
                    _areChildrenCollapsed = value;
                    NotifyPropertyChanged(nameof(AreChildrenCollapsed));
                }
            }
        }

        /// <summary>
        /// Gets or sets the parent <see cref="TableRowViewModel"/> of the <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <value>
        /// The parent <see cref="TableRowViewModel"/> of the <see cref="TableRowViewModel"/>.
        /// </value>
        public TableRowViewModel Parent { get; set; }

        /// <summary>
        /// Gets an <see cref="IList{T}"/> of <see cref="TableRowViewModel"/> objects containing the children of the <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <value>An <see cref="IList{T}"/> of <see cref="TableRowViewModel"/> objects containing the children of the <see cref="TableRowViewModel"/>.</value>
        public IList<TableRowViewModel> Children { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="TableRowViewModel"/> is locked for edits.
        /// </summary>
        public virtual bool IsLocked
        {
            get { return false; }
        }

        /// <summary>
        /// Gets an <see cref="ObservableCollection{T}"/> of <see cref="MessageViewModel"/> objects containing the messages associated with the <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <value>An <see cref="ObservableCollection{T}"/> of <see cref="MessageViewModel"/> objects containing the messages associated with the control.</value>
        public ObservableCollection<MessageViewModel> Messages { get; private set; }

        /// <summary>
        /// Gets the number of messages of the <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <value>The number of messages of the <see cref="TableRowViewModel"/>.</value>
        public int MessageCount
        {
            get { return Messages.Count; }
        }

        /// <summary>
        /// Gets or sets the row style type.
        /// </summary>
        /// <value>
        /// The row style type.
        /// </value>
        public RowStyleType RowStyleType { get; set; }

        /// <summary>
        /// Returns true if set, false if not. If the value is not set, and has a <see cref="IDataColumn.DefaultValue"/>,
        /// the table will use the <see cref="IDataColumn.DefaultValue"/>.
        /// </summary>
        /// <param name="column">The column.</param>
        public virtual bool IsSet(IDataColumn column)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this row is editable at all.
        /// </summary>
        /// <param name="column">The column we want to get the editibility from.</param>
        public virtual bool IsEditable(IDataColumn column)
        {
            // A single selected index, or an empty selection, is not a multiselect, and then every
            // column is editable. For example, with rows 2 to 4 selected only columns marked
            // IsBatchEditable can be edited.
            var multiselect = TableViewModel.SelectedRowRanges.Any() && !TableViewModel.SelectedRowRanges.IsSingleIndex();
            return !(multiselect && !column.IsBatchEditable);
        }

        /// <summary>
        /// If the value is null, this is called to get the default value for the cell.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        public virtual object GetCellDefaultValue(IDataColumn column)
        {
            return column.DefaultValue;
        }

        /// <summary>
        /// Notifies the table that the value of the specified column has changed programmatically.
        /// This is an extension of <see cref="INotifyPropertyChanged"/> which takes the column
        /// into consideration when sending notifications.
        /// </summary>
        /// <param name="column">Specifies the column whose value has changed.</param>
        public void NotifyColumnValueChanged(IDataColumn column)
        {
            // The event name is the column's bindable name rather than a property name, so
            // bindings keyed on that name update.
            OnPropertyChanged(column.GetBindableName());
        }

        /// <summary>
        /// Called when property is changed, and notifies the table that an underlying property has changed.
        /// The propertyName string should be the property name. If you are notifying a column change, the
        /// preferable alternative is to use the overload that takes the IDataColumn.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// The provides a tool tip for the cell. If the return type is a string, the formatted text
        /// will be used in the tooltip. If the return type is a UIElement, the element will be used in the tooltip.
        /// If the return type is otherwise, the string representation will be shown in the tool tip.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        public virtual object GetToolTip(IDataColumn column)
        {
            return null;
        }

        /// <summary>Occurs when a property changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the value of a cell.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn"/> of the cell for which to get the value.</param>
        /// <returns>The value of the cell specified by the <see cref="IDataColumn"/>.</returns>
        public abstract object GetCellValue(IDataColumn column);

        /// <summary>
        /// Sets the value of a cell.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn"/> of the cell for which to get the value.</param>
        /// <param name="value">The value specified.</param>
        public abstract void SetCellValue(IDataColumn column, object value);

        /// <summary>Raises the <see cref="PropertyChanged"/> event.</summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Derived rows may override this to react to or filter notifications before the event
            // is raised.
            InvokePropertyChangedEvent(propertyName);
        }

        /// <summary>
        /// Invokes the property change event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void InvokePropertyChangedEvent(string propertyName)
        {
            // With no subscribers nothing is raised. The null check and the call use one read of
            // the delegate.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
