using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// The View model corresponding to type rows in the .NET interface editor's table
    /// </summary>
    public class DotNetTypeRowViewModel : DotNetContentTableRowViewModel
    {
        internal DotNetTypeRowContent DotNetTypeRowContent
        {
            get { return (DotNetTypeRowContent) RowContent; }
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="DotNetTypeRowViewModel"/> class for a given 
        /// <see cref="DotNetTypeRowContent"/>.
        /// </summary>
        /// <param name="rowContent">The type-specific <see cref="IRowContent"/>. Cannot be null.</param>
        /// <param name="dataSource">The <see cref="DataSource{IRowContent}"/> associated with this row.</param>
        /// <param name="sctViewModel">The <see cref="ContentSctViewModel"/> in which this row is contained.</param>
        public DotNetTypeRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource,
            ContentSctViewModel sctViewModel)
            : base(rowContent, dataSource, sctViewModel)
        {
            AddIconResource();
        }

        /// <inheritdoc />
        protected internal override void PropagateSelectedToExportValueChange(bool? selectedToExport)
        {
            // Propagate to namespace model
            var namespaceViewModel = Parent as DotNetNamespaceRowViewModel;
            // Counts every type row among the siblings, this one included, not only the exported
            // ones.
            var exportedTypeViewCount = namespaceViewModel.Children.OfType<DotNetTypeRowViewModel>().Count();
            var exportedTypeRows = namespaceViewModel.Children.OfType<DotNetTypeRowViewModel>().Count(v =>
                v.SelectedToExport.HasValue && v.SelectedToExport.Value);

            bool? isNamespaceViewModelExported;
            // This mirrors the namespace row content rule: all checked gives true, none gives
            // false, otherwise indeterminate.
            if (exportedTypeViewCount == exportedTypeRows)
            {
                // Marks namespace row as selected if all its type rows are checked
                isNamespaceViewModelExported = true;
            }
            else if (exportedTypeRows == 0)
            {
                // Marks namespace row as unselected if none of its type rows are checked
                isNamespaceViewModelExported = false;
            }
            else
            {
                isNamespaceViewModelExported = null;
            }
            // Parent is assumed to be a namespace row; if it is not, the cast gives null and the
            // earlier Count calls throw.
            namespaceViewModel.UpdateSelectedToExportOfRowContent(isNamespaceViewModelExported);
        }

        /// <summary>
        /// Add an icon based on the .NET type kind
        /// </summary>
        private void AddIconResource()
        {
            // Kinds not listed here leave the row without an icon.
            switch (DotNetTypeRowContent.DotNetTypeKind)
            {
                case DotNetTypeKind.DotNetClass:
                case DotNetTypeKind.DotNetStaticClass:
                    Icon = (ImageSource)ResourceHelpers.LoadImage(this, @"DotNetInterface\Resources\DotNetTypeRowClassIcon_16x16.png");
                    break;
                case DotNetTypeKind.DotNetInterface:
                    Icon = (ImageSource)ResourceHelpers.LoadImage(this, @"DotNetInterface\Resources\DotNetTypeRowInterfaceIcon_16x16.png");
                    break;
                case DotNetTypeKind.DotNetStruct:
                    Icon = (ImageSource)ResourceHelpers.LoadImage(this, @"DotNetInterface\Resources\DotNetTypeRowStructIcon_16x16.png");
                    break;
            }
        }
    }
}
