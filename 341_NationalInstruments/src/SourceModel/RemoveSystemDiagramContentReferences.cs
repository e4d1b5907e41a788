using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A mutation that removes content references that contain data in Bindings
    /// that is related to parsing SystemDiagrams as well as any symbols
    /// they are associated with via their associated identifier attribute.
    /// </summary>
    internal sealed class RemoveSystemDiagramContentReferences : ForwardMutation
    {
        private readonly XName _contentReferenceXName = XName.Get("ContentReference", "http://www.ni.com/PlatformFramework");
        private readonly XName _associatedIdentifierXName = XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel");
        private readonly XName _nameScopingContentReferenceXName = XName.Get("NameScopingContentReference", "http://www.ni.com/PlatformFramework");
        private readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveSystemDiagramContentReferences"/> class.
        /// </summary>
        /// <param name="version">The version of the mutation.</param>
        /// <param name="date">The date that the mutation was implemented.</param>
        public RemoveSystemDiagramContentReferences(string version, System.DateTime date) : base(version, date)
        {
        }

        /// <summary>
        /// A mutation that removes content references that contain data in Bindings
        /// that is related to parsing SystemDiagrams as well as any symbols
        /// they are associated with via their associated identifier attribute.
        /// </summary>
        /// <param name="rootElement">Root element of system.</param>
        /// <param name="addedNamespaces">Output dictionary contaning the list of namespaces added during mutation if any.</param>
        /// <returns>A boolean indicating whether or not the mutation is applied successfully.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            var mutated = false;
            addedNamespaces = null;

            // ToDictionary throws if a matching element lacks Id or if two share an Id; each
            // content reference is assumed unique.
            var systemDiagramContentReferences = rootElement.Descendants()
                .Where(x => IsSystemDiagramContentReferences(x))
                .ToDictionary(x => x.Attribute("Id").Value, y => y);

            if (!systemDiagramContentReferences.Any())
            {
                return mutated;
            }

            // Only the associated identifier attribute is dropped; the Symbols element and its
            // other attributes remain.
            foreach (var symbol in rootElement.Descendants(_symbolsXName))
            {
                var associatedIdentifierAttrib = symbol.Attribute(_associatedIdentifierXName);

                if (associatedIdentifierAttrib != null)
                {
                    var associatedIdentifier = associatedIdentifierAttrib.Value;

                    if (systemDiagramContentReferences.TryGetValue(associatedIdentifier, out var _))
                    {
                        mutated = true;
                        associatedIdentifierAttrib.Remove();
                    }
                }
            }

            // References are removed only when some symbol pointed at them. Diagram references
            // with no linked symbol are kept and the file reports no change.
            if (mutated)
            {
                foreach (var reference in systemDiagramContentReferences)
                {
                    reference.Value.Remove();
                }
            }

            return mutated;
        }

        private bool IsSystemDiagramContentReferences(XElement element)
        {
            if (element.Name == _contentReferenceXName ||
                element.Name == _nameScopingContentReferenceXName)
            {
                XAttribute bindings = element.Attribute(XName.Get("Bindings"));
                // Any Bindings value containing the ContentKind_ marker counts, wherever it
                // appears in the list.
                if (bindings != null && bindings.Value.Contains("ContentKind_"))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
