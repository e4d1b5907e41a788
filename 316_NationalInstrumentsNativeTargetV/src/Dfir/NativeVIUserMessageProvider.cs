using NationalInstruments.CommonModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Design;
using Resx = NationalInstruments.NativeTarget.VI.Dfir;
using System.ComponentModel.Composition;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Provides string resources with different string per locale.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", NativeVIUserMessages.ResourceDictionaryName)]
    public class NativeVIUserMessageProvider : IStringResourceProvider
    {
        /// <inheritdoc />
        public System.Resources.ResourceManager Descriptions => Resx.NativeVIUserMessageDescriptions.ResourceManager;

        /// <inheritdoc />
        public System.Resources.ResourceManager AttributeTitles => null;

        /// <inheritdoc />
        public System.Func<string, object, string> AttributeValuesTranslator => null;
    }
}
