using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Mutates all pre-existing <see cref="Literal"/> elements to the bounds side size of a integer.  This fixes
    /// inconsistencies due to arrange/snapping to grid changes in <see cref="NationalInstruments.SourceModel.Element.ArrangeGridWeight"/>.
    /// </summary>
    public class CoerceLiteralBoundsToGridMutation : ForwardMutation
    {
        private readonly ICompositionHost _host;

        /// <summary>
        /// <see cref="CoerceLiteralBoundsToGridMutation"/> constructor
        /// </summary>
        public CoerceLiteralBoundsToGridMutation(ICompositionHost host)
            : base("5.1.0d2", new DateTime(2017, 06, 23))
        {
            _host = host;
        }

        /// <summary>
        /// Performs a logical mutation on the document, turning it over states that
        /// are understood by different version of the document.
        /// </summary>
        /// <param name="rootElement">
        /// Provides the document.
        /// Out-of-date descendents are updated to comply with the latest schema.
        /// </param>
        /// <param name="addedNamespaces">
        /// Outputs namespaces added while performing the mutation. Outputs null if nothing is added.
        /// </param>
        /// <returns>True if the element is mutated and was updated, False if no upgrade step required.</returns>
        /// <remarks>
        /// Note that a static helper method, <see cref="Mutation.MutationHelpers"/> is useful for
        /// enumerating over parsed descendents of the element tree.
        /// </remarks>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            // This finds every Literal-derived element at any depth, using the parsed-element
            // factory to resolve each element's type.
            var literalElements = rootElement.Descendants()
                .ElementsOfType(typeof(Literal), _host.GetSharedExportedValue<ParsedElementFactory>());
            foreach (var literalElement in literalElements)
            {
                var boundsAttr = literalElement.Attribute(XName.Get("Bounds"));
                // Literals that have no stored Bounds attribute are left as they are.
                if (boundsAttr == null)
                {
                    continue;
                }

                // If the bounds fail to parse, the value is left unchanged rather than rejected.
                var smRect = SMRect.TryParse(boundsAttr.Value);
                if (smRect != SMRect.InvalidSMRect)
                {
                    // Round up the width and height
                    var width = Math.Ceiling((double)smRect.Width);
                    // Only the size is rounded up, and the position is kept. For example, a width
                    // of 12.3 becomes 13, and a height of 15 stays 15.
                    var height = Math.Ceiling((double)smRect.Height);
                    // The attribute is rewritten only when a value actually changed, so
                    // already-whole sizes do not mark the document as mutated.
                    if (width != smRect.Width || height != smRect.Height)
                    {
                        mutated = true;
                        smRect.Width = (float)width;
                        smRect.Height = (float)height;
                        boundsAttr.SetValue(smRect.ToString());
                    }
                }
            }

            // The return value is true if at least one literal's bounds were rewritten.
            return mutated;
        }
    }
}
