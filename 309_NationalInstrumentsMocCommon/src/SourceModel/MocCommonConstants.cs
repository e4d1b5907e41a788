using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): the target keywords that the system models of other parts (023's desktop
    // system and its host target) give their target envoys, and the default compiled target's keyword parts.

    /// <summary>
    /// Binding keywords of the targets that code of the common model of computation compiles for.
    /// </summary>
    public static class MocCommonConstants
    {
        /// <summary>The namespace of the common model of computation's keywords.</summary>
        public const string MocCommonNamespace = DefaultCompiledTargetConstants.DefaultCompiledTargetKeywordNamespaceName;

        /// <summary>The local name of the keyword of the target that code compiles for by default.</summary>
        public const string DefaultCompiledTarget = DefaultCompiledTargetConstants.DefaultCompiledTargetKeywordLocalName;

        /// <summary>The name of the keyword (in no namespace) of a native target that runs in the editor's process.</summary>
        public const string InProcessNativeDesktopTarget = "InProcessNativeDesktopTarget";

        /// <summary>The keyword of any target.</summary>
        public static readonly BindingKeyword AnyTarget = new BindingKeyword("AnyTarget");

        /// <summary>The keyword of a native target (the keyword the palettes of native targets bind to).</summary>
        public static readonly BindingKeyword NativeTarget = new BindingKeyword(PaletteConstants.NativeTargetKeyword);
    }
}
