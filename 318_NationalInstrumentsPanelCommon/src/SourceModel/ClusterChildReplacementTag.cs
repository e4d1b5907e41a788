using System;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Concurrent;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This tag should be applied to a transaction with a single cluster child replacement. The tag specifies the
    /// position name to give the newly added child. The older position will be removed from the cluster.
    /// </summary>
    public class ClusterChildReplacementTag : ITag
    {
        /// <summary>
        /// The TagName for this tag.
        /// </summary>
        public string TagName
        {
            // This fixed string is how the tag is identified, so changing it breaks any lookup
            // that relies on the name.
            get { return "ClusterChildReplacementTag"; }
        }

        /// <summary>
        /// Don't let the undo engine trash this tag
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            // Returning false keeps the tag out of undo and redo, so it only affects the
            // transaction it was added to.
            get { return false; }
        }

        /// <summary>
        /// Specified the index to insert the new child at.  If less than zero, the child is added to the end of the cluster.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The new cluster child being inserted
        /// </summary>
        public Element Element { get; set; }

        /// <summary>
        /// The name to remove from the cluster's data type.
        /// </summary>
        public string OldName { get; set; }
    }
}
