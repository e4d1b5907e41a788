using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Abstract base class for structures in the back end model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Structure", Justification = "This is a good name in this case")]
    public abstract class Structure : Node
    {
        /// <summary>
        /// Initializes a new instance of the Structure class
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="id">The id of this element.</param>
        /// <param name="name">The name of the element.</param>
        protected Structure(Element parent, int id, string name)
            : base(parent, id, name)
        {
            // Every structure starts with one diagram, so border nodes can map an inner terminal
            // at once.
            Diagrams = new List<Diagram>(1);
            BorderNodes = new List<BorderNode>();

            AddDiagram();

            // A structure with a ParentGlob gets the glob's parent name as a prefix, e.g.
            // "Outer_name".
            if (ParentGlob != null)
            {
                Name = ParentGlob.Parent.Name + "_" + name;
            }
        }

        /// <summary>
        /// Gets a collection of diagrams
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Diagram> Diagrams { get; private set; }

        /// <summary>
        /// Gets a collection of the border nodes on the diagram.
        /// </summary>
        internal List<BorderNode> BorderNodes { get; private set; }

        /// <summary>
        /// Adds another diagram to the structure
        /// </summary>
        public void AddDiagram()
        {
            Diagram diagram = new Diagram(this);
            Diagrams.Add(diagram);
        }

        internal void AddBorderNode(BorderNode node)
        {
            BorderNodes.Add(node);
        }

        /// <summary>
        /// Compiles the type builder's Dom representation
        /// </summary>
        /// <param name="typeBuilderInfo">The type builder to use to compile the type</param>
        internal override void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            foreach (Diagram diag in Diagrams)
            {
                diag.CompileTypes();
            }
        }

        /// <summary>
        /// Derived structures can override this to keep a diagram inline, in which case border
        /// nodes use the outer terminal as storage.
        /// </summary>
        internal virtual bool DiagramShouldGenerateMethod
        {
            get { return true; }
        }

        /// <summary>
        /// Generates a call to the inner diagrams
        /// </summary>
        /// <param name="generator">The method Il generator</param>
        /// <param name="method">The method to call</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Subdiagram", Justification = "TODO")]
        protected void GenerateCallToSubdiagramMethod(ILGeneratorWrapper generator, IMethodInfo method)
        {
            // The structure's terminals are passed as call arguments in order, matching the
            // parameters the inner diagram method was given.
            generator.EmitMethodCall(method, null, Terminals.Cast<IStackObject>(), true);
        }
    }
}
