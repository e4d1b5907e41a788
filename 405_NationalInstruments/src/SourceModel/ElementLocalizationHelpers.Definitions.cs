using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the definitions of an envoy that 322's localization menu marks and localizes.
    public static partial class ElementLocalizationHelpers
    {
        /// <summary>
        /// Gets the definitions of an envoy whose text is localized: its definition and the definitions it holds (a UI
        /// model's own axes), not those it only references.
        /// </summary>
        /// <param name="envoy">The envoy, loaded.</param>
        /// <returns>The definitions; none when the envoy has no definition.</returns>
        public static IEnumerable<Definition> GetLocalizableDefinitions(this Envoy envoy)
        {
            return envoy?.ReferenceDefinition?.GetSelfAndDescendantsBreadthFirst().OfType<Definition>().ToList() ?? Enumerable.Empty<Definition>();
        }

        /// <summary>
        /// Sets the localization policy of definitions, each in a transaction of its own file.
        /// </summary>
        /// <param name="definitions">The definitions.</param>
        /// <param name="policy">The policy.</param>
        public static void SetLocalizationPolicy(this IEnumerable<Definition> definitions, Core.LocalizationPolicy policy)
        {
            foreach (var definition in definitions.ToList())
            {
                using (var transaction = definition.TransactionManager.BeginTransaction("Set LocalizationPolicy", TransactionPurpose.User))
                {
                    definition.LocalizationPolicy = policy;
                    transaction.Commit();
                }
            }
        }
    }
}
