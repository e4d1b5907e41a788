/*
 * Maps a comparison change type to the background brush of a project item row for WPF bindings.
 * Convert and the static ConvertChangeTypeToProjectBackgroundBrushConverter share one mapping, so
 * XAML and code get the same brush. The brush properties build a new brush on each read, and
 * ConvertBack only throws.
 */
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public class ChangeTypeToProjectBackgroundBrushConverter : IValueConverter
    {
        /// <summary>
        /// The added, deleted and modified brushes share alpha 64, so the row color is drawn
        /// translucent over what lies beneath; each read returns a new, unfrozen brush instance.
        /// </summary>
        public static SolidColorBrush ProjectItemAddedColorBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromArgb(64, 73, 183, 91));
            }
        }

        public static SolidColorBrush ProjectItemDeletedColorBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromArgb(64, 175, 32, 37));
            }
        }

        public static SolidColorBrush ProjectItemModifiedColorBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromArgb(64, 118, 98, 170));
            }
        }

        /// <summary>
        /// FromRgb gives full opacity, unlike the three row brushes, while the RGB values match the
        /// modified brush.
        /// </summary>
        public static SolidColorBrush ProjectItemRenamedHighlightColorBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromRgb(118, 98, 170));
            }
        }

        public static Brush ProjectItemRenamedHighlightedTextColorBrush
        {
            get
            {
                return (Brush)PlatformBrushes.NITrueWhiteBrush;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a boxed change type becomes null through the as-cast and so
            // yields a transparent brush.
            return ConvertChangeTypeToProjectBackgroundBrushConverter(value as CompareResultChangeType?);
        }

        public static SolidColorBrush ConvertChangeTypeToProjectBackgroundBrushConverter(CompareResultChangeType? changeType)
        {
            if (changeType == null)
            {
                return Brushes.Transparent;
            }

            switch (changeType)
            {
                case CompareResultChangeType.Added:
                    return ProjectItemAddedColorBrush;
                case CompareResultChangeType.Deleted:
                    return ProjectItemDeletedColorBrush;
                case CompareResultChangeType.Modified:
                    return ProjectItemModifiedColorBrush;
                // A change type other than the three handled ones falls back to transparent, the
                // same as a null input.
                default:
                    return Brushes.Transparent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("[Internal Error] Can't convert color to change type.");
        }
    }
}
