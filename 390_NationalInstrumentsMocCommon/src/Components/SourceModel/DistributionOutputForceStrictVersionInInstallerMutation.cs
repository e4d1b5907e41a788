/*
 * Updates only files whose component feature set was saved with an assembly file version at or
 * below a fixed threshold. The version is read from the component's ParsableNamespace entry under
 * the root's SourceModelFeatureSet. For qualifying files, it looks at the first DistributionOutput
 * and, when IncludeDependenciesInInstaller reads exactly "False", sets
 * ForceStrictVersionInInstaller to "True". Files without the entry, or whose version fails to
 * parse, are never changed. Version and date come from the caller through the constructor.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal sealed class DistributionOutputForceStrictVersionInInstallerMutation : ForwardMutation
    {
        // Use the same value as eig_gui.gcomp -> GOOP01G6C85ED666NFU1MKV10V0SGT6N8ER0 -> Assembly Version
        private const string ComponentFeatureSetAssemblyFileVersion = "6.3.0d2171";

        public DistributionOutputForceStrictVersionInInstallerMutation(string version, System.DateTime dateAdded) : base(version, dateAdded) { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool result = false;
            // set "out" params
            addedNamespaces = null;

            if (ShouldMutateForward(rootElement))
            {
                var distributionOutput = GetDistributionOutput(rootElement);
                var includeDependenciesInInstallerValue = GetIncludeDependenciesInInstallerAttributeValue(distributionOutput);
                // The comparison is ordinal and case-sensitive, so only "False" matches. A missing
                // output or attribute gives null, so the write below never runs on a null element.
                if (includeDependenciesInInstallerValue == bool.FalseString)
                {
                    // If IncludeDependenciesInInstaller is false, then the previous state was previewing dependencies.
                    // In this case, set ForceStrictVersionInInstaller to true
                    distributionOutput.SetAttributeValue(XName.Get("ForceStrictVersionInInstaller", ComponentNamespaceSchema.ParsableNamespaceName), bool.TrueString);
                    result = true;
                }
            }
            return result;
        }

        private static bool ShouldMutateForward(XElement rootElement)
        {
            var assemblyFileVersion = GetComponentFeatureSetAssemblyFileVersion(rootElement);
            // The comparison is inclusive, so a file saved at exactly the threshold version is
            // still mutated.
            return assemblyFileVersion != null && assemblyFileVersion <= VersionExtensions.Parse(ComponentFeatureSetAssemblyFileVersion);
        }

        private static XElement GetDistributionOutput(XElement rootElement)
        {
            XName distributionOutputName = XName.Get("DistributionOutput", ComponentNamespaceSchema.ParsableNamespaceName);
            // Only the first output in document order is considered; any others are ignored.
            return rootElement.Descendants(distributionOutputName).FirstOrDefault();
        }

        private static string GetIncludeDependenciesInInstallerAttributeValue(XElement distributionOutput)
        {
            // The null-conditional returns null when no DistributionOutput exists.
            XAttribute includeDependenciesInInstallerAttribute = distributionOutput?.Attribute(XName.Get("IncludeDependenciesInInstaller", ComponentNamespaceSchema.ParsableNamespaceName));
            return includeDependenciesInInstallerAttribute?.Value;
        }

        private static Version GetComponentFeatureSetAssemblyFileVersion(XElement rootElement)
        {
            XName sourceModelFeatureSetName = XName.Get("SourceModelFeatureSet", "http://www.ni.com/PlatformFramework");
            XName parsableNamespaceName = XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework");

            // Only direct children of the root are searched, and the first SourceModelFeatureSet
            // is used.
            var sourceModelFeatureSetElement = rootElement.Elements(sourceModelFeatureSetName).FirstOrDefault();
            // Takes the first ParsableNamespace whose FeatureSetName equals the component feature
            // set name.
            var parsableNamespaceElement = sourceModelFeatureSetElement?.Elements(parsableNamespaceName).FirstOrDefault(e => e.Attribute("FeatureSetName")?.Value == ComponentNamespaceSchema.ComponentFeatureSetName);
            string assemblyFileVersionValue = parsableNamespaceElement?.Attribute("AssemblyFileVersion")?.Value;

            // Anything Version.TryParse rejects, or an empty value, yields null, which makes
            // ShouldMutateForward return false.
            if (!string.IsNullOrEmpty(assemblyFileVersionValue) && Version.TryParse(assemblyFileVersionValue, out Version assemblyFileVersion))
            {
                return assemblyFileVersion;
            }

            return null;
        }
    }
}
