/*
 * Defines how a classic property item is translated. MapProperty returns a new property path or
 * the reason the item becomes a placeholder. GetPropertyMappingTarget returns the raw target,
 * which the inlining converter checks for a compatibility VI group.
 */
using NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal abstract class PropertyItemMapper
    {
        public abstract PropertyPathConversionInfo MapProperty(PropItemInfo propertyItemInfo);

        public abstract MappingTarget GetPropertyMappingTarget(PropItemInfo propertyItemInfo);
    }

    /// <summary>
    /// A default value has a null PropertyPath, which PropertyGroupConverter treats as a
    /// placeholder.
    /// </summary>
    internal struct PropertyPathConversionInfo
    {
        internal PropertyPath PropertyPath { get; }
        internal PlaceholderPropertyPathReason PlaceholderPropertyPathReason { get; }

        private PropertyPathConversionInfo(PropertyPath propertyPath, PlaceholderPropertyPathReason reason)
        {
            PropertyPath = propertyPath;
            PlaceholderPropertyPathReason = reason;
        }

        internal static PropertyPathConversionInfo CreatePropertyPathConversionInfo(PropertyPath propertyPath, PlaceholderPropertyPathReason reason)
        {
            return new PropertyPathConversionInfo(propertyPath, reason);
        }
    }
}
