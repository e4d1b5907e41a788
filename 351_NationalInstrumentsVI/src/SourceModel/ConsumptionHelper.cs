using NationalInstruments.AutoLayout;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>ConsumptionHelper class will be used to find the owner who shall have the Slave docked with it. </summary>
    public static class ConsumptionHelper
    {
        /// <summary>
        /// Locate the owner that the slave is docked with in SourceModelTreeVisitors.
        /// </summary>
        /// <param name="slave">Slave docked with the owner.</param>
        /// <returns>The owner of the slave, or null if it has none.</returns>
        public static VisualModel GetOwner(VisualModel slave)
        {
            // Returns null for anything that is neither a label with an owner nor a follower with
            // a graph.
            VisualModel result = null;
            LabelModel label = slave as LabelModel;
            if (label != null && label.LabelOwner != null)
            {
                result = label.LabelOwner as VisualModel;
            }

            // If the slave is both a label and a graph follower, the graph wins because this check
            // runs second.
            GraphFollowerModel graphFollower = slave as GraphFollowerModel;
            if (graphFollower != null && graphFollower.Graph !=null)
            {
                result = graphFollower.Graph;
            }
            return result;
        }
    }
}
