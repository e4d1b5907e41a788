using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.NativeTarget.Compiler.Resources;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// A provider for user category lists and user messages
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "NativeTargetErrors")]
    public sealed class NativeTargetUserMessageProvider : IStringResourceProvider
    {
        /// <inheritdoc/>
        public ResourceManager Descriptions => NativeTargetCategoryDescriptions.ResourceManager;

        /// <inheritdoc/>
        public ResourceManager AttributeTitles => NativeTargetCategoryAttributeTitles.ResourceManager;

        /// <inheritdoc/>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
