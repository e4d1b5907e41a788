/*
 * A binding converter that receives an IDataElement, sets IncludeInCapture on its capture settings
 * to false as a side effect, and returns the same element. It asserts that the value is a data
 * element offering ICaptureSettings and skips the change if either is missing. ConvertBack is not
 * supported, so the binding works one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    public class DisableGlobalCaptureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IDataElement dataElement = value as IDataElement;
            Log.Assert(4290323510U, dataElement != null, "This is not the converter you are looking for");
            if (dataElement != null)
            {
                // Only the first capture settings service returned is changed.
                var visualizationDataElementSettings = dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
                Log.Assert(537573770u, visualizationDataElementSettings != null, "This is not the converter you are looking for");
                if (visualizationDataElementSettings != null)
                {
                    visualizationDataElementSettings.IncludeInCapture = false;
                }
            }

            return dataElement;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
