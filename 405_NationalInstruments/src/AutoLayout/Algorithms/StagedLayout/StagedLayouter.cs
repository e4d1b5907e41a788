using System.Collections.Generic;
using System.ComponentModel.Composition;

// Written new (206's cache exports it as "StagedLayouter"; no part held it): the layouter that runs other layouters one
// after another on the same graph, as the hierarchy viewer's layout (turn, lay out, turn back) asks.
namespace NationalInstruments.AutoLayout.Algorithms.StagedLayout
{
    /// <summary>
    /// Lays out a graph by running its stages (other layouters) in turn on it.
    /// </summary>
    [Export(typeof(IAutoLayouter))]
    [AutoLayouterMetadata("StagedLayouter", 0, LayouterDescriptions.DiagramLayout | LayouterDescriptions.Incremental)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StagedLayouter : AutoLayouterBase
    {
        /// <summary>Gets the stages.</summary>
        public StagedLayouterOptions AlgorithmOptions => Options as StagedLayouterOptions;

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => new StagedLayouterOptions();

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            return Options as StagedLayouterOptions ?? DefaultOptions;
        }

        /// <summary>Runs the stages in turn; the first that fails ends the layout.</summary>
        public override LayoutAlgorithmResult LayoutGraph()
        {
            var result = LayoutAlgorithmResult.NoChange;
            foreach (var stage in AlgorithmOptions.Stages)
            {
                stage.Initialize(Graph, AutoLayoutContext, stage.Options);
                var stageResult = stage.LayoutGraph();
                if (stageResult == LayoutAlgorithmResult.Failed)
                {
                    return stageResult;
                }
                if (stageResult == LayoutAlgorithmResult.Success)
                {
                    result = stageResult;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// The stages of a <see cref="StagedLayouter"/>.
    /// </summary>
    public class StagedLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>Gets the layouters run in turn.</summary>
        public IList<IAutoLayouter> Stages { get; } = new List<IAutoLayouter>();

        /// <summary>Replaces the stages.</summary>
        /// <param name="stages">The layouters to run in turn.</param>
        public void ResetStages(params IAutoLayouter[] stages)
        {
            Stages.Clear();
            foreach (var stage in stages)
            {
                Stages.Add(stage);
            }
        }

        /// <inheritdoc />
        public override bool SetOption(string name, string value)
        {
            return false;
        }
    }
}
