/*
 * Maps each creation mode to its localized dialog title, and maps a title back to a mode for
 * two-way bindings. Convert unboxes the value directly, so a null or non-enum value throws instead
 * of producing a title. Any mode other than the two single-type modes, including values outside
 * the enum, gets the combined application-or-library title. ConvertBack compares the incoming
 * string with the same localized resources, so a round trip works only while those resource
 * strings stay unchanged between the two calls.
 */
using NationalInstruments.ComponentEditor.Resources;
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{
    public class AddNewComponentDialogCreationModeToDisplayStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((AddNewComponentDialogCreationMode)value)
            {
                case AddNewComponentDialogCreationMode.CreateApplication:
                    return LocalizedStrings.AddNewComponentDialog_TitleCreateApplication;
                case AddNewComponentDialogCreationMode.CreateLibrary:
                    return LocalizedStrings.AddNewComponentDialog_TitleCreateLibrary;
                // The default label shares a body with CreateApplicationOrLibrary, so an
                // unexpected enum value falls back to the combined title rather than throwing.
                default:
                case AddNewComponentDialogCreationMode.CreateApplicationOrLibrary:
                    return LocalizedStrings.AddNewComponentDialog_TitleCreateApplicationOrLibrary;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws at the Equals call below; a non-string value throws at this
            // cast.
            string modeString = (string)value;
            if (modeString.Equals(LocalizedStrings.AddNewComponentDialog_TitleCreateApplication))
            {
                return AddNewComponentDialogCreationMode.CreateApplication;
            }
            else if (modeString.Equals(LocalizedStrings.AddNewComponentDialog_TitleCreateLibrary))
            {
                return AddNewComponentDialogCreationMode.CreateLibrary;
            }
            else
            {
                // Every string that matches neither single-type title, including one the user
                // typed, maps to CreateApplicationOrLibrary.
                return AddNewComponentDialogCreationMode.CreateApplicationOrLibrary;
            }
        }
    }
}
