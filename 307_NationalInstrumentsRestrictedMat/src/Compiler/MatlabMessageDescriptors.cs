using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using System;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>Message descriptor store for Matlab messages</summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    public class MatlabMessageDescriptors : IStringResourceProvider
    {
        /// <summary>The name of default message descriptor resource dictionary</summary>
        public const string ResourceDictionaryName = "MatlabMessages";
        
        /// <summary>Creates a message with the specified resource key</summary>
        /// <param name="messageKey">The resource key for the message</param>
        /// <returns>A message with data from this message descriptor</returns>
        private static MessageDescriptor CreateMessage(string messageKey) =>
            new MessageDescriptor(ResourceDictionaryName, messageKey);

        /// <summary>The invalid file path message</summary>
        public static readonly MessageDescriptor InvalidMatlabFilePath = CreateMessage(nameof(InvalidMatlabFilePath));

        /// <summary>The unsupported type message</summary>
        public static readonly MessageDescriptor UnsupportedType = CreateMessage(nameof(UnsupportedType));

        /// <summary>The invalid function name message</summary>
        public static readonly MessageDescriptor InvalidFunctionOrScriptName = CreateMessage(nameof(InvalidFunctionOrScriptName));

        /// <summary>The invalid parameter name message</summary>
        public static readonly MessageDescriptor InvalidParameterName = CreateMessage(nameof(InvalidParameterName));

        /// <summary>The invalid field name message</summary>
        public static readonly MessageDescriptor InvalidFieldName = CreateMessage(nameof(InvalidFieldName));

        /// <summary>The resource dictionary for those messages</summary>
        public ResourceManager Descriptions => MatlabErrorDescriptions.ResourceManager;

        /// <summary>The attribute translations. Not used in this node.</summary>
        public ResourceManager AttributeTitles => null;

        /// <summary>The function to translate attribute values</summary>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
