/*
 * Adds two opt-out keywords to the Bindings list of the embedded definition named SystemDiagram in
 * a serialized document. MutateForward finds that element, splits its comma-separated Bindings
 * attribute, appends each of the two names that is not already present, and writes the list back.
 * It reports a change only when it appended something, so running it on an already updated
 * document leaves the XML untouched and returns false.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Add drag drop and copy paste opt out bindings to the System Diagram embedded definition
    /// so dragging and dropping and copy/pasting to system diagram keep working.
    /// </summary>
    internal class AddOptOutKeywordsToSystemDiagramMutation : ForwardMutation
    {
        /// <summary>
        /// The two binding names must match exactly, because presence is checked by whole-string
        /// equality against the split list.
        /// </summary>
        private const string CopyPasteOptOutBindingName = "ProjectDefaultCopyPasteServiceOptOut";
        private const string DragDropOptOutBindingName = "ProjectDefaultDragDropServiceOptOut";

        /// <summary>
        /// Constructor
        /// </summary>        
        public AddOptOutKeywordsToSystemDiagramMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutator function
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Only the first matching EmbeddedDefinitionReference element is updated; an element
            // without a Name attribute is skipped rather than failing.
            var systemDiagramEmbeddedDefinition = rootElement.Descendants(MutationHelper.EmbeddedDefinitionReferenceXName).FirstOrDefault(x =>
            {
                var nameAttribute = x.Attribute("Name");
                return nameAttribute != null && nameAttribute.Value == "SystemDiagram";
            });

            if (systemDiagramEmbeddedDefinition == null) return false;
            var changed = false;
            // For example, "A,B" becomes ["A","B"]. After both names are added, it is joined back
            // as "A,B,ProjectDefaultDragDropServiceOptOut,ProjectDefaultCopyPasteServiceOptOut".
            var bindings = systemDiagramEmbeddedDefinition.Bindings().Split(',').ToList();
            if (!bindings.Contains(DragDropOptOutBindingName))
            {
                bindings.Add(DragDropOptOutBindingName);
                changed = true;
            }

            if (!bindings.Contains(CopyPasteOptOutBindingName))
            {
                bindings.Add(CopyPasteOptOutBindingName);
                changed = true;
            }

            // The attribute is rewritten only when a name was added, so other binding order and
            // content stay as they were.
            if (changed)
            {
                var newBindings = string.Join(",", bindings);
                systemDiagramEmbeddedDefinition.SetAttributeValue("Bindings", newBindings);

                return true;
            }

            return false;
        }
    }
}
