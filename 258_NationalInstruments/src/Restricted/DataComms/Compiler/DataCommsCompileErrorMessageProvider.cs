/*
 * Exposes the DataComms compile error resources through MEF as an IStringResourceProvider. Its
 * ResourceDictionary metadata is the same string as DataCommsErrorMessage.ResourceDictionaryName.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "NationalInstruments.Restricted.DataComms.Compiler.DataCommsErrors")]
    public sealed class DataCommsCompileErrorMessageProvider : IStringResourceProvider
    {
        public System.Resources.ResourceManager Descriptions
        {
            get { return DataCommsErrorCategoryDescriptions.ResourceManager; }
        }

        public System.Resources.ResourceManager AttributeTitles
        {
            get { return DataCommsErrorCategoryAttributeTitles.ResourceManager; }
        }

        /// <summary>
        /// Returns null, so this provider offers no function for translating attribute values.
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator
        {
            get { return null; }
        }
    }
}
