using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// The label presenter of range labeled divisions was earlier serialized without a proper format string.
    /// This mutation removes range labeled divisions with an empty label presenter and completes an LVSI label presenter without a format.
    /// </summary>
    public class DuplicateRangeLabeledDivisionsMutation : ForwardMutation
    {
        private static readonly string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";
        private static readonly XName _axisXName = XName.Get("Axis", ParsableNamespaceName);
        private static readonly XName _labelPresenterXName = XName.Get("LabelPresenter");

        /// <summary>
        /// Constructor for duplicate range labeled divisions mutation
        /// </summary>
        /// <param name="version">Mutation version</param>
        /// <param name="dateAdded">Mutaion date</param>
        public DuplicateRangeLabeledDivisionsMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutates xml with the changes made in range label divisions label presenter
        /// </summary>
        /// <param name="rootElement">File root element</param>
        /// <param name="addedNamespaces">Namespaces that are added during mutation will be returned in this dictionary</param>
        /// <returns>Returns true if file is modified by mutation</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var modifiedFile = false;
            List<XElement> deleteCandidates = new List<XElement>();
            // Deletions are collected and applied after each axis's loop, because removing
            // elements while iterating Elements would disturb the enumeration.
            foreach (var axisElement in rootElement.Descendants(_axisXName))
            {

                foreach (var rangeLabelDivisionsElement in axisElement.Elements(XName.Get("RangeLabeledDivisions", ParsableNamespaceName)))
                {
                    var labelPresenterXAttribute = rangeLabelDivisionsElement.Attribute(_labelPresenterXName);
                    var strValue = labelPresenterXAttribute?.Value;
                    // A missing attribute gives null and matches neither case.
                    switch (strValue)
                    {
                        // A label presenter with an empty string value marks a division to be
                        // removed.
                        case "[string]":
                            modifiedFile = true;
                            deleteCandidates.Add(rangeLabelDivisionsElement);
                            break;
                        // A bare "LVSI:" format with no suffix is completed as "LVSI:G3".
                        case "[string]LVSI:":
                            modifiedFile = true;
                            labelPresenterXAttribute.SetValue("[string]LVSI:G3");
                            break;
                    }
                }

                deleteCandidates.ForEach(x => x.Remove());
                deleteCandidates.Clear();
            }

            return modifiedFile;
        }
    }
}
