/*
 * Removes weak default component configuration references in project files that have an empty or
 * missing PackageName, when another reference in the same build specification has the same Target
 * and a non-empty PackageName. References with empty package names that have no filled-in partner
 * are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Removes null or incomplete references to Default Component context references.
    /// </summary>
    internal class RemoveInvalidWeakDefaultComponentConfigurationReferenceMutation : ForwardMutation
    {
        /// <summary>
        /// Because this constant is named Version, the name Version inside the class means this
        /// string. That is why the MutateForward signature spells out System.Version.
        /// </summary>
        private const string Version = "6.2.0d0";
        private static readonly DateTime _date = new DateTime(2018, 07, 20);

        public RemoveInvalidWeakDefaultComponentConfigurationReferenceMutation() : 
            base(Version, _date)
        {

        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Only project files are processed; any other document returns false unchanged.
            if (!rootElement.IsProjectFile())
            {
                return false;
            }

            var modified = RemoveInvalidWeakDefaultComponentConfigurationReferences(ref rootElement);

            return modified;
        }

        private bool RemoveInvalidWeakDefaultComponentConfigurationReferences(ref XElement rootElement)
        {

            bool modified = false;

            var buildSpecificationName = XName.Get("BuildSpecificationDefinition", GComponentSchema.ModelNamespace);
            var componentConfigurationReferenceName = XName.Get("WeakDefaultComponentConfigurationReference", GComponentSchema.ModelNamespace);
            foreach (var buildSpecification in rootElement.Descendants(buildSpecificationName))
            {
                // ToList fixes the set before removals. Removed elements stay in the list that the
                // Any search checks, but they have empty package names, so they never count as a
                // filled-in partner.
                var componentConfigurationReferences = buildSpecification.Descendants(componentConfigurationReferenceName).ToList();
                foreach (var componentConfigRef in componentConfigurationReferences)
                {
                    var packageName = componentConfigRef.Attribute(XName.Get("PackageName"));
                    var target = componentConfigRef.Attribute(XName.Get("Target"));

                    // For example, reference A with Target "X" and no PackageName is removed when
                    // B has Target "X" and PackageName "p". If both lacked a package name, both
                    // would stay.
                    if (string.IsNullOrEmpty(packageName?.Value))
                    {
                        var foundOther = componentConfigurationReferences.Any(other =>
                            other.Attribute(XName.Get("Target")).Value == target.Value &&
                            !string.IsNullOrEmpty(other.Attribute(XName.Get("PackageName"))?.Value));

                        if (foundOther)
                        {
                            componentConfigRef.Remove();
                            modified = true;
                        }
                    }
                }
            }
            return modified;
        }

    }
}
