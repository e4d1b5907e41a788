/*
 * For every DistributionDefinition, adds a DistributionBuildTarget child that has a newly computed
 * Id. It scans the member dependency sources of type Library or Application and splits each Target
 * on colons not preceded by a backslash. The second segment of the first usable Target becomes the
 * shared value, and every later qualifying source has its second segment replaced by it. The build
 * target then gets Target ":" plus that value. MutateBackward throws, matching the ForwardOnly
 * attribute.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// Mutates file versions 5.1d0 backwards to add DistributionBuildTargets which are needed so that DistributionDefinitions
    /// register as build sources.
    ///
    /// See: A1384352
    internal sealed class DistributionAddBuildTargetMutation : IXmlMutation
    {
        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.ForwardOnly;

        /// <inheritdoc />
        public Version Version => _version;

        /// <inheritdoc />
        public DateTime DateAdded => _date;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // set "out" param
            addedNamespaces = null;
            var result = false;
            var distributionDefinitionName = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            var distributionDependencySourceName = XName.Get("DistributionMemberDependencySource", "http://www.ni.com/GComponent.xsd");
            var distributionBuildTargetName = XName.Get("DistributionBuildTarget", "http://www.ni.com/GComponent.xsd");
            foreach (var distributionDefinitionElement in rootElement.Descendants(distributionDefinitionName))
            {
                // The maximum content Id is recomputed over the whole root for each definition and
                // then incremented, so the new Id is one past the current maximum.
                var maxContentId = MutationHelpers.FindMaxContentId_DoNotCallInNewMutations(rootElement) + 1;
                var distributionMemberDependencySourceElements = distributionDefinitionElement.Descendants(distributionDependencySourceName).ToList();
                string distributionBuildTargetTargetValue = string.Empty;

                foreach (var distributionDependencySourceElement in distributionMemberDependencySourceElements)
                {
                    var contentTypeAttribute = distributionDependencySourceElement.Attribute("MemberContentType");
                    // A missing attribute yields null, which matches neither value, so the source
                    // is skipped.
                    if (contentTypeAttribute?.Value != "Library" && contentTypeAttribute?.Value != "Application")
                    {
                        continue;
                    }

                    var targetAttribute = distributionDependencySourceElement.Attribute("Target");
                    // The lookbehind keeps escaped colons inside a segment; for example "x:T2:y"
                    // splits into ["x","T2","y"], and a leading colon gives an empty first
                    // segment.
                    var splitSegments = Regex.Split(targetAttribute?.Value ?? string.Empty, "(?<!\\\\):").ToList();
                    // A Target with no unescaped colon has no second segment and is ignored.
                    if (splitSegments.Count < 2)
                    {
                        continue;
                    }

                    if (distributionBuildTargetTargetValue.IsEmpty())
                    {
                        // The first qualifying source fixes the value shared by the whole
                        // definition.
                        distributionBuildTargetTargetValue = splitSegments[1];
                    }
                    else
                    {
                        // Later sources are aligned to the captured value and rejoined with plain
                        // colons; with "T1" captured, "x:T2:y" becomes "x:T1:y".
                        splitSegments[1] = distributionBuildTargetTargetValue;
                        string replacementTargetValue = string.Join(":", splitSegments);
                        distributionDependencySourceElement.SetAttributeValue("Target", replacementTargetValue);
                    }
                }

                // The build target is added even when no value was found; only its Target
                // attribute is conditional.
                var distributionBuildTarget = new XElement(distributionBuildTargetName);
                distributionBuildTarget.SetAttributeValue("Id", maxContentId);
                maxContentId++;
                if (!string.IsNullOrEmpty(distributionBuildTargetTargetValue))
                {
                    result = true;
                    // Joining an empty string with the value prefixes a single colon, so "T1"
                    // becomes ":T1". This is the only place that makes the result true.
                    distributionBuildTarget.SetAttributeValue("Target", string.Join(":", string.Empty, distributionBuildTargetTargetValue));
                }

                distributionDefinitionElement.Add(distributionBuildTarget);
            }
            return result;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reported through the Version and DateAdded properties.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("5.1.0d1");
        private static readonly DateTime _date = new DateTime(2017, 05, 09);
    }
}
