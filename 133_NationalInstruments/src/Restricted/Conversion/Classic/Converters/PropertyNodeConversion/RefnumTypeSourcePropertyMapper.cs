/*
 * Maps classic property items to new property names through the refnum type mappings found for the
 * instance type. GetPropertyMappingTarget finds a target by the item's property code, scanning the
 * mappings in order and taking the first hit. MapProperty turns that target into a result: a
 * one-element path for a name target, a null path with a reason for strict-only or ignorable
 * targets, and the default result otherwise.
 */
using NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal class RefnumTypeSourcePropertyMapper : PropertyItemMapper
    {
        /// <summary>
        /// isNonStrictType is true when the classic instance type is a LabVIEW object refnum
        /// without a subtype.
        /// </summary>
        public RefnumTypeSourcePropertyMapper(BasicObjectConversionContext context, IEnumerable<RefnumTypeSource> typeMappings, bool isNonStrictType)
        {
            _context = context;
            _typeMappings = typeMappings;
            _isInstanceTypeOfNonStrictControlRef = isNonStrictType;
        }

        public override PropertyPathConversionInfo MapProperty(PropItemInfo propertyItemInfo)
        {
            foreach (var typeMapping in _typeMappings)
            {
                // The target comes from a search over all type mappings, not only the current one.
                var target = GetPropertyMappingTarget(propertyItemInfo);

                var propertyNameTarget = target as PropertyNameTarget;
                if (propertyNameTarget != null)
                {
                    // A property valid only on strict references yields no path when the instance
                    // is non-strict, and the reason StrictReferenceOnly is recorded instead.
                    if (propertyNameTarget.IsStrictReferenceOnly && _isInstanceTypeOfNonStrictControlRef)
                    {
                        return PropertyPathConversionInfo.CreatePropertyPathConversionInfo(null, PlaceholderPropertyPathReason.StrictReferenceOnly);
                    }
                    return PropertyPathConversionInfo.CreatePropertyPathConversionInfo(new NationalInstruments.Dfir.PropertyPath(new[] { propertyNameTarget.PropertyName }), PlaceholderPropertyPathReason.None);
                }

                var ignorableTarget = target as IgnorableTarget;
                if (ignorableTarget != null)
                {
                    // Ignorable targets also yield no path, carrying the reason the target
                    // supplies.
                    return PropertyPathConversionInfo.CreatePropertyPathConversionInfo(null, ignorableTarget.GetPlaceholderPropertyPathReason());
                }
            }
            // Reached when no mapping has the property code, or the target is neither a name
            // target nor an ignorable target.
            return default(PropertyPathConversionInfo);
        }

        public override MappingTarget GetPropertyMappingTarget(PropItemInfo propertyItemInfo)
        {
            foreach (var mapping in _typeMappings)
            {
                // Matching is by numeric property code, not by name; for example, if two mappings
                // list the same code, the earlier mapping's target wins.
                var propertyMappingsources = mapping.Properties.FirstOrDefault(p => p.PropertyId == propertyItemInfo.PropertyItemCode);
                if (propertyMappingsources != null)
                {
                    return propertyMappingsources.Target;
                }
            }
            return null;
        }

        private readonly IEnumerable<RefnumTypeSource> _typeMappings;
        private readonly bool _isInstanceTypeOfNonStrictControlRef;
        private readonly BasicObjectConversionContext _context;
    }
}
