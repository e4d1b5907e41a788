using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;
using System.Text;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Mutation Helper class to massage the windows listview hotspots in LabVIEW 2017 and  2017 sp1 to keep them aligned in case users want to 
    /// downrev these modules from 17.0 or 17.0.1 to 16.0
    /// </summary>
    public static class SharedLibraryInterfaceListViewHotspotMutationHelper
    {
        /// <summary>
        /// Mutation to fix 2017 terminal hotspots.
        /// </summary>
        /// <param name="nodes">Collection of XElements.</param>
        /// <param name="attributeName">XML attribute name for the element.</param>
        /// <param name="totalHeight">Xml attribute for whole container.</param>
        /// <returns>True for changes.</returns>
        public static bool Mutate(IEnumerable<XElement> nodes, XName attributeName, XAttribute totalHeight)
        {
            // Hotspots are reset to a fixed column starting 30 below the top plus the large
            // terminal offset, and then spaced one large terminal height apart. Nothing is
            // rewritten unless at least one hotspot is off that column.
            bool haveMutated = false;

            // compile tuples of (XML attribute, hotspot) sorted by Y coordinate to ensure a top-down check
            IEnumerable<Tuple<XAttribute, SMPoint>> attrHotSpotsSortedByY =
                nodes.Select(t =>
                {
                    // Nodes without the attribute are dropped. An attribute that fails to parse
                    // keeps SMPoint.Empty and still takes part, so it sorts by Empty's Y.
                    XAttribute hotspotAttr = t.Attribute(attributeName);
                    SMPoint hotspot = SMPoint.Empty;
                    if (hotspotAttr != null)
                    {
                        TryParsePointXml(hotspotAttr.Value, out hotspot);
                    }
                    return new Tuple<XAttribute, SMPoint>(hotspotAttr, hotspot);
                })
                .Where(h => h.Item1 != null)
                .OrderBy(h => h.Item2.Y);

            bool localMutated = false;

            // calculate the appropriate new Y offset from the top padding and the terminal item height
            float newHotspotY = 30 + NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalHotspotOffset;

            // keep this around to calculate "whole" height
            float secondToLastHotspotY = 0.0f;

            // first go through the collection and check if we have to mutate at all
            foreach (Tuple<XAttribute, SMPoint> tuple in attrHotSpotsSortedByY)
            {
                SMPoint hotspot = tuple.Item2;

                // Since we are looking at hotspots, we don't care about x
                if (hotspot.Y < newHotspotY)
                {
                    // we need to mutate this one up
                    localMutated = true;
                }
                else if (hotspot.Y > newHotspotY)
                {
                    // we need to mutate this one down
                    localMutated = true;
                }

                // After the loop this holds the Y of the last expected slot, not of the
                // second-to-last one. It is later written as the total height.
                secondToLastHotspotY = newHotspotY;

                // the next right or left conditioned terminal should be one item height below
                newHotspotY += NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalSize;
            }

            if (localMutated)
            {
                // update all attributes appropriately
                newHotspotY = 30 + NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalHotspotOffset;
                // The sorted query is lazy and is evaluated again here, re-reading the attributes.
                // Sorting stays the same only because the first loop did not modify anything.
                foreach (Tuple<XAttribute, SMPoint> tuple in attrHotSpotsSortedByY)
                {
                    XAttribute xml = tuple.Item1;
                    SMPoint hotspot = tuple.Item2;
                    hotspot.Y = newHotspotY;
                    xml.SetValue(hotspot.ToXmlString());
                    newHotspotY += NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalSize;
                    haveMutated = true;
                }

                // update whole height if available
                if (totalHeight != null && secondToLastHotspotY > 0.0f)
                {
                    totalHeight.SetValue(secondToLastHotspotY);
                    haveMutated = true;
                }
            }

            return haveMutated;
        }
        /// <summary>
        /// Try parsing a point from xml and out into a SMPoint
        /// </summary>
        /// <param name="value">XML value to parse from</param>
        /// <param name="result">Out param of new point parsed out</param>
        /// <returns>True for parse success</returns>
        private static bool TryParsePointXml(string value, out SMPoint result)
        {
            result = new SMPoint();
            int index = value.IndexOf(' ');
            float x, y;
            // Expects "x y" separated by a single space and parsed with the invariant culture. On
            // failure the result stays the default point and false is returned.
            if (index != -1 && float.TryParse(value.Substring(0, index), System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(value.Substring(index + 1), System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                result.X = x;
                result.Y = y;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convert SMPoint to xml string
        /// </summary>
        /// <param name="point">SMPoint to convert</param>
        /// <returns>Xml string</returns>
        private static string ToXmlString(this SMPoint point)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", FormatForPersistence(point.X), FormatForPersistence(point.Y));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Format single float value for xml persistence
        /// </summary>
        /// <param name="number">Float value</param>
        /// <returns>Formatted xml string</returns>
        private static string FormatForPersistence(this float number)
        {
            // The "R" round-trip format keeps the float exactly when it is read back.
            return number.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
