using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// The View model corresponding to .NET namespace rows in the .NET interface editor's table
    /// </summary>
    public class DotNetNamespaceRowViewModel : DotNetContentTableRowViewModel
    {
        internal DotNetNamespaceRowContent NamespaceRowContent
        {
            get { return (DotNetNamespaceRowContent) RowContent; }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DotNetNamespaceRowViewModel"/> class for a given 
        /// <see cref="DotNetNamespaceRowContent"/>.
        /// </summary>
        /// <param name="rowContent">The type-specific <see cref="IRowContent"/>. Cannot be null.</param>
        /// <param name="dataSource">The <see cref="DataSource{IRowContent}"/> associated with this row.</param>
        /// <param name="sctViewModel">The <see cref="ContentSctViewModel"/> in which this row is contained.</param>
        public DotNetNamespaceRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource,
            ContentSctViewModel sctViewModel)
            : base(rowContent, dataSource, sctViewModel)
        {
            // Namespaces start collapsed so the table first lists only namespaces.
            AreChildrenCollapsed = true;
            Icon = (ImageSource)ResourceHelpers.LoadImage(this, @"DotNetInterface\Resources\DotNetNamespaceRowIcon_16x16.png");
        }

        /// <inheritdoc />
        protected internal override void PropagateSelectedToExportValueChange(bool? selectedToExport)
        {
            // Only true or false may be pushed down; an indeterminate value cannot be applied to
            // single type rows.
            Core.Log.AssertIsNotNull(2654613785, selectedToExport,
                @"Namespace shouldn't update children with a null value");

            // Lock selection to export for the child type members
            foreach (var typeViewModel in Children.OfType<DotNetTypeRowViewModel>())
            {
                // Each child updates its row content, so the whole namespace becomes checked or
                // unchecked at once.
                typeViewModel.UpdateSelectedToExportOfRowContent(selectedToExport);
            }
        }
    }
}
