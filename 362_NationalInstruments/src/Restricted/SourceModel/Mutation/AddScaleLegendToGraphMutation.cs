using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Adds a ScaleLegend next to its associated Graph, also inside a MergeItem.
    /// </summary>
    public class AddScaleLegendToGraphMutation : IXmlMutation
    {
        /// <summary>
        /// Fixed legend height in layout units. The legend's bottom edge lines up with the graph's
        /// bottom edge.
        /// </summary>
        private const int ScaleLegendHeight = 50;

        private static readonly MutationAttributes _mutationAttributes = MutationAttributes.MutatesUserVisibleProperties;
        /// <summary>
        /// Graph elements and ScaleLegend elements are matched in this XML namespace.
        /// </summary>
        private static readonly string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        private static readonly XName[] _graphs =
        {
            XName.Get("Graph", ParsableNamespaceName),
            XName.Get("Chart", ParsableNamespaceName),
            XName.Get("PolarGraph", ParsableNamespaceName),
            XName.Get("IntensityGraph", ParsableNamespaceName)
        };

        /// <summary>
        /// Creates a new instance of the AddScaleLegendToGraphMutation class.
        /// </summary>
        /// <param name="version">Version</param>
        /// <param name="dateAdded">Date of the mutation</param>
        public AddScaleLegendToGraphMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
            Attributes = _mutationAttributes;
        }

        /// <summary>
        /// A list of attributes describing what this mutation does
        /// </summary>
        public MutationAttributes Attributes { get; private set; }

        /// <summary>
        /// The version on which this mutation was created
        /// </summary>
        public Version Version { get; private set; }

        /// <summary>
        /// Date on which this mutation was added
        /// </summary>
        public DateTime DateAdded { get; private set; }

        /// <summary>
        /// Some changes that occur between versions don't need to be addressed by a pair of mutations. This function 
        /// will handle mutating a file from the previous version to the current version.
        /// </summary>
        /// <param name="rootElement">The root element of the XmlDocument that will be forward
        /// mutated to the next version.</param>
        /// <param name="addedNamespaces">If the mutation added a new namespace, its version is returned in this dictionary, 
        /// null otherwise.</param>
        /// <returns>True if this mutation modified the xml, else false.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var modifiedFile = false;
            var mergeItemName = XName.Get("MergeItem", "http://www.ni.com/PlatformFramework");

            // Each graph kind is scanned in turn. One pass adds at most one legend or merge item
            // per graph element.
            foreach (var graphName in _graphs)
            {
                foreach (var graphElement in rootElement.Descendants(graphName))
                {
                    var idAttr = graphElement.Attribute(XName.Get("Id"));
                    var parentElement = graphElement.Parent;

                    // A graph inside a MergeItem gets a sibling MergeItem that copies every parent
                    // attribute and holds the new legend. No check is made for an existing legend
                    // in this branch.
                    if (parentElement.Name.Equals(mergeItemName))
                    {
                        var scaleLegendMergeItem = new XElement(mergeItemName);
                        parentElement.Attributes().SafeForEach(attr =>
                        {
                            scaleLegendMergeItem.SetAttributeValue(attr.Name, attr.Value);
                        });

                        var newScaleLegend = CreateScaleLegend(graphElement, idAttr);
                        scaleLegendMergeItem.Add(newScaleLegend);
                        parentElement.AddAfterSelf(scaleLegendMergeItem);
                        modifiedFile = true;
                        continue;
                    }

                    // The legend's Graph attribute has the form "[UIModel]id"; the text after ']'
                    // is compared with the graph's Id. Every ScaleLegend needs a Graph value
                    // containing ']', or indexing [1] throws.
                    var existingLegend = rootElement.Descendants(XName.Get("ScaleLegend", "http://www.ni.com/Controls.LabVIEW.Design")).
                        FirstOrDefault(sL => sL.Attribute(XName.Get("Graph")).Value.Split(']')[1] == idAttr.Value);

                    if (existingLegend == null)
                    {
                        var newScaleLegend = CreateScaleLegend(graphElement, idAttr);
                        graphElement.AddAfterSelf(newScaleLegend);
                        modifiedFile = true;
                    }
                    else
                    {
                        // An existing legend loses its stored Width and keeps every other
                        // attribute. modifiedFile is set when a Width was removed.
                        var hadWidth = existingLegend.Attributes().Any(attr => attr.Name.LocalName == XName.Get("Width").LocalName);
                        var attributes = existingLegend.Attributes().Where(attr => attr.Name.LocalName != XName.Get("Width").LocalName);
                        existingLegend.ReplaceAttributes(attributes);
                        modifiedFile |= hadWidth;
                    }
                }
            }
            return modifiedFile;
        }

        private static XElement CreateScaleLegend(XElement graphElement, XAttribute idAttr)
        {
            var newScaleLegend = new XElement(XName.Get("ScaleLegend", "http://www.ni.com/Controls.LabVIEW.Design"));
            // The reference is written in the same "[UIModel]id" form that the lookup above splits
            // on ']'.
            newScaleLegend.SetAttributeValue(XName.Get("Graph"), "[UIModel]" + idAttr.Value);
            var graphLeft = GetXmlFieldAsDouble(graphElement, "Left");
            var graphTop = GetXmlFieldAsDouble(graphElement, "Top");
            var graphWidth = GetXmlFieldAsDouble(graphElement, "Width");
            var graphHeight = GetXmlFieldAsDouble(graphElement, "Height");

            // The legend sits to the right of the graph with bottoms aligned. Example: Left 10,
            // Width 300, Top 20, Height 200 gives Left 310 and Top 170.
            var scaleLegendLeft = graphLeft + graphWidth;
            var scaleLegendTop = graphTop + graphHeight - ScaleLegendHeight;

            newScaleLegend.SetAttributeValue(XName.Get("Left"), "[float]" + scaleLegendLeft.ToString(CultureInfo.InvariantCulture));
            newScaleLegend.SetAttributeValue(XName.Get("Top"), "[float]" + scaleLegendTop.ToString(CultureInfo.InvariantCulture));
            newScaleLegend.SetAttributeValue(XName.Get("Height"), "[float]" + ScaleLegendHeight);
            newScaleLegend.SetAttributeValue(XName.Get("MinHeight"), "[float]" + ScaleLegendHeight);
            // New legends are saved hidden.
            newScaleLegend.SetAttributeValue(XName.Get("Visible"), "[bool]False");

            return newScaleLegend;
        }

        private static double GetXmlFieldAsDouble(XElement element, string field)
        {
            var graphFieldAttr = element.Attribute(XName.Get(field));
            // Values look like "[float]123.5"; the text after ']' is parsed with the invariant
            // culture. A missing attribute counts as 0.
            return graphFieldAttr != null ? double.Parse(graphFieldAttr.Value.Split(']')[1], CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Some changes that occur between versions don't need to be addressed by a pair of mutations. Some XML modifications handled by a
        /// forward mutation can be ignored. This is useful when the forward mutation, mutates the XML to be compatible with an older version.
        /// </summary>
        /// <param name="rootElement">The root element of the XmlDocument that will be backward
        /// mutated to the previous version.</param>
        /// <param name="addedNamespaces">If the mutation added a new namespace, its version is returned in this dictionary, 
        /// null otherwise.</param>
        /// <returns>True if this mutation modified the xml, else false.</returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation has no backward step; calling it always throws.
            throw new InvalidOperationException("No need to remove the scale legend");
        }
    }
}
