using System;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Where the actions that complete parsed elements are registered: post-parse fixups run once the whole model is
    /// read (identifiers resolved first), parse-complete fixups after them. Named fixups can be ordered.
    /// </summary>
    public interface IFixupRegistrar
    {
        /// <summary>Registers a fixup that runs once the whole model is parsed.</summary>
        void RegisterPostParseFixup(Element element, Action<Element, IElementServices> fixup, string name = null);

        /// <summary>Registers a fixup that runs after the post-parse fixups.</summary>
        void RegisterParseCompleteFixup(Element element, Action<Element, IElementServices> fixup, string name = null);

        /// <summary>Orders two named post-parse fixups: the first runs before the second.</summary>
        void AddPostParseFixupOrder(string before, string after);

        /// <summary>Orders two named parse-complete fixups: the first runs before the second.</summary>
        void AddParseCompleteFixupOrder(string before, string after);

        /// <summary>Registers a parsed identifier that may be given a new value when the parsed content is merged.</summary>
        void RegisterIdentifierFixup(IdContainer container);
    }
}
