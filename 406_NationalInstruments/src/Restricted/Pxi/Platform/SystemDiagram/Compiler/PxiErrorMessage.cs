/*
 * Supplies the PXI compiler's error messages. The class is exported as a string resource provider
 * tagged with its resource dictionary name, and each MessageDescriptor it creates pairs that same
 * name with a message key, so reporters look up descriptions through
 * PxiCompilerErrors.ResourceManager. It provides no attribute titles and no value translator.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.Platform.SystemDiagram.Compiler.Resources;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Compiler
{
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", ResourceDictionaryName)]
    internal class PxiErrorMessage : IStringResourceProvider
    {
        /// <summary>
        /// Using nameof ties the export metadata and every descriptor to the same dictionary name
        /// as the resources class.
        /// </summary>
        private const string ResourceDictionaryName = nameof(PxiCompilerErrors);

        public static readonly MessageDescriptor PxiEthernetUnsupportedInRealTimeError = CreateMessageDescriptor("PxiEnetUnsupportedInRealTimeError");

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        ResourceManager IStringResourceProvider.Descriptions => PxiCompilerErrors.ResourceManager;
        ResourceManager IStringResourceProvider.AttributeTitles => null;
        Func<string, object, string> IStringResourceProvider.AttributeValuesTranslator => null;
    }
}
