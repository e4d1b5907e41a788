using System.Collections.Generic;
using System.Xml;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Generates the XML of a model.
    /// </summary>
    public abstract class XmlModelGenerator
    {
        /// <summary>
        /// Gets the context the model is generated in.
        /// </summary>
        public virtual IModelGeneratorContext ModelGeneratorContext => null;

        /// <summary>
        /// Gets the writer of the element being generated (a serializer that writes a nested element itself writes it
        /// here), or null when the generator writes no XML.
        /// </summary>
        public virtual XmlWriter XmlWriter => null;

        /// <summary>Gets why the model is written (a save by default).</summary>
        public virtual GenerationReason GenerationReason => GenerationReason.Save;

        /// <summary>
        /// Generates a model.
        /// </summary>
        public abstract IEnumerable<object> Generate(Element model, PropertyContext propertyContext);

        /// <summary>
        /// Generates an element and its components.
        /// </summary>
        protected virtual void GenerateDynamicElementAndChildComponents(Element element, PropertyContext propertyContext)
        {
        }
    }
}
