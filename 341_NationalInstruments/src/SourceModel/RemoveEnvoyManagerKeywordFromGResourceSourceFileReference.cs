using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A Forward Mutation that removes EnvoyManager from the ModelDefinitionBindings of a SourceFileReference with a GResourceDefinition.
    /// <remarks>
    /// The core issue is that the Bindings value for the GResource projects under 'Soft Targets' were incorrectly added with 'EnvoyManager' as part of the compile unit binding keywords.
    /// At the time, these projects were also listed as part of the root instances under the system diagram. We allowed ONLY a single project listed under 'Soft Targets' to have these
    /// bindings but this caused some issues when there were more than a single project included in 'Soft Targets'. By removing it from the bindings of all GResource definitions,
    /// this will resolve the issue with dependencies with other soft pelsalor, while also preserving connections that depended on the erroneous keyword.
    /// </remarks>
    /// </summary>
    internal sealed class RemoveEnvoyManagerKeywordFromGResourceSourceFileReference : ForwardMutation
    {
        public RemoveEnvoyManagerKeywordFromGResourceSourceFileReference(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Strips every "EnvoyManager" substring from the Bindings of GResourceDefinition file
        /// references; returns true only if a value actually changed.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool sourceFileReferenceChanged = false;
            XName sourceFileReference = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            foreach (XElement fileReference in rootElement.Descendants(sourceFileReference))
            {
                // Skips a SourceFileReference that has no ModelDefinitionType attribute.
                if ((string)fileReference.Attribute("ModelDefinitionType") == "GResourceDefinition")
                {
                    XAttribute bindingsAttribute = fileReference.Attribute("Bindings");
                    if (bindingsAttribute != null)
                    {
                        var oldBindings = bindingsAttribute.Value;
                        // This is a plain substring removal, so any separators around the keyword
                        // are left in place.
                        var newBindings = oldBindings.Replace("EnvoyManager", string.Empty);
                        // Comparing values keeps the result false when nothing was removed, so a
                        // file is not reported as changed needlessly.
                        if (newBindings != oldBindings)
                        {
                            bindingsAttribute.SetValue(newBindings);
                            sourceFileReferenceChanged = true;
                        }
                    }
                }
            }
            return sourceFileReferenceChanged;
        }
    }
}
