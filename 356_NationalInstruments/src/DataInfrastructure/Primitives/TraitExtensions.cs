namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>Queries on traits used as decompose and compose options.</summary>
    public static class TraitExtensions
    {
        /// <summary>Tells whether the option is <paramref name="target"/> or a <see cref="TraitGroup"/> holding it.</summary>
        public static bool Contains(this Trait trait, Trait target)
        {
            return TraitGroup.Contains(trait, target);
        }
    }
}
