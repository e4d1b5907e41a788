using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The base of the parsers of models from XML: it keeps the fixups registered while parsing and runs them when the
    /// parse is complete (when the gate of the preparations is opened).
    /// </summary>
    public class XmlModelParser : IFixupRegistrar
    {
        private readonly List<Tuple<Element, Action<Element, IElementServices>>> _postParseFixups = new List<Tuple<Element, Action<Element, IElementServices>>>();
        private readonly List<Tuple<Element, Action<Element, IElementServices>, string>> _namedPostParseFixups = new List<Tuple<Element, Action<Element, IElementServices>, string>>();
        private readonly List<Tuple<Element, Action<Element, IElementServices>, string>> _parseCompleteFixups = new List<Tuple<Element, Action<Element, IElementServices>, string>>();
        private readonly List<Tuple<string, string>> _postParseOrder = new List<Tuple<string, string>>();
        private readonly List<Tuple<string, string>> _parseCompleteOrder = new List<Tuple<string, string>>();
        private int _gates;

        /// <summary>
        /// Gets the reader of the XML being parsed (a serializer that reads a nested element itself reads it here), or
        /// null when the parser reads no XML.
        /// </summary>
        public virtual XmlReader XmlReader => null;

        /// <summary>Gets why the parse is done (a load unless the parser is told otherwise; 341's elements tell a load from
        /// a copy so).</summary>
        public virtual ParseReason ParseReason => ParseReason.Load;

        /// <summary>
        /// Parses the content of an owner; a parser of a special format overrides this.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns>Whether the content was parsed.</returns>
        protected virtual bool OnParse(Element owner)
        {
            return false;
        }

        /// <summary>
        /// Holds back the fixups of the parse until the returned gate is opened (parses of several roots share them).
        /// </summary>
        /// <returns>The gate.</returns>
        public FinishPreparationsGate GateFinishPreparations()
        {
            ++_gates;
            return new FinishPreparationsGate(this);
        }

        /// <summary>
        /// Registers a fixup run on an element when the parse is complete.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="fixup">The fixup.</param>
        public void RegisterPostParseFixup(Element element, Action<Element, IElementServices> fixup)
        {
            _postParseFixups.Add(Tuple.Create(element, fixup));
            if (_gates == 0)
            {
                RunFixups();
            }
        }

        /// <inheritdoc />
        public void RegisterPostParseFixup(Element element, Action<Element, IElementServices> fixup, string name)
        {
            if (name == null)
            {
                RegisterPostParseFixup(element, fixup);
                return;
            }
            _namedPostParseFixups.Add(Tuple.Create(element, fixup, name));
            if (_gates == 0)
            {
                RunFixups();
            }
        }

        /// <inheritdoc />
        public void RegisterParseCompleteFixup(Element element, Action<Element, IElementServices> fixup, string name = null)
        {
            _parseCompleteFixups.Add(Tuple.Create(element, fixup, name));
            if (_gates == 0)
            {
                RunFixups();
            }
        }

        /// <inheritdoc />
        public void AddPostParseFixupOrder(string before, string after)
        {
            _postParseOrder.Add(Tuple.Create(before, after));
        }

        /// <inheritdoc />
        public void AddParseCompleteFixupOrder(string before, string after)
        {
            _parseCompleteOrder.Add(Tuple.Create(before, after));
        }

        /// <inheritdoc />
        public virtual void RegisterIdentifierFixup(IdContainer container)
        {
        }

        private void Ungate()
        {
            if (_gates > 0 && --_gates == 0)
            {
                RunFixups();
            }
        }

        private void RunFixups()
        {
            var fixups = _postParseFixups.Select(fixup => Tuple.Create(fixup.Item1, fixup.Item2, (string)null))
                .Concat(_namedPostParseFixups).ToList();
            _postParseFixups.Clear();
            _namedPostParseFixups.Clear();
            foreach (var fixup in InOrder(fixups, _postParseOrder))
            {
                fixup.Item2(fixup.Item1, fixup.Item1.ElementServices);
            }
            var completeFixups = _parseCompleteFixups.ToList();
            _parseCompleteFixups.Clear();
            foreach (var fixup in InOrder(completeFixups, _parseCompleteOrder))
            {
                fixup.Item2(fixup.Item1, fixup.Item1.ElementServices);
            }
        }

        /// <summary>
        /// Orders fixups as registered, except that a named fixup runs after every fixup whose name is ordered before it.
        /// </summary>
        private static IEnumerable<Tuple<Element, Action<Element, IElementServices>, string>> InOrder(
            List<Tuple<Element, Action<Element, IElementServices>, string>> fixups, List<Tuple<string, string>> order)
        {
            var ranks = new Dictionary<string, int>();
            Func<string, int> rank = null;
            rank = name =>
            {
                if (name == null)
                {
                    return 0;
                }
                int value;
                if (ranks.TryGetValue(name, out value))
                {
                    return value;
                }
                ranks[name] = 0; // a cycle of orders leaves its names unranked
                value = order.Where(pair => pair.Item2 == name).Select(pair => rank(pair.Item1) + 1).DefaultIfEmpty(0).Max();
                ranks[name] = value;
                return value;
            };
            return fixups.Select((fixup, index) => new { fixup, index })
                .OrderBy(entry => rank(entry.fixup.Item3)).ThenBy(entry => entry.index).Select(entry => entry.fixup).ToList();
        }

        /// <summary>
        /// Holds back the fixups of a parse until it is opened.
        /// </summary>
        public sealed class FinishPreparationsGate
        {
            private XmlModelParser _parser;

            internal FinishPreparationsGate(XmlModelParser parser)
            {
                _parser = parser;
            }

            /// <summary>
            /// Opens the gate: the fixups held back run (once the last gate is open).
            /// </summary>
            public void UngatePreparations()
            {
                _parser?.Ungate();
                _parser = null;
            }
        }
    }
}
