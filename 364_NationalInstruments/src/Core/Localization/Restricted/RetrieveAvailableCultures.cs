using System;
using System.Globalization;

namespace NationalInstruments.Core.Localization.Restricted
{
    /// <summary>
    /// Delegate for retrieving the available cultures from a resource user type
    /// </summary>
    /// <param name="delegateData">resource user type</param>
    /// <returns>a array of cultures available for the resource user type</returns>
    public delegate CultureInfo[] RetrieveAvailableCultures(object delegateData);
}
