// Written new: the instance forms of 356's trait queries (NamedValueTrait.GetNamedValue/GetNamedTrait/GetNamedTraits,
// MonotonicityTrait.GetMonotonicity, TraitSet.GetTraits and UnionWith) that the pipeline steps, query helpers and renderers call on a TraitSet.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataInfrastructure
{
    internal static class TraitSetExtensions
    {
        public static object GetNamedValue(this TraitSet traits, TraitScope scope, string name) => NamedValueTrait.GetNamedValue(traits, scope, name);

        public static NamedValueTrait GetNamedTrait(this TraitSet traits, TraitScope scope, string name) => NamedValueTrait.GetNamedTrait(traits, scope, name);

        public static IEnumerable<NamedValueTrait> GetNamedTraits(this TraitSet traits, string name) => NamedValueTrait.GetNamedTraits(traits, name);

        public static IEnumerable<Trait> GetTraits(this TraitSet traits, TraitScope scope) => traits.GetTraits<Trait>(scope);

        public static void AddRange(this TraitSet traits, IEnumerable<Trait> newTraits) => traits.UnionWith(newTraits.ToList());

        public static Monotonicity GetMonotonicity(this TraitSet traits) => MonotonicityTrait.GetMonotonicity(traits);
    }
}
