using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A LabVIEW edit-time event declaration
    /// </summary>
    public class TimeoutDiagramEvent : DiagramEvent
    {
        /// <summary>
        /// The id of the Timeout Event.
        /// </summary>
        public const string TimeoutEventId = "{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}";

        /// <summary>
        /// Create a new <see cref="TimeoutDiagramEvent"/>.
        /// </summary>
        /// <param name="owner">Owning content</param>
        public TimeoutDiagramEvent(Content owner) :
            base(EventSourceType.Synchronous,
                owner,
                TimeoutEventId,
                1073741825u,
                "Timeout",
                PFTypes.EmptyCluster, // Timeout events always have an empty list of args (doesn't follow traditional event structure) so always empty cluster. 
                PFTypes.EmptyCluster,
                false,
                false)
        {            
        }
    }
}
