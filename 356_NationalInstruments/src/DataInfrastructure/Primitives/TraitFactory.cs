using System;
using System.Collections.Generic;
using System.Reflection;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Computes a trait from a buffer's samples when a query asks for it and the buffer does not
    /// hold it yet. A trait type names its factory with <see cref="TraitFactoryAttribute"/>.
    /// </summary>
    public abstract class TraitFactory
    {
        private static readonly LazyMap<Type, TraitFactory> Factories = new LazyMap<Type, TraitFactory>(CreateFactory);

        /// <summary>Gets the factory of a trait's type, or null.</summary>
        public static TraitFactory GetFactory(Trait trait)
        {
            return trait == null ? null : GetFactory(trait.GetType());
        }

        /// <summary>Gets the factory of a trait type, or null.</summary>
        public static TraitFactory GetFactory(Type traitType)
        {
            traitType.GuardParam(nameof(traitType)).NotNull();
            return Factories[traitType];
        }

        /// <summary>
        /// Creates the traits for the samples of <paramref name="scope"/>, leaving out the
        /// indices in <paramref name="invalidSamples"/> (which may be null).
        /// </summary>
        public abstract IEnumerable<Trait> Create<TData>(Buffer<TData> buffer, TraitScope scope, IList<int> invalidSamples);

        private static TraitFactory CreateFactory(Type traitType)
        {
            var attribute = traitType.GetTypeInfo().GetCustomAttribute<TraitFactoryAttribute>(false);
            return attribute == null ? null : (TraitFactory)Activator.CreateInstance(attribute.TraitFactoryType);
        }
    }
}
