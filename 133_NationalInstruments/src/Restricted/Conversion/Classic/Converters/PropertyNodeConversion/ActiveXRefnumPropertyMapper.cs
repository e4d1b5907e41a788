/*
 * Maps a property item onto the converted automation refnum type by name. A property converts only
 * when the type given to the constructor has a field whose user-defined name matches the item's
 * name. A match yields a one-element property path holding that name; anything else yields the
 * default result, and no mapping target is reported.
 */
using NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal class ActiveXRefnumPropertyMapper : PropertyItemMapper
    {
        public ActiveXRefnumPropertyMapper(ValriTor valriTor)
        {
            _activeXRefnumType = valriTor;
        }

        public override MappingTarget GetPropertyMappingTarget(PropItemInfo propertyItemInfo)
        {
            return null;
        }

        public override PropertyPathConversionInfo MapProperty(PropItemInfo propertyItemInfo)
        {
            // The comparison is case-sensitive ordinal string equality, so item "Visible" matches
            // a field named "Visible" but not one named "visible".
            if (_activeXRefnumType.GetMembers().Any(type => type.IsField() && type.GetUserDefinedName() == propertyItemInfo.PropertyItemName))
            {
                return PropertyPathConversionInfo.CreatePropertyPathConversionInfo(new NationalInstruments.Dfir.PropertyPath(new[] { propertyItemInfo.PropertyItemName }), PlaceholderPropertyPathReason.None);
            }
            return default(PropertyPathConversionInfo);
        }

        private ValriTor _activeXRefnumType;
    }
}
