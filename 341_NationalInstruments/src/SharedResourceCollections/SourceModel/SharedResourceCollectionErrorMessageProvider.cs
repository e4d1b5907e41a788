using NationalInstruments.CommonModel;
using System;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Provides the resources for shared resource collection.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", SharedResourceCollectionErrorMessage.ResourceDictionaryName)]
    internal sealed class SharedResourceCollectionErrorMessageProvider : IStringResourceProvider
    {
        /// <inheritDoc/>
        public ResourceManager Descriptions => SharedResourceCollectionErrors.ResourceManager;

        /// <inheritDoc/>
        public ResourceManager AttributeTitles => SharedResourceCollectionErrors.ResourceManager;

        /// <inheritDoc/>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
