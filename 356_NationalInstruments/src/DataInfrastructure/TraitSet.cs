using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// The traits of one buffer. Queries that ask for a missing trait with a factory create it
    /// from the buffer's samples and keep it.
    /// </summary>
    public sealed class TraitSet : IEnumerable<Trait>
    {
        private ITraitSet _traits;

        private TraitSet(ITraitSet traits)
        {
            _traits = traits;
        }

        internal static TraitSet Create<TData>(Buffer<TData> buffer, IEnumerable<Trait> traits)
        {
            var traitSet = new TraitSet<TData>(buffer);
            foreach (Trait trait in traits)
            {
                traitSet.Add(trait);
            }
            return new TraitSet(traitSet);
        }

        /// <summary>Gets the number of traits held.</summary>
        public int Count => _traits.Count;

        /// <summary>
        /// Adds a fact about the buffer's samples; false when a trait of the same structure and
        /// scope is already held.
        /// </summary>
        public bool Add(Trait trait)
        {
            trait.GuardParam(nameof(trait)).NotNull();
            return _traits.Add(trait);
        }

        /// <summary>Adds each of the traits, as <see cref="Add"/> does.</summary>
        public void UnionWith(IEnumerable<Trait> traits)
        {
            traits.GuardParam(nameof(traits)).NotNull();
            foreach (var trait in traits)
            {
                Add(trait);
            }
        }

        /// <summary>Gets the traits that match the query, creating them where the query asks for it.</summary>
        public IEnumerable<Trait> GetTraits(TraitQueryOptions queryOptions)
        {
            queryOptions.GuardParam(nameof(queryOptions)).NotNull();
            return _traits.GetTraits(queryOptions);
        }

        /// <summary>Gets the traits of a type anywhere in the stream.</summary>
        public IEnumerable<TTrait> GetTraits<TTrait>() where TTrait : Trait
        {
            return GetTraits<TTrait>(TraitScope.StreamScope);
        }

        /// <summary>Gets the traits of a type within a scope.</summary>
        public IEnumerable<TTrait> GetTraits<TTrait>(TraitScope scope) where TTrait : Trait
        {
            return _traits.GetTraits(TraitQueryOptions.FindTraits<TTrait>(scope)).Cast<TTrait>();
        }

        /// <summary>
        /// Gives the traits for a part of the buffer moved by an offset; the filter may replace a
        /// trait or drop it by returning null.
        /// </summary>
        public IEnumerable<Trait> Slice(TraitScope scope, int offset, bool preserveGlobalTraits, Func<Trait, Trait> traitFilter)
        {
            IEnumerable<Trait> sliced = _traits.Slice(scope, offset, preserveGlobalTraits);
            return traitFilter == null ? sliced : sliced.Select(traitFilter).WhereNotNull().ToList();
        }

        public IEnumerator<Trait> GetEnumerator()
        {
            var traits = new Trait[_traits.Count];
            _traits.CopyTo(traits, 0);
            return ((IEnumerable<Trait>)traits).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return "{0}: Count={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count);
        }
    }
}
