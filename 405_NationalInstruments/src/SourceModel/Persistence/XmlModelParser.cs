using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The base of the parsers of models from XML: it keeps the fixups registered while parsing and runs them when the
    /// parse is complete (when the gate of the preparations is opened).
    /// </summary>
    public class XmlModelParser
    {
        private readonly List<Tuple<Element, Action<Element, IElementServices>>> _postParseFixups = new List<Tuple<Element, Action<Element, IElementServices>>>();
        private int _gates;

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

        private void Ungate()
        {
            if (_gates > 0 && --_gates == 0)
            {
                RunFixups();
            }
        }

        private void RunFixups()
        {
            var fixups = new List<Tuple<Element, Action<Element, IElementServices>>>(_postParseFixups);
            _postParseFixups.Clear();
            foreach (var fixup in fixups)
            {
                fixup.Item2(fixup.Item1, fixup.Item1.ElementServices);
            }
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
