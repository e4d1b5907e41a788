using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Removes the previous default value LV:G6 of the value formatter property of a numeric textbox with value type FXP, so that the designer assigns a value formatter suitable for all the values of FXP
    /// </summary>
    public class ModifyNumericTextBoxValueFormatterMutation : IXmlMutation
    {
        private static readonly MutationAttributes _mutationAttributes =
           MutationAttributes.MutatesUserVisibleProperties;

        private static readonly string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Constructor for modify text box for value formatter mutation
        /// </summary>
        /// <param name="version">Mutation version</param>
        /// <param name="dateAdded">Mutaion date</param>
        public ModifyNumericTextBoxValueFormatterMutation(Version version, DateTime dateAdded)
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
            foreach (
                var element in
                    rootElement.Descendants(XName.Get("NumericText", ParsableNamespaceName)))
            {
                var valueType = element.Attribute(XName.Get("ValueType"));
                var valueFormatter = element.Attribute(XName.Get("ValueFormatter"));
                // Both ValueType and ValueFormatter must be present before the value is checked.
                if (valueType != null && valueFormatter != null)
                {
                    var valueFormatterStr = valueFormatter.Value;
                    // Only the exact "[string]LV:G6" value on an FXP type is removed. Any other
                    // formatter is kept.
                    if (valueType.Value.Contains("FXP") && valueFormatterStr != null && valueFormatterStr.Equals("[string]LV:G6"))
                    {
                        valueFormatter.Remove();
                        modifiedFile = true;
                    }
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
