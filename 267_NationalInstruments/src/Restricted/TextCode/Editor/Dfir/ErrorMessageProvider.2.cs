/*
 * Exported through MEF as a string resource provider for one named resource dictionary, it
 * supplies resource managers for error descriptions and attribute titles plus a translator that
 * turns attribute values into display text.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.TextCode.Resources;

namespace NationalInstruments.Restricted.TextCode.Editor.Dfir
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "NationalInstruments.TextCode.Dfir.TextCodePluginNode")]
    public class ErrorMessageProvider : IStringResourceProvider
    {
        public ResourceManager Descriptions { get; } = new ResourceManager(typeof(ErrorDescriptions));
        public ResourceManager AttributeTitles { get; } = new ResourceManager(typeof(ErrorAttributeTitles));

        /// <summary>
        /// The attribute name is ignored: a null value becomes an empty string and any other value
        /// becomes its ToString result.
        /// </summary>
        string TranslateToString(string attribute, object value)
        {
            if (value != null)
            {
                return value.ToString();
            }
            return string.Empty;
        }

        public Func<string, object, string> AttributeValuesTranslator => TranslateToString;
    }
}
