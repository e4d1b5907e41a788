/*
 * Drives the visibility of a dialog element from the creation mode: the element is hidden when the
 * mode already fixes the component type. Binding is one-way only, because ConvertBack always
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>Converts a creation mode to <c>Visible</c> when both component types can be chosen, otherwise to <c>Collapsed</c>.</summary>
    public class AddNewComponentDialogCreationModeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // The cast unboxes directly, so null or a non-enum value throws here.
            switch((AddNewComponentDialogCreationMode)value)
            {
                case AddNewComponentDialogCreationMode.CreateApplication:
                case AddNewComponentDialogCreationMode.CreateLibrary:
                    return Visibility.Collapsed;

                case AddNewComponentDialogCreationMode.CreateApplicationOrLibrary:
                // Values outside the enum share the branch for CreateApplicationOrLibrary and show
                // the element.
                default:
                    return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
