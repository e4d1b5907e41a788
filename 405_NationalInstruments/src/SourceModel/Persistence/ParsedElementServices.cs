using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The services that an element made by a running parse reaches before it stands in its tree: those of the element
    /// the parse reads into (the source file being loaded). They hold only while that parse runs, and only for the
    /// elements it made; a factory reads them through <see cref="IElementCreateInfo.NewOwner"/>.
    /// </summary>
    internal sealed class ParsedElementServices : IDisposable
    {
        [ThreadStatic]
        private static ParsedElementServices _current;

        private readonly ParsedElementServices _outer;
        private readonly IElementServices _services;
        private readonly ICollection<Element> _madeElements;

        private ParsedElementServices(IElementServices services, ICollection<Element> madeElements)
        {
            _outer = _current;
            _services = services;
            _madeElements = madeElements;
            _current = this;
        }

        /// <summary>
        /// Starts a parse into an owner: the elements in <paramref name="madeElements"/> reach the owner's services until the
        /// returned scope is disposed.
        /// </summary>
        /// <param name="owner">The element the parse reads into, or null.</param>
        /// <param name="madeElements">The elements the parse makes.</param>
        /// <returns>The scope of the parse.</returns>
        public static IDisposable Enter(Element owner, ICollection<Element> madeElements)
        {
            return new ParsedElementServices(owner as IElementServices ?? owner?.ElementServices, madeElements);
        }

        /// <summary>
        /// Gets the services of the parse that made an element, or null when no running parse made it.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The services, or null.</returns>
        public static IElementServices Of(Element element)
        {
            for (var parse = _current; parse != null; parse = parse._outer)
            {
                if (parse._services != null && parse._madeElements.Contains(element))
                {
                    return parse._services;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a content that a running parse made by its identifier: it stands in no identifier dictionary until it
        /// attaches, and the parse's later elements refer to it by that identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="content">The content, or null.</param>
        /// <returns>Whether it was found.</returns>
        public static bool TryGetContent(ContentId identifier, out Content content)
        {
            // A default identifier names no content (a made content whose identifier isn't read yet has it).
            for (var parse = identifier.IsDefault() ? null : _current; parse != null; parse = parse._outer)
            {
                foreach (var element in parse._madeElements)
                {
                    if (element is Content made && made.Identifier == identifier && parse._services != null)
                    {
                        content = made;
                        return true;
                    }
                }
            }
            content = null;
            return false;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _current = _outer;
        }
    }
}
