using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.SourceModel.Aggregation
{
	/// <summary>
	/// Class for writing default target information
	/// </summary>
	public class DefaultTargetGenerator : XmlModelGenerator
	{
		/// <summary>
		/// Writes source model to file
		/// </summary>
		/// <param name="model">The <see cref="Element"/> to serialize</param>
		/// <param name="propertyContext"><see cref="PropertyContext"/> to serialize model with</param>
		public override void Generate(Element model, PropertyContext propertyContext)
		{
			// Only an empty element is written; the model and context are ignored, so every
			// default target saves the same way.
			XmlWriter.WriteStartElement("DefaultTarget", "http://schemas.example/DefaultTarget.xsd");
			XmlWriter.WriteEndElement();
		}
	}
}
