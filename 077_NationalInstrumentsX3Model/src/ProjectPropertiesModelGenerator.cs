/*
 * Writes a ProjectPropertiesModel as one DaisyChainMode element whose On attribute holds the flag,
 * in the namespace ProjectPropertiesModelParser is registered for.
 */
using System.ComponentModel.Composition;
using System.Xml;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.X3.Model
{
    public class ProjectPropertiesModelGenerator : XmlModelGenerator
    {
        public const string SchemaUri = "http://www.ni.com/X3ProjectPropertiesModel.xsd";

        public override void Generate(Element model, PropertyContext propertyContext)
        {
            if (model is ProjectPropertiesModel)
            {
                var ppm = (ProjectPropertiesModel)model;

                XmlWriter.WriteStartElement("DaisyChainMode", SchemaUri);
                // bool.ToString writes "True" or "False", which bool.TryParse in the parser
                // accepts.
                XmlWriter.WriteAttributeString("On", ppm.DaisyChainMode.ToString());
                XmlWriter.WriteEndElement();
            }

            // Flushing happens even when the model is of another type and nothing was written.
            XmlWriter.Flush();
        }
    }
}
