/*
 * Holds the value of any XPath sub-expression, which is a string, a number, a boolean or a
 * node-set of XObject, together with a tag naming which one it holds. Explicit conversions to
 * string, double and bool let operators coerce between these types, and node-sets are converted
 * through the content string of their first node. Equals implements the XPath comparison rules
 * between mixed types, and the | operator merges two node-sets. The type tag is fixed by the
 * constructor used, and NodeSet and the conversions read the stored object according to that tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Internal;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    internal class XPathResult
    {
        /// <summary>
        /// The stored object matches the tag: a string, a boxed double or bool, or an IEnumerable
        /// of XObject. That sequence may be lazy, so each enumeration can walk the XML again.
        /// </summary>
        private object _result;
        private XPathResultType _type;

        public XPathResultType Type
        {
            get { return _type; }
        }

        public XPathResult(string result)
        {
            _result = result;
            _type = XPathResultType.String;
        }

        public XPathResult(double result)
        {
            _result = result;
            _type = XPathResultType.Numeric;
        }

        public XPathResult(bool result)
        {
            _result = result;
            _type = XPathResultType.Boolean;
        }

        /// <summary>
        /// The typed sequence overloads cast their items to XObject so that NodeSet can always
        /// return a single sequence type.
        /// </summary>
        public XPathResult(IEnumerable<XNode> result)
        {
            _result = result.Cast<XObject>();
            _type = XPathResultType.NodeSet;
        }

        public XPathResult(IEnumerable<XAttribute> result)
        {
            _result = result.Cast<XObject>();
            _type = XPathResultType.NodeSet;
        }

        public XPathResult(IEnumerable<XElement> result)
        {
            _result = result.Cast<XObject>();
            _type = XPathResultType.NodeSet;
        }

        public XPathResult(IEnumerable<XObject> result)
        {
            _result = result;
            _type = XPathResultType.NodeSet;
        }

        /// <summary>
        /// Booleans become "True" or "False" and numbers use the invariant culture, so 0.5 becomes
        /// "0.5". A node-set becomes the content string of its first node, and an empty set becomes
        /// the empty string.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public static explicit operator string(XPathResult result)
        {
            if (result == null)
                throw new ArgumentException("Result is null");

            switch (result.Type)
            {
                case XPathResultType.Boolean:
                    return ((bool)result) ? "True" : "False";
                case XPathResultType.Numeric:
                    return ((double)result).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case XPathResultType.NodeSet:
                    var nodeSet = result.NodeSet;
                    return (nodeSet.Count() > 0 ? nodeSet.ElementAt(0).GetContentString() : string.Empty);
                case XPathResultType.String:
                    return (string)result._result;
                default:
                    throw new NotSupportedException("Unknown type, cannot convert to string");
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Double.TryParse(System.String,System.Double@)", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public static explicit operator double(XPathResult result)
        {
            double outDouble = 0;
            if (result == null)
                throw new ArgumentException("Result is null");

            // Booleans become 1 or 0. A node-set is parsed from its first node's content, and a
            // string is parsed directly, both with the invariant culture and allowing thousands
            // separators. An empty node-set or text that does not parse leaves outDouble at 0, so
            // "abc" converts to 0.
            switch (result.Type)
            {
                case XPathResultType.Boolean:
                    return (bool)result ? 1 : 0;
                case XPathResultType.Numeric:
                    return (double)result._result;
                case XPathResultType.NodeSet:
                    var nodeSet = result.NodeSet;
                    if (nodeSet.Count() > 0)
                        double.TryParse(nodeSet.ElementAt(0).GetContentString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out outDouble);
                    return outDouble;
                case XPathResultType.String:
                    double.TryParse((string)result, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out outDouble);
                    return outDouble;
                default:
                    throw new NotSupportedException("Unknown type, cannot convert to numeric");
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public IEnumerable<XObject> NodeSet
        {
            get
            {
                if (Type != XPathResultType.NodeSet)
                    throw new NotSupportedException("Cannot convert result to node set");
                return (IEnumerable<XObject>)_result;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public static explicit operator bool(XPathResult result)
        {
            if (result == null)
                throw new ArgumentException("Result is null");

            switch (result.Type)
            {
                case XPathResultType.Boolean:
                    return (bool)result._result;
                case XPathResultType.Numeric:
                    // Any non-zero number is true, and 0 is false.
                    return ((double)result == 0) ? false : true;
                case XPathResultType.NodeSet:
                    var nodeSet = result.NodeSet;
                    return (nodeSet.Count() > 0);
                case XPathResultType.String:
                    // A string converts only through bool.Parse, which accepts "True" or "False"
                    // ignoring case and surrounding white space and throws FormatException for any
                    // other text, including the empty string.
                    return bool.Parse((string)result);
                default:
                    throw new NotSupportedException("Unknown type, cannot convert to boolean");
            }
        }

        /// <summary>
        /// Implements equality for Eq and Ne. Two node-sets must hold the same objects by
        /// reference, in the same order. A node-set against a scalar is true if any node's content
        /// matches the scalar. Two scalars are compared in the type of the left result.
        /// </summary>
        public bool Equals(XPathResult operand)
        {
            if (_type == XPathResultType.NodeSet && operand._type == XPathResultType.NodeSet)
            {
                var opNodeSet = operand.NodeSet;
                if (this.NodeSet.Count() != opNodeSet.Count())
                    return false;
                for(int i = 0; i < this.NodeSet.Count(); i++)
                {
                    if (this.NodeSet.ElementAt(i) != opNodeSet.ElementAt(i))
                        return false;
                }
                return true;                
            }
            // Each node's content is parsed in the type of the scalar, with bool.Parse or with
            // double.Parse in the invariant culture, and compared to it. Any other scalar type is
            // compared as a string. For example, a node with content "2" equals the number 2.
            if (_type == XPathResultType.NodeSet)
            {
                foreach (var node in this.NodeSet)
                {
                    var content = node.GetContentString();
                    switch (operand._type)
                    {
                        case XPathResultType.Boolean:
                            if (bool.Parse(content) == (bool)operand)
                                return true;
                            break;
                        case XPathResultType.Numeric:
                            if (double.Parse(content, System.Globalization.CultureInfo.InvariantCulture) == (double)operand)
                                return true;
                            break;
                        default:
                            if (content == (string)operand)
                                return true;
                            break;
                    }
                }
                return false;
            }
            // When only the right side is a node-set, the operands are swapped so that the
            // node-set branch above handles it.
            if (operand._type == XPathResultType.NodeSet)
            {
                return operand.Equals(this);
            }
            // The right side is converted to the left side's type. For example, the string "1"
            // against the number 1 converts the number to "1", and the number 1 against the string
            // "1.0" parses the string to 1, so both comparisons are true.
            switch (_type)
            {
                case XPathResultType.Boolean:
                    return (bool)this == (bool)operand;
                case XPathResultType.String:
                    return (string)this == (string)operand;
                case XPathResultType.Numeric:
                    return (double)this == (double)operand;
                default:
                    return false;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public static XPathResult operator |(XPathResult leftOperand, XPathResult rightOperand)
        {
            if (leftOperand.Type != XPathResultType.NodeSet || rightOperand.Type != XPathResultType.NodeSet)
                throw new NotSupportedException("| operation is supported only on node-sets");
            // Enumerable.Union removes repeated objects using XObject's default reference
            // equality. It keeps left items first, then right items not already seen.
            return new XPathResult(leftOperand.NodeSet.Union(rightOperand.NodeSet));
        }
    }
}
