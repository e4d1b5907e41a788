using System.Collections.Generic;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;

namespace NationalInstruments.AutoLayoutFramework.Algorithms.HybridMonarchLayout
{
    /// <summary>
    ///  Define all options needed for the hybrid layout stages.
    /// </summary>
    public class HybridMonarchLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>
        ///  The internal options for the minimal nudge stage(s).
        /// </summary>
        public MinimalNudgeMonarchLayouterOptions MinimalNudgeMonarchLayouterOptions { get; private set; }
        /// <summary>
        ///  The internal options for the hierarchical stages.
        /// </summary>
        public HierarchicalLayouterOptions HierarchicalLayouterOptions { get; private set; }
        /// <summary>
        ///  The algorithms stage.
        /// </summary>
        public IList<AlgorithmStage> AlgorithmsStages { get; private set; }
        /// <summary>
        ///  The scaling factor to make the algorithm space out more.
        /// </summary>
        public float ScalingFactor { get; set; }
        /// <summary>
        ///  States whether or not only selected nodes are going to be avoided and moved by the bounds
        ///  This is useful if only avoid overlapping nodes, and not ANFs or COs.
        /// </summary>
        public bool OnlyAvoidOverlapsOfSelectedNodes { get; set; }

        /// <summary>
        /// Construct the class - set all options to defaults
        /// </summary>
        public HybridMonarchLayouterOptions()
        {
            // Each options object gets its own nested stage options, so changing one instance
            // never alters another's settings.
            MinimalNudgeMonarchLayouterOptions = new MinimalNudgeMonarchLayouterOptions();
            HierarchicalLayouterOptions = new HierarchicalLayouterOptions();
            // Stages are listed in run order: clustering first, then the two automatic layout
            // stages. Callers may reorder or remove entries through the returned list even though
            // the property setter is private.
            AlgorithmsStages = new List<AlgorithmStage>
            {
                AlgorithmStage.Stage1Clustering,
                AlgorithmStage.Stage2LayoutAuto,
                AlgorithmStage.Stage3LayoutAuto
            };
            // A factor of 1.0 leaves spacing unchanged; for example 1.5 would spread the nodes
            // half as far again.
            ScalingFactor = 1.0f;
            OnlyAvoidOverlapsOfSelectedNodes = false;
        }

        /// <summary>
        /// Set an option by its name with a string value
        /// </summary>
        /// <param name="name">Name of the field being set</param>
        /// <param name="value">The string value it gets set to</param>
        /// <returns>Always false, as no option is handled here</returns>
        public override bool SetOption(string name, string value)
        {
            // Returning false reports every name as unrecognised, so no string option changes this
            // object's state here.
            return false;
        }
    }
}
