using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.Controls.SourceModel.Mutation
{   /// <summary>
    /// Updates value formatter used by Numeric and HtmlNumeric controls.
    /// </summary>
    internal class NumericTextBoxDecimalRadixValueFormatterMutation : ForwardMutation
    {
        private static readonly String ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Instantiates a multation object.
        /// </summary>
        public NumericTextBoxDecimalRadixValueFormatterMutation() : base("6.1.0f0", new DateTime(2018, 7, 27)) { }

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
            var numericTextBoxElements = rootElement.Descendants(XName.Get("NumericText", ParsableNamespaceName));
            foreach (XElement element in numericTextBoxElements)
            {
                var radixBaseAttribute = element.Attribute(XName.Get("RadixBase"));
                var valueFormatterAttribute = element.Attribute(XName.Get("ValueFormatter"));
                if (radixBaseAttribute != null && valueFormatterAttribute != null)
                {
                    var radixVisibilityAttribute = element.Attribute(XName.Get("RadixVisibility"));
                    // A missing RadixVisibility attribute is treated the same as a collapsed,
                    // hidden radix.
                    var hiddenRadix = radixVisibilityAttribute == null || radixVisibilityAttribute.Value.Contains("Collapsed");
                    var decimalRadix = radixBaseAttribute.Value.Contains("Decimal");
                    var valueFormatter = valueFormatterAttribute.Value;
                    var containsSigned = valueFormatter.Contains(", Signed");
                    // ", Signed" is dropped only when the decimal radix is hidden. A visible radix
                    // keeps its formatter exactly as saved.
                    if (hiddenRadix && decimalRadix && containsSigned)
                    {
                        modifiedTree = true;
                        // Every ", Signed" in the formatter is removed. For example,
                        // "[string]Decimal, Uppercase, Signed" becomes "[string]Decimal,
                        // Uppercase".
                        var newValue = valueFormatter.Replace(", Signed", string.Empty);
                        valueFormatterAttribute.Value = newValue;
                    }
                }
            }
            return modifiedTree;
        }
    }
}
