using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// A row involved with SCT provides some special operations on the rows.
    /// </summary>
    public abstract class SctRowViewModel : CustomTypeDescriptor, ICustomTypeDescriptor, INotifyPropertyChanged, ITreeItem<SctRowViewModel>
    {
        private bool _areChildrenCollapsed;
        private ImageSource _icon;

        /// <summary>
        /// Gets a value indicating the value of a specific cell.
        /// </summary>
        /// <param name="column">The column whose value to retrieve.</param>
        /// <returns>The value.</returns>
        public abstract object GetCellValue(IDataColumn column);

        /// <summary>
        /// Sets a value indicating a new value for a cell.
        /// </summary>
        /// <param name="column">The column where the value is to be set.</param>
        /// <param name="value">The new value.</param>
        public abstract void SetCellValue(IDataColumn column, object value);

        /// <summary>
        /// Initializes the base SctRowViewModel.
        /// </summary>
        /// <param name="sctViewModel">The view model</param>
        protected SctRowViewModel(SctViewModel sctViewModel)
        {
            RowStyleType = RowStyleType.Default;
            SctViewModel = sctViewModel;
            // Children is set once here and has a private setter, so it is never null, though it
            // may be empty.
            Children = new List<SctRowViewModel>();
            Messages = new ObservableCollection<MessageViewModel>();
            // This handler calls InvokePropertyChangedEvent directly, so overrides of
            // OnPropertyChanged never see Messages changes. No separate notification is raised for
            // MessageCount.
            Messages.CollectionChanged += (_, __) => InvokePropertyChangedEvent("Messages");
        }

        /// <summary>
        /// The row icon.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return _icon;
            }

            set
            {
                // Only a differing icon replaces the stored one, so an equal-looking new instance
                // is dropped and the old instance is kept. No PropertyChanged is raised either
                // way.
                if (!AreIconsEqual(value, _icon))
                {
                    _icon = value;
                }
            }
        }

        private bool AreIconsEqual(ImageSource firstIcon, ImageSource secondIcon)
        {
            //BitmapImages are sealed, use PlatformImage to compare the icons
            if (ReferenceEquals(firstIcon, secondIcon))
            {
                return true;
            }

            if (firstIcon == null || secondIcon == null)
            {
                return false;
            }

            // Dimensions are checked first, so images of different sizes are rejected without
            // calling WriteToString.
            if (!AreIconDimensionsEqual(firstIcon, secondIcon))
            {
                return false;
            }

            PlatformImage firstPlatformImage = (PlatformImage)firstIcon;
            PlatformImage secondPlatformImage = (PlatformImage)secondIcon;

            // Two distinct instances count as equal when their WriteToString results match.
            return firstPlatformImage.WriteToString() == secondPlatformImage.WriteToString();
        }

        private bool AreIconDimensionsEqual(ImageSource firstIcon, ImageSource secondIcon)
        {
            if (firstIcon.Width != secondIcon.Width || firstIcon.Height != secondIcon.Height)
            {
                return false;
            }

            // We need to differentiate if an empty icon matches an empty one
            if (firstIcon.Width == 0 || secondIcon.Width == 0 || firstIcon.Height == 0 || secondIcon.Height == 0)
            {
                // Any zero width or height makes distinct icons compare unequal, so a new empty
                // icon instance always replaces the stored one.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the SctViewModel this row belongs to.
        /// </summary>
        public SctViewModel SctViewModel { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the row is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // Selection state is held by the view model, not by the row. The setter raises no
                // PropertyChanged here.
                return this.SctViewModel.IsRowSelected(this);
            }

            set
            {
                if (value)
                {
                    this.SctViewModel.SelectRow(this);
                }
                else
                {
                    this.SctViewModel.DeselectRow(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="AreChildrenCollapsed"/> value.
        /// </summary>
        /// <value>A <see cref="bool"/> value indicating whether or not the children of a row are collapsed(false) or expanded (true).</value>
        public bool AreChildrenCollapsed
        {
            get { return _areChildrenCollapsed; }

            set
            {
                // True means the children are hidden: IsExpanded treats a row under a parent with
                // this flag set as not expanded. A notification is raised only on an actual
                // change.
                if (_areChildrenCollapsed != value)
                {
                    _areChildrenCollapsed = value;
                    NotifyPropertyChanged("AreChildrenCollapsed");
                }
            }
        }

        /// <summary>
        /// Gets the parent node of this row.
        /// WARNING: This value may only be populated if the row was retrieved using the
        /// 'Roots' property of the owning SctViewModel. If the row was retrieved using row
        /// indexing, or the 'SelectedTables' and similar properties on the ViewModel, this
        /// property will have a null reference.
        /// </summary>
        public SctRowViewModel Parent { get; set; }

        /// <summary>
        /// Gets the child nodes of this row.
        /// WARNING: This value may only be populated if the row was retrieved using the
        /// 'Roots' property of the owning SctViewModel. If the row was retrieved using row
        /// indexing, or the 'SelectedTables' and similar properties on the ViewModel, this
        /// property will have a null reference.
        /// </summary>
        public IList<SctRowViewModel> Children { get; private set; }

        /// <summary>
        /// Gets a value indicating if a row is locked.
        /// </summary>
        public virtual bool IsLocked
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a collection of all Messages applied to the SctRow.
        /// </summary>
        public ObservableCollection<MessageViewModel> Messages { get; private set; }

        /// <summary>
        /// Gets the number of messages associated with the SctRow.
        /// </summary>
        public int MessageCount
        {
            get { return Messages.Count; }
        }

        /// <summary>
        /// Gets or sets the type for the Row Style.
        /// </summary>
        public RowStyleType RowStyleType { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not a certain cell in the row is set to a value. For example this could
        /// return false if you have a cell that holds a reference that is set to null, or is optional and not filled in.
        /// By default this returns true.
        /// </summary>
        /// <param name="column">The column within the row to check.</param>
        /// <returns>Whether or not the cell at the column is set.</returns>
        public virtual bool IsSet(IDataColumn column)
        {
            return true;
        }

        /// <summary>
        /// Indicates whether this row can be edited in the given column.
        /// </summary>
        /// <param name="column">Column to check for editability.</param>
        /// <returns>True if the row can be edited, false otherwise (for example, if the row represents a calculable but not yet calculated curve, or if neither multi-editing is in progress nor the column indicates it is editable).</returns>
        public virtual bool IsEditable(IDataColumn column)
        {
            // Editing is refused only when rows are selected, the selection is not a single index,
            // and the column is not batch editable. Example: rows 2..4 selected with a column
            // whose IsBatchEditable is false gives false; with one row selected, or none, the
            // result is true.
            return !(this.SctViewModel.SelectedRowRanges.Any() && !this.SctViewModel.SelectedRowRanges.IsSingleIndex() && !column.IsBatchEditable);
        }

        /// <summary>
        /// Gets the default value for a displayed cell in a certain column.
        /// </summary>
        /// <param name="column">The colum within the row to check.</param>
        /// <returns>Default value for the cell.</returns>
        public virtual object GetCellDefaultValue(IDataColumn column)
        {
            return column.DefaultValue;
        }

        /// <summary>
        /// Method that allows subclasses to notify the tabluar system that the value held by
        /// a particular column is changed.
        /// </summary>
        /// <param name="column">The column whose value has changed.</param>
        public void NotifyColumnValueChanged(IDataColumn column)
        {
            OnPropertyChanged(column.GetBindableName());
        }

        /// <summary>
        /// Method that allows subclasses to notify the tabluar system that the value held by
        /// a particular property is changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Programmatically sets tooltips for specific cells within the SctRow
        /// </summary>
        /// <param name="column">The column within the row for which to set the tooltip</param>
        /// <returns>The object to use as the tooltip. See MSDN's ToolTip SetBinding function for the valid tooltip types.</returns>
        public virtual object GetToolTip(IDataColumn column)
        {
            return null;
        }

        /// <summary>
        /// Event implementation for Notifying measurements of content changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call this method to initiate the event sequence to the SCT system to indicate a value is changed.
        /// </summary>
        /// <param name="propertyName">The name of the property whose value has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // An override that skips the base call suppresses PropertyChanged for every name sent
            // through NotifyPropertyChanged and NotifyColumnValueChanged.
            InvokePropertyChangedEvent(propertyName);
        }

        private void InvokePropertyChangedEvent(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Contains extension methods for the SctRowViewModel.
    /// </summary>
    public static class SctRowViewModelExtensions
    {
        /// <summary>
        /// Gets the global index of a row within a viewmodel.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The global index, -1 if none exists.</returns>
        public static int GetGlobalIndex(this SctRowViewModel row)
        {
            return row.SctViewModel.GetGlobalRowIndex(row);
        }

        /// <summary>
        /// Gets the local index of a row within a viewmodel.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The local index, -1 if none exists.</returns>
        public static int GetLocalIndex(this SctRowViewModel row)
        {
            return row.SctViewModel.GetLocalRowIndex(row);
        }

        /// <summary>
        /// Gets a value indicating if a row is expanded; stated rows states are all ancestors must be
        /// expanded and the row itself must not be collapsed.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>Whether the row is expanded.</returns>
        public static bool IsExpanded(this SctRowViewModel row)
        {
            // A row whose Parent is unset always counts as expanded.
            if (row.Parent == null)
            {
                return true;
            }

            var parentRow = row.Parent;
            bool expanded = !parentRow.AreChildrenCollapsed;

            // Walks up the ancestors and stops at the first one with AreChildrenCollapsed set; the
            // row's own flag is never read. Example: a collapsed grandparent makes the row not
            // expanded even when its parent is open.
            for (; expanded && parentRow != null; expanded = !parentRow.AreChildrenCollapsed, parentRow = parentRow.Parent)
            {
            }

            return expanded;
        }
    }

    /// <summary>
    /// A generically typed SctRowViewModel, which is backed by an Underlying datatype.
    /// </summary>
    /// <typeparam name="T">Underlying datatype</typeparam>
    public abstract class SctRowViewModel<T> : SctRowViewModel, IQueryService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SctRowViewModel{T}"/> class.
        /// </summary>
        /// <param name="rowContent">Content of the row (data)</param>
        /// <param name="sctViewModel">The SctViewModel instance this row is part of</param>
        protected SctRowViewModel(T rowContent, SctViewModel<T> sctViewModel) : base(sctViewModel)
        {
            // RowContent is set only here and never changes afterwards.
            RowContent = rowContent;
        }

        /// <summary>
        /// Gets the backing RowContent
        /// </summary>
        public T RowContent { get; private set; }

        #region IQueryService
        /// <summary>
        /// Query the row. This method will pass through any queries to the backing data.
        /// </summary>
        /// <typeparam name="TService">The requested service type.</typeparam>
        /// <returns>The retrieved instance.</returns>
        public virtual QueryResult<TService> QueryService<TService>() where TService : class
        {
            // The row itself is offered when it implements TService, together with RowContent.
            return QueryResult<TService>.FromPair(this as TService, RowContent);
        }
        #endregion
    }
}
