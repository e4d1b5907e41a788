using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// String resource provider for UDR diagnostics.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", UdrUserMessages.ResourceDictionaryName)]
    public class UdrUserMessageProvider : IStringResourceProvider
    {
        /// <see cref="IStringResourceProvider.Descriptions"/>
        public ResourceManager Descriptions => UdrUserMessageDescriptions.ResourceManager;

        /// <see cref="IStringResourceProvider.AttributeTitles"/>
        public ResourceManager AttributeTitles => null;

        /// <see cref="IStringResourceProvider.AttributeValuesTranslator"/>
        public System.Func<string, object, string> AttributeValuesTranslator => null;
    }
}
