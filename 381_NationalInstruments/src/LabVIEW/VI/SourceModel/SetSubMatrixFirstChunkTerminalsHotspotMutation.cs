/*
 * Upgrades saved VI XML by shifting the terminal hotspot values of every SetSubMatrix element
 * whose Template attribute is "List". Each affected element's comma-separated Terminals attribute
 * is split into a list, rewritten by index, and joined back into the attribute. The result reports
 * whether any element changed, and no namespaces are ever added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System.Globalization;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public class SetSubMatrixFirstChunkTerminalsHotspotMutation : ForwardMutation
    {
        public SetSubMatrixFirstChunkTerminalsHotspotMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;

            // Look for Set Subarray template functions
            foreach (XElement functionInstance in rootElement.Descendants(XName.Get("SetSubMatrix", "http://www.ni.com/LabVIEW.VI")))
            {
                XAttribute template = functionInstance.Attribute(XName.Get("Template"));
                // Elements with another template, or with no unqualified Template attribute, are
                // left untouched and do not count as mutated.
                if (template != null && template.Value.Equals("List"))
                {
                    // Set Subarray
                    string[] terminalsHotspots = functionInstance.Attribute("Terminals").Value.Split(',');

                    // new hotspots must be found for all terminals but row, col
                    FindNewHotspotsForTerminals(terminalsHotspots);

                    // replace old hotspots
                    functionInstance.Attribute("Terminals").Value = String.Join(",", terminalsHotspots);
                    mutated = true;
                }
            }
            addedNamespaces = null;
            return mutated;
        }

        /// <summary>
        /// Shifts values along indexes 2 through 6, where each entry takes the previous entry's
        /// original number and index 2 takes 50; for example 2:10,3:20,4:30,5:40,6:60 becomes
        /// 50,10,20,30,40, and the old value at index 6 is dropped.
        /// </summary>
        private static void FindNewHotspotsForTerminals(string[] terminalsHotspots)
        {
            const int firstNewHotspotIndex = 2;
            const int lastNewHotspotIndex = 5;
            var newHotspot = 50;
            for (int i = firstNewHotspotIndex; i <= lastNewHotspotIndex + 1; i++)
            {
                // Only the text after the first colon is replaced, so the label before it is kept;
                // an array with fewer than seven entries throws, and Int32.Parse throws on a value
                // that is not a number.
                int originalHotspotValueIndex = terminalsHotspots[i].IndexOf(':');
                var originalHotspotValue = Int32.Parse(terminalsHotspots[i].Substring(originalHotspotValueIndex + 1), CultureInfo.InvariantCulture);
                var temp = newHotspot;
                newHotspot = originalHotspotValue;
                terminalsHotspots[i] = terminalsHotspots[i].Substring(0, originalHotspotValueIndex + 1) +
                    temp.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
