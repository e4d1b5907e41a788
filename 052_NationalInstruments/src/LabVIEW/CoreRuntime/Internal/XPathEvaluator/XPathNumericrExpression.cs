/*
 * Holds a numeric literal that is parsed once, with the invariant culture, and returned as a
 * Numeric result for every context. Text that does not parse leaves the value at 0 because
 * TryParse's failure result is ignored; "1,000" gives 1000 because thousands separators are
 * allowed.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    internal class XPathNumericrExpression : XPathExpression
    {
        private double _value;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Double.TryParse(System.String,System.Double@)", Justification = "TODO")]
        public XPathNumericrExpression(string number)
        {
            double.TryParse(number, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _value);
        }

        public override XPathResult Evaluate(XObject node)
        {
            return new XPathResult(_value);
        }
    }
}
