namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    using System.Xml.Linq;

    /// <summary>
    /// Evaluate string expression
    /// </summary>
    internal class XPathStringExpression : XPathExpression
    {
        private string _value;

        /// <summary>
        /// Initializes a new instance of the XPathStringExpression class.
        /// </summary>
        /// <param name="str">String expression value</param>
        public XPathStringExpression(string str)
        {
            _value = str;
        }

        /// <summary>
        /// Evaluate string expression
        /// </summary>
        /// <param name="node">Node to evaluate against</param>
        /// <returns>Returns the string value</returns>
        public override XPathResult Evaluate(XObject node)
        {
            // The context node is ignored, so the literal gives the same string for every node.
            return new XPathResult(_value);
        }
    }
}
