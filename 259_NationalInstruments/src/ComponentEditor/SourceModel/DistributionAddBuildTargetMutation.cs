/*
 * Adds a DistributionBuildTarget element to every DistributionDefinition and makes the build
 * specification part of its Library and Application dependency targets agree. For each
 * distribution, the first qualifying dependency supplies the build specification segment, later
 * ones are rewritten to use it, and the new build target records it. The method returns true only
 * if some distribution yielded a build specification, although a build target element is appended
 * to each distribution either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed partial class DistributionAddBuildTargetMutation : IXmlMutation
    {
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.UpdatesWorkspaceModelNamespaces;
            }
        }

        public Version Version
        {
            get
            {
                return _version;
            }
        }

        public DateTime DateAdded
        {
            get
            {
                return _date;
            }
        }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool madeChange = false;

            XName distributionDefinitionName = XName.Get("DistributionDefinition", @"http://www.ni.com/GComponent.xsd");
            XName dependencyName = XName.Get("DistributionMemberDependencySource", @"http://www.ni.com/GComponent.xsd");
            XName buildTargetName = XName.Get("DistributionBuildTarget", @"http://www.ni.com/GComponent.xsd");

            foreach (var distributionElement in rootElement.Descendants(distributionDefinitionName))
            {
                // Recomputed for each distribution from the whole document as it stands at that
                // moment, so the new element's Id is one above the value
                // MutationHelpers.FindMaxContentId reports then.
                var contentId = MutationHelpers.FindMaxContentId(rootElement) + 1;

                var dependencies = distributionElement.Descendants(dependencyName).ToList();
                string buildSpec = string.Empty;
                foreach (var dependency in dependencies)
                {
                    var memberContentType = dependency.Attribute("MemberContentType");
                    if ( memberContentType?.Value != "Library"
                        && memberContentType?.Value != "Application")
                    {
                        continue;
                    }

                    var target = dependency.Attribute("Target")?.Value ?? string.Empty;
                    // Splits on colons not preceded by a backslash, so escaped colons stay inside
                    // a segment; for example ':PC:Interactive:Lib' gives '', 'PC', 'Interactive',
                    // 'Lib', and segment 1 ('PC') is the build specification.
                    var splitBuildConfiguration = Regex.Split(target, @"(?<!\\):").ToList();
                    if (splitBuildConfiguration.Count < 2)
                    {
                        continue;
                    }
                    
                    if (buildSpec.IsEmpty())
                    {
                        // Targets with no unescaped colon were skipped above, so the split
                        // gives at least two parts here.
                        buildSpec = splitBuildConfiguration[1];
                    }
                    else
                    {
                        // Replaces only the build specification segment; rejoining with ':'
                        // restores the separators that Regex.Split consumed, and escaped colons
                        // were never split.
                        splitBuildConfiguration[1] = buildSpec;
                        string fixedName = string.Join(":", splitBuildConfiguration);
                        dependency.SetAttributeValue("Target", fixedName);
                    }              
                }
                
                var buildTarget = new XElement(buildTargetName);
                buildTarget.SetAttributeValue("Id", contentId++);

                if (!string.IsNullOrEmpty(buildSpec))
                {
                    madeChange = true;
                    // Joining with a leading empty part gives the form ':PC' for build
                    // specification 'PC'.
                    buildTarget.SetAttributeValue("Target", string.Join(":", string.Empty, buildSpec));
                }

                distributionElement.Add(buildTarget);
            }

            return madeChange;
        }

        private static readonly Version _version = VersionExtensions.Parse("5.1.0d1");

        private static readonly DateTime _date = new DateTime(2017, 5, 9);
    }
}
