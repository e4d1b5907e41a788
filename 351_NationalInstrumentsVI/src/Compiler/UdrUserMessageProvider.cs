using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.UserDefinedRefnums.CommonModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Provides IStringResourceProvider implementation for the UdrUserMessage.
    /// </summary>
    [ExportMetadata("ResourceDictionary", UdrUserMessages.ResourceDictionaryName)]
    [Export(typeof(IStringResourceProvider))]
    internal class UdrUserMessageProvider : IStringResourceProvider
    {
        /// <inheritdoc />
        public ResourceManager Descriptions => UserDefinedRefnums.Resources.UdrUserMessageDescriptions.ResourceManager;

        /// <inheritdoc />
        public ResourceManager AttributeTitles => null;

        /// <inheritdoc />
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
