using NationalInstruments.AutoLayout;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Implments the component diagram graph layout.
    /// </summary>
    public class ComponentDiagramLayout : AutoLayouterBase
    {
        /// <summary>
        /// Gets the default set of options for the layouter.
        /// </summary>
        public override IAutoLayouterOptions DefaultOptions => NoOpAlgorithmContext.Instance.LayouterOptions;
    }
}
