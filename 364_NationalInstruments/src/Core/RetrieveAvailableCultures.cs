using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Defines a callback delegate that retrieves from the host the list of available cultures,
    /// which are then used to determine the closest matching translation that is provided by a product.
    /// </summary>
    /// <param name="delegateData">Extra data to pass to the host.</param>
    /// <returns>An enumerable of the available cultures.</returns>
    public delegate IEnumerable<CultureInfo> RetrieveAvailableCultures(object delegateData);
}
