/*
 * Exports the error description and attribute title resource tables as a string resource provider,
 * turning attribute values into text with ToString and a null value into an empty string.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.CCode.Resources;

namespace NationalInstruments.Restricted.CCode.Build
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", "NationalInstruments.Restricted.CCode.Build.Dfir")]
    public class ErrorTextProvider : IStringResourceProvider
    {
        public Func<string, object, string> AttributeValuesTranslator
        {
            get
            {
                return (attr, val) => val == null ? string.Empty : val.ToString();
            }
        }
        public ResourceManager Descriptions { get; } = new ResourceManager(typeof(ErrorDescriptions));
        public ResourceManager AttributeTitles { get; } = new ResourceManager(typeof(ErrorAttributeTitles));
    }
}
