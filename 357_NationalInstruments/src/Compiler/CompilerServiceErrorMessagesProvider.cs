using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.ErrorStrings;
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Manages resources for compiler services.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "NationalInstruments.Compiler.CompilerService")]
    public sealed class CompilerServiceErrorMessagesProvider : IStringResourceProvider
    {
        /// <inheritdoc />
        public ResourceManager Descriptions => CompilerServiceDescriptions.ResourceManager;

        /// <inheritdoc />
        public ResourceManager AttributeTitles => null;

        /// <inheritdoc />
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
