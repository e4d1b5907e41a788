/*
 * Row view model for the package references table; it adds nothing to its base and passes the row
 * content, data source and owning table view model straight through.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class PackageReferencesSourceTableRowViewModel : ContentSctRowViewModel
    {
        #region Constructors

        public PackageReferencesSourceTableRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
        }

        #endregion Constructors
    }
}
