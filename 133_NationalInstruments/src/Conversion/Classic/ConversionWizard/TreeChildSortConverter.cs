using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>Comparer that ensures a FileType.Folder will always fall above any non-Folder objects within an ObservableCollection OutputEntryInfo object.</summary>
    public class FoldersFirstComparer : IComparer
    {
        /// <summary>Comparison implementation that ensures folders always sort above non-folders.</summary>
        public int Compare(object x, object y)
        {
            var xOutputEntryInfo = x as OutputEntryInfo;
            var yOutputEntryInfo = y as OutputEntryInfo;

            // Anything that is not an OutputEntryInfo compares equal, so it keeps no defined place
            // in the order.
            if (xOutputEntryInfo == null || yOutputEntryInfo == null)
                return 0;

            // Ensure folders always come first.
            if (xOutputEntryInfo.FileType == FileType.Folder && yOutputEntryInfo.FileType != FileType.Folder)
                return -1;

            if (xOutputEntryInfo.FileType != FileType.Folder && yOutputEntryInfo.FileType == FileType.Folder)
                return 1;

            // Within the same kind, names sort case-insensitively by ordinal value, so "a" and "A"
            // are equal and the current culture plays no part.
            return String.Compare(xOutputEntryInfo.Name, yOutputEntryInfo.Name, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Converter that sorts the ObservableCollection of OutputEntryInfo objects, locating Folders above non-Folders.</summary>
    public class TreeChildSortConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The view wraps the bound collection itself, so changes to the output tree still show
            // and are sorted again.
            var treeChildItems = value as ObservableCollection<OutputEntryInfo> ?? new ObservableCollection<OutputEntryInfo>();

            var listCollectionView = new ListCollectionView(treeChildItems)
            {
                CustomSort = new FoldersFirstComparer()
            };

            return listCollectionView;
        }

        /// <summary>ConvertBack is not supported for <c>TreeChildSortConverter</c></summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
