using NationalInstruments.SourceModel;
using PFTypes = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// PolyVI: Add Timeout event to the event structure.
    /// </summary>
    public class TimeoutDiagramEvent : DiagramEvent
    {
        /// <summary>
        /// The Timeout event id.
        /// </summary>
        public const string TimeoutEventId = "{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}";

        /// <summary>
        /// Creates a new instance of implicit event.
        /// </summary>
        /// <param name="owner">The content associated with the event.</param>
        public TimeoutDiagramEvent(Content owner)
            : base(EventSourceType.Implicit,
            owner,
            TimeoutEventId,
            1073741825u,
            "Timeout",
            PFTypes.EmptyCluster,
            PFTypes.EmptyCluster,
            false,
            false)
        {
        }
    }
}
