using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel.Mutation.Legacy
{
    ///<summary>
    /// Mutates the user clock port ChinchClk to BusClk for the USRP X-310 target in URSPSIM.
    /// </summary>
    [Export(typeof(LegacyMutation))]
    internal class MutateUrspRioToDmaPort : LegacyMutation
    {
        private const string SystemDiagramNamespace = @"http://www.vendor.example/SystemDiagram";

        /// <summary>
        /// Modifies the specified <see cref="XElement"/>.
        /// </summary>
        /// <param name="rootElement">The <see cref="XElement"/> to mutate.</param>
        /// <param name="fileExtension">The file extension.</param>
        /// <param name="addedNamespaces">The added namespaces.</param>
        /// <returns><see langword="true"/> if the <paramref name="rootElement"/> was modified.</returns>
        public override bool Mutate(ref XElement rootElement, string fileExtension, IDictionary<string, Version> addedNamespaces)
        {
            if (!IsSystemDiagramExtension(fileExtension))
            {
                return false;
            }
            bool modified = false;

            // Search for all elements with name attribute with value "ChinchClk"
            // This must be a "Process" element or a "Port" element
            var chinchClocks = rootElement.Descendants()
                .Where(e =>
                    {
                        // Only the local name is checked, so Process and Port elements in any
                        // namespace qualify.
                        if (e.Name.LocalName != "Process" && e.Name.LocalName != "Port")
                        { 
                            return false;
                        }
                        var nameAttrib = e.Attribute(XName.Get("Name"));

                        return nameAttrib != null && (nameAttrib.Value == "ChinchClk");
                    })
                .ToList();
            foreach (var chinchClk in chinchClocks)
            {
                if (ShouldMutate(chinchClk))
                {
                    // Modify the Name attribute
                    chinchClk.SetAttributeValue(XName.Get("Name"), "BusClk");

                    // Modify Prototypes attribute
                    var prototypesAttrib = chinchClk.Attribute(XName.Get("Prototypes"));
                    if (prototypesAttrib != null)
                    {
                        // Every occurrence of ChinchClk in Prototypes is replaced, not just the
                        // first, and the match is case-sensitive.
                        prototypesAttrib.Value = prototypesAttrib.Value.Replace("ChinchClk", "BusClk");
                    }

                    // Modify Process.QualifiedName attribute
                    var processQualifiedNameAttrib = chinchClk.Attribute(XName.Get("Process.QualifiedName"));
                    if (processQualifiedNameAttrib != null)
                    {
                        processQualifiedNameAttrib.Value = processQualifiedNameAttrib.Value.Replace("ChinchClk", "BusClk");
                    }

                    // This needs to be handled differently for processes (whose names are represented in instance maps) and ports (which need to be located in the content section).
                    if (chinchClk.Name.LocalName == "Process")
                    {
                        // We need to find its instance mapping element and then modify the Map and ReverseMap attributes.
                        void ModifyAttribString(XElement parentInstanceMap)
                        {
                            var mapAttrib = parentInstanceMap.Attribute(XName.Get("Map"));
                            // Throws if the Process element has no Id attribute.
                            var processId = chinchClk.Attribute("Id").Value;
                            // The Map entry looks like "/ChinchClk:<id>". Matching on the id
                            // renames only this process's entry, not other entries that share the
                            // name.
                            mapAttrib.Value = mapAttrib.Value.Replace($"/ChinchClk:{processId}", $"/BusClk:{processId}");
                            var reverseMapAttrib = parentInstanceMap.Attribute(XName.Get("ReverseMap"));
                            // Finds this process's "<id>:" entry in ReverseMap. Only a match at
                            // the start of an entry (after the "T:"/"F:" flag or a comma) counts,
                            // so an id such as 1 skips "11:".
                            var beginingIndex = reverseMapAttrib.Value.IndexOf($"{processId}:", StringComparison.Ordinal);
                            while (beginingIndex > 0 && reverseMapAttrib.Value[beginingIndex - 1] != ',' && reverseMapAttrib.Value[beginingIndex - 1] != ':' && !char.IsWhiteSpace(reverseMapAttrib.Value[beginingIndex - 1]))
                            {
                                beginingIndex = reverseMapAttrib.Value.IndexOf($"{processId}:", beginingIndex + 1, StringComparison.Ordinal);
                            }
                            if (beginingIndex != -1)
                            {
                                // The entry ends with a comma, or at the end of the value when it
                                // is the last entry.
                                var endIndex = reverseMapAttrib.Value.IndexOf(",", beginingIndex, StringComparison.Ordinal);
                                if (endIndex == -1)
                                {
                                    endIndex = reverseMapAttrib.Value.Length;
                                }
                                var substring = reverseMapAttrib.Value.Substring(beginingIndex, (endIndex - beginingIndex));
                                var modifiedString = substring.Replace("/ChinchClk", "/BusClk");
                                // Only this entry's position in ReverseMap is rewritten.
                                reverseMapAttrib.Value = reverseMapAttrib.Value.Substring(0, beginingIndex) + modifiedString + reverseMapAttrib.Value.Substring(endIndex);
                            }
                        }

                        // A process inside an InstanceMapping has its name recorded in the map
                        // attributes. A process outside one belongs to an older diagram, where the
                        // name lives in a ContentReference instead.
                        var parentInstanceMap = GetParentInstanceMapping(chinchClk);
                        if (parentInstanceMap != null)
                        {
                            ModifyAttribString(parentInstanceMap);
                        }
                        else
                        {
                            // If no instance mapping found, look for the content section of an old system diagram
                            var embeddedDefinition = rootElement.Descendants()
                                .FirstOrDefault(d =>
                                    {
                                        if (d.Name.LocalName != "ContentReference")
                                        {
                                            return false;
                                        }
                                        var contentIdentifierAttrib = d.Attribute(XName.Get("ContentIdentifier"));
                                        return contentIdentifierAttrib != null
                                               && contentIdentifierAttrib.Value == chinchClk.Attribute("Id").Value;
                                    });
                            if (embeddedDefinition != null)
                            {
                                // The ContentReference whose ContentIdentifier matches the process
                                // Id has its Name set as well, so the two stay in step.
                                embeddedDefinition.Attribute(XName.Get("Name")).Value = "BusClk";
                            }
                        }
                    }
                    // This counts as a change whenever ShouldMutate is true, even if only the Name
                    // attribute was rewritten.
                    modified = true;
                }
            }
            return modified;
        }

        private XElement GetParentInstanceMapping(XElement element)
        {
            // Walks up from the element itself, so the element can be an InstanceMapping. Returns
            // null at the document root.
            while (element != null)
            {
                if (element.Name.LocalName == "InstanceMapping")
                {
                    return element;
                }
                element = element.Parent;
            }
            return null;
        }

        private bool ShouldMutate(XElement element)
        {
            // SystemDefinitions can used to exist in two different forms
            // One used to be a package so there will be content section in that file
            // inside that there will be a PackageReference element which links the source file uri

            // Ports exist in both the cases. Because currently there is only process defined only for the USRP X-310
            // Port cannot be directly used a parent of an instance mapping but the first step to determining whether
            // this should mutate or not involves checking if the parent of the port is the USRP X-310
            if (element.Name.LocalName == "Port")
            {
                // A port is checked one level higher, so its grandparent must be the target.
                element = element.Parent;
            }

            // Throws if the element has no parent. A parent with no Name attribute means the
            // change is skipped.
            var parentProcessor = element.Parent.Attribute("Name");

            // If parentProcessor not found then its a new Process or New Package which was just added
            // we can return false in those cases
            if (parentProcessor == null)
            {
                return false;
            }
            else
            {
                // Only this exact target name string qualifies, compared case-sensitively.
                return parentProcessor.Value == "USRP X310; 294xR; 295xR";
            }
        }
    }
}
