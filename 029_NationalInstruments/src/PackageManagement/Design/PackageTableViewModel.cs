using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.PackageManagement.Resources;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// A TableViewModel that represents a list of Software <see cref="Package"/>.
    /// </summary>
    public class PackageTableViewModel : ContentSctViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PackageTableViewModel"/> class.
        /// </summary>
        public PackageTableViewModel(PackageTableDataSource dataSource, Func<PackageTableViewModel, PackageTableRowContent, PackageTableRowViewModel> rowViewModelGenerator) :
            base(dataSource, (t, c) => rowViewModelGenerator((PackageTableViewModel)t, (PackageTableRowContent)c))
        {
                
        }
        /// <summary>
        /// Creates a new instance of the <see cref="PackageTableViewModel"/> class.
        /// </summary>
        public PackageTableViewModel(PackageTableDataSource dataSource) :
            base(dataSource, (t, c) => GenerateSelectPackagesTableRowViewModels((PackageTableViewModel)t, (PackageTableRowContent)c))
        {
            
        }

        /// <summary>
        /// Default row factory used by the single-argument constructor; the table is passed in so
        /// each row can reach the shared data source.
        /// </summary>
        private static PackageTableRowViewModel GenerateSelectPackagesTableRowViewModels(SctViewModel<IRowContent> sctViewModel, IRowContent rowContent)
        {
            PackageTableViewModel packageTableViewModel = (PackageTableViewModel)sctViewModel;

            // Both casts throw InvalidCastException if the base class ever supplies another table
            // or row content type.
            return new PackageTableRowViewModel((PackageTableRowContent)rowContent, packageTableViewModel.DataSource, packageTableViewModel);
        }

        /// <summary>
        /// Gets the <see cref="PackageTableDataSource"/> that this <see cref="PackageTableViewModel"/>'s contents is based on.
        /// </summary>
        public PackageTableDataSource DataSource
        {
            // The cast assumes the base was constructed with a PackageTableDataSource, which both
            // constructors guarantee.
            get { return (PackageTableDataSource)ContentDataSource; }
        }

        /// <summary>
        /// Gets a bool indicating whether the table has any User Selected Packages
        /// </summary>
        public virtual bool HasAnyUserChosenPackages => GetChosenPackages().Any();

        /// <summary>
        /// Gets the enumeration of selected packages from the <see cref="DataSource"/>.
        /// </summary>
        public IEnumerable<Package> GetChosenPackages()
        {
            // Lazy query: it is re-evaluated on every enumeration, so callers see the current
            // Chosen flags, not a snapshot.
            return DataSource.AllPackageRowContents.Where(row => row.Chosen)
                .Select(row => row.AssociatedPackage);
        }

        /// <summary>
        /// Override, must raise the HasAnyUserChosenPackages property changed event when the 
        /// Chosen Column Value is set.
        /// </summary>
        public override void SetValue(IDataColumn column, object? value, IEnumerable<DataRowRange> rowRanges)
        {
            // Raised after any column is set, not only the Chosen column, because the column is
            // not checked here; extra notifications just re-read the value.
            base.SetValue(column, value, rowRanges);

            // When Chosen Column is set, need to notify the HasAnyUserChosenPackages Property Changed
            OnPropertyChanged(nameof(HasAnyUserChosenPackages));
        }
    }
}
