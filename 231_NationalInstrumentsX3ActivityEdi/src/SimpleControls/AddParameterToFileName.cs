using System;
using NationalInstruments.GuidedHelpFramework.ViewModel;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class AddParameterToFileName : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// We only use Convert not ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings using this converter must be one-way; a two-way write-back would throw
            // here.
            throw new NotSupportedException();
        }
    }
}
