using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>
	/// Writes a loader definition: an empty "LoaderDefinition" element with its name and location.
	/// Written new: declared in no part; LoaderDefinition.CreateGenerator makes it. Shaped like
	/// DefaultTargetGenerator.
	/// </summary>
	public class LoaderDefinitionGenerator : XmlModelGenerator
	{
		/// <summary>The XML namespace of loader definitions.</summary>
		public const string LoaderDefinitionNamespace = "http://schemas.example/LoaderDefinition.xsd";

		/// <inheritdoc/>
		public override void Generate(Element model, PropertyContext propertyContext)
		{
			var definition = (LoaderDefinition)model;
			XmlWriter.WriteStartElement("LoaderDefinition", LoaderDefinitionNamespace);
			if (definition.Name != null)
			{
				XmlWriter.WriteAttributeString("Name", definition.Name.ToString());
			}
			if (!string.IsNullOrEmpty(definition.Location))
			{
				XmlWriter.WriteAttributeString("Location", definition.Location);
			}
			XmlWriter.WriteEndElement();
		}
	}
}
