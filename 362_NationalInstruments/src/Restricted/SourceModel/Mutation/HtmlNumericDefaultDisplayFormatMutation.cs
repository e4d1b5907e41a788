using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Updates the default display format of HTML numeric text controls.
    /// </summary>
    public class HtmlNumericDefaultDisplayFormatMutation : ForwardMutation
    {
        private static readonly String ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Instantiates a mutation object.
        /// </summary>
        public HtmlNumericDefaultDisplayFormatMutation() : base("5.0.0f1", new DateTime(2017, 6, 9)) { }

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
            foreach (XElement element in rootElement.Descendants(XName.Get("HtmlNumericText", ParsableNamespaceName)))
            {
                // Update HtmlNumericTextBox.
                XAttribute valueFormatterAttribute = element.Attribute(XName.Get("ValueFormatter"));
                XAttribute radixBaseAttribute = element.Attribute(XName.Get("RadixBase"));
                XAttribute radixVisibilityAttribute = element.Attribute(XName.Get("RadixVisibility"));
                XAttribute valueTypeAttribute = element.Attribute(XName.Get("ValueType"));
                var radixBase = radixBaseAttribute?.Value;
                var valueFormatter = valueFormatterAttribute?.Value;
                var showRadix = radixVisibilityAttribute?.Value;
                var valueType = valueTypeAttribute?.Value;
                // Same match as the desktop numeric mutation: a decimal radix with an
                // "[string]LV..." formatter.
                if (radixBase != null && radixBase.Equals("[RadixBase]Decimal")
                    && valueFormatter != null && valueFormatter.StartsWith("[string]LV"))
                {
                    modifiedTree = true;
                    // Here the value type decides, not the radix visibility. Signed and unsigned
                    // integer types ("[Type]Int..." or "[Type]UInt...") keep RadixBase and get the
                    // decimal formatter.
                    if (valueType != null && (valueType.StartsWith("[Type]Int") || valueType.StartsWith("[Type]UInt")))
                    {
                        valueFormatterAttribute.Value = "[string]Decimal, Uppercase, Signed";
                    }
                    else
                    {
                        // Other value types, such as floating point or a missing ValueType, lose
                        // RadixBase and keep their LV formatter.
                        radixBaseAttribute.Remove();
                    }
                }
            }
            return modifiedTree;
        }
    }
}
