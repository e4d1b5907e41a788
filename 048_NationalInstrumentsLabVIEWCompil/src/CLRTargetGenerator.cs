using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Model generator for CLR procedural target.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    public class CLRTargetGenerator : XmlModelGenerator, IModelGenerator
    {
        #region Overrides

        /// <summary>
        /// Generates a target model xml file from a model.
        /// </summary>        
        public override void Generate(Element model, PropertyContext propertyContext)
        {
            // Write the root element
            XmlWriter.WriteStartElement("InProcessCLRTarget", "http://www.ni.com/InProcessCLRTarget.xsd");
            // The root is closed at once because no content from the model is written. Its
            // namespace must match the ParserNamespace metadata on CLRTargetParser so saved files
            // are read back.
            XmlWriter.WriteEndElement();
        }
        #endregion
    }
}
