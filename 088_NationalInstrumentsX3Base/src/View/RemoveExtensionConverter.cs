using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Convert to use the file name - i.e. remove any extension that may exist.
    /// </summary>
    public class RemoveExtensionConverter : IValueConverter
    {
        /// <summary>
        /// Returns the given file path without its extension, if it has one.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null and is returned as null.
            string filePath = value as string;
            // Null and empty strings pass through unchanged; Path.HasExtension would not be
            // reached for them.
            if (!string.IsNullOrEmpty((string)value) && Path.HasExtension(filePath))
            {
                // Any directory part is dropped too: a path such as a/b.txt returns b.
                return Path.GetFileNameWithoutExtension(filePath);
            }
            else
            {
                // A string with no extension is returned whole, directory part included.
                return filePath;
            }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
