using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new (no part declares it; 206's MEF cache exports it): tells which model type the parser factory
    /// registered for an element name builds, so that mutations can pick the elements of a model type in a file's XML
    /// (362's, 309's and 371's mutations, through <see cref="MutationHelpers.ElementsOfType"/>).
    /// </summary>
    [Export(typeof(ParsedElementFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ParsedElementFactory
    {
        private readonly HostElementTypes _elementTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParsedElementFactory"/> class.
        /// </summary>
        /// <param name="host">The composition host whose parser factories are asked.</param>
        [ImportingConstructor]
        public ParsedElementFactory(ICompositionHost host)
        {
            _elementTypes = new HostElementTypes(host);
        }

        /// <summary>
        /// Gets the parser factory method that creates elements of the given name (309's overloads create nodes by it).
        /// </summary>
        /// <param name="elementName">The element name.</param>
        /// <returns>The factory method, or null when no parser factory is registered for the name.</returns>
        public Func<IElementCreateInfo, Element> GetFactoryMethod(XName elementName)
        {
            return _elementTypes.GetFactoryMethod(elementName);
        }

        /// <summary>
        /// Makes a new element of a model type through the parser factory method that makes that type (133's converters
        /// make the node of each converted primitive so).
        /// </summary>
        /// <param name="elementType">The model type.</param>
        /// <returns>The new element.</returns>
        /// <exception cref="InvalidOperationException">No parser factory makes the type.</exception>
        public Element CreateNewElement(Type elementType)
        {
            var factory = _elementTypes.GetFactoryMethod(elementType);
            if (factory == null)
            {
                throw new InvalidOperationException("No parser factory method makes elements of type " + elementType + ".");
            }
            return factory(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Gets the model type that elements of the given name are parsed into.
        /// </summary>
        /// <param name="elementName">The element name.</param>
        /// <returns>The model type, or null when no parser factory is registered for the name.</returns>
        public Type GetElementType(XName elementName)
        {
            return _elementTypes.GetElementType(elementName);
        }
    }
}
