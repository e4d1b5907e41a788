using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Common;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This class handles the mutation of parsed symbols element which exist within the Superimpose
    /// element tags into their corresponding instance elements and removing the Superimpose parent element.
    /// </summary>
    internal sealed class MutateSymbolsElementUnderSuperimposeElement : ForwardMutation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MutateSymbolsElementUnderSuperimposeElement"/> class.
        /// </summary>
        public MutateSymbolsElementUnderSuperimposeElement(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutate symbols element with the superimpose parent element into a symbols element with an identical path under
        /// the instance element tag. The superimpose parent tags will also be removed.
        /// </summary>
        /// <param name="rootElement">Root element of system.</param>
        /// <param name="addedNamespaces">Output dictionary contaning the list of namespaces added during mutation if any.</param>
        /// <returns>A boolean indicating whether or not Symbols Element mutation is applied successfully.</returns>
        public override bool MutateForward(
            ref XElement rootElement,
            out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            // The list is fixed up front because each Symbols element is detached inside the loop,
            // which would break a live query.
            var symbolsElementsToMutate =
                rootElement.Descendants(MutationHelper.SymbolsXName).Where(element => element.Parent?.Name == MutationHelper.SuperimposeXName)
                .ToList();

            if (!symbolsElementsToMutate.Any())
            {
                return mutated;
            }

            // Instances are collected once; moving Symbols elements under them does not change the
            // set of instances.
            var instanceElements = rootElement.Descendants(MutationHelper.InstanceXName).ToList();

            foreach (var symbolsElementToMutate in symbolsElementsToMutate)
            {
                // Supersimpose links to an instance by id which is used to obtain the source instance.
                var superimposeElementSourceAttribute = symbolsElementToMutate.Parent?.Attribute(XName.Get("Source"));

                if (superimposeElementSourceAttribute == null)
                {
                    throw new ModelParserException("Could not find valid Superimpose element source attribute.");
                }

                var symbolsElementToMutatePathAttribute = symbolsElementToMutate.Attribute(MutationHelper.ProxyPathXName);

                if (symbolsElementToMutatePathAttribute == null)
                {
                    throw new ModelParserException("Could not find valid Symbols element Path attribute.");
                }

                // Only one instance element should be linked to by superimpose element with a matching ID.
                // This is used to copy the symbols element into whichever instance it links to.
                var sourceInstanceElements = instanceElements.Where(element => element.Attribute(MutationHelper.IdAttribute)?.Value ==
                                                                               superimposeElementSourceAttribute.Value).ToList();

                // Zero or several matches stop the whole mutation, because copying into the wrong
                // instance could not be detected later.
                if (!sourceInstanceElements.HasExactly(1))
                {
                    throw new ModelParserException("Expected one Instance element to be found with the matching source ID.");
                }

                var mergeToInstance = sourceInstanceElements.First();
                // Taken before the move so the Symbols element being merged cannot match itself.
                var mergeToInstanceSymbolElements = mergeToInstance.Descendants(MutationHelper.SymbolsXName).ToList();

                // Make sure to remove the symbols element from its superimpose parent remove the superimpose parent also
                symbolsElementToMutate.Remove();

                // Find any symbol element underneath the current instance merging with a matching path attribute to previous symbol element.
                var symbolElementMatching = mergeToInstanceSymbolElements.FirstOrDefault(
                    element => element.Attribute(MutationHelper.ProxyPathXName) != null
                               && symbolsElementToMutatePathAttribute.Value.EndsWith(element.Attribute(MutationHelper.ProxyPathXName).Value, System.StringComparison.Ordinal));

                if (symbolElementMatching != null)
                {
                    // If there is a matching symbol element under the instance merging with the old symbols element copy ALL attributes besides ProxyPath and
                    // namespaces into the matching symbols element
                    // which do not already exist so that we do not loose functionality.
                    var symbolsAttributesToCopy = symbolsElementToMutate.Attributes()
                        .Where(attribute => !attribute.IsNamespaceDeclaration && attribute.Name != MutationHelper.ProxyPathXName);
                    // Existing attributes win, so values already on the superimposing instance are
                    // never overwritten.
                    foreach (var attribute in symbolsAttributesToCopy)
                    {
                        // Do not copy over any attribute which already exists.  This is important.  In vertical Symbols elements like
                        // "NITargetCtx.OutputPlatform"="OutputPlatform_4" can exist in
                        // the Symbols element combined from the superimposed instance and in the Symbols element under the superimposing
                        // instance as "NITargetCtx.OutputPlatform"="OutputPlatform_Syscon_FPGA_Host_x64".
                        // We only need one of the Symbols elements, but we discovered that we actually need the Symbols element from the
                        // superimposing instance.
                        if (symbolElementMatching.Attribute(attribute.Name) == null)
                        {
                            symbolElementMatching.SetAttributeValue(attribute.Name, attribute.Value);
                        }
                    }
                }
                else
                {
                    // If there is no matching symbol element under the instance then move the old symbols element under the instance
                    // and modify the proxy path to be localized if needed.
                    var symbolsElementPath = symbolsElementToMutatePathAttribute.Value;

                    // A leading "{ns}" prefix is stripped, so "{a}B.C" becomes "B.C". A path with
                    // no prefix is kept as is.
                    if (symbolsElementPath.StartsWith("{", System.StringComparison.Ordinal))
                    {
                        symbolsElementPath = symbolsElementPath.Substring(symbolsElementPath.IndexOf('}') + 1);
                    }

                    mergeToInstance.Add(symbolsElementToMutate);
                    // Set after the move so the attribute is written on the element in its new
                    // place under the instance.
                    symbolsElementToMutate.SetAttributeValue(MutationHelper.ProxyPathXName, symbolsElementPath);
                }

                mutated = true;
            }

            return mutated;
        }
    }
}
