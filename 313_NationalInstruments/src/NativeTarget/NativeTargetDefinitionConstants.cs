using System.Runtime.CompilerServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// These two names together identify the target definition type; the namespace part is kept as
    /// an empty constant.
    /// </summary>
    internal static class NativeTargetDefinitionConstants
    {
        /// <summary>
        /// The local type name for the target.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "InProcessNativeDesktopTarget";

        /// <summary>
        /// The namespace name for the target.
        /// </summary>
        public const string ModelDefinitionTypeNamespaceName = "";
    }
}
