using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class creates a matching layouter for the given layout inputs and does the layouting
    /// especially in respect to the given <see cref="LayoutReason"/>
    /// </summary>
    [Export(typeof(FrontPanelLayoutManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FrontPanelLayoutManager
    {
        private IFrontPanelLayouter CreateLayouter(IEnumerable<VisualModel> itemsToLayout, LayoutReason layoutReason)
        {
            // Only a connector pane change uses the pane-ordered layouter; every other reason uses
            // the plain row/column layout.
            switch (layoutReason)
            {
                case LayoutReason.ConnectorPaneChanged:
                    return new RowColumnConnectorPaneLayouter(itemsToLayout);
                default:
                    return new RowColumnLayouter(itemsToLayout);
            }
        }

        /// <summary>
        /// Layouts the given controls and labels
        /// </summary>
        /// <param name="itemsToLayout">Controls and labels</param>
        /// <param name="layoutReason">The origin of the layout call</param>
        public LayoutAlgorithmResult DoLayout(IEnumerable<VisualModel> itemsToLayout, LayoutReason layoutReason)
        {
            return CreateLayouter(itemsToLayout, layoutReason).DoLayout();
        }
    }
}
