/*
 * Compiles a structure that holds exactly one diagram. CompileTypes defines that diagram's method
 * as a private subdiagram method with a leading data context argument, then runs the base type
 * compilation. Compile emits border node entry code, then the diagram body, then border node exit
 * code, in that order. When the diagram has its own method, Compile closes it with ret and emits a
 * call to it into the caller's generator; otherwise all of this code lands inline.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Generic frame. This can serve as a base for a flat sequence frame.
    /// </summary>
    public class Frame : Structure
    { 
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="nodeid"></param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="nodeid", Justification="TODO")]
        public Frame(Element parent, int nodeid)
            : base(parent, nodeid, "Frame")
        {}

        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Frames hold exactly one diagram, and any other count fails this assertion.
            LogicException.Assert(Diagrams.Count == 1);
            Diagram diagram = Diagrams[0];

            foreach (BorderNode borderNode in BorderNodes)
            {   
                // Each border node is initialized and emits its entry code before any node of the
                // diagram is compiled.
                borderNode.Initialize(diagram);  
                borderNode.CompileAtBeginningOfDiagram(diagram);
            }

            diagram.Compile();

            foreach (BorderNode borderNode in BorderNodes)
            {
                // Exit code is emitted after the body, and then each border node finishes.
                borderNode.CompileAtEndOfDiagram(diagram);
                borderNode.Finish(diagram);
            }

            if (diagram.ShouldGenerateMethod)
            {
                // Return from the separate method
                diagram.ILGenerator.Emit(OpCodes.Ret);

                // Generate a call to the method
                GenerateCallToSubdiagramMethod(generator, diagram.MethodBuilder);
            }
            
            // Setting Compiled lets the enclosing diagram's VerifyAllChildrenCompiled accept this
            // frame.
            Compiled = true;
        }

        internal override void CompileTypes(TypeBuilderInfo typeBuilderInfo)
        {
            LogicException.Assert(Diagrams.Count == 1);
            Diagram diagram = Diagrams[0];
            // The method must be defined here, before Compile, so that its generator exists when
            // the diagram body is emitted; true adds the data context parameter.
            diagram.DefineMethod(typeBuilderInfo, true, MethodAttributes.Private);

            base.CompileTypes(typeBuilderInfo);
        }
    }
}
