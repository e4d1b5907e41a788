/*
 * Receives the callbacks of the CodePlex XPath parser and builds a tree of XPathExpression
 * objects, which is then evaluated by calling Evaluate on the returned root. Literals, operators,
 * axis steps, step joins and predicates each become one expression node. Variables and function
 * calls are rejected with NotSupportedException while the tree is being built. StartBuild and
 * EndBuild keep no state, so one instance can build several expressions.
 */
using System;
using System.Collections.Generic;
using CodePlex.XPathParser;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    internal class XPathEvaluator : IXPathBuilder<XPathExpression>
    {
        public void StartBuild()
        {
        }

        public XPathExpression EndBuild(XPathExpression result)
        {
            return result;
        }

        public XPathExpression String(string value) 
        {
            return new XPathStringExpression(value);
        }

        public XPathExpression Number(string value)
        {
            return new XPathNumericrExpression(value);
        }

        /// <summary>
        /// When the parser opens a union with a null left operand, the right operand is returned
        /// alone. Otherwise the union becomes a binary expression whose evaluation merges the two
        /// node-sets. For unary minus, the left operand is passed on as the negated expression.
        /// </summary>
        public XPathExpression Operator(XPathOperator op, XPathExpression left, XPathExpression right)
        {
            // The parser opens a union with a null left operand, so its first path stands alone.
            if (op == XPathOperator.Union && left == null)
            {
                return right;
            }
            // Only a negation becomes a unary expression; its right operand is unused.
            if(op == XPathOperator.UnaryMinus)
            {
                return new XPathUnaryExpression(left, op);
            }
            else
            {
                return new XPathBinaryExpression(left, op, right);
            }
        }

        public XPathExpression Axis(XPathAxis xpathAxis, System.Xml.XPath.XPathNodeType nodeType, string prefix, string name)
        {
            // An empty prefix is normalized to null, so the axis step builds a name in no
            // namespace instead of looking up a prefix binding.
            return new XPathAxisExpression(xpathAxis, nodeType, name, string.IsNullOrEmpty(prefix) ? null : prefix);
        }

        public XPathExpression JoinStep(XPathExpression left, XPathExpression right)
        {
            return new XPathStepExpression(left, right);
        }

        public XPathExpression Predicate(XPathExpression node, XPathExpression condition, bool reverseStep)
        {
            return new XPathPredicateExpression(node, condition, reverseStep);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public XPathExpression Variable(string prefix, string name)
        {
            throw new NotSupportedException("Variables are not currently supported in XML path expressions");
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public XPathExpression Function(string prefix, string name, IList<XPathExpression> args)
        {
            throw new NotSupportedException("Functions are not currently supported in XML path expressions");
        }
    }
}
