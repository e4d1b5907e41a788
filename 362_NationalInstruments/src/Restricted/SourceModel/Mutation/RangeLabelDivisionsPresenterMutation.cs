using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// RangeLabeledDivisions label presenter could have given either of the following LabVIEW format strings LVRelativeSeconds:N0/LVRelativeSeconds:>>0.0#E+0 by the user, the value of which could not be mapped
    /// to the available value in the designer string to invariant string mapping for RangeLabelDivisions LabelPresenterEditor. The following mutation provides a fix.
    /// </summary>
    public class RangeLabelDivisionsPresenterMutation : ForwardMutation
    {
        private static readonly XName _labelPresenterXName = XName.Get("LabelPresenter");

        /// <summary>
        /// Creates a new instance of the RangeLabelDivisionsPresenterMutation class.
        /// </summary>
        public RangeLabelDivisionsPresenterMutation() : base("5.1.0d0", new DateTime(2017, 6, 16))
        {
        }

        /// <summary>
        /// Mutates RangeLabelDivisions LabelPresenter property by replacing LVRelativeSeconds:N0/LVRelativeSeconds:>>0.0#E+0 format strings with LVRelativeSeconds:0
        /// </summary>
        /// <param name="rootElement">Root element</param>
        /// <param name="addedNamespaces">Namespaces that need to be added/updated</param>
        /// <returns>If the xml is changed or not</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var modifiedFile = false;
            var lvRelativeSecondsNumericString = "LVRelativeSeconds:N0";
            var lvRelativeSecondsLogarithmicNumericString = "LVRelativeSeconds:>>0.0#E+0";
            var lvRelativeDefaultNumericReplacementString = "LVRelativeSeconds:0";

            var parsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";
            foreach (var element in
                rootElement.Descendants(XName.Get("RangeLabeledDivisions", parsableNamespaceName)))
            {
                // The type prefix up to ']' is dropped before comparing with the two known
                // formats.
                var labelPresenter =
                    element.Attribute(_labelPresenterXName)?.Value.Substring((element.Attribute(_labelPresenterXName)?.Value.IndexOf(']')).Value + 1);
                if (labelPresenter != null && (labelPresenter == lvRelativeSecondsNumericString || labelPresenter == lvRelativeSecondsLogarithmicNumericString))
                {
                    // The replacement keeps the original type prefix.
                    element.SetAttributeValue(_labelPresenterXName, element.Attribute(_labelPresenterXName).Value.Substring(0, element.Attribute(_labelPresenterXName).Value.IndexOf(']') + 1) + lvRelativeDefaultNumericReplacementString);
                    modifiedFile = true;
                }
            }
            return modifiedFile;
        }
    }
}
