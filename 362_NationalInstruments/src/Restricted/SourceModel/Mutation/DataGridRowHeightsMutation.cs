using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Mutation that converts the old data grid row heights dictionary serialization
    /// by swapping the commas for [/kvp]. This fixes files with > 9 row heights in their dictionary 
    /// </summary>
    public class DataGridRowHeightsMutation : IXmlMutation
    {
        /// <summary>
        /// This constant shadows the enum type name inside the class. The constructor's
        /// MutationAttributes.MutatesUserVisibleProperties still resolves to the enum member,
        /// because a constant has no such member.
        /// </summary>
        private const MutationAttributes MutationAttributes = MutationAttributes.MutatesUserVisibleProperties;
        private const string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Constructor for data grid row heights mutation
        /// </summary>
        /// <param name="version">Mutation version</param>
        /// <param name="dateAdded">Mutaion date</param>
        public DataGridRowHeightsMutation(Version version, DateTime dateAdded)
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

            // Every LVDataGrid that has a RowHeights attribute is rewritten and counts as
            // modified, even when its value has no comma.
            foreach (var dataGridElement in rootElement.Descendants(XName.Get("LVDataGrid", ParsableNamespaceName)))
            {
                var rowHeightsElement = dataGridElement.Attribute(XName.Get("RowHeights"));
                if (rowHeightsElement != null)
                {
                    // Every comma becomes the "[/kvp]" separator. Example: "a,b,c" becomes
                    // "a[/kvp]b[/kvp]c".
                    rowHeightsElement.Value = rowHeightsElement.Value.Replace(",", "[/kvp]");
                    modifiedFile = true;
                }
            }
            return modifiedFile;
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
            throw new InvalidOperationException("No need to run this mutation backwards");
        }
    }
}
