using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Updates ArrayViewer IndexEditorWidth property. If the 
    /// value is below 45 it is updated to 53 and if its above 45 
    /// it is increased by 8 px. This mutation resolves bug 348921
    /// (ArrayViewer: Index editor needs to accommodate "large" numbers
    /// for active element index)
    /// </summary>
    public class ArrayIndexEditorWidthMutation : ForwardMutation
    {
        /// <summary>
        /// The version string and date fix where this mutation sits in the ordered mutation
        /// sequence.
        /// </summary>
        public ArrayIndexEditorWidthMutation() : base("5.0.0f0", new DateTime(2017, 8, 3))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var result = false;
            foreach (var element in rootElement.Descendants(XName.Get("ArrayViewer", "http://www.ni.com/PanelCommon")))
            {
                var attribute = element.Attribute(XName.Get("IndexEditorWidth"));
                var attributeValue = attribute?.Value;
                if (attributeValue == null)
                {
                    continue;
                }

                var indexWidth = ParseDoubleTag(attributeValue);
                // Widths under 45 become 53, e.g. 30 becomes 53. Widths of 45 or more take the
                // else branch.
                if (indexWidth < 45)
                {
                    indexWidth = 53;
                }
                else
                {
                    // Adds 8 px, e.g. 45 becomes 53 and 60 becomes 68, capped at the maximum
                    // diagram width so very wide editors don't grow past it.
                    var newWidth = indexWidth + 8;
                    var maxWidth = StockDiagramGeometries.MaximumSize;
                    indexWidth = Math.Min(newWidth, maxWidth.Width);
                }

                // Written with the invariant culture so the decimal separator stays a dot whatever
                // the machine's locale.
                attribute.Value = string.Format(CultureInfo.InvariantCulture, "[double]{0}", indexWidth);
                result = true;
            }

            return result;
        }

        private static double ParseDoubleTag(string input)
        {
            // The parse result is ignored. A value not tagged double leaves number unusable, and
            // double.Parse then throws instead of the element being skipped.
            MutationHelpers.ParseTagString(input, "double", out var number);
            return double.Parse(number, CultureInfo.InvariantCulture);
        }
    }
}
