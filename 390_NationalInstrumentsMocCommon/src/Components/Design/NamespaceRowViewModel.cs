using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Row view model for a namespace in the component source table.
    /// </summary>
    internal class NamespaceRowViewModel : ComponentSourceTableRowViewModel
    {
        /// <summary>
        /// Initializes a new NamespaceRowViewModel.
        /// </summary>
        /// <param name="rowContent">The content of the row.</param>
        /// <param name="dataSource">The data source of the table.</param>
        /// <param name="sctViewModel">The table view model.</param>
        public NamespaceRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel)
            : base(rowContent, dataSource, sctViewModel)
        {
        }

        /// <summary>
        /// Only the component tree column can be edited.
        /// </summary>
        protected override bool CanSetCellValue(IDataColumn column)
        {
            // Every other column of a namespace row is read-only.
            return column == ComponentItemRowContent.DataSource.ComponentTreeColumnDescriptor.Column;
        }

        /// <summary>
        /// Gets the small image, depending on whether the namespace is expanded.
        /// </summary>
        public override ImageSource SmallImageSource
        {
            get
            {
                // The icon follows the expansion state, so a collapsed namespace shows the closed
                // folder image.
                if (AreChildrenCollapsed)
                {
                    return ResourceHelpers.LoadImage(this, "Resources\\NamespaceClosed_16x16.png");
                }
                return ResourceHelpers.LoadImage(this, "Resources\\NamespaceOpen_16x16.png");
            }
        }

        /// <summary>
        /// Gets the large image, depending on whether the namespace is expanded.
        /// </summary>
        public override ImageSource LargeImageSource
        {
            get
            {
                // Same rule as the small image, using the 40x40 variants.
                if (AreChildrenCollapsed)
                {
                    return ResourceHelpers.LoadImage(this, "Resources\\NamespaceClosed_40x40.png");
                }
                return ResourceHelpers.LoadImage(this, "Resources\\NamespaceOpen_40x40.png");
            }
        }
    }
}
