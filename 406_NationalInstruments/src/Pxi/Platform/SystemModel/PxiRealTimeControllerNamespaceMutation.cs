/*
 * Moves the real-time PXI controller module names from the Pxi Platform namespace into the Pxi
 * Platform RT namespace within a project file. The constructor builds a fixed list of
 * qualified-name pairs, one per module, and stores it in a static property. MutateForward then
 * walks the attributes of every descendant element and rewrites any value that contains an old
 * name. If any attribute changed, it reports the RT namespace as added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    internal class PxiRealTimeControllerNamespaceMutation : ForwardMutation
    {
        public PxiRealTimeControllerNamespaceMutation(string version, DateTime dateAdded) 
            : base(version, dateAdded)
        {
            // The list is static, and this assignment replaces it on each construction; every
            // construction produces the same ten pairs.
            OldToNewNameMappings = GetOldToNewNameMappings();
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var isMutated = false;

            // Descendants() excludes rootElement itself, so attributes on the root are not
            // rewritten. Only attribute values change, so the set of elements being enumerated
            // stays the same.
            foreach (var element in rootElement.Descendants())
            {
                foreach (var attribute in element.Attributes())
                {
                    isMutated = ModifyAttributeValue(attribute) || isMutated;
                }
            }

            if (isMutated)
            {
                // 5.2.0d0 is the OldestCompatibleVersion that the RT schema declares.
                addedNamespaces = new Dictionary<string, Version>
                {
                    {"http://www.ni.com/Pxi.Platform.RT.LabVIEW.Extensions/SystemModel", "5.2.0d0".Parse()}
                };
            }

            return isMutated;
        }

        private static bool ModifyAttributeValue(XAttribute attribute)
        {
            var isMutated = false;
            // The Where filter tests this original value, while each Replace works on the value as
            // already rewritten.
            var oldValue = attribute.Value;
            
            // Each mapping is applied to the current value, so every match adds to the earlier
            // rewrites. Matches are plain substring matches, so
            // "Pxie8840Rt" also occurs within "Pxie8840QuadCoreRt" only where those exact letters
            // appear.
            foreach (var mapping in OldToNewNameMappings.Where(mapping => oldValue.Contains(mapping.Item1)))
            {
                // The new namespace string does not contain the old one, so a second run finds no
                // match and leaves the value alone; for example
                // "{...Pxi.Platform.LabVIEW...}Pxie8820Rt" becomes
                // "{...Pxi.Platform.RT.LabVIEW...}Pxie8820Rt".
                attribute.Value = attribute.Value.Replace(mapping.Item1, mapping.Item2);
                isMutated = true;
            }

            return isMutated;
        }

        private static IEnumerable<Tuple<string, string>> OldToNewNameMappings { get; set; }

        private static IEnumerable<Tuple<string,string>> GetOldToNewNameMappings()
        {
            var oldModuleNamesPxiPart = new List<string>
            {
                "Pxie8880Rt",
                "Pxie8840QuadCoreRt",
                "Pxie8840Rt",
                "Pxie8820Rt",
                "Pxie8135Rt",
                "Pxie8821Rt",
                "Pxi8840QuadCoreRt",
                "Pxi8840Rt",
                "Pxi8820Rt",
                "Pxi8119Rt",
            };

            var nameMappings = new List<Tuple<string, string>>();

            foreach (var moduleName in oldModuleNamesPxiPart)
            {
                // Each side is a "{namespace}localName" string; the doubled braces emit literal
                // braces around the interpolated namespace.
                nameMappings.Add(new Tuple<string, string>($"{{{"http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel"}}}{moduleName}",
                    $"{{{"http://www.ni.com/Pxi.Platform.RT.LabVIEW.Extensions/SystemModel"}}}{moduleName}"));
            }

            return nameMappings;
        }
        
    }
}
