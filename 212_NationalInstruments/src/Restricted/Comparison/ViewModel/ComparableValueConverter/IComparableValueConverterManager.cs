using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.ViewModel.ComparableValueConverter
{
/// <summary>
/// This interface provides the manager that provides the highest weighted comparable value converter for a specific block diagram type
/// </summary>
public interface IComparableValueConverterManager
{
    /// <summary>
    /// Gets the highest weighted comparable value converter for the current block diagram type.
    /// </summary>
    /// <param name="propertySymbol">The property symbol to get a comparable value converter for.</param>
    /// <returns>The highest weighted comparable value converter for the property symbol or null
    /// if there are no comparable value converters for the specified property symbol. </returns>
    IComparableValueConverter GetBestComparableValueConverter (PropertySymbol propertySymbol);
}
}
