/*
 * Evaluates a binary XPath operator over two sub-expressions that are evaluated against the same
 * context object. It first checks the two result types and picks a common operation type. An empty
 * node-set operand then short-circuits every operator except union. The operator itself is finally
 * applied through XPathResult's explicit conversions to bool, double or string, or through its
 * Equals and | members. Each operator accepts only certain common types and throws
 * NotSupportedException for the others.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CodePlex.XPathParser;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    internal class XPathBinaryExpression : XPathExpression
    {
        private XPathExpression _leftOperand;
        private XPathExpression _rightOperand;
        private XPathOperator _op;

        private XPathBinaryExpression()
        { }

        public XPathBinaryExpression(XPathExpression leftOperand, XPathOperator op, XPathExpression rightOperand)
        {
            _leftOperand = leftOperand;
            _rightOperand = rightOperand;
            _op = op;
        }

        /// <summary>
        /// Picks the common type by fixed priority: Boolean over Numeric over String over NodeSet,
        /// with the first type present on either side winning. For example, a number against a
        /// string gives Numeric, a node-set against a number gives Numeric, and two node-sets give
        /// NodeSet. Unknown on either side is the only rejected case.
        /// </summary>
        private static bool IsOperationAllowedBetweenTypes(XPathResultType leftType, XPathResultType rightType, out XPathResultType operationType)
        {
            operationType = XPathResultType.Unknown;

            // Nothing is allowed with unknown type
            if (leftType == XPathResultType.Unknown || rightType == XPathResultType.Unknown)
                return false;

            if (leftType == XPathResultType.Boolean || rightType == XPathResultType.Boolean)
            {
                operationType = XPathResultType.Boolean;
                return true;
            }
            if (leftType == XPathResultType.Numeric || rightType == XPathResultType.Numeric)
            {
                operationType = XPathResultType.Numeric;
                return true;
            }
            if (leftType == XPathResultType.String || rightType == XPathResultType.String)
            {
                operationType = XPathResultType.String;
                return true;
            }
            operationType = XPathResultType.NodeSet;
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public override XPathResult Evaluate(XObject node)
        {
            // The right operand is evaluated before the left. Both operands are always evaluated,
            // so "and" and "or" do not short-circuit their evaluation.
            var rightResult = _rightOperand.Evaluate(node);
            var leftResult = _leftOperand.Evaluate(node);
            XPathResultType commonType;
            if (!IsOperationAllowedBetweenTypes(leftResult.Type, rightResult.Type, out commonType))
            {
                throw new NotSupportedException("Operation between incompatible types not allowed");
            }
            // Any empty node-set operand gives NaN for arithmetic and false for the other operators
            // except union, before the operator is evaluated.
            if (_op != XPathOperator.Union &&
                ((leftResult.Type == XPathResultType.NodeSet && leftResult.NodeSet.Count() == 0) ||
                (rightResult.Type == XPathResultType.NodeSet && rightResult.NodeSet.Count() == 0)))
            {
                if (_op == XPathOperator.Plus || _op == XPathOperator.Minus || _op == XPathOperator.Multiply ||
                    _op == XPathOperator.Divide || _op == XPathOperator.Modulo)
                    return new XPathResult(double.NaN);
                return new XPathResult(false); // empty boolean (false) must be returned instead (see xpath spec)
            }
            switch (_op)
            {
                case XPathOperator.And:
                    // Because Boolean has the highest priority, "and" is allowed whenever either
                    // side is Boolean. The other side is then converted with the bool operator,
                    // for example a number becomes true when it is non-zero.
                    if (commonType != XPathResultType.Boolean)
                        throw new NotSupportedException("And operation is supported only on booleans");
                    return new XPathResult((bool)leftResult && (bool)rightResult);
                case XPathOperator.Divide:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("Div operation is supported only on numerics");
                    return new XPathResult((double)leftResult / (double)rightResult);
                case XPathOperator.Eq:
                    // Equality goes through XPathResult.Equals, which compares a node-set against
                    // a scalar by each node's content. It has no common-type check, so strings can
                    // be compared here even though the relational operators below reject them.
                    return new XPathResult(leftResult.Equals(rightResult));
                case XPathOperator.Ge:
                    // A comparison such as true() >= 1 gets the Boolean common type and throws,
                    // since only Numeric passes this check. So does comparing two strings.
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException(">= operation is supported only on numerics");
                    return new XPathResult((double)leftResult >= (double)rightResult);
                case XPathOperator.Gt:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("> operation is supported only on numerics");
                    return new XPathResult((double)leftResult > (double)rightResult);
                case XPathOperator.Le:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("<= operation is supported only on numerics");
                    return new XPathResult((double)leftResult <= (double)rightResult);
                case XPathOperator.Lt:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("< operation is supported only on numerics");
                    return new XPathResult((double)leftResult < (double)rightResult);
                case XPathOperator.Minus:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("- operation is supported only on numerics");
                    return new XPathResult((double)leftResult - (double)rightResult);
                case XPathOperator.Modulo:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("mod operation is supported only on numerics");
                    return new XPathResult((double)leftResult % (double)rightResult);
                case XPathOperator.Multiply:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("* operation is supported only on numerics");
                    return new XPathResult((double)leftResult * (double)rightResult);
                case XPathOperator.Ne:
                    return new XPathResult(!leftResult.Equals(rightResult));
                case XPathOperator.Or:
                    if (commonType != XPathResultType.Boolean)
                        throw new NotSupportedException("Or operation is supported only on booleans");
                    return new XPathResult((bool)leftResult || (bool)rightResult);
                case XPathOperator.Plus:
                    if (commonType != XPathResultType.Numeric)
                        throw new NotSupportedException("+ operation is supported only on numerics");
                    return new XPathResult((double)leftResult + (double)rightResult);
                case XPathOperator.Union:
                    // Union skips both the empty check and the type checks above, because the |
                    // operator itself rejects anything that is not two node-sets.
                    return leftResult | rightResult;
                default:
                    throw new NotSupportedException("Unknown binary operation");
            }
        }
    }
}
