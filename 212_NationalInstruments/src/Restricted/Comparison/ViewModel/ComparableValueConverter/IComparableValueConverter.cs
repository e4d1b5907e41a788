using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter
{
/// <summary>
/// Interface to implement an view specific object to convert their value based on the supported symbol.
/// </summary>
public interface IComparableValueConverter
{
    /// <summary>
    /// Symbol this converter supports.
    /// </summary>
    PropertySymbol SupportedSymbol { get; }

    /// <summary>
    /// Convert the value for display in the UI
    /// </summary>
    /// <param name="value">Value object to be converted.</param>
    /// <param name="viewModel">ViewModel that defines the value object</param>
    /// <returns>Converted value object.</returns>
    object Convert(object value, IViewModel viewModel);
}
}
