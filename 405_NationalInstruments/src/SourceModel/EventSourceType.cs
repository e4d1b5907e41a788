namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What raises a diagram event.
    /// </summary>
    public enum EventSourceType
    {
        /// <summary>A control (or the panel or window) of the panel.</summary>
        Control,

        /// <summary>A control's event registered at run time (362's button click).</summary>
        Dynamic,

        /// <summary>A control's event (362's click events): the same as <see cref="Control"/>.</summary>
        ControlEvent = Control,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        DynamicApp = 2,
        FrontPanel = 3,
        Static = 4,
        Synchronous = 5,
        SystemEvent = 6,
        Undefined = 7,
        UserDefinedDynamicEvent = 8,
    }
}
