using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// This filter will remove all unused io data data that is in a standard setup.
    /// 
    /// Specifically, subTypeClass, classString, and appVIServer.
    /// </summary>
    /// <seealso cref="NationalInstruments.Conversion.Classic.Converters.IVariantDataFilter" />
    [Export(typeof(IVariantDataFilter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RemoveStandardUnusedIOData : IVariantDataFilter
    {
        /// <summary>
        /// Determines whether the specified type is handled by this filter.
        /// </summary>
        /// <param name="type">The type to check for support.</param>
        /// <returns>
        ///   <c>true</c> if the type is handled; otherwise, <c>false</c>.
        /// </returns>
        public bool SupportsType(BaseType type)
        {
            // Applies to every type, so these keys are removed from all variant data that passes
            // through the filters.
            return true;
        }

        /// <summary>
        /// Filters the variant data.
        /// </summary>
        /// <param name="context">The context for the conversion.</param>
        /// <param name="variantData">The variant data to filter.</param>
        /// <returns>
        /// The filtered variant data. Return the same enumerable if no filtering is needed.
        /// </returns>
        public IEnumerable<KeyValuePair<string, object>> FilterVariantData(BasicObjectConversionContext context, IEnumerable<KeyValuePair<string, object>> variantData)
        {
            // Matching is exact and case-sensitive on the key name; pairs with any other key pass
            // through in their original order. The result is lazy and re-evaluates the source each
            // time it is enumerated.
            var namesToRemove = new[] { "subTypeClass", "classString", "appVIServer" };
            return variantData.Where(pair => !namesToRemove.Contains(pair.Key));
        }
    }
}
