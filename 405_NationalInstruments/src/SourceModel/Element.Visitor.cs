namespace NationalInstruments.SourceModel
{
    // Written new: an element accepts a visitor (309's literals, data items, property nodes and function definitions
    // override it to call their own visits); by default the visit of the element's kind is called.
    public abstract partial class Element
    {
        /// <summary>Accepts a model visitor: calls the visit of this element's kind.</summary>
        /// <param name="visitor">The visitor this element should accept.</param>
        public virtual void AcceptVisitor(IElementVisitor visitor)
        {
            if (this is Structure structure)
            {
                visitor.VisitStructure(structure);
            }
            else if (this is Node node)
            {
                visitor.VisitNode(node);
            }
            else if (AcceptKindVisitor(visitor))
            {
                return;
            }
            else if (this is Definition definition)
            {
                visitor.VisitDefinition(definition);
            }
            else if (this is Content content)
            {
                visitor.VisitContent(content);
            }
            else
            {
                visitor.VisitElement(this);
            }
        }

        /// <summary>
        /// Gets the domain of this element's kind, the first part of its specific kind ("domain:name"): by default
        /// the namespace of the element's XML name; a language's nodes override it.
        /// </summary>
        public virtual string DomainName => XmlElementName.NamespaceName;
    }
}
