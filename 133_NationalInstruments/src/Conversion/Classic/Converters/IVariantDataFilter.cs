using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides services to filter or modify the variant data found on Classic type objects.
    /// The conversion engine instantiates any objects, so the <see cref="IVariantDataFilter" />
    /// objects can add or filter the variant data in whatever way is appropriate.
    /// 
    /// <note type="important">If you want to <b>add</b> items to the pool, you should do so by modifying
    /// the existing dictionary rather than returning a new dictionary built from it. Otherwise,
    /// the conversion object will not use the dictionary you return, but will still get its
    /// variant data from the one that was passed in.</note>
    /// 
    /// <note type="important">Only filters that explicitly support the <see cref="BaseType"/> will be
    /// instantiated and used.</note>
    /// </summary>
    public interface IVariantDataFilter
    {
        /// <summary>
        /// Determines whether a specific type is supported by this filter.
        /// Only filters specifically implemented to support a given type are used to filter
        /// data for that type.
        /// </summary>
        /// <param name="type">Type parse information</param>
        /// <returns><c>true</c> if the filter will be used on this type; otherwise <c>false</c></returns>
        bool SupportsType(BaseType type);

        /// <summary>
        /// Filters variant data as appropriate for individual variant data filter.
        /// </summary>
        /// <param name="context">Context for the conversion job.</param>
        /// <param name="variantData">The current variant data pool from parsed binary.</param>
        /// <returns>The filtered variant data pool.</returns>
        IEnumerable<KeyValuePair<string, object>> FilterVariantData(
            BasicObjectConversionContext context,
            IEnumerable<KeyValuePair<string, object>> variantData);
    }
}
