/*
 * Applies one XPath predicate to the node-set of a step. Each node is used in turn as the context
 * for the condition. A Boolean condition keeps the node when it is true. A Numeric condition keeps
 * it when the number equals the node's 1-based position, and a node-set condition keeps it when
 * the set is non-empty. Position follows the order of the node-set, so reverse axes, which return
 * the nearest node first, count from the context outward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    internal class XPathPredicateExpression : XPathExpression
    {
        private XPathExpression _nodeExpr;
        private XPathExpression _conditionExpr;
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private bool _reverseAxis;

        private XPathPredicateExpression()
        { }

        public XPathPredicateExpression(XPathExpression nodeExpr, XPathExpression conditionExpr, bool reverseAxis)
        {
            _nodeExpr = nodeExpr;
            _conditionExpr = conditionExpr;
            _reverseAxis = reverseAxis;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public override XPathResult Evaluate(XObject node)
        {
            if (_nodeExpr == null)
                throw new ArgumentException("Node expression not specified");
            var nodeResult = _nodeExpr.Evaluate(node);
            if (nodeResult.Type != XPathResultType.NodeSet)
                throw new NotSupportedException("Result from node expression test is not of node set type");
            // With no condition, the step's result passes through unchanged.
            if(_conditionExpr == null)
                return nodeResult;
            var nodeSet = nodeResult.NodeSet;
            var returnNodes = new List<XObject>();
            // Positions start at 1 to match XPath, so [1] keeps the first node. The counter
            // advances for every node, whether it is kept or not.
            int index = 1;
            foreach (var n in nodeSet)
            {
                bool result = false;
                var conditionResult = _conditionExpr.Evaluate(n);
                if (conditionResult.Type == XPathResultType.Boolean)
                    result = (bool)conditionResult;
                // A fractional or out-of-range number never equals any position, so, for example,
                // [0] or [1.5] keeps nothing.
                if (conditionResult.Type == XPathResultType.Numeric)
                    result = ((double)conditionResult) == index;
                if (conditionResult.Type == XPathResultType.NodeSet)
                    result = conditionResult.NodeSet.Any();
                // A String condition matches none of the three tests above, so the result stays
                // false and the node is dropped.
                index++;

                if (result)
                {
                    returnNodes.Add(n);
                }
            }
            return new XPathResult(returnNodes);
        }
    }
}
