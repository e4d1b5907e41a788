namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The system events a diagram can handle, as event codes the runtime raises them with.
    /// </summary>
    public static class SystemEventDefinition
    {
        /// <summary>
        /// The event codes of the system events. ValueChange and UserEvent carry the codes the classic event types
        /// and the web code generator give them (2 and 1000).
        /// </summary>
        public enum SystemEventID : uint
        {
            /// <summary>A control's value changed.</summary>
            ValueChange = 2,

            /// <summary>A user event was generated.</summary>
            UserEvent = 1000,

            /// <summary>A periodic timer fired. A plain value: no event of this tree is raised with it.</summary>
            PeriodicTimer,
        }
    }
}
