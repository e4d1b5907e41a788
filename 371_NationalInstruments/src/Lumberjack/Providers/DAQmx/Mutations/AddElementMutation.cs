/*
 * Appends a freshly parsed copy of a stored XML fragment under every element with a given name,
 * and reports the namespace map it was built with. The constructor keeps the target name, the
 * fragment text and the map. MutateForward searches the whole tree for matches and parses the
 * fragment again for each one. It returns true only if at least one match existed.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class AddElementMutation : ForwardMutation
    {
        private readonly XName _parent;
        /// <summary>
        /// The fragment is kept as text rather than as an XElement, so each match can receive its
        /// own parsed node.
        /// </summary>
        private readonly string _elementString;
        private readonly IDictionary<string, Version> _addedNamespaces;

        public AddElementMutation(
            XName parent,
            string elementStringToAdd,
            IDictionary<string, Version> addedNamespaces,
            string previousVersion,
            DateTime dateAdded)
            : base(previousVersion, dateAdded)
        {
            _parent = parent;
            _elementString = elementStringToAdd;
            _addedNamespaces = addedNamespaces;
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // The constructor's map is handed back unchanged, even when no element matched and
            // false is returned.
            addedNamespaces = _addedNamespaces;
            bool atLeastOneMutation = false;
            foreach (var element in rootElement.Descendants(_parent))
            {
                // Create fresh Xelement for each object instance in the deserialized log.
                var parent = XElement.Parse(_elementString);
                element.Add(parent);
                atLeastOneMutation = true;
            }

            return atLeastOneMutation;
        }
    }
}
