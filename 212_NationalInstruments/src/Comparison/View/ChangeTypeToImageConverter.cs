/*
 * A WPF value converter that turns a CompareResultChangeType into a 16x16 bitmap loaded by pack
 * URI from the compare engine assembly's Images folder. Only one-way conversion is supported,
 * since ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison.View
{
    /// <summary>
    /// Convert from ChangeType to an image that represents the change type.
    /// </summary>
    public class ChangeTypeToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value returns the platform's null image instead of failing at the enum
            // unboxing below.
            if (value == null)
            {
                return PlatformImage.NullImage;
            }

            // A non-null value that is not this enum throws InvalidCastException here.
            CompareResultChangeType type = (CompareResultChangeType)value;
            BitmapImage image = new BitmapImage();
            // The URI set between BeginInit and EndInit is applied when EndInit runs.
            image.BeginInit();

            // A value other than these three cases reaches EndInit without a source, which
            // BitmapImage rejects by throwing.
            switch (type)
            {
                case CompareResultChangeType.Added:
                    image.UriSource = new Uri(@"pack://application:,,,/NationalInstruments.VersionManagement.Comparison.CompareEngine;component/Images/CompareResult_Added_16x16.png", UriKind.RelativeOrAbsolute);
                    break;
                case CompareResultChangeType.Deleted:
                    image.UriSource = new Uri(@"pack://application:,,,/NationalInstruments.VersionManagement.Comparison.CompareEngine;component/Images/CompareResult_Deleted_16x16.png", UriKind.RelativeOrAbsolute);
                    break;
                case CompareResultChangeType.Modified:
                    image.UriSource = new Uri(@"pack://application:,,,/NationalInstruments.VersionManagement.Comparison.CompareEngine;component/Images/CompareResult_Modified_16x16.png", UriKind.RelativeOrAbsolute);
                    break;
            }

            image.EndInit();

            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
