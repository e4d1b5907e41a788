using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents a top-level element (i.e. non-diagram node).
    /// </summary>
    public abstract class ComponentElement : NonDiagramNode
    {
        /// <summary>
        /// Accept called by the visitor
        /// </summary>
        public abstract void AcceptVisitor(IComponentIRVisitor componentIRVisitor);

        /// <summary>
        /// Create an instance of the ComponentElement class.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot instance that owns this instance.</param>
        /// <param name="parent">The parent of of the new instance.</param>
        protected ComponentElement(DfirRoot dfirRoot, ComponentElement parent)
        : base(dfirRoot, parent)
        {
        }
        
        /// <summary>
        /// Constructs an instance from an existing node.
        /// </summary>
        /// <param name="componentElementToCopy">The node instance to copy.</param>
        /// <param name="copyInfo">The node copy info.</param>
        protected ComponentElement(ComponentElement componentElementToCopy, NodeCopyInfo copyInfo) 
            : base(componentElementToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the parent component element. 
        /// </summary>
        public ComponentElement ParentComponentElement => this.Parent as ComponentElement;
    }
}
