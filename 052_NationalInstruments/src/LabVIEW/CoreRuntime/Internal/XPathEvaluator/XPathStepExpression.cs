namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    using System.Xml.Linq;
    using CodePlex.XPathParser;
    using System.Collections.Generic;

    /// <summary>
    /// Step is combination of axis and node test (predicate)
    /// </summary>
    internal class XPathStepExpression : XPathExpression
    {
        private XPathExpression _axis;
        private XPathExpression _predicate;

        private XPathStepExpression()
        {
        }

        /// <summary>
        /// Construct a step
        /// </summary>
        /// <param name="axis">Axis to filter nodes</param>
        /// <param name="predicate">Filter conditions</param>
        public XPathStepExpression(XPathExpression axis, XPathExpression predicate)
        {
            _axis = axis;
            _predicate = predicate;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public override XPathResult Evaluate(XObject node)
        {
            if (_axis == null)
            {
                throw new System.ArgumentException("Axis not specified");
            }

            // Axis to evaluate should be global (not dependant on context)
            XPathResult res = _axis.Evaluate(node);
            // Predicates filter a list of nodes, so the axis must yield a node set.
            if (res.Type != XPathResultType.NodeSet)
            {
                throw new System.NotSupportedException("Result from node test is not of node set type");
            }

            if (_predicate == null)
            {
                // With no predicate, the axis result is returned unfiltered.
                return res;
            }

            XPathExpression predicate = _predicate;

            // Only at the document root, a predicate of the form /ROOTNAME/PATH names the root
            // itself, so that leading step can be dropped.
            if (node == node.Document.Root)
            {
                var axisExpression = _predicate as XPathStepExpression;
                // Check if predicate has pattern /ROOTNAME/PATH
                if (axisExpression != null)
                {
                    var firstAxis = axisExpression._axis as XPathAxisExpression;
                    if (axisExpression._axis != null && firstAxis != null && firstAxis.AxisType == XPathAxis.Child)
                    {
                        XName resultName = null;
                        // A prefixed name resolves through the namespaces in scope on the root
                        // element.
                        if (firstAxis.NameSpacePrefix != null)
                        {
                            XNamespace resultNameSpace = node.Document.Root.GetNamespaceOfPrefix(firstAxis.NameSpacePrefix);
                            if (resultNameSpace != null)
                            {
                                resultName = XName.Get(firstAxis.Name, resultNameSpace.NamespaceName);
                            }
                        }
                        else
                        {
                            // When a bare node name is used without any qualification, 
                            // then it always refers to the element name within the default XML namespace
                            string nameSpace = node.Document.Root.GetDefaultNamespace().NamespaceName;
                            resultName = XName.Get(firstAxis.Name, nameSpace);
                        }

                        // Example: for root <a xmlns="u"> and predicate a/b, the name is {u}a,
                        // which equals the root name, so filtering continues with b alone.
                        if (resultName == node.Document.Root.Name)
                        {
                            predicate = axisExpression._predicate;
                        }
                    }
                }
            }

            IEnumerable<XObject> nodes = res.NodeSet;
            List<XObject> nodeCollector = new List<XObject>();
            // Positions are 1-based, so a numeric predicate of 1 keeps the first node of the axis
            // result.
            int count = 1;

            // Filter nodeSet using predicate
            foreach (XObject nodeToFilter in nodes)
            {
                // The flag stays false for node-set, string and other results, so the tested node
                // itself is then not kept.
                bool filterConditionResult = false;
                XPathResult predRes = predicate.Evaluate(nodeToFilter);
                
                if (predRes.Type == XPathResultType.Boolean)
                {
                    filterConditionResult = (bool)predRes;
                }
                else if (predRes.Type == XPathResultType.Numeric)
                {
                    // A numeric filter value selects the node at that position.
                    filterConditionResult = (double)predRes == count;
                }
                else if (predRes.Type == XPathResultType.NodeSet)
                {
                    // if result nodeset add each node to collection.
                    nodeCollector.AddRange(predRes.NodeSet);
                }

                // The position advances for every node, matched or not, so it tracks the node's
                // place in the axis result.
                count++;

                if (filterConditionResult)
                {
                    nodeCollector.Add(nodeToFilter);
                }
            }

            return new XPathResult(nodeCollector);
        }
    }
}
