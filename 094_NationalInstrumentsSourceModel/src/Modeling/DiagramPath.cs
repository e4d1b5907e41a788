using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Path between 2 diagrams in the hierarchy
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class DiagramPath
    {
        /// <summary>
        /// Creates a new instance of <see cref="DiagramPath"/> for the diagrams given
        /// </summary>
        /// <param name="startDiagram">Starting diagram</param>
        /// <param name="endDiagram">Ending diagram</param>
        public DiagramPath(Diagram startDiagram, Diagram endDiagram)
        {
            // No null check is made: a null startDiagram or endDiagram throws when its path is
            // requested below, after Start and End are already assigned.
            Start = startDiagram;
            End = endDiagram;
            // Both directions are computed once here, so later changes to the diagram hierarchy
            // are not reflected; build a new instance if the hierarchy changes.
            PathFromStart = startDiagram.GetPathToDiagram(endDiagram);
            PathFromEnd = endDiagram.GetPathToDiagram(startDiagram);
        }

        /// <summary>
        /// Start diagram of path
        /// </summary>
        public Diagram Start { get; private set; }

        /// <summary>
        /// End diagram of path
        /// </summary>
        public Diagram End { get; private set; }

        /// <summary>
        /// Path from start
        /// </summary>
        public List<Diagram> PathFromStart { get; private set; }

        /// <summary>
        /// Path from end
        /// </summary>
        public List<Diagram> PathFromEnd { get; private set; }
    }
}
