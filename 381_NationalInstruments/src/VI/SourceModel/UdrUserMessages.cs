using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// MEF export; the ResourceDictionary metadata must equal the dictionary name used by the
    /// descriptors below for their texts to be found.
    /// </summary>
    [Export(typeof(IProvideCompilerErrorText))]
    [ExportMetadata("ResourceDictionary", UdrUserMessages.ResourceDictionaryName)]
    public class UdrUserMessageProvider : IProvideCompilerErrorText
    {
        /// <summary>
        /// Get a resource manager that provides description text for messages.
        /// If no resource manager is available, return null.
        /// </summary>
        public ResourceManager Descriptions => UdrUserMessageDescriptions.ResourceManager;

        /// <summary>
        /// Get a resource manager that provides titles for message attributes.
        /// If no resource manager is available, return null.
        /// </summary>
        public ResourceManager AttributeTitles => null;

        /// <summary>
        /// Transforms attribute values used as properties of the message into a string
        /// so that they can be used as parameters for the message text. If no transformation
        /// is available, return null.
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }

    internal static class UdrUserMessages
    {
        /// <summary>
        /// Every descriptor below is keyed in this dictionary, and the export metadata above uses
        /// the same name.
        /// </summary>
        public const string ResourceDictionaryName = "UDR";

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Each key string must match an entry in the description resources, or no text is found
        /// for that message.
        /// </summary>
        public static readonly MessageDescriptor NoCloseFunctionSpecified = CreateMessageDescriptor("NoCloseFunctionSpecified");
        public static readonly MessageDescriptor ActiveItemIsNotString = CreateMessageDescriptor("ActiveItemIsNotString");
        public static readonly MessageDescriptor CannotLoadLibrary = CreateMessageDescriptor("CannotLoadLibrary");
    }
}
