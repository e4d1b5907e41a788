/*
 * Plugs a component diagram layouter into the auto-layout framework, taking its default options
 * from the shared no-op algorithm context's layouter options.
 */
using System;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    public class ComponentDiagramLayout : AutoLayouterBase
    {
        /// <inheritdoc/>
        public override IAutoLayouterOptions DefaultOptions
        {
            get
            {
                return AutoLayout.NoOpAlgorithmContext.Instance.LayouterOptions;
            }
        }

        /// <inheritdoc/>
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            throw new NotImplementedException();
        }
    }
}
