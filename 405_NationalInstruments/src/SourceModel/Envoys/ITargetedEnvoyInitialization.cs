using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part declares it in this generation; the caches of 060, 069, 097, 130 and 162 name it as a provided
    // interface): the envoy service that adjusts the binding keywords of envoys under a target (351's remote target
    // debugging service, 235's Html VI keyword filter, 313's and 233's services implement it).

    /// <summary>
    /// Adjusts the binding keywords given to an envoy that stands under a target, and maps them back.
    /// </summary>
    public interface ITargetedEnvoyInitialization
    {
        /// <summary>
        /// Filters the keywords being added to (or removed from) a targeted envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="existingKeywords">The keywords the envoy has.</param>
        /// <param name="keywordsToFilter">The keywords being added or removed.</param>
        /// <param name="forAdd">Whether the keywords are being added.</param>
        /// <returns>The keywords to add or remove instead.</returns>
        IEnumerable<BindingKeyword> FilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> existingKeywords, IEnumerable<BindingKeyword> keywordsToFilter, bool forAdd);

        /// <summary>
        /// Maps filtered keywords back to the keywords they were filtered from.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="keywords">The filtered keywords.</param>
        /// <returns>The original keywords.</returns>
        IEnumerable<BindingKeyword> InverseFilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> keywords);
    }
}
