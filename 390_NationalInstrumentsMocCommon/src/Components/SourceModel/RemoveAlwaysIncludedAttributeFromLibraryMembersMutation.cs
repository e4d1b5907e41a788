/*
 * Applies only to component files, meaning roots that contain a ComponentDefinition. In those
 * files it removes AlwaysIncluded="True" from each ComponentItemProperties whose AssociatedEnvoyId
 * matches the Id of some SourceFileReference. Files whose first ComponentConfiguration has output
 * type Application, Bitfile or WebApplication are left unchanged. The result is true when at least
 * one attribute was removed.
 */
using NationalInstruments.SourceModel.Mutation;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    internal sealed class RemoveAlwaysIncludedAttributeFromLibraryMembersMutation : ForwardMutation
    {
        public RemoveAlwaysIncludedAttributeFromLibraryMembersMutation() : base("5.1.0f0", new System.DateTime(2017, 07, 28)) { }

        /// <summary>
        /// Removes the AlwaysIncludedAttribute property from all Libary members that are detected. 
        /// Related: CAR #841024
        /// </summary>
        /// <param name="rootElement"> root element</param>
        /// <param name="addedNamespaces"> the XML namespaces being added as a result of the the mutation </param>
        /// <returns> true if the xml was mutated </returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool result = false;

            // Quit if called on a non-component .gcomp file
            if (rootElement.Descendants(XName.Get("ComponentDefinition", "http://www.ni.com/GComponent.xsd")).FirstOrDefault() == null)
            {
                return false;
            }

            XName componentItemPropertiesName = XName.Get("ComponentItemProperties", "http://www.ni.com/GComponent.xsd");
            XName componentConfigurationName = XName.Get("ComponentConfiguration", "http://www.ni.com/GComponent.xsd");
            XName sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            // First() throws InvalidOperationException when the file has a ComponentDefinition but
            // no ComponentConfiguration. A missing ComponentOutputType gives null and does not
            // stop the mutation.
            string componentOutputType = rootElement.Descendants(componentConfigurationName).First().Attribute("ComponentOutputType")?.Value;
            // These output types are left as they are, and false is returned.
            if (componentOutputType == "Application" || componentOutputType == "Bitfile" || componentOutputType == "WebApplication")
            {
                return false;
            }

            // References without an Id are skipped. Two references sharing an Id make ToDictionary
            // throw ArgumentException.
            var sourceFileImplementationsById = rootElement.Descendants(sourceFileReferenceName).Where(sfr => sfr.Attribute("Id") != null).ToDictionary(x => x.Attribute("Id").Value);

            foreach (XElement itemPropertiesElement in rootElement.Descendants(componentItemPropertiesName))
            {
                XAttribute alwaysIncludedAttr = itemPropertiesElement.Attribute("AlwaysIncluded");
                // Only exactly "True" qualifies; "true" is left alone. Because of
                // short-circuiting, AssociatedEnvoyId is read only for those elements, and such an
                // element lacking it throws NullReferenceException.
                if (alwaysIncludedAttr != null && alwaysIncludedAttr.Value == bool.TrueString &&
                    sourceFileImplementationsById.ContainsKey(itemPropertiesElement.Attribute("AssociatedEnvoyId").Value))
                {
                    // Removing an attribute does not disturb the enumeration of elements.
                    alwaysIncludedAttr.Remove();
                    result = true;
                }
            }
            return result;
        }
    }
}
