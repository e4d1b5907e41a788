using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Mutation object to update LabelPresenter property of all RangeLabeledDivisions elements within a PolarAngularAxis element.
    /// </summary>
    public class PolarAngularAxisLabelPresenterMutation : IXmlMutation
    {
        private static readonly XName _labelPresenterXName = XName.Get("LabelPresenter");

        /// <summary>
        /// Instantiates a multation object.
        /// </summary>
        /// <param name="version">Version of the mutation.</param>
        /// <param name="dateAdded">Date the mutation was added.</param>
        public PolarAngularAxisLabelPresenterMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
            // The namespace declarations for this mutation are not printed.
            Attributes = MutationAttributes.DoNotPrintNamespaceDeclarations;
        }

        /// <summary>
        /// Mutation attributes.
        /// </summary>
        public MutationAttributes Attributes { get; }

        /// <summary>
        /// Mutation version.
        /// </summary>
        public Version Version { get; }

        /// <summary>
        /// Date added.
        /// </summary>
        public DateTime DateAdded { get; }

        /// <summary>
        /// Updates LabelPresenter property for elements.
        /// </summary>
        /// <param name="rootElement">Model element.</param>
        /// <param name="addedNamespaces">Namespaces which have been modified.</param>
        /// <returns>True if modifications were made.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool modifiedTree = false;

            // Only RangeLabeledDivisions that are direct children of a PolarAngularAxis are
            // visited. Divisions anywhere else in the document are left alone.
            foreach (XElement axisElement in rootElement.Descendants(
                XName.Get("PolarAngularAxis", "http://www.ni.com/Controls.LabVIEW.Design")))
            {
                foreach (XElement divisionsElement in axisElement
                    .Elements(XName.Get("RangeLabeledDivisions", "http://www.ni.com/Controls.LabVIEW.Design")))
                {
                    // An existing LabelPresenter is never overwritten. Only divisions saved
                    // without one get the general format, which shows at most two decimal places.
                    if (divisionsElement.Attribute(_labelPresenterXName) == null)
                    {
                        divisionsElement.SetAttributeValue(_labelPresenterXName, "[string]General:0.##");
                        modifiedTree = true;
                    }
                }
            }

            return modifiedTree;
        }

        /// <summary>
        /// Backward mutation is not supported.
        /// </summary>
        /// <param name="rootElement">Root element.</param>
        /// <param name="addedNamespaces">Namespaces which have been modified.</param>
        /// <returns>Never returns.</returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation only works forward, so a file that has been upgraded cannot be turned
            // back into the older format by this mutation.
            throw new NotSupportedException();
        }
    }
}
