/*
 * Adjusts ChannelNumericText elements whose RadixBase is Decimal and whose ValueFormatter starts
 * with "[string]LV". When the radix is not shown, the RadixBase attribute is dropped; when it is
 * shown, the formatter is replaced with an explicit decimal format. Returns true if any element
 * matched.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.CBSCommon.Mutations
{
    /// <summary>
    /// Mutation class for when we changed Numerics default display format from "Decimal" to "Engineering"
    /// </summary>
    internal class NumericDefaultDisplayFormatMutation : ForwardMutation
    {
        #region Member Declarations
        static readonly string _parsableNamespaceName = "http://www.ni.com/ConfigurationBasedSoftware.Core";
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public NumericDefaultDisplayFormatMutation()
            : base("5.1.0f0", new DateTime(2017, 7, 13))
        {
        }

        #region Public Methods.

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var result = false;
            foreach (var element in rootElement.Descendants(XName.Get("ChannelNumericText", _parsableNamespaceName)))
            {
                var valueFormatter = element.Attribute(XName.Get("ValueFormatter"));
                var radixBase = element.Attribute(XName.Get("RadixBase"));
                var radixVisibility = element.Attribute(XName.Get("RadixVisibility"));

                var radixBaseValue = radixBase?.Value;
                var formatterValue = valueFormatter?.Value;
                var radixVisibilityValue = radixVisibility?.Value;

                // Both attributes must exist for a change. Elements with another radix base, or a
                // formatter without the LV prefix, are skipped, and the comparisons are
                // case-sensitive.
                if (radixBaseValue != null && radixBaseValue.Equals("[RadixBase]Decimal") &&
                    formatterValue != null && formatterValue.StartsWith("[string]LV"))
                {
                    result = true;
                    // A missing RadixVisibility counts as not visible, so RadixBase is removed.
                    if (radixVisibilityValue == null || !radixVisibilityValue.Equals("[SMVisibility]Visible"))
                    {
                        radixBase.Remove();
                    }
                    else
                    {
                        // RadixBase is kept on this path, and the whole formatter text is
                        // overwritten whatever followed the LV prefix.
                        valueFormatter.Value = "[string]Decimal, Uppercase, Signed";
                    }
                }
            }
            // True means at least one element matched, whichever of the two branches ran.
            return result;
        }
        #endregion
    }
}
