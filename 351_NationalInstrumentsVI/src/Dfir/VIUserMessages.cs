using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>String resources and string resource lookup functionality.</summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", VIUserMessage.ResourceDictionaryName)]
    public class VIUserMessages : IStringResourceProvider
    {
        /// <summary>The property for accessing dynamic resource descriptions.</summary>
        public ResourceManager Descriptions => VIUserMessageDescriptions.ResourceManager;

        /// <summary>The property for accessing attributes titles defined by the ResourceDictionary.</summary>
        public ResourceManager AttributeTitles => DfirMessageAttributeKeys.ResourceManager;

        /// <summary>
        /// Returns the localized message attribute values
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
