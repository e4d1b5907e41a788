using System;
using System.Text;
using System.Xml;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Extension methods for <see cref="IModel"/>.
	/// </summary>
	public static class IModelHelpers
	{
		/// <summary>
		/// Generates the serialized form of an element with the generator of the model.
		/// </summary>
		/// <param name="model">The model which creates the generator.</param>
		/// <param name="element">The element to generate.</param>
		/// <param name="propertyContext">Context dependent properties written with the element.</param>
		/// <param name="wireContext">Context passed to the generator on initialization.</param>
		/// <returns>The generated XML fragment.</returns>
		public static string GenerateElementToString(this IModel model, Element element, PropertyContext propertyContext, IModelGeneratorContext wireContext)
		{
			// The generator is checked before any writer is opened, so a model without one fails
			// with InvalidOperationException and leaves nothing to dispose.
			StringBuilder output = new StringBuilder();
			IModelGenerator generator = model.CreateGenerator();
			if (generator == null)
			{
				throw new InvalidOperationException("Generator for element cannot be null.");
			}
			// Fragment conformance lets the generator write several top-level elements, and no XML
			// declaration is written.
			XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
			using (XmlWriter writer = XmlWriter.Create(output, settings))
			{
				generator.Initialize(writer, wireContext);
				generator.Generate(element, propertyContext);
			}
			// Read the builder only after the using block, because disposing the writer flushes
			// what it buffered.
			return output.ToString();
		}
	}
}
