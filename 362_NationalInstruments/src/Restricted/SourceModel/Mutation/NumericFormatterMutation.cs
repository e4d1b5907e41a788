using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Numerics that used LV:N0 are mutated to LV:0, numerics that used LV:NX are mutated to LV:0. followed by X zeros.
    /// </summary>
    public class NumericFormatterMutation : ForwardMutation
    {
        private static readonly XName _valueFormatterXName = XName.Get("ValueFormatter");

        /// <summary>
        /// Creates a new instance of the NumericFormatterMutation class.
        /// </summary>
        public NumericFormatterMutation() : base("5.1.0d0", new DateTime(2017, 6, 16))
        {
        }

        /// <summary>
        /// Mutates valueFormatter property by replacing LV:NX with LV:0.(X number of zeros)
        /// </summary>
        /// <param name="rootElement">Root element</param>
        /// <param name="addedNamespaces">Namespaces that need to be added/updated</param>
        /// <returns>If the xml is changed or not</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var modifiedFile = false;
            var labviewNumXPrefix = "LV:N";
            var labviewZeroDigitNumericFormatString = "0";

            var parsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";
            foreach (var element in
                rootElement.Descendants(XName.Get("NumericText", parsableNamespaceName)))
            {
                // Only the text after the first ']' is kept. A ValueFormatter without ']' yields
                // the whole value, since IndexOf gives -1 and -1 + 1 is 0.
                var valueFormatter = element.Attribute(_valueFormatterXName)?.Value.Substring((element.Attribute(_valueFormatterXName)?.Value.IndexOf(']')).Value + 1);
                if (valueFormatter != null && valueFormatter.Contains(labviewNumXPrefix))
                {
                    // The digits after the first "N" are the count. Example: "LV:N3" gives 3 and
                    // becomes "LV:0.000", while "LV:N0" becomes "LV:0". Non-numeric text after N
                    // throws.
                    var significantDigits = Convert.ToInt32(valueFormatter.Substring(valueFormatter.IndexOf("N") + 1), null);
                    var labviewNumeric = significantDigits == 0
                        ? labviewZeroDigitNumericFormatString
                        : "0." + new string('0', significantDigits);

                    // The new value keeps the type prefix of the old value.
                    var oldValueFormatter = element.Attribute(_valueFormatterXName).Value;
                    var typePrefix = oldValueFormatter.Substring(0, oldValueFormatter.IndexOf(']') + 1);
                    element.SetAttributeValue(_valueFormatterXName, typePrefix + "LV:" + labviewNumeric);
                    modifiedFile = true;
                }
            }
            return modifiedFile;
        }
    }
}
