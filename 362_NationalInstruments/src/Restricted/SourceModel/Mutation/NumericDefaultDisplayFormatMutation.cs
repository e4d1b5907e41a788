using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Updates the default display format of numeric text controls.
    /// </summary>
    public class NumericDefaultDisplayFormatMutation : ForwardMutation
    {
        private static readonly String ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Instantiates a multation object.
        /// </summary>
        public NumericDefaultDisplayFormatMutation() : base("5.2.0d0", new DateTime(2017, 7, 13)) { }

        /// <summary>
        /// This method will be called to apply a forward mutation to the rootElement,
        /// </summary>
        /// <param name="rootElement">the XElement on which to apply the mutation</param>
        /// <param name="addedNamespaces">namespaces that may have been added as a component of this mutation</param>
        /// <returns>true if a modification was made</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool modifiedTree = false;
            // Each matching element is checked on its own; the result is true if any element was
            // changed.
            foreach (XElement element in rootElement.Descendants(XName.Get("NumericText", ParsableNamespaceName)))
            {
                // Update NumericTextBox and NumericDropSelector.
                XAttribute valueFormatterAttribute = element.Attribute(XName.Get("ValueFormatter"));
                XAttribute radixBaseAttribute = element.Attribute(XName.Get("RadixBase"));
                XAttribute radixVisibilityAttribute = element.Attribute(XName.Get("RadixVisibility"));
                var radixBase = radixBaseAttribute?.Value;
                var valueFormatter = valueFormatterAttribute?.Value;
                var showRadix = radixVisibilityAttribute?.Value;
                // Only decimal-radix controls whose formatter is an "[string]LV..." format are
                // touched; controls with any other radix or formatter keep their saved settings.
                if (radixBase != null && radixBase.Equals("[RadixBase]Decimal")
                    && valueFormatter != null && valueFormatter.StartsWith("[string]LV"))
                {
                    modifiedTree = true;
                    // With a visible radix the RadixBase attribute is kept and the formatter is
                    // replaced by the decimal one, so the shown radix still matches the format.
                    if (showRadix != null && showRadix.Equals("[SMVisibility]Visible"))
                    {
                        valueFormatterAttribute.Value = "[string]Decimal, Uppercase, Signed";
                    }
                    else
                    {
                        // With the radix hidden, removing RadixBase lets the control fall back to
                        // its default radix, and the LV formatter is left as saved.
                        radixBaseAttribute.Remove();
                    }
                }
            }
            return modifiedTree;
        }
    }
}
