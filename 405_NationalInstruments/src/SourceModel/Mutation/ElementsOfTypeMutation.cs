using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the base of the mutations of the elements of a model type that 318's and 309's
// namespace schemas make (AttributeRenameForElementsOfTypeMutation, RemoveAttributeFromElementsOfTypeMutation).
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// A forward mutation of every element of a type in a file saved before the version: the elements whose XML name
    /// the host's factories (<see cref="Persistence.XmlParserFactoryMethodAttribute"/>) make an element of the type or
    /// of a type derived from it.
    /// </summary>
    public abstract class ElementsOfTypeMutation : IXmlMutation
    {
        private readonly Type _elementType;
        private readonly HostElementTypes _elementTypes;

        /// <summary>
        /// Initializes the mutation.
        /// </summary>
        /// <param name="elementType">The type of the elements mutated.</param>
        /// <param name="host">The host whose factories tell the elements' types.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        protected ElementsOfTypeMutation(Type elementType, ICompositionHost host, Version version, DateTime dateAdded, MutationAttributes attributes)
        {
            _elementType = elementType;
            _elementTypes = new HostElementTypes(host);
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var result = false;
            foreach (var element in rootElement.DescendantsAndSelf().Where(element => _elementType.IsAssignableFrom(_elementTypes.GetElementType(element.Name) ?? typeof(void))).ToList())
            {
                result |= MutateElement(element);
            }
            return result;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only.
            addedNamespaces = null;
            return false;
        }

        /// <summary>
        /// Mutates an element of the type.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it changed.</returns>
        protected abstract bool MutateElement(XElement element);
    }
}
