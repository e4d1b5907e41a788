using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Rules checked per target during syntax validation.
    /// </summary>
    public interface ISyntaxCheckRules
    {
        /// <summary>
        /// This value is not used anywhere, but it's still in the interface because other implementations of
        /// ISyntaxCheckRules currently use it.
        /// </summary>
        string TargetKind { get; }

        /// <summary>
        /// A method that tells if a given type is allowed on this target
        /// </summary>
        /// <param name="type">the type to validate</param>
        /// <returns>true if the type is valid on this target, false otherwise</returns>
        bool IsValidType(ValriTor type);

        /// <summary>
        /// A method that checks that the CLFN's library can be loaded
        /// </summary>
        /// <param name="methodCall">The method call whose library load should be checked</param>
        void CheckMethodCallLibraryLoadable(MethodCall methodCall);

        /// <summary>
        /// A method for additional rules specific to the target
        /// </summary>
        /// <param name="node">The node to check</param>
        void AdditionalCheck(Node node);
    }
}
