// Written new (no part declares it): the names of the warning the VI overload disambiguator puts on a DFIR node
// whose chosen overload fit as well as others, and by which the VI reflector finds it to hand the conflict to the model.
namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Names of the overload conflict warning: its message category and key, and the attribute that carries the
    /// conflicting overload instances.
    /// </summary>
    internal static class OverloadsHelpers
    {
        /// <summary>The resource dictionary (category) of the overload conflict warning.</summary>
        public const string ConflictDfirMessageCategory = "NationalInstruments.VI.Compiler.OverloadConflicts";

        /// <summary>The key of the overload conflict warning.</summary>
        public const string ConflictDfirMessageKey = "OverloadConflict";

        /// <summary>The name of the warning's attribute holding the conflicting overload instances.</summary>
        public const string ConflictInfoDfirMessageAttribute = "OverloadConflictInfo";
    }
}
