namespace NationalInstruments.Core
{
    /// <summary>The justifications of suppressions on GetHashCode overrides.</summary>
    public static class HashCodeOverrideHelper
    {
        /// <summary>The override keeps the base class's hash, computed from the same data its Equals compares.</summary>
        public const string RembrandtBaseHashJustification = "The base hash is computed from the data that Equals compares.";
    }
}
