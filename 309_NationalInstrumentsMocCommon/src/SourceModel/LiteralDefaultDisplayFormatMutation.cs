/*
 * Upgrades serialized numeric literal behaviors so that their value formatter records a signed
 * decimal format. It scans every NumericBehavior element below the root. It rewrites two cases: an
 * explicit decimal radix paired with the unsigned decimal format, and a format beginning with "LV"
 * that has a radix visibility but no radix. The return value reports whether any element changed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Runs as a forward-only mutation on saved document XML.
    /// </summary>
    public class LiteralDefaultDisplayFormatMutation : ForwardMutation
    {
        /// <summary>
        /// The base constructor receives the version and date that identify when this mutation
        /// applies.
        /// </summary>
        public LiteralDefaultDisplayFormatMutation()
            : base("5.1.0f0", new DateTime(2017, 6, 27))
        {
        }

        /// <summary>
        /// The root element is edited in place. For example, Radix="Decimal" with
        /// ValueFormatter="Decimal, Uppercase, Unsigned" becomes "Decimal, Uppercase, Signed", and
        /// didMutate becomes true.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespaces are introduced, so null is reported.
            addedNamespaces = null;
            bool didMutate = false;

            // Descendants excludes the root itself, so a NumericBehavior at the root is not
            // examined.
            var descendantLiterals = rootElement.Descendants(XName.Get("NumericBehavior", ParsableNamespaceName));

            foreach (var literalElement in descendantLiterals)
            {
                var formatAttribute = literalElement.Attribute(XName.Get("ValueFormatter"));
                // Missing attributes yield null values, and the branches below treat null as an
                // absent attribute.
                var radixAttribute = literalElement.Attribute(XName.Get("Radix"));
                var radixVisibilty = literalElement.Attribute(XName.Get("RadixVisibility"));
                string radix = radixAttribute?.Value;
                string format = formatAttribute?.Value;
                string visibility = radixVisibilty?.Value;
                if (radix != null && radix.Equals("Decimal") && format != null && format.Equals("Decimal, Uppercase, Unsigned"))
                {
                    didMutate = true;
                    formatAttribute.Value = "Decimal, Uppercase, Signed";
                }
                else if (visibility != null && radix == null && format != null && format.StartsWith("LV"))  // radix == null so we didn't already detect the earlier scenario
                {
                    didMutate = true;
                    formatAttribute.Value = "Decimal, Uppercase, Signed";
                    // Because the second case requires that no Radix exists, the radix is added
                    // explicitly alongside the new format.
                    literalElement.SetAttributeValue(XName.Get("Radix"), "Decimal");
                }
            }
            return didMutate;
        }

        /// <summary>
        /// Only NumericBehavior elements in this namespace are matched by the search above.
        /// </summary>
        private static readonly string ParsableNamespaceName = "http://www.ni.com/MocCommon";
    }
}
