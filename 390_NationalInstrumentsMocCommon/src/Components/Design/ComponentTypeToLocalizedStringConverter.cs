using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Converter from a component type to its localized display name
    /// </summary>
    internal class ComponentTypeToLocalizedStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a ComponentType to localized type string.
        /// </summary>
        /// <param name="value">A component type.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture info.</param>
        /// <returns>The component type as a localized string.</returns>
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => NationalInstruments.MocCommon.Components.SourceModel.ComponentTypeExtensions.GetComponentDisplayName(((ComponentType)value!));

        /// <inheritdoc/>
        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Binding is one way only, so there is no conversion back.
            throw new NotImplementedException();
        }
    }
}
