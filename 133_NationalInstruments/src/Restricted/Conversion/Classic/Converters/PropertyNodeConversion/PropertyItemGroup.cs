/*
 * Holds one group of a classic property node's item indices, together with the settings shared by
 * the new node built from them: filter, reference-in terminal and sub-items terminal. The public
 * constructor makes an unfiltered group without a sub-items terminal, and the protected one lets
 * subclasses set all four.
 */
using NationalInstruments.Conversion.Classic.Heap;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    internal class PropertyItemGroup
    {
        /// <summary>
        /// Kept in insertion order with no duplicate check; converters read it in this order.
        /// </summary>
        private readonly List<int> _originalPropertyItemIndices;

        public string FilterId { get; protected set; }

        public Terminal ReferenceInTerminal { get; private set; }

        public bool ShowSubItemsTerminal { get; set; }

        public Terminal SubItemsTerminal { get; set; }

        public bool MapsToInliningVI { get; set; }

        public IEnumerable<int> OriginalPropertyItemIndices => _originalPropertyItemIndices;

        public PropertyItemGroup(Terminal referenceInTerminal)
            : this(filterId: null, 
                   referenceInTerminal: referenceInTerminal, 
                   showSubItemsTerminal: false, 
                   subItemsTerminal: null)
        {
        }

        protected PropertyItemGroup(string filterId, Terminal referenceInTerminal, bool showSubItemsTerminal, Terminal subItemsTerminal)
        {
            FilterId = filterId;
            ReferenceInTerminal = referenceInTerminal;
            ShowSubItemsTerminal = showSubItemsTerminal;
            SubItemsTerminal = subItemsTerminal;

            _originalPropertyItemIndices = new List<int>();
        }

        public void AddPropertyItemIndex(int terminalIndex)
        {
            _originalPropertyItemIndices.Add(terminalIndex);
        }

        public void AddPropertyItemIndices(IEnumerable<int> originalTerminalIndices)
        {
            // Appends each index in the order the sequence yields it.
            originalTerminalIndices.SafeForEach(AddPropertyItemIndex);
        }
    }
}
