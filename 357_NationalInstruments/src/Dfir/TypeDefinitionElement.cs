using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Labels are a type and the values that belong to that type. It contains all the values that belong to it,
    /// as well as it's immediate type. The type itself might point to another label.
    /// </summary>
    /// <remarks> 
    /// Status: Experimental / Under Development
    /// </remarks>
    public abstract class TypeDefinitionElement : NonDiagramNode
    {
        /// <summary>
        /// A note on how the construction works:
        /// When using DFIR normally, you would parent a node (default constructor) and then set the value of the node to you liking.
        /// When you construct a type definition node, you MUST instantiate the data in the constructor. This must be done because
        /// type definitions need to traverse their tree during their constructor so they can copy the values of another type definition,
        /// or initialize themselves from another value. If this wasn't done in the base constructor, there wouldn't be any way to ensure
        /// you could do what you want before needing to do a normal parent operation.
        /// </summary>
        protected TypeDefinitionElement(DfirRoot dfirRoot, string name, TypeDefinitionElement parent) : base(dfirRoot, parent)
        {
            // Name is get-only, so it can be set only during construction.
            Name = name;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected TypeDefinitionElement(TypeDefinitionElement elementToCopy, NodeCopyInfo copyInfo)
            : base(elementToCopy, copyInfo)
        {
            // Copies keep the source's name and cannot rename it afterward.
            Name = elementToCopy.Name;
        }

        /// <summary>
        /// The name of the typedef element.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The child elements that are type definition elements.
        /// </summary>
        public IEnumerable<TypeDefinitionElement> TypeDefinitionChildren => EnumerateChildren().OfType<TypeDefinitionElement>();

        /// <summary>
        /// Accepts a type definition visitor.
        /// </summary>
        public virtual void AcceptVisitor(ITypeDefinitionVisitor visitor)
        {
            visitor.VisitTypeDefinitionElement(this);
        }
    }
}
