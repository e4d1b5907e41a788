/*
 * Defines real-time target error descriptors that all use one resource dictionary name. It also
 * exports a string resource provider tagged with that same name, so a lookup by the dictionary
 * name reaches this provider's two resource managers. If the constant and the export metadata stop
 * matching, descriptors created here no longer find their text.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.RealTime.Dfir
{
    /// <summary>
    /// Defines the list of Error messages
    /// </summary>
    public static class RealTimeTargetErrorMessage
    {
        /// <summary>
        /// This property is referenced in IStringResourceProvider.ResourceDictionary
        /// </summary>
        public const string ResourceDictionaryName = "RealTimeTargetErrors";

        /// <summary>
        /// Pairs the shared dictionary name with a key. Each field passes its own name through
        /// nameof, so renaming a descriptor field also changes the resource key it looks up.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Fifo data type not supported
        /// </summary>
        public static readonly MessageDescriptor RTFifoUnsupportedDataType = CreateMessageDescriptor(nameof(RTFifoUnsupportedDataType).NotLocalized());
    }

    /// <summary>
    /// Define Error message for RT Target
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", RealTimeTargetErrorMessage.ResourceDictionaryName)]
    public sealed class RealTimeTargetCompilerErrorMessageProvider : IStringResourceProvider
    {
        /// <inheritdoc />
        public ResourceManager Descriptions
        {
            get
            {
                // Descriptions come from the generated RealTimeTargetCategoryDescriptions resource
                // class, and attribute titles come from a separate generated class.
                return Resources.RealTimeTargetCategoryDescriptions.ResourceManager;
            }
        }

        /// <inheritdoc />
        public ResourceManager AttributeTitles
        {
            get
            {
                return Resources.RealTimeTargetCategoryAttributeTitles.ResourceManager;
            }
        }

        /// <inheritdoc />
        public System.Func<string, object, string> AttributeValuesTranslator
        {
            get
            {
                // No value translator is supplied; this getter always returns null.
                return null;
            }
        }
    }
}
