/*
 * Registers a string resource provider for VISA alias messages through MEF, with export metadata
 * keyed by ResourceDictionaryName. It also defines two message descriptors that pair that
 * dictionary name with a resource key. Descriptions come from the VISA system design localized
 * string resources. Attribute titles and the value translator return null.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    public class VisaErrorDetectorMessage : IStringResourceProvider
    {
        /// <summary>
        /// Both the export metadata and CreateMessageDescriptor read this value, so the descriptors
        /// and the registered provider share one dictionary name.
        /// </summary>
        public const string ResourceDictionaryName = "VisaErrorDetectorMessage";
        public static readonly MessageDescriptor InvalidAlias = CreateMessageDescriptor("VisaAliasRequirements");
        public static readonly MessageDescriptor DuplicateAlias = CreateMessageDescriptor("VisaAliasDuplicate");

        ResourceManager IStringResourceProvider.Descriptions
        {
            get { return NationalInstruments.Visa.SystemDesign.Resources.LocalizedStrings.ResourceManager; }
        }

        ResourceManager IStringResourceProvider.AttributeTitles
        {
            get { return null; }
        }

        Func<string, object, string> IStringResourceProvider.AttributeValuesTranslator
        {
            get { return null; }
        }

        /// <summary>
        /// This public property is separate from the explicit interface implementation above, and
        /// it also returns null.
        /// </summary>
        public ResourceManager AttributeTitles
        {
            get { return null; }
        }
        static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
    }
}
