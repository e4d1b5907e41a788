/*
 * Converts an AddNewComponentDialogCreationMode to its localized dialog title and back. Each of
 * the three listed modes round-trips through its own title, and any unrecognized mode or string
 * resolves to CreateApplicationOrLibrary.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using LS = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Converts from <see cref="AddNewComponentDialogCreationMode"/> to the corresponding display <see langword="string"/>.
    /// </summary>
    public class AddNewComponentDialogCreationModeToDisplayStringConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The incoming value must be a boxed AddNewComponentDialogCreationMode, since it is
            // unboxed directly.
            switch ((AddNewComponentDialogCreationMode)value)
            {
                case AddNewComponentDialogCreationMode.CreateApplication:
                    return LS.AddNewComponentDialog_TitleCreateApplication;
                case AddNewComponentDialogCreationMode.CreateLibrary:
                    return LS.AddNewComponentDialog_TitleCreateLibrary;
                // Sharing this branch with default gives any unlisted enum value the combined
                // title.
                case AddNewComponentDialogCreationMode.CreateApplicationOrLibrary:
                default:
                    return LS.AddNewComponentDialog_TitleCreateApplicationOrLibrary;
            }
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack expects a non-null string, because Equals is called on it.
            var stringValue = (string)value;

            // string.Equals is ordinal and case-sensitive, so only the exact current localized
            // title matches.
            if (stringValue.Equals(LS.AddNewComponentDialog_TitleCreateApplication))
            {
                return AddNewComponentDialogCreationMode.CreateApplication;
            }
            else if (stringValue.Equals(LS.AddNewComponentDialog_TitleCreateLibrary))
            {
                return AddNewComponentDialogCreationMode.CreateLibrary;
            }
            else
            {
                // Any other string, including the combined title, maps to the combined mode,
                // mirroring Convert's default branch.
                return AddNewComponentDialogCreationMode.CreateApplicationOrLibrary;
            }
        }
    }
}
