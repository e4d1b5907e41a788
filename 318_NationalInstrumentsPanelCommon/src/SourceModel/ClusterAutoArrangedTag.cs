using System.Collections.Generic;

using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// <see cref="ITag"/> used to pass <see cref="IClusterModel"/> objects that need to be auto arranged
    /// from one rule to the <see cref="ClusterAutoArrangedRule"/> in a batching safe manner.
    /// </summary>
    public class ClusterAutoArrangedTag : ITag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterAutoArrangedTag"/> class.
        /// </summary>
        public ClusterAutoArrangedTag()
        {
            // Starts empty. Rules append the clusters that still need arranging.
            ArrangedClusters = new List<IClusterModel>();
        }

        /// <summary>
        /// Gets the list of <see cref="IClusterModel"/> objects that need to be auto arranged.
        /// </summary>
        public IList<IClusterModel> ArrangedClusters { get; private set; }

        #region ITag Members

        /// <summary>
        /// Gets the tag name.
        /// </summary>
        /// <value>The tag name.</value>
        public string TagName
        {
            // The tag is found by this name, so it must stay in step with the rule that reads it.
            get { return "ClusterAutoArranged"; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can participate in undo redo.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can participate in undo redo; otherwise, <c>false</c>.
        /// </value>
        public bool ParticipatesInUndoRedo
        {
            // It takes part in undo and redo, so arrangement requests are restored along with the
            // model state.
            get { return true; }
        }
        #endregion
    }
}
