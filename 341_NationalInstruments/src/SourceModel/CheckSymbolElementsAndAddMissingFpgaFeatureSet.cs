using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A mutation that checks for any symbol elements within our namespaces of
    /// interest and if these symbol elements reside within our namespaces and we
    /// are missing the FPGA parsable namespace in the feature list we add the missing
    /// parsable namespace. This mutation should not run on system diagram files.
    /// </summary>
    internal sealed class CheckSymbolElementsAndAddMissingFpgaFeatureSet : ForwardMutation
    {
        private readonly XName _parseTableIdentifier = XName.Get("SourceModelFeatureSet", "http://www.ni.com/PlatformFramework");
        private readonly XName _parsableNamespace = XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework");
        private readonly string _missingFpgaNamespaceName = "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel";
        private readonly Version _missingFpgaNamespaceVersion = "4.8.0f0".Parse();

        /// <summary>
        /// A mutation that checks for any symbol elements within our namespaces of
        /// interest and if these symbol elements reside within our namespaces and we
        /// are missing the FPGA parsable namespace in the feature list we add the missing
        /// parsable namespace. This mutation should not run on system diagram files.
        /// </summary>
        public CheckSymbolElementsAndAddMissingFpgaFeatureSet(string version, DateTime date) : base(version, date)
        {
        }

        /// <summary>
        /// A mutation that checks for any symbol elements within our namespaces of
        /// interest and if these symbol elements reside within our namespaces and we
        /// are missing the FPGA parsable namespace in the feature list we add the missing
        /// parsable namespace. This mutation should not run on system diagram files.
        /// </summary>
        /// <param name="rootElement">Root element of system.</param>
        /// <param name="addedNamespaces">Output dictionary contaning the list of namespaces added during mutation if any.</param>
        /// <returns>A boolean indicating whether or not CheckSymbolElementsAndAddMissingFpgaFeatureSet mutation is applied successfully.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // Duplicate feature names collapse, since only whether the name exists matters.
            var featureSetNames = new HashSet<string>();

            // Only feature sets that are direct children of the root are searched, though the
            // namespace entries may sit at any depth below them.
            foreach (var feature in rootElement.Elements(_parseTableIdentifier)
                .Descendants()
                .Where(element => element.Name == _parsableNamespace))
            {
                var nameAtt = feature.Attribute("Name");

                if (nameAtt != null)
                {
                    featureSetNames.Add(nameAtt.Value);    
                }
            }

            // Already listed, so nothing is added and a second run is a no-op.
            if (featureSetNames.Contains(_missingFpgaNamespaceName))
            {
                return false;
            }

            // DescendantsAndSelf also lets a root that is itself a Symbols element count.
            var symbolElements = rootElement.DescendantsAndSelf().Where(e => e.Name == MutationHelper.SymbolsXName);

            // A single attribute in the FPGA namespace on any Symbols element is enough. The tree
            // is not edited; the namespace is added only through addedNamespaces.
            if (symbolElements.Any(symbolsElement => symbolsElement.Attributes().Any(attribute =>
                attribute.Name.Namespace == _missingFpgaNamespaceName)))
            {
                addedNamespaces = new Dictionary<string, System.Version> {{_missingFpgaNamespaceName, _missingFpgaNamespaceVersion}};
                return true;
            }

            return false;
        }
    }
}
