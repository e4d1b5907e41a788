/*
 * Evaluates one XPath axis step against a LINQ to XML context object and returns the matching
 * objects as a node-set result. A name test is first turned into an XName, with its prefix
 * resolved against the context element or the attribute's owner. A switch over the axis then
 * gathers candidates through the LINQ to XML navigation methods, or through the recursive
 * following and preceding helpers. Name matching goes through GetNamedNodes, and a final filter
 * keeps only the requested node kind. The Ancestor and AncestorOrSelf axes are built from one
 * another by creating and evaluating a second instance of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Xml.XPath;
using CodePlex.XPathParser;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    internal class XPathAxisExpression : XPathExpression
    {
        private XPathAxis _axis;
        private string _name;
        /// <summary>
        /// Null means the name test had no prefix; the builder turns an empty prefix into null
        /// before it gets here.
        /// </summary>
        private string _nameSpaceNamePrefix;
        /// <summary>
        /// XPathNodeType.All turns off the node-kind filter at the end of Evaluate; any other value
        /// keeps only nodes of the mapped XmlNodeType.
        /// </summary>
        private XPathNodeType _nodeType;

        private XPathAxisExpression()
        { }

        public XPathAxisExpression(XPathAxis axis, XPathNodeType nodeType, string name, string nameSpacePrefix)
        {
            _axis = axis;
            _name = name;
            _nameSpaceNamePrefix = nameSpacePrefix;
            _nodeType = nodeType;
        }

        public XPathAxis AxisType
        {
            get { return _axis; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string NameSpacePrefix
        {
            get { return _nameSpaceNamePrefix; }
        }

        /// <summary>
        /// Maps the requested XPath node kind onto the XmlNodeType that XObject.NodeType reports.
        /// Root maps to Element because the Root axis yields the root element, and Namespace maps
        /// to Attribute because namespace declarations are XAttribute objects. All has no
        /// counterpart and throws, so callers must test for All first.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        private static XmlNodeType XPathToXmlNodeType(XPathNodeType type)
        {
            switch (type) 
            {
                case XPathNodeType.Attribute:
                case XPathNodeType.Namespace:
                    return XmlNodeType.Attribute;
                case XPathNodeType.Comment:
                    return XmlNodeType.Comment;
                case XPathNodeType.Root:
                case XPathNodeType.Element:
                    return XmlNodeType.Element;
                case XPathNodeType.ProcessingInstruction:
                    return XmlNodeType.ProcessingInstruction;
                case XPathNodeType.SignificantWhitespace:
                    return XmlNodeType.SignificantWhitespace;
                case XPathNodeType.Text:
                    return XmlNodeType.Text;
                case XPathNodeType.Whitespace:
                    return XmlNodeType.Whitespace;
                default:
                    throw new NotSupportedException("Type \"all\" cannot be converted to xml node type");
            }
        }

        /// <summary>
        /// The context may be an element, a non-element node or an attribute, and each axis handles
        /// the kinds it can start from. Axes that need an element or node and get another kind
        /// leave the set empty rather than throw. Only Namespace and unknown axes throw.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public override XPathResult Evaluate(XObject curNode)
        {
            XNode curContainer = curNode as XNode;
            XElement curElement = curNode as XElement;
            XName name = null;
            XElement parent = curNode.Parent;
            XAttribute curAttribute = curNode as XAttribute; 
            // Only elements and attributes have names; every other context kind gets null here, so
            // a self test with a name never matches it.
            XName curNodeName = curElement != null ? curElement.Name : curAttribute != null ? curAttribute.Name : null;
            
            if (_name != null) 
            {
                if (_nameSpaceNamePrefix == null)
                {
                    name = XName.Get(_name);
                }
                else
                {
                    // An attribute has no namespace scope of its own, so its owner element
                    // resolves the prefix. For example, a test "p:item" under xmlns:p="urn:a"
                    // becomes the XName {urn:a}item.
                    var ns = (curElement != null ? curElement : parent).GetNamespaceOfPrefix(_nameSpaceNamePrefix);
                    if (ns == null)
                    {
                        // A prefix with no binding in scope cannot match anything, so the step
                        // returns an empty set before any axis is walked.
                        return new XPathResult(new List<XObject>());
                    }
                    name = XName.Get(_name, ns.NamespaceName);
                }
            }

            IEnumerable<XObject> nodes = new List<XObject>();
            switch (_axis)
            {
                case XPathAxis.Ancestor:
                    // The context is not an XNode, so it is an attribute. The axis is restarted
                    // from the owner element as AncestorOrSelf, which includes that element.
                    if (curContainer != null) { nodes = GetNamedNodes(curContainer.Ancestors(), name); }
                    else 
                    {
                        // Ancestor of attribute = AncestorOrSelf for its container
                        var anscestors = new XPathAxisExpression(XPathAxis.AncestorOrSelf, _nodeType, _name, _nameSpaceNamePrefix);
                        return anscestors.Evaluate(parent); 
                    }
                    break;
                case XPathAxis.AncestorOrSelf:
                    {
                        // The inner step carries the same name and node kind, so the ancestors it
                        // returns are already filtered, and only the context node is tested here.
                        var ancestors = new XPathAxisExpression(XPathAxis.Ancestor, _nodeType, _name, _nameSpaceNamePrefix);
                        var ancestorsEnum = ancestors.Evaluate(curNode).NodeSet;
                        // Reference equality on XName works because names are atomized; with no
                        // name test the context node is always kept.
                        if (name == null || curNodeName == name)
                        {
                            var tmp = ancestorsEnum.ToList();
                            tmp.Insert(0, curNode);
                            nodes = tmp;
                        }
                        else 
                        {
                            nodes = ancestorsEnum; 
                        }
                        break;
                    }
                case XPathAxis.Attribute:
                    if (curElement != null)
                    {
                        // Unprefixed attributes are in no namespace even when the element declares
                        // a default namespace. A name whose namespace equals that default is
                        // therefore reduced to its local name before the lookup.
                        if (name != null && curElement.GetDefaultNamespace() == name.Namespace)
                        {
                            name = XName.Get(name.LocalName);
                        }
                        nodes = (name == null ? curElement.Attributes() : curElement.Attributes(name)).Cast<XObject>();
                    }   
                    break;
                case XPathAxis.Child:
                    // A named child test applied at the document's root element also matches the
                    // root itself, so a path beginning with the root's name finds it from the root
                    // element. Without a name, every child node is returned, including text and
                    // comments. With a name, only child elements are returned.
                    if (curElement != null)
                    {
                        // Root node has a name of the document
                        if (curElement == curElement.Document.Root && curElement.Name == name)
                            nodes = new List<XObject>() { curElement };
                        else
                            nodes = name == null ? curElement.Nodes().Cast<XObject>() : GetNamedNodes(curElement.Elements(), name);
                    }
                    break;
                case XPathAxis.Descendant:
                    if (curElement != null)
                    {
                        // The Descendant and DescendantOrSelf axes return elements only, even with
                        // no name test, because Descendants and DescendantsAndSelf yield only
                        // elements.
                        nodes = GetNamedNodes(curElement.Descendants(), name);
                    }
                    break;
                case XPathAxis.DescendantOrSelf:
                    if (curElement != null)
                    {
                        nodes = GetNamedNodes(curElement.DescendantsAndSelf(), name);
                    }
                    break;
                case XPathAxis.Following:
                    if (curElement != null)
                    {
                        // Without a name, text and other non-element nodes from the following walk
                        // are kept. With a name, only elements are kept and then tested.
                        nodes = name == null ? GetFollowingNodes(curElement) : GetNamedNodes(GetFollowingNodes(curElement).OfType<XElement>(), name);
                    }
                    break;
                case XPathAxis.FollowingSibling:
                    if (curContainer != null)
                    {
                        // This axis starts from any XNode, so a text node also has siblings. The
                        // unnamed form returns every later node, and the named form returns later
                        // elements only.
                        nodes = name == null ? curContainer.NodesAfterSelf().Cast<XObject>() : GetNamedNodes(curContainer.ElementsAfterSelf(), name);
                    }
                    break;
                case XPathAxis.Namespace:
                    throw new NotSupportedException("Namespace axis is not supported.");
                case XPathAxis.Parent:
                    // For the document root, Parent is null, so this yields an empty set.
                    nodes = parent == null ? new List<XObject>() : GetNamedNodes(new List<XElement>() { parent }, name);
                    break;
                case XPathAxis.Preceding:
                    if (curElement != null)
                    {
                        nodes = name == null ? GetPrecedingNodes(curElement) : GetNamedNodes(GetPrecedingNodes(curElement).OfType<XElement>(), name);
                    }
                    break;
                case XPathAxis.PrecedingSibling:
                    if (curContainer != null)
                    {
                        // The siblings are reversed so that the nearest one comes first, which
                        // makes a position predicate such as [1] pick the sibling directly before
                        // the context.
                        nodes = name == null ? curContainer.NodesBeforeSelf().Reverse().Cast<XObject>() : GetNamedNodes(curContainer.ElementsBeforeSelf().Reverse(), name);
                    }
                    break;
                case XPathAxis.Root:
                    {
                        // This axis ignores the name test and yields the document's root element,
                        // not the XDocument node.
                        nodes = new List<XObject>() { curNode.Document.Root };
                    }
                    break;
                case XPathAxis.Self:
                    // An element is matched like any child, so a bare name also matches in the
                    // default namespace.
                    if (curElement != null)
                        nodes = GetNamedNodes(new List<XElement>() { curElement }, name);
                    else
                        nodes = name == null || curNodeName == name ? new List<XObject>() { curNode } : new List<XObject>();
                    break;
                default:
                    throw new NotSupportedException("Unknown axis type");
            }
            
            // The filter runs through Where and is lazy, so the mapping is applied again each time
            // the returned node-set is enumerated.
            if (_nodeType != XPathNodeType.All)
            {
                var filteredNodes = nodes.Where((c) => c.NodeType == XPathToXmlNodeType(_nodeType));
                return new XPathResult(filteredNodes);
            }
            else
            {
                return new XPathResult(nodes);
            }
        }

        /// <summary>
        /// Builds the following axis in document order. Each later sibling is added, with an
        /// element sibling followed by its whole subtree, and then the same walk is repeated from
        /// the parent. Ancestors are never added because the walk only steps outward through the
        /// parent. For example, in
        /// &lt;r&gt;&lt;a/&gt;&lt;c&gt;&lt;x/&gt;&lt;/c&gt;&lt;d&gt;&lt;y/&gt;&lt;/d&gt;&lt;/r&gt;
        /// with context a, the result is c, x, d, y.
        /// </summary>
        private static IEnumerable<XObject> GetFollowingNodes(XElement curNode)
        {
            var resultList = new List<XObject>();
            foreach (var node in curNode.NodesAfterSelf())
            {
                var elem = node as XElement;
                if (elem != null)
                    resultList.AddRange(elem.DescendantsAndSelf().Cast<XObject>());
                else
                    resultList.Add(node);
            }
            if (curNode.Parent != null)
                resultList.AddRange(GetFollowingNodes(curNode.Parent));
            return resultList;
        }

        /// <summary>
        /// Builds the preceding axis in reverse document order, so the nearest node comes first.
        /// Earlier siblings are visited in document order, and each one's subtree, reversed, is
        /// inserted at the front. For example, with earlier siblings A (child a1) then B (child
        /// b1), the list grows to a1, A and then to b1, B, a1, A. The parent's own preceding nodes
        /// are then appended, and the parent itself is never added.
        /// </summary>
        private static IEnumerable<XObject> GetPrecedingNodes(XElement curNode)
        {
            var resultList = new List<XObject>();
            foreach (var node in curNode.NodesBeforeSelf())
            {
                var elem = node as XElement;
                if (elem != null)
                    resultList.InsertRange(0, elem.DescendantsAndSelf().Reverse().Cast<XObject>());
                else
                    resultList.Insert(0, node);
            }
            if (curNode.Parent != null)
                resultList.AddRange(GetPrecedingNodes(curNode.Parent));
            return resultList;
        }

        /// <summary>
        /// Keeps elements whose XName equals the test, or whose namespace is their in-scope default
        /// namespace while an unprefixed test has the same local name. For example, an unprefixed
        /// "b" matches a b element that inherits a default xmlns from its parent. With no name
        /// test, every element passes.
        /// </summary>
        private static IEnumerable<XObject> GetNamedNodes(IEnumerable<XElement> nodes, XName name)
        {
            if (name == null)
                return nodes.Cast<XObject>();

            List<XObject> namedNodes = new List<XObject>();
            foreach (var node in nodes)
            {
                //Check for fully named nodes
                if (node.Name == name ||
                    (node.GetDefaultNamespace().NamespaceName == node.Name.NamespaceName &&
                    name.Namespace == XNamespace.None && name.LocalName == node.Name.LocalName))
                {
                    namedNodes.Add(node);
                }
            }
            return namedNodes;
        }       
    }
}
