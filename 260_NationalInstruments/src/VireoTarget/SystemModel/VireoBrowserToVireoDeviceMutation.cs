/*
 * Upgrades project XML from the flat VireoBrowser model to the VireoDevice hierarchy, forward
 * only. Non-project files are returned untouched. Otherwise two rewrites run in turn, one on
 * instance sources and one on process names, and the result reports whether either changed
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VireoTarget.SystemModel
{
    class VireoBrowserToVireoDeviceMutation : IXmlMutation
    {
        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // A caller asking to downgrade gets an exception rather than a false result.
            throw new InvalidOperationException("Can only mutate VireoBrowser forward.");
        }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var mutated = false;
            // This mutation adds no namespaces.
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // The |= operator always evaluates its right side, so the second rewrite runs even
            // when the first changed nothing. For example, false followed by true yields true.
            mutated |= MutateVireoBrowserToVireoDevice(rootElement);
            mutated |= MutateSymbolFromFlatVireoBrowserToDeviceModelHierarchy(rootElement);
            return mutated;
        }

        private static bool MutateVireoBrowserToVireoDevice(XElement rootElement)
        {
            const string oldSource = "{" + VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName + "}VireoBrowser";

            const string newSource = "{" + VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName + "}VireoDevice";

            // Rewrites the Source attribute of SystemModelCore Instance elements wherever it
            // contains the old qualified VireoBrowser name.
            return MutationHelpers.ReplaceOccurrencesInAttributeValue(
                rootElement,
                XName.Get("Instance",
                    "http://www.ni.com/SystemDesigner/SystemModelCore"),
                "Source",
                oldSource,
                newSource);
        }

        private static bool MutateSymbolFromFlatVireoBrowserToDeviceModelHierarchy(XElement rootElement)
        {
            const string oldName = "[{" + VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName + "}VireoBrowser]VireoBrowser";

            // The single VireoBrowser process becomes the path device, then module, then
            // VireoTarget, matching the local names the catalog items build.
            const string newName =
                "[{" + VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName + "}VireoDevice]VireoDevice/" +
                "[{" + VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName + "}VireoModule]VireoModule/" +
                "VireoTarget";

            return MutateProcessNameChangeUtilities.MutateProcessName(rootElement, oldName, newName);
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.MutateOnThisBranchOnly;

        /// <inheritdoc />
        public DateTime DateAdded => new DateTime(2017, 1, 26);

        /// <inheritdoc />
        public Version Version => VersionExtensions.Parse("4.5.0f0");
    }
}
