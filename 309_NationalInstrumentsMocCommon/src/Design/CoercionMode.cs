namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Specifies the types of coercion that can be used when creating a literal for a Create Constants command.
    /// </summary>
    public enum CoercionMode
    {
        /// <summary>
        /// No coercion should occur when creating a literal.
        /// </summary>
        DoNotCoerce,

        /// <summary>
        /// An attempt should be made to coerce the inspect value to any literal.  If no literal of the inspect type exists try and coerce to the first literal possible.
        /// </summary>
        CoerceToAny,

        /// <summary>
        /// An attempt should be made to coerce the inspect value to an exact literal in the list.  If the exact type does not exist it does not coerce one.
        /// </summary>
        CoerceToExact,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        RepresentableOnly = 3,
        TypeBasedOnText = 4,
    }

    /// <summary>
    /// Specifies the set of constants that should be created.
    ///</summary>
    internal enum CreateConstantsType
    {
        /// <summary>
        /// Create all required constants. Constants of this type are mutually exclusive.
        /// </summary>
        Required = 2,

        /// <summary>
        /// Create all recommended constants. Constants of this type are mutually exclusive.
        /// </summary>
        Recommended = 1,

        /// <summary>
        /// Create all constants of any type.
        /// </summary>
        All = 0
    }
}
