using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a namespace node in a component file source view.
    /// </summary>
    public class NamespaceRowViewModel : ComponentSourceTableRowViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rowContent">The content of the row.</param>
        /// <param name="dataSource">The object that stores the data of this row view model.</param>
        /// <param name="tableViewModel"> This table's view model.</param>
        public NamespaceRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentTableViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
        }

        /// <inheritdoc />
        protected override bool CanSetCellValue(IDataColumn column)
        {
            // Only the tree column is editable on a namespace row; every other column is
            // read-only.
            return column == ComponentItemDataSource.ComponentTreeColumnDescriptor.Column;
        }

        /// <inheritdoc />
        public override ImageSource SmallImageSource
        {
            get
            {
                // The icon follows the expand state, closed when children are collapsed, so it
                // must be re-read after the row expands or collapses.
                if (AreChildrenCollapsed)
                {
                    return ResourceHelpers.LoadBitmapImage(this, @"Resources\NamespaceClosed_16x16.png");
                }
                else
                {
                    return ResourceHelpers.LoadBitmapImage(this, @"Resources\NamespaceOpen_16x16.png");
                }
            }
        }

        /// <inheritdoc />
        public override ImageSource LargeImageSource
        {
            get
            {
                if (AreChildrenCollapsed)
                {
                    return ResourceHelpers.LoadBitmapImage(this, @"Resources\NamespaceClosed_40x40.png");
                }
                else
                {
                    return ResourceHelpers.LoadBitmapImage(this, @"Resources\NamespaceOpen_40x40.png");
                }
            }
        }
    }
}
