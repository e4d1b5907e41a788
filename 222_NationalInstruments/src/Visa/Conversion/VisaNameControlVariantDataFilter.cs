/*
 * Adjusts the stored settings of VISA name controls during conversion. SupportsType selects tag
 * types whose subtype is VISA, and FilterVariantData streams each key/value pair through. It drops
 * four retired keys and rewrites the resource lookup mode bit field, passing every other key,
 * known or not, on unchanged and in its original order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Visa.Conversion
{
    /// <summary>
    /// Removes options and converts others on VISA Name Controls.
    /// </summary>
    [Export(typeof(IVariantDataFilter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisaNameControlVariantDataFilter : IVariantDataFilter
    {
        /// <summary>
        /// Bit flags within the resource lookup mode value: the URL format bit is removed, and the
        /// all-classes alias bit is swapped for the this-class alias bit.
        /// </summary>
        private const uint _urlFormatMask = 32;
        private const uint _allDefinedAliasesForThisClassMask = 1;
        private const uint _allDefinedAliasesForAllClassesMask = 4;

        /// <inheritdoc />
        public bool SupportsType(BaseType type)
        {
            // `as` gives null for any type that is not a TagType, so those types return false
            // instead of throwing.
            var enumType = type as TagType;
            return enumType != null && enumType.SubTypeCode == TagTypeCode.VISA;
        }

        /// <inheritdoc />
        public IEnumerable<KeyValuePair<string, object>> FilterVariantData(BasicObjectConversionContext context, IEnumerable<KeyValuePair<string, object>> variantData)
        {
            // Because this is an iterator, filtering happens lazily as the caller enumerates, and
            // each pair is yielded as soon as it is examined.
            foreach (var attribute in variantData)
            {
                switch(attribute.Key)
                {
                    case VisaNameControlAttributes.AttributeQueryString:
                    case VisaNameControlAttributes.ExpressionQueryString:
                    case VisaNameControlAttributes.InterfaceTypeQueryValue:
                    case VisaNameControlAttributes.ResourceQueryRanges:
                    case VisaNameControlAttributes.SearchLocations:
                    case VisaNameControlAttributes.Hostname:
                    case VisaNameControlAttributes.MatchProperties:
                        yield return attribute;
                        break;
                    // This is the only key whose value is changed.
                    case VisaNameControlAttributes.ResourceLookupMode:
                        yield return convertResourceMode(attribute);
                        break;
                    case VisaNameControlAttributes.AlrirenLimit:
                    case VisaNameControlAttributes.AsrlAlrirenLimit:
                    case VisaNameControlAttributes.GpibAlrirenLimit:
                    case VisaNameControlAttributes.PxiAlrirenLimit:
                    case VisaNameControlAttributes.TcpIpAlrirenLimit:
                    case VisaNameControlAttributes.UsbAlrirenLimit:
                    case VisaNameControlAttributes.VxiAlrirenLimit:
                        yield return attribute;
                        break;
                    // Deprecated value so skip
                    case "visaAllowNoAlias":
                        break;
                    // Deprecated value so skip
                    case "visaShowAlias":
                        break;
                    // Deprecated value so skip
                    case "visaWhichAlias":
                        break;
                    // Deprecated value so skip
                    case "visaRsrcFmt":
                        break;
                    // Unrecognised keys pass through, so the explicit pass-through cases above
                    // behave exactly like this default.
                    default:
                        yield return attribute;
                        break;
                }
            }
        }

        private KeyValuePair<string, object> convertResourceMode(KeyValuePair<string, object> attribute)
        {
            // Unboxing needs the stored object to be exactly a boxed uint; a boxed int or any
            // other type throws InvalidCastException here.
            uint mode = (uint)attribute.Value;

            if ((mode & _urlFormatMask)  != 0)
            {
                mode &= ~_urlFormatMask;
            }
            // Worked example: mode 37 (32 + 4 + 1) loses 32 above to give 5, then loses 4 and
            // gains 1 to give 1. Mode 6 becomes 2 and then 3. All other bits are kept as they
            // were.
            if ((mode & _allDefinedAliasesForAllClassesMask) != 0)
            {
                mode &= ~_allDefinedAliasesForAllClassesMask;
                mode |= _allDefinedAliasesForThisClassMask;
            }

            // Returns a new pair with the same key and the adjusted uint boxed again as its value.
            return new KeyValuePair<string,  object>(attribute.Key, mode);
        }
    }
}
