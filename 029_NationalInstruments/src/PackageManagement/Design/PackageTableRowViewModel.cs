using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// The view model of a row of a <see cref="PackageTableViewModel"/>.
    /// </summary>
    public class PackageTableRowViewModel : ContentSctRowViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageTableRowViewModel"/> class.
        /// </summary>
        public PackageTableRowViewModel(PackageTableRowContent content, PackageTableDataSource dataSource, PackageTableViewModel tableViewModel)
            : base(content, dataSource, tableViewModel)
        {
        }

        /// <summary>Gets the row's content.</summary>
        public new PackageTableRowContent RowContent => (PackageTableRowContent)base.RowContent;
    }
}
