/*
 * Serializes a ProjectOriginModel to XML as a single ProjectOrigin element whose Path attribute
 * carries the stored origin string, in the namespace that ProjectOriginParser is registered to
 * read back.
 */
using System.ComponentModel.Composition;
using System.Xml;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.X3.Model.ProjectOrigin
{
    public class ProjectOriginGenerator : XmlModelGenerator
    {
        public const string SchemaUri = "http://www.ni.com/X3ProjectOrigin.xsd";
    
        public override void Generate(Element model, PropertyContext propertyContext)
        {
            if(model is ProjectOriginModel)
            {
				ProjectOriginModel origin = (ProjectOriginModel)model;
                // A null Origin writes no element at all, so the saved output then has nothing for
                // the parser to turn back into a model.
                if (origin.Origin != null)
                {
                    XmlWriter.WriteStartElement("ProjectOrigin", SchemaUri);
                    XmlWriter.WriteAttributeString("Path", origin.Origin);
                    XmlWriter.WriteEndElement();
                }
            }
        // The writer is flushed whatever model is passed, including models of other types that
        // produced no output.
        XmlWriter.Flush();
        }
    }
}
