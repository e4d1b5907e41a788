using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents the Ready For Start event. This event occurs when the external start trigger should be generated.
    /// Supported only by the NI 5451/5441 external clock modes, and the NI 5431 and single channel mode with an external clock.
    /// </summary>
    public sealed class FgenReadyForStartEvent : FgenSubObject
    {
        /// <summary>
        /// The event attributes here are session-wide, so every call passes an empty channel name.
        /// </summary>
        internal FgenReadyForStartEvent(DrateMex session)
            : base(session)
        {
        }
        
        /// <summary>
        /// Gets and sets the active level determines if a high or low logic level on the Ready for Start line is considered ready.
        /// Some devices do not support setting the Active Level. Refer to device-specific help for additional information.
        /// </summary>
        public LogicLevel ActiveLevel
        {
            // The getter and setter each take the lock independently, so a read-modify-write by a
            // caller is not atomic.
            get
            {
                using (Session.Utility.Lock())
                {
                    // The int from the driver is cast to LogicLevel without validation. An
                    // undefined value comes back as an unnamed enum value rather than throwing.
                    return (LogicLevel)Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.ReadyForStartEventLevelActiveLevel);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum's int value is what reaches the driver, so LogicLevel numbering
                    // must match what the driver expects.
                    Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.ReadyForStartEventLevelActiveLevel, (int)value);
                }
            }
        }
        
        /// <summary>
        /// Gets whether or not the Ready for Start event is asserted (ready) in real time.
        /// </summary>
        /// <remarks>
        /// If Ready for Start is exported, the value of this attribute represents the state of the Ready for Start line.
        /// If Ready for Start is not exported, the value of this attribute represents the state of the signal internal to the function generator.
        /// </remarks>
        public bool LiveStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each read queries the live state again, so two reads can differ.
                    return Session.Impl.GetAttributeBoolean(string.Empty, FgenPropertyId.ReadyForStartEventLiveStatus);
                }
            }
        }
        
        /// <summary>
        /// Gets and sets the terminal to which the Ready for Start event is routed. Refer to device-specific help for additional information.
        /// </summary>
        /// <remarks>
        /// For PXI devices, valid values of PXI_STARS line are loop through 0-3.
        /// For IQ devices, valid values are "external", "RTSI0", "RTSI1", ..., "RTSI7"
        /// For non IQ devices, valid values are "external", "PXI_STAR0", "PXI_STAR1", ..., "PXI_STAR3" or "PXI_STARX"
        /// </remarks>
        public string OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The terminal is returned as the driver's string.
                    return Session.Impl.GetAttributeString(string.Empty, FgenPropertyId.ReadyForStartEventOutputTerminal);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value, including null, is passed through unchecked.
                    Session.Impl.SetAttributeString(string.Empty, FgenPropertyId.ReadyForStartEventOutputTerminal, value);
                }
            }
        }
    }
}
