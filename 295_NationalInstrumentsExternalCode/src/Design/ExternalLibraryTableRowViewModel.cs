using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    public abstract class ExternalLibraryTableRowViewModel : ContentSctRowViewModel, IViewModel, IQueryService, INotifyPropertyChanged, IProvideIconData, IProvideCommandContent, IChainedService, IWeightedService
    {
        /// <summary>
        ///  Deletes the row element.
        /// </summary>
        public abstract void Delete();

        /// <inheritdoc />
        public abstract void CreateCommandContent(ICommandPresentationContext context);

        /// <summary>
        /// Gets the <see cref="ExternalLibraryTableViewModel"/> containing this row.
        /// </summary>
        public ExternalLibraryTableViewModel SourceTableViewModel => (ExternalLibraryTableViewModel)SctViewModel;

        /// <inheritdoc />
        public ExternalLibraryTableRowContent MemberRowContent => (ExternalLibraryTableRowContent)RowContent;

        /// <inheritdoc />
        protected ExternalLibraryTableRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel) : base(rowContent, dataSource, sctViewModel)
        {
        }

        /// <inheritdoc />
        public override void SetCellValue(IDataColumn column, object value)
        {
            // With a selection, the value goes to every selected row that accepts it, not only to
            // this row.
            if (SctViewModel.SelectedRowRanges.Any())
            {
                var rowRanges = new System.Collections.Generic.List<DataRowRange>();

                // apply changes to all selected rows that can be edited
                foreach (ExternalLibraryTableRowViewModel rowViewModel in SourceTableViewModel.SelectedViewModels.Cast<ExternalLibraryTableRowViewModel>())
                {
                    // Editability is checked on each selected row's own content.
                    if (rowViewModel.CanSetCellValue(column) && rowViewModel.RowContent.IsEditable(column))
                    {
                        rowRanges.Add(DataRowRange.CreateSingleRange(rowViewModel.GetGlobalIndex()));
                    }
                }

                // Rows that fail the check are left out; if none pass, SetValue gets an empty
                // range list.
                SctViewModel.SetValue(column, value, rowRanges);
            }
            else
            {
                // With no selection only this row is written.
                SctViewModel.SetValue(column, value, new System.Collections.Generic.List<DataRowRange> { DataRowRange.CreateSingleRange(this.GetGlobalIndex()) });
            }
        }

        /// <summary>
        /// Returns true if the cell for the specified column can be set through
        /// <see cref="SetCellValue(IDataColumn, object)"/>; otherwise, false.
        /// </summary>
        /// <param name="column">Column.</param>
        /// <returns>
        /// true if the cell for the column spec can be set; otherwise, false.
        /// </returns>
        protected virtual bool CanSetCellValue(IDataColumn column)
        {
            return true;
        }

        #region IViewModel
        /// <inheritdoc />
        public IViewModel ParentViewModel { get; set; }

        /// <inheritdoc />
        public object Model => RowContent;

        /// <inheritdoc />
        public PlatformVisual View => null;

        /// <inheritdoc />
        public object TryFindResource(object key)
        {
            return null;
        }
        #endregion

        private RenderDataCollection _iconDataSource;

        /// <summary>
        /// Gets a collection of icons.
        /// 
        /// The default implementation gets an empty collection.
        /// </summary>
        public virtual RenderDataCollection IconDataSource
        {
            get
            {
                // The empty centered icon is created lazily once and reused for later reads.
                if (_iconDataSource == null)
                {
                    var nineGridData = new NineGridData
                    {
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center
                    };

                    _iconDataSource = new RenderDataCollection(nineGridData.MakeEnumerable());
                }

                return _iconDataSource;
            }
        }

        /// <summary>
        /// Gets the name of this member.
        /// <para/>
        /// The default implementation gets null.
        /// </summary>
        public virtual string Name => null;

        #region IQueryService
        /// <inheritdoc />
        public double GetWeight<T>() => 0.5;

        /// <inheritdoc />
        public bool GetHandled<T>() => false;
        #endregion

        #region IEditableCustomView

        /// <inheritdoc />
        public string EditingContext => Name;
        #endregion
    }
}
