/*
 * Defines the external file type for conversion reports, whose XML root element is
 * ConversionReport in the platform framework namespace. The static factory is registered both as
 * the XML parser for that element and as the export definition for the model type string. It
 * creates an instance and initializes it from the create info.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExternalFileSupport.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    internal class ConversionReportFileType : ExternalFileType
    {
        // Refactoring exception:
        // This string is used in DefaultNCFLoader.Load(), we cannot use type.Name as
        // the type is initialized after the load.
        public const string ModelDefinitionTypeString = "NationalInstruments.ConversionReport.ConversionReport"; // No I18N
        public const string ElementName = "ConversionReport";

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/PlatformFramework"); }
        }

        /// <summary>
        /// Protected, so instances come only from the factory method below or from subclasses.
        /// </summary>
        protected ConversionReportFileType()
        {
        }

        #region Export Definition

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/PlatformFramework")]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static Element CreateConversionReport(IElementCreateInfo elementCreateInfo)
        {
            // The new instance is initialized from the create info before the parser receives it.
            var cre = new ConversionReportFileType();
            cre.Init(elementCreateInfo);
            return cre;
        }
        #endregion
    }
}
