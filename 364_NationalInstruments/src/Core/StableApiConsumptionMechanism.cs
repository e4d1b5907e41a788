namespace NationalInstruments.Core
{
    /// <summary>
    /// How the consumers named by a <see cref="StableApiAttribute"/> use the API.
    /// </summary>
    public enum StableApiConsumptionMechanism
    {
        /// <summary>Not named.</summary>
        Unspecified = 0,

        /// <summary>By making or holding instances of the class.</summary>
        ClassInstance,

        /// <summary>By deriving from the class.</summary>
        Inheritance
    }
}
