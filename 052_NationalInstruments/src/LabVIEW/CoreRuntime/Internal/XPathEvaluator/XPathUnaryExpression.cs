namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    using System.Xml.Linq;
    using CodePlex.XPathParser;

    /// <summary>
    /// Evaluate unary expression
    /// </summary>
    internal class XPathUnaryExpression : XPathExpression
    {
        private XPathExpression _operand;
        private XPathOperator _op;

        private XPathUnaryExpression()
        {
        }

        /// <summary>
        /// Initializes a new instance of the XPathUnaryExpression class.
        /// </summary>
        /// <param name="operand">Operand types on which unary operation will be performed</param>
        /// <param name="op">Unary operation</param>
        public XPathUnaryExpression(XPathExpression operand, XPathOperator op)
        {
            _operand = operand;
            _op = op;
        }

        // Do not want to use ArgumenException as we want developer to handle NotSupportedExecption as well.
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public override XPathResult Evaluate(XObject node)
        {
            // The operand is evaluated before the operator is checked, so it runs even when the
            // operator is unknown.
            XPathResult opResult = _operand.Evaluate(node);

            switch (_op)
            {
                case XPathOperator.UnaryMinus:
                    // Only numeric operands can be negated. Strings, booleans and node sets are
                    // not converted and throw NotSupportedException.
                    if (opResult.Type != XPathResultType.Numeric)
                    {
                        throw new System.NotSupportedException("- operation is supported only on numerics");
                    }

                    // This is double negation, so 3 gives -3 and 0 gives negative zero.
                    return new XPathResult(-(double)opResult);

                default:
                    throw new System.NotSupportedException("Unknown unary operation");
            }
        }
    }
}
