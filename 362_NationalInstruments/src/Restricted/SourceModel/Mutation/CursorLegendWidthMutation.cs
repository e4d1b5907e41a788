using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Mutation that sets a default width on cursor legends that have none
    /// </summary>
    public class CursorLegendWidthMutation : IXmlMutation
    {
        private static readonly string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";
        private static readonly XName _cursorLegendXName = XName.Get("CursorLegend", ParsableNamespaceName);
        private static readonly XName _widthXName = XName.Get("Width");

        /// <summary>
        /// Creates an instance of CursorLegendWidthMutation
        /// </summary>
        /// <param name="version">version</param>
        /// <param name="dateAdded">date added</param>
        public CursorLegendWidthMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
            Attributes = MutationAttributes.MutatesUserVisibleProperties;
        }

        /// <summary>
        /// A list of attributes describing what this mutation does
        /// </summary>
        public MutationAttributes Attributes { get; }

        /// <summary>
        /// The version on which this mutation was created
        /// </summary>
        public Version Version { get; }

        /// <summary>
        /// Date on which this mutation was added
        /// </summary>
        public DateTime DateAdded { get; }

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
            // A CursorLegend that already has a Width, of any value, is left unchanged, so running
            // the mutation again modifies nothing.
            var decorations = rootElement.Descendants(_cursorLegendXName);
            foreach (var decoration in decorations)
            {
                if (decoration.Attribute(_widthXName) == null)
                {
                    // Missing widths are set to 251 in the "[float]" typed-value form.
                    decoration.SetAttributeValue(_widthXName, "[float]251");
                    modifiedFile = true;
                }
            }
            return modifiedFile;
        }

        /// <summary>
        /// Some changes that occur between versions don't need to be addressed by a pair of mutations. Some XML
        /// modifications handled by a forward mutation can be ignored. This is useful when the forward mutation,
        /// mutates the XML to be compatible with an older version.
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
