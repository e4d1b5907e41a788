/*
 * Exported through MEF as the string resource provider for the text node message dictionary. It
 * pairs the error description and attribute title resource managers with a translator that renders
 * each value with ToString, or empty for null, ignoring the attribute name.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.Restricted.TextCode.Editor.Dfir
{
    [Export(typeof(CommonModel.IStringResourceProvider))]
    [ExportMetadata(@"ResourceDictionary", Internal.TextNodeMessageId.ResourceDictionaryName)]
    public class ErrorMessageProvider : CommonModel.IStringResourceProvider
    {
        private string TranslateToString(string attribute, object value)
        {
            return value?.ToString() ?? string.Empty;
        }

        public Func<string, object, string> AttributeValuesTranslator => TranslateToString;
        public ResourceManager Descriptions { get; } = new ResourceManager(typeof(NationalInstruments.TextCode.Resources.ErrorDescriptions));
        public ResourceManager AttributeTitles { get; } = new ResourceManager(typeof(NationalInstruments.TextCode.Resources.ErrorAttributeTitles));
    }
}
