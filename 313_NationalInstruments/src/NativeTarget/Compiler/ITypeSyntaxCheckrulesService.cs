using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System.Collections.Immutable;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Type rules looked up by target kind string.
    /// </summary>
    public interface ITypeSyntaxCheckRulesService
    {
        /// <summary>
        /// A method that tells if a given type is allowed on this target
        /// </summary>
        /// <param name="type">the type to validate</param>
        /// <param name="targetKind">The kind of target to check against</param>
        /// <returns>true if the type is valid on this target, false otherwise</returns>
        bool IsSupportedTypeOnTarget(ValriTor type, string targetKind);

        /// <summary>
        /// Used by the parent class to determine whether or not coercion is disallowed between two types.
        /// </summary>
        /// <param name="sourceType">The type that is to be coerced.</param>
        /// <param name="destinationType">The type to which a value may be coerced.</param>
        /// <param name="targetKind">The kind of target to check against.</param>
        /// <returns><c>True</c> if coercion is disallowed. False otherwise.</returns>
        bool ShouldDisallowTypeCoercion(ValriTor sourceType, ValriTor destinationType, string targetKind);
    }
}
