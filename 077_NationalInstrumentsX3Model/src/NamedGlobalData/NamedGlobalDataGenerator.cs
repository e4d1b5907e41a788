using System;
using System.Globalization;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    /// <summary>
    /// A ModelGenerator implementation that can be used to generate an xml file of a
    /// NamedGlobalDataModel.
    /// </summary>
    public class NamedGlobalDataGenerator : XmlModelGenerator
    {
        /// <summary>
        /// Generates an XML representation of the specified model.
        /// </summary>
        /// <param name="model">The root model from which to generate XML.</param>
        /// <param name="propertyContext">The PropertyContext to use.</param>
        public override void Generate(Element model, PropertyContext propertyContext)
        {
            // Any other model type writes nothing, but the writer is still flushed.
            if (model is NamedGlobalDataModel)
            {
                VisitNamedGlobalDataModel((NamedGlobalDataModel)model);
            }

            XmlWriter.Flush();
        }

        /// <summary>
        /// Gets the schema URI.
        /// </summary>
        /// <value>The schema URI.</value>
        public const string SchemaUri = "http://www.vendor.example/X3NamedGlobalData.xsd";

        /// <summary>
        /// Visits the NamedGlobalDataModel.
        /// </summary>
        /// <param name="dataModel">The NamedGlobalDataModel.</param>
        public void VisitNamedGlobalDataModel(NamedGlobalDataModel dataModel)
        {
            // The root element is in the schema namespace; the Datum children written below are
            // passed no namespace.
            XmlWriter.WriteStartElement("NamedGlobalData", SchemaUri);

            foreach (var datum in dataModel.Data)
            {
                XmlWriter.WriteStartElement("Datum");

                XmlWriter.WriteAttributeString("Name", datum.Name);
                // Kind and type are written with ToString, so they appear as enum member names.
                XmlWriter.WriteAttributeString("Kind", datum.DatumKind.ToString());
                XmlWriter.WriteAttributeString("Type", datum.DatumType.ToString());

                // A null value leaves the attribute out, which lets a reader tell null apart from
                // an empty string.
                if (datum.Value != null)
                {
                    XmlWriter.WriteAttributeString("Value", datum.Value);
                }

                // Written only when true, so a missing attribute means the datum is deletable.
                if (datum.Undeletable)
                {
                    // Uses the invariant culture so the text is always "True".
                    XmlWriter.WriteAttributeString("Undeletable", true.ToString(CultureInfo.InvariantCulture));
                }

                XmlWriter.WriteEndElement(); // Datum       
            }

            // This closes the NamedGlobalData root element.
            XmlWriter.WriteEndElement(); // Datum collection
        }
    }
}
