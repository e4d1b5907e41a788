using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides constants for MessageDescriptors used in FrontEndCompileUserMessage.
    /// </summary>
    public static class GeneralFrontEndCompileUserMessage
    {
        /// <summary>
        /// The key for FrontEndCompileUserMessage resources.
        /// </summary>
        public const string ResourceDictionaryName = "GeneralFrontEndCompileError";

        /// <summary>
        /// All descriptors share ResourceDictionaryName, so their keys must exist in the resources
        /// registered under that dictionary name.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary> General Front End Compile Error </summary>
        public static readonly MessageDescriptor FrontEndCompileException = CreateMessageDescriptor("FrontEndCompileException");

        /// <summary> TypeProp Failed To Check Types On Target </summary>
        public static readonly MessageDescriptor TypePropFailedToCheckTypesOnTarget = CreateMessageDescriptor("TypePropFailedToCheckTypesOnTarget");

        /// <summary> Unknown Front End Compile Error </summary>
        public static readonly MessageDescriptor UnknownError = CreateMessageDescriptor("UnknownError");

        /// <summary> UnknownSource </summary>
        public static readonly MessageDescriptor UnknownSource = CreateMessageDescriptor("UnknownSource");
    }

    /// <summary>
    /// Defines a collection of messages used when using <see cref="BaseMocTransformManager"/>.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", GeneralFrontEndCompileUserMessage.ResourceDictionaryName)]
    public sealed class GeneralFrontEndCompileUserMessages : IStringResourceProvider
    {
        ///<summary>
        /// Compile Exception Message
        ///</summary>
        public static readonly DfirMessage CompileException = new DfirMessage(MessageSeverity.BackEndError, BaseMocTransformManager.TopLevelAllMocCompilerErrorCategory,
                                                                              GeneralFrontEndCompileUserMessage.FrontEndCompileException);
        ///<summary>
        /// Message when source element is not known
        ///</summary>
        public static DfirMessage UnknownSourceMessage(string originalMessage)
        {
            // The front-end message is still created with BackEndError severity and the top-level
            // category; the original text fills the "Message" argument.
            return new DfirMessage(MessageSeverity.BackEndError, BaseMocTransformManager.TopLevelAllMocCompilerErrorCategory, GeneralFrontEndCompileUserMessage.UnknownSource, "Message", originalMessage);
        }

        /// <summary>
        /// Gets the resource manager that provides messages.
        /// </summary>
        public System.Resources.ResourceManager Descriptions => GeneralFrontEndCompileErrors.ResourceManager;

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
