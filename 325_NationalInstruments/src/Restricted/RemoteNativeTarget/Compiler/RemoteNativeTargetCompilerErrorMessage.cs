/*
 * Holds message descriptors for compile errors on remote native targets, each naming a key inside
 * the RemoteNativeTargetErrors resource dictionary.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal static class RemoteNativeTargetCompilerErrorMessage
    {
        /// <summary>
        /// Name of ErrorMessage Resource Dictionary
        /// </summary>
        public const string ResourceDictionaryName = "RemoteNativeTargetErrors";

        /// <summary>
        /// The message key is the field's own name, so renaming the field changes the resource key
        /// it looks up.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedFeatureSimulation = CreateMessageDescriptor(nameof(UnsupportedFeatureSimulation));

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
    }
}
