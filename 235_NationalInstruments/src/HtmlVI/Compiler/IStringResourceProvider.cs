using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System;
using System.Resources;
using NationalInstruments.LabVIEW.HtmlVI.Resources;

namespace NationalInstruments.HtmlVI.Compiler
{
    /// <summary>
    /// The error messages for HtmlVI.
    /// </summary>
    public static class HtmlVIErrorMessages
    {
        /// <summary>
        /// The name of the resource dictionary for HtmlVI error messages.
        /// </summary>
        public const string ResourceDictionaryName = "HtmlVIErrors";

        // Error Messages             
        /// <summary>
        /// Indicates a control on the html panel is unsupported via the code in html panel.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedControlType = CreateMessageDescriptor("UnsupportedControlType");

        /// <summary>
        /// Every descriptor points at the HtmlVIErrors dictionary, so its text comes from the
        /// provider exported with that ResourceDictionary metadata. The messageKey must match a
        /// resource name in HtmlVICategoryDescriptions.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
    }

    /// <summary>
    /// A provider for localized HTMIVI error message strings.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", HtmlVIErrorMessages.ResourceDictionaryName)]
    public sealed class HtmlVIErrorMessageProvider : IStringResourceProvider
    {
        /// <inheritdoc/>
        public ResourceManager Descriptions => HtmlVICategoryDescriptions.ResourceManager;

        /// <inheritdoc/>
        public ResourceManager AttributeTitles { get; } = null;

        /// <inheritdoc/>
        public Func<string, object, string> AttributeValuesTranslator { get; } = null;
    }
}
