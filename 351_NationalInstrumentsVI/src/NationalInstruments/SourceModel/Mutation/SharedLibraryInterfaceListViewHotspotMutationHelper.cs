/*
 * Realigns the Y coordinates of point-valued hotspot attributes on a set of XML elements into
 * evenly spaced slots, starting at 30 plus the large terminal hotspot offset and stepping by the
 * large terminal size. Mutate first checks whether every hotspot, taken in ascending Y order,
 * already sits on its slot. Only if one does not does it rewrite every Y (keeping X) and set the
 * total-height attribute. Points are read and written as invariant-culture "X Y" text by the
 * private parse and format helpers.
 */
using System;
using System.Linq;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Mutation Helper for Mutating Shared Library Interface List View items for the New SMTerminalHotspot System.
    /// </summary>
    public static class SharedLibraryInterfaceListViewHotspotMutationHelper
	{
		public static bool Mutate(
			System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> nodes,
            System.Xml.Linq.XName attributeName,
            System.Xml.Linq.XAttribute totalHeight)
		{
            var mutated = false;
            // This is a lazy query enumerated by both loops; OrderBy buffers and sorts all items
            // before yielding the first, so the SetValue calls in the second loop do not reorder
            // it. Elements without the attribute are dropped.
            var parameterHotspots = nodes.Select(t =>
                       {
                           var h = t.Attribute(attributeName);
                           // The out argument replaces this initial value whether or not parsing
                           // succeeds.
                           var point = Core.SMPoint.Empty;
                           if (h != null)
                               TryParsePointXml(h.Value, out point);
                           return new Tuple<System.Xml.Linq.XAttribute, Core.SMPoint>(h, point);
                       }).Where(h => h.Item1 != null).OrderBy(h => h.Item2.Y);

            // if the hotspots are where the original NxN (1.0 era) hotspots are, lets spread them out differently.
            bool needsMutation = false;
            float currentHotspotY = 30 + NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalHotspotOffset;
            float totalSize = 0f;
            // With offset O and size S, three hotspots are expected at 30+O, 30+O+S and 30+O+2S; a
            // mismatch at any of them flags the whole set.
            foreach (var point in parameterHotspots.Select(p => p.Item2))
            {
                if(point.Y < currentHotspotY)
                {
                    needsMutation = true;
                }
                else if (point.Y > currentHotspotY)
                {
                    needsMutation = true;
                }
                // Ends as the slot Y of the last hotspot, not that slot plus S.
                totalSize = currentHotspotY;
                currentHotspotY += NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalSize;
            }
            if (needsMutation)
            {
                currentHotspotY = 30 + NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalHotspotOffset;
                foreach (var parameter in parameterHotspots)
                {
                    var attribute = parameter.Item1;
                    var hotspot = parameter.Item2;

                    hotspot.Y = currentHotspotY;
                    attribute.SetValue(hotspot.ToXmlString());
                    currentHotspotY += NationalInstruments.SourceModel.TerminalHotspots.LargeTerminalSize;
                    mutated = true;
                }
                // Skipped when no attribute was supplied or totalSize is not positive.
                if(totalHeight != null && totalSize > 0f)
                {
                    totalHeight.SetValue(totalSize);
                    mutated = true;
                }
            }
			return mutated;
		}

        private static bool TryParsePointXml(string value, out Core.SMPoint result)
        {
            result = new Core.SMPoint();

            // Only the first space splits the text, so "1.5 2" gives (1.5, 2); the remainder must
            // parse as a single float, and text without a space fails.
            var separatorIndex = value.IndexOf(' ');
            if (separatorIndex != -1 &&
                float.TryParse(value.Substring(0, separatorIndex), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var x) &&
                float.TryParse(value.Substring(separatorIndex + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var y))
            {
                result.X = x;
                result.Y = y;
                return true;
            }
            return false;
        }

        private static string ToXmlString(this Core.SMPoint point)
        {
            var builder = new System.Text.StringBuilder();
            // The "R" round-trip format lets TryParsePointXml read back exactly the float that was
            // written.
            builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", point.X.FormatForPersistence(), point.Y.FormatForPersistence());
            return builder.ToString();
        }

        private static string FormatForPersistence(this float number)
        {
            return number.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }
	}
}
