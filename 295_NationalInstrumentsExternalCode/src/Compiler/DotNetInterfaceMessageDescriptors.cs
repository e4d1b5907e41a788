using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Message Descriptors for the External Code .NET Library.
    /// </summary>
    public static class DotNetInterfaceMessageDescriptors
    {
        /// <summary>
        /// The name of the .NET interface dictionary.
        /// </summary>
        public const string ResourceDictionaryName = "DotNetInterface";

        #region Methods

        /// <summary>
        /// Every descriptor is placed in the "DotNetInterface" dictionary. The reflectors'
        /// description tables are keyed by the same name to find its text.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
        #endregion

        /// <summary>
        /// Message descriptor indicating that the assembly is not loadable.
        /// </summary>
        public static readonly MessageDescriptor SpecifiedAssemblyNotLoadable = CreateMessageDescriptor("SpecifiedAssemblyNotLoadable");

        /// <summary>
        /// Message descriptor indicating a referenced assembly used by the selected assembly is missing.
        /// </summary>
        public static readonly MessageDescriptor ReferencedAssemblyMissing = CreateMessageDescriptor("ReferencedAssemblyMissing");

        /// <summary>
        /// Message descriptor indicating the method signature used does not match the one selected by the user earlier.
        /// </summary>
        public static readonly MessageDescriptor DocumentHasStaleMethodSignature = CreateMessageDescriptor("DocumentHasStaleMethodSignature");

        /// <summary>
        /// Message descriptor indicating at least one dependency for the document refers to a remote location.
        /// </summary>
        public static readonly MessageDescriptor DocumentHasBlockedAssemblyError = CreateMessageDescriptor("DocumentHasBlockedAssemblyError");

        /// <summary>
        /// Message descriptor indicating at least one dependency for the document refers to an invalid .NET assembly.
        /// </summary>
        public static readonly MessageDescriptor DocumentHasInvalidAssemblyError = CreateMessageDescriptor("DocumentHasInvalidAssemblyError");
    }
}
