/*
 * Supplies localized text for GPIB error messages through MEF. The class is exported as an
 * IStringResourceProvider tagged with a resource dictionary name, and each static
 * MessageDescriptor carries that same name plus a message key. A descriptor's text is found
 * through the Descriptions resource manager, so every key used here must exist in
 * LocalizedStrings. No attribute titles or value translator are provided.
 */
using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemManagement
{
    /// <summary>
    /// Export IStringResourceProvider for GPIB
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName) //must be unique among all IStringResourceProviders
    ]
    public class GpibErrorMessageProvider : IStringResourceProvider
    {
        /// <summary>
        /// Shared by the export metadata and every descriptor, so both always name the same
        /// dictionary; renaming it keeps them in step.
        /// </summary>
        private const string ResourceDictionaryName = "GpibErrorMessageProvider";
        public GpibErrorMessageProvider()
        {}

        public static readonly MessageDescriptor CounterfeitErrorMessage0 = CreateMessageDescriptor("GpibCompilerError_CounterfeitErrorMessage0");
        public static readonly MessageDescriptor CounterfeitErrorMessage1 = CreateMessageDescriptor("GpibCompilerError_CounterfeitErrorMessage1");
        public static readonly MessageDescriptor CounterfeitErrorMessage2 = CreateMessageDescriptor("GpibCompilerError_CounterfeitErrorMessage2");
        public static readonly MessageDescriptor EndOfLifeErrorMessage = CreateMessageDescriptor("GpibCompilerError_EndOfLifeErrorMessage");
                                                                             
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
        
        System.Resources.ResourceManager IStringResourceProvider.Descriptions
        {
            get { return Gpib.Resources.LocalizedStrings.ResourceManager; }
        }

        System.Resources.ResourceManager IStringResourceProvider.AttributeTitles
        {
            // Null means this provider contributes no attribute titles; AttributeValuesTranslator
            // below is null likewise.
            get { return null; }
        }

        System.Func<string, object, string> IStringResourceProvider.AttributeValuesTranslator
        {
            get { return null; }
        }
    }
}
