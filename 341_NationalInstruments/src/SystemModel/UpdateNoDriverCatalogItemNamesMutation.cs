/*
 * Rewrites saved XML so that catalog item names and process paths lose their NoDriver suffix. For
 * a project file it edits the Source attributes and ProxyPath attributes under the first mapping
 * manager. It also edits the SystemModelContent attributes of SystemHardware elements in the first
 * root diagram. Any other file is edited only if it is a distribution document, and then only the
 * Process.CatalogItemName attribute of each distribution member. Every edit goes through
 * MutateAttributeValue, and the method reports true if any attribute changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// This mutation updates no-driver catalog item names (process catalog descriptor and gobject catalog item) from GhostXXXNoDriver to XXXNoDriver
    /// </summary>
    internal sealed class UpdateNoDriverCatalogItemNamesMutation : ForwardMutation
    {
        private const string HardwareDistributionNamespace = "http://www.ni.com/SystemDesigner/HardwareDistribution";
        private const string SystemDiagramNamespace = "http://www.ni.com/SystemDesigner/SystemDiagram";
        private const string SystemModelNamespace = "http://www.ni.com/SystemDesigner/SystemModel";

        private static readonly Regex NoDriverCatalogItemRegex = new Regex(@"{http://www\.ni\.com/(\w+)\.SystemDesign\.plugin/SystemModel}(\w+)NoDriver");
        /// <summary>
        /// Matches a bracketed catalog item followed by a name, both ending in NoDriver. For
        /// example, [{...Foo...}BarNoDriver]BazNoDriver becomes [{...Foo...}Bar]Baz.
        /// </summary>
        private static readonly Regex NoDriverRootProcessPathRegex = new Regex(@"\[{http://www\.ni\.com/(\w+)\.SystemDesign\.plugin/SystemModel}(\w+)NoDriver\](\w+)NoDriver");

        private const string NoDriverCatalogItemReplacement = @"{http://www.ni.com/$1.SystemDesign.plugin/SystemModel}$2";
        private const string NoDriverRootProcessPathReplacement = @"[{http://www.ni.com/$1.SystemDesign.plugin/SystemModel}$2]$3";

        public UpdateNoDriverCatalogItemNamesMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // This mutation adds no namespaces.
            addedNamespaces = null;

            if (MutationHelpers.IsProjectFile(rootElement))
            {
                var contentInstanceMutated = MutateSystemModelContentInstances(rootElement);
                var systemModelRootProcessMutated = MutateSystemHardwareInDiagram(rootElement);
                // Both mutations run before the results are combined; writing the calls inside one
                // || would skip the diagram pass whenever content instances changed.
                return contentInstanceMutated || systemModelRootProcessMutated;
            }
            else
            {
                // The && keeps non-distribution documents untouched and makes them report false.
                return IsDistributionDocument(rootElement) && MutateDistributionDocument(rootElement);
            }
        }

        /// <summary>
        /// This method update no-driver content instance Source and ProxyPath attribute and returns true if instances were mutated
        /// </summary>
        /// <param name="rootElement">The root element of the document.</param>
        /// <returns>true if contentInstances were mutated</returns>
        private bool MutateSystemModelContentInstances(XElement rootElement)
        {
            // Only the first mapping manager in the document is visited.
            var mappingManager = rootElement.Descendants(MutationHelper.MappingManagerXName).FirstOrDefault();

            if (mappingManager == null)
            {
                return false;
            }

            bool mutated = false;

            // Elements, unlike Descendants, visits only direct children of the mapping manager.
            foreach (var contentInstance in mappingManager.Elements(MutationHelper.InstanceXName))
            {
                var sourceAttr = contentInstance.Attribute(XName.Get("Source"));
                // The non-short-circuit |= keeps processing every remaining attribute after the
                // first change.
                mutated |= MutateCatalogItemAttributeValue(sourceAttr);

                foreach (var symbolInstance in contentInstance.Elements(MutationHelper.SymbolsXName))
                {
                    var proxyPath = symbolInstance.Attribute(MutationHelper.ProxyPathXName);
                    // A symbol element without a ProxyPath yields null, which MutateAttributeValue
                    // treats as unchanged.
                    mutated |= MutateProcessPathAttributeValue(proxyPath);
                }
            }
            return mutated;
        }

        /// <summary>
        /// This method update no-driver root process attribute in SystemHardware instances in the diagram and returns true if any instances were mutated
        /// </summary>
        /// <param name="rootElement">The root element of the document.</param>
        /// <returns>true if instances in diagram were mutated</returns>
        private bool MutateSystemHardwareInDiagram(XElement rootElement)
        {
            // Only works on Root diagram in system design
            var diagram = rootElement.Descendants(XName.Get("SystemDiagramRootDiagram", SystemDiagramNamespace)).FirstOrDefault();

            if (diagram == null)
            {
                // don't update diagram information when there is no diagram
                return false;
            }

            bool mutated = false;

            // Descendants finds SystemHardware at any depth under the first root diagram only.
            foreach (var systemHardware in diagram.Descendants(XName.Get("SystemHardware", SystemDiagramNamespace)))
            {
                XAttribute processPath = systemHardware.Attribute("SystemModelContent");
                mutated |= MutateProcessPathAttributeValue(processPath);
            }
            return mutated;
        }

        private bool IsDistributionDocument(XElement rootElement)
        {
            // DescendantsAndSelf lets a root element that is itself a DistributionDefinition
            // count.
            var systemModelMemberElements = rootElement.DescendantsAndSelf(XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd"));
            return systemModelMemberElements.Any();
        }

        private bool MutateDistributionDocument(XElement rootElement)
        {
            bool mutated = false;
            foreach (var member in rootElement.Descendants(XName.Get("SystemModelDistributionMember", HardwareDistributionNamespace)))
            {
                var processCatalogDescriptor = member.Attribute(XName.Get("Process.CatalogItemName", SystemModelNamespace));

                mutated |= MutateCatalogItemAttributeValue(processCatalogDescriptor);
            }

            return mutated;
        }

        private bool MutateCatalogItemAttributeValue(XAttribute attribute)
        {
            return MutateAttributeValue(attribute, NoDriverCatalogItemRegex, NoDriverCatalogItemReplacement);
        }

        private bool MutateProcessPathAttributeValue(XAttribute attribute)
        {
            return MutateAttributeValue(attribute, NoDriverRootProcessPathRegex, NoDriverRootProcessPathReplacement);
        }

        /// <summary>
        /// Returns true only when the attribute exists and matches; a missing attribute or a value
        /// without the pattern is left alone.
        /// </summary>
        private bool MutateAttributeValue(XAttribute attribute, Regex regex, string replacement)
        {
            if (attribute != null && regex.IsMatch(attribute.Value))
            {
                // Replace rewrites every match in the value, not just the first.
                attribute.Value = regex.Replace(attribute.Value, replacement);
                return true;
            }
            return false;
        }
    }
}
