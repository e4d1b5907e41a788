/*
 * Shows a message box reporting a data load failure, and appends the given detail on a new line
 * when it is not empty.
 */
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;

namespace NationalInstruments.DataManagement.Design
{
    internal static class DataLoadHelper
    {
        public static void ShowDataLoadError(string errorMessage)
        {
            // Null and empty input both fall back to the generic message alone.
            if (string.IsNullOrEmpty(errorMessage))
            {
                NIMessageBox.Show(LocalizedStrings.ErrorLoadingDataMessage);
            }
            else
            {
                NIMessageBox.Show(LocalizedStrings.ErrorLoadingDataMessage + " \n" + errorMessage);
            }
        }
    }
}
