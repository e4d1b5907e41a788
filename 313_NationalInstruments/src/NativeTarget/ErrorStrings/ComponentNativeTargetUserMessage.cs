using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.ErrorStrings
{
    /// <summary>
    /// The native target's component messages: each keyed into the <see cref="ComponentNativeTargetErrors"/> string
    /// table under its own name.
    /// </summary>
    internal static class ComponentNativeTargetUserMessage
    {
        private const string ResourceDictionaryName = "NationalInstruments.NativeTarget.ErrorStrings.ComponentNativeTargetErrors";

        /// <summary>A path among the application's additional binary loading locations is not valid.</summary>
        public static readonly MessageDescriptor InvalidPathForAdditionalBinaryLocation =
            new MessageDescriptor(ResourceDictionaryName, nameof(InvalidPathForAdditionalBinaryLocation));
    }
}
