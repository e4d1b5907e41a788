using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// Options related to constrained solver
    /// </summary>
    public class ConstrainedSolverOptions
    {
        /// <summary>
        /// File path to write SMT and CS files
        /// </summary>
        public string FileBasePath { get; set; }

        /// <summary>
        /// Necessary minimum separation between nodes in the X direction
        /// </summary>
        public int MinXSeparation { get; set; }

        /// <summary>
        /// Necessary minimum separation between nodes in the Y direction
        /// </summary>
        public int MinYSeparation { get; set; }

        /// <summary>
        /// Flag to indicate whether straight edges should be evaluated and straightened if possible
        /// </summary>
        public bool EvaluateStraightedges { get; set; }

        /// <summary>
        /// Maximum allowable Y direction offset between the source node and the destination node, 
        /// so the edge can be straightened. 
        /// </summary>
        public int EdgeStraightnessTolerance { get; set; }

        /// <summary>
        /// Flag to indicate whether the labels should be collasped with nodes.
        /// </summary>
        public bool ShouldCollapseLabels { get; set; }
        
        /// <summary>
        /// Flag to indicate whether the connected terminals on a node should be separated.
        /// </summary>
        public bool ShouldSeparateConnectedNodes { get; set; }

        /// <summary>
        /// Variable to limit the straightedge objective function..
        /// </summary>
        public int StraightedgeObjectiveWeight { get; set; }

        /// <summary>
        /// Variable to limit the straightedge objective function..
        /// </summary>
        public int PossibleStraightedgeObjectiveWeight { get; set; }

        /// <summary>
        /// Variable to limit the objective function..
        /// </summary>
        public int ObjectiveWeight { get; set; }

        /// <summary>
        /// Variable to limit the horizontal alignment objective function.
        /// </summary>
        public int HorizontalAlignmentObjectiveWeight { get; set; }
        
        /// <summary>
        /// Variable to limit the vertical alignment objective function.
        /// </summary>
        public int VerticalAlignmentObjectiveWeight { get; set; }

        /// <summary>
        /// Controls whether all constraints are enabled
        /// </summary>
        internal bool EnableAllHorizontalConstraints { get; set; }

        /// <summary>
        /// Controls whether all constraints are enabled
        /// </summary>
        internal bool EnableAllVerticalConstraints { get; set; }

        /// <summary>
        /// Layouter specific options set by the graphical editor
        /// </summary>
        internal MinimalNudgeMonarchLayouterOptions LayouterOptions { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConstrainedSolverOptions()
        {
            // Base directory for written solver files; callers that write files may need to
            // override it.
            FileBasePath = @"C:\temp\";
            MinXSeparation = 10;
            MinYSeparation = 5;
            EvaluateStraightedges = true;
            EdgeStraightnessTolerance = 10;
            ShouldCollapseLabels = true;
            StraightedgeObjectiveWeight = 1000;
            // Derived from the straight-edge weight: 1000 / 50 = 20. Changing
            // StraightedgeObjectiveWeight after construction does not update this value.
            PossibleStraightedgeObjectiveWeight = StraightedgeObjectiveWeight / 50;
            ObjectiveWeight = 1;
            // Copies the straight-edge weight (1000) at construction, so horizontal alignment
            // costs as much as a straight edge.
            HorizontalAlignmentObjectiveWeight = StraightedgeObjectiveWeight;
            // Zero gives vertical alignment no weight in the objective.
            VerticalAlignmentObjectiveWeight = 0;
            EnableAllHorizontalConstraints = true;
            EnableAllVerticalConstraints = true;
            // Set last, but it does not depend on any other default.
            ShouldSeparateConnectedNodes = false;
        }
    }
}
