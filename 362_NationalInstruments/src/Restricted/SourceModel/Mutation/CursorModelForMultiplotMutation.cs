using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Mutation that sets SnapToWatchedPlotsOnly and AllowablePlots on cursors that snap to data
    /// </summary>
    public class CursorModelForMultiplotMutation : IXmlMutation
    {
        private static readonly MutationAttributes _mutationAttributes =
            MutationAttributes.MutatesUserVisibleProperties;

        private static readonly string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Constructor for Cursor model mutation
        /// </summary>
        /// <param name="version">Mutation version</param>
        /// <param name="dateAdded">Mutaion date</param>
        public CursorModelForMultiplotMutation(Version version, DateTime dateAdded)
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

            // Only cursors with neither new attribute are touched, so running the mutation again
            // changes nothing.
            foreach (
                var cursorElement in rootElement.Descendants(XName.Get("Cursor", ParsableNamespaceName)))
            {
                var snapToWatchedPlotsOnlyAttribute = cursorElement.Attribute(XName.Get("SnapToWatchedPlotsOnly"));
                var allowablePlotsAttribute = cursorElement.Attribute(XName.Get("AllowablePlots"));
                if (snapToWatchedPlotsOnlyAttribute == null && allowablePlotsAttribute == null)
                {
                    var snapToDataAttribute = cursorElement.Attribute(XName.Get("SnapToData"));
                    // Only cursors that snap to data are updated. Any other cursor is left as it
                    // is.
                    if (snapToDataAttribute != null && snapToDataAttribute.Value == "[bool]True")
                    {
                        cursorElement.SetAttributeValue(XName.Get("SnapToWatchedPlotsOnly"), "[bool]False");
                        modifiedFile = true;
                        // The first Plot under the cursor's parent becomes the only allowable
                        // plot. If no plot is found, or it has no Id, AllowablePlots stays unset
                        // while SnapToWatchedPlotsOnly is still written.
                        var firstPlotElement =
                            cursorElement.Parent.Descendants(XName.Get("Plot", ParsableNamespaceName)).FirstOrDefault();
                        if (firstPlotElement != null)
                        {
                            var idAttr = firstPlotElement.Attribute(XName.Get("Id"));
                            if (idAttr != null)
                            {
                                // Stored as "[UIModelList]" followed by the plot Id.
                                cursorElement.SetAttributeValue(XName.Get("AllowablePlots"),
                                    "[UIModelList]" + idAttr.Value);
                            }
                        }
                    }
                }
            }

            return modifiedFile;
        }

        /// <summary>
        /// Some changes that occur between versions don't need to be addressed by a pair of mutations.
        /// Some XML modifications handled by a forward mutation can be ignored. This is useful when the
        /// forward mutation, mutates the XML to be compatible with an older version.
        /// </summary>
        /// <param name="rootElement">The root element of the XmlDocument that will be backward
        /// mutated to the previous version.</param>
        /// <param name="addedNamespaces">If the mutation added a new namespace, its version is returned in this dictionary,
        /// null otherwise.</param>
        /// <returns>True if this mutation modified the xml, else false.</returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation has no backward step; calling it always throws.
            throw new InvalidOperationException("No need to run this mutation backwards");

        }
    }
}
