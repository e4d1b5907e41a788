/*
 * Exports the message resources for the hardware alias checker under the
 * DaqHardwareAliasCheckerMessages dictionary. Descriptions are read from
 * LocalizedStrings.ResourceManager, and the two message descriptors point into that same
 * dictionary by key.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    using System.ComponentModel.Composition;
    using System.Resources;

    using NationalInstruments.CommonModel;
    using NationalInstruments.SourceModel;

    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    public class DaqHardwareAliasCheckerErrorMessage : IStringResourceProvider
    {
        /// <summary>
        /// This one constant is used in the export metadata and in every descriptor, so renaming it
        /// changes both at once.
        /// </summary>
        public const string ResourceDictionaryName = "DaqHardwareAliasCheckerMessages";

        /// <summary>
        /// The message key must exist in LocalizedStrings for the text to resolve.
        /// </summary>
        public static readonly MessageDescriptor InvalidAlias = CreateMessageDescriptor("InvalidHardwareAlias");
        public static readonly MessageDescriptor DuplicateAlias = CreateMessageDescriptor("DuplicateHardwareAlias");

        ResourceManager IStringResourceProvider.Descriptions => LocalizedStrings.ResourceManager;

        /// <summary>
        /// No attribute titles or value translator are supplied; the public AttributeTitles
        /// property returns null as well.
        /// </summary>
        ResourceManager IStringResourceProvider.AttributeTitles => null;

        System.Func<string, object, string> IStringResourceProvider.AttributeValuesTranslator => null;

        public ResourceManager AttributeTitles => null;

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
    }
}
