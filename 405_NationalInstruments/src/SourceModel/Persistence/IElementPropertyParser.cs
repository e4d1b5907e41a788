using System;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reads the value of a property of an element from XML, for its serializer.
    /// </summary>
    public interface IElementPropertyParser : IPropertyParser
    {
        /// <summary>Gets the element whose property is read.</summary>
        new Element Owner { get; }

        /// <summary>Gets the parser that reads the model.</summary>
        XmlModelParser Parser { get; }

        /// <summary>Gets why the model is parsed.</summary>
        ParseReason ParseReason { get; }

        /// <summary>Gets where fixups of the parsed elements are registered.</summary>
        IFixupRegistrar FixupRegistrar { get; }

        /// <summary>
        /// Registers an action that runs on the owner once the whole model is parsed; the name orders it among others.
        /// </summary>
        /// <param name="fixup">The action, given the owner and the services of its tree.</param>
        /// <param name="name">The name of the fixup.</param>
        void RegisterPostParseFixup(Action<Element, IElementServices> fixup, string name = null);

        /// <summary>
        /// Registers a parsed identifier that may be given a new value when the parsed content is merged.
        /// </summary>
        /// <param name="container">The identifier.</param>
        void RegisterIdentifierFixup(IdContainer container);
    }
}
