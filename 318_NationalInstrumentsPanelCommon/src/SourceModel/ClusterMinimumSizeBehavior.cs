using NationalInstruments.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Behavior for clusters that adjust size based on <see cref="ClusterAutoArrange"/>.
    /// </summary>
    public class ClusterMinimumSizeBehavior : IControlContainerMinimumSizeBehavior
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterMinimumSizeBehavior"/> class.
        /// </summary>
        /// <param name="clusterModel">Cluster model</param>
        public ClusterMinimumSizeBehavior(ClusterModel clusterModel)
        {
            ContainerModel = clusterModel;
        }

        /// <summary>
        /// Gets the container model for this behavior.
        /// </summary>
        public IViewElementParent ContainerModel { get; }

        /// <summary>
        /// Gets a value indicating whether the cluster's minimum size should be adjusted to accommodate its contents.
        /// </summary>
        /// <returns>Returns true if <see cref="ClusterModel.AutoArrange"/> is set to
        /// <see cref="ClusterAutoArrange.Off"/>, otherwise false.</returns>
        public bool ShouldAdjustMinimumSizeToAccommodateContents()
        {
            // The minimum size grows to fit the contents only when auto-arrange is Off. The cast
            // assumes the container is always the ClusterModel passed to the constructor.
            return ((ClusterModel)ContainerModel).AutoArrange == ClusterAutoArrange.Off;
        }
    }
}
