using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The way between two diagrams (a wire from one diagram to another passes through the border nodes of the
    /// structures between them): the diagrams from the start to the end, and back.
    /// </summary>
    public class DiagramPath
    {
        /// <summary>Initializes a new instance of the <see cref="DiagramPath"/> class.</summary>
        /// <param name="startDiagram">The diagram where the way starts.</param>
        /// <param name="endDiagram">The diagram where the way ends.</param>
        public DiagramPath(Diagram startDiagram, Diagram endDiagram)
        {
            Start = startDiagram;
            End = endDiagram;
            PathFromStart = startDiagram.GetPathToDiagram(endDiagram);
            PathFromEnd = endDiagram.GetPathToDiagram(startDiagram);
        }

        /// <summary>Gets the diagram where the way starts.</summary>
        public Diagram Start { get; }

        /// <summary>Gets the diagram where the way ends.</summary>
        public Diagram End { get; }

        /// <summary>Gets the diagrams from the start to the end, both included.</summary>
        public List<Diagram> PathFromStart { get; }

        /// <summary>Gets the diagrams from the end to the start, both included.</summary>
        public List<Diagram> PathFromEnd { get; }
    }
}
