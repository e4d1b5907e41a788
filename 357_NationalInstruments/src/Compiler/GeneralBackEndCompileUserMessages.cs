using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides constants for MessageDescriptors used in BackEndCompileUserMessage.
    /// </summary>
    public static class GeneralBackEndCompileUserMessage
    {
        /// <summary>
        /// The key for BackEndCompileUserMessage resources.
        /// </summary>
        public const string ResourceDictionaryName = "GeneralBackEndCompileError";

        /// <summary>
        /// All descriptors share ResourceDictionaryName, so their keys must exist in the resources
        /// registered under that dictionary name.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary> General Back End Compile Error </summary>
        public static readonly MessageDescriptor BackEndCompileException = CreateMessageDescriptor("BackEndCompileException");

        /// <summary> Target Dfir is Stale </summary>
        public static readonly MessageDescriptor TargetDfirIsStale = CreateMessageDescriptor("TargetDfirIsStale");

        /// <summary> Unknown Back End Compile Error </summary>
        public static readonly MessageDescriptor UnknownError = CreateMessageDescriptor("UnknownError");

        /// <summary> UnknownSource </summary>
        public static readonly MessageDescriptor UnknownSource = CreateMessageDescriptor("UnknownSource");

		/// <summary> Out of memory </summary>
		public static readonly MessageDescriptor OutOfMemory = CreateMessageDescriptor("OutOfMemory");

	}

    /// <summary>
    /// Defines a collection of messages used when using <see cref="BaseMocTransformManager"/>.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", GeneralBackEndCompileUserMessage.ResourceDictionaryName)]
    public sealed class GeneralBackEndCompileUserMessages : IStringResourceProvider
    {
        ///<summary>
        /// Compile Exception Message
        ///</summary>
        public static readonly DfirMessage CompileException = new DfirMessage(MessageSeverity.BackEndError, BaseMocTransformManager.TopLevelAllMocCompilerErrorCategory,
                                                                              GeneralBackEndCompileUserMessage.BackEndCompileException);

        ///<summary>
        /// Message when source element is not known (for example, when clearing breakpoint in back end, we don't want to provide bogus link to previous element)
        ///</summary>
        public static DfirMessage UnknownSourceMessage(string originalMessage)
        {
            // The original text is passed as the "Message" argument of the UnknownSource resource
            // string.
            return new DfirMessage(MessageSeverity.BackEndError, BaseMocTransformManager.TopLevelAllMocCompilerErrorCategory, GeneralBackEndCompileUserMessage.UnknownSource, "Message", originalMessage);
        }

		/// <summary>
		/// Converted from Source compile exceptions with Out Of Memory exceptions.
		/// </summary>
		public static readonly DfirMessage OutOfMemory =
            new DfirMessage(MessageSeverity.BackEndError, BaseMocTransformManager.TopLevelAllMocCompilerErrorCategory,
                GeneralBackEndCompileUserMessage.OutOfMemory);

        /// <summary>
        /// Gets the resource manager that provides messages.
        /// </summary>
        public System.Resources.ResourceManager Descriptions => GeneralBackEndCompilerErrors.ResourceManager;

        /// <summary>
        /// Gets the resource manager that provides attributes.
        /// </summary>
        public System.Resources.ResourceManager AttributeTitles => null;

        /// <summary>
        /// Gets the translator function that translates values of certain attributes.
        /// </summary>
        public System.Func<string, object, string> AttributeValuesTranslator => null;
    }
}
