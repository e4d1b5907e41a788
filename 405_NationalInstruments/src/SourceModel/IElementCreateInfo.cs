using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How an element is created; the objects handed to its factory are found through
    /// <see cref="IQueryService.QueryService{T}"/>.
    /// </summary>
    public interface IElementCreateInfo : IQueryService
    {
        /// <summary>Gets whether the element is made by the parser (its content is read from a file).</summary>
        bool ForParse { get; }

        /// <summary>Gets the composition host the element is created for.</summary>
        NationalInstruments.Composition.ICompositionHost Host { get; }

        /// <summary>Gets why the element is created: new, or by the parser.</summary>
        NationalInstruments.DynamicProperties.ParsableCreationReason CreationReason { get; }

        /// <summary>Gets where a parsed element registers the actions that complete it, or null when it is created new.</summary>
        Persistence.IFixupRegistrar FixupRegistrar { get; }

        /// <summary>Gets the reader of the XML the element is parsed from, at the element (while it is parsed), or null.</summary>
        System.Xml.XmlReader XmlReader { get; }

        /// <summary>Gets the element that is to own the new element, where its creator says, or null.</summary>
        Element NewOwner { get; }

        /// <summary>Hands one more object to the factory, found through <see cref="IQueryService.QueryService{T}"/> (341's
        /// load context attaches itself so).</summary>
        /// <param name="service">The object; null is ignored.</param>
        void AttachService(object service);

        /// <summary>Gets the versions of the file the element is parsed from (which version wrote each kind of element),
        /// or null when it is created new or none is known.</summary>
        NationalInstruments.DynamicProperties.IParsableVersionInformation ParsableVersionInformation { get; }
    }
}
