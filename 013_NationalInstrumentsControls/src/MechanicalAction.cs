namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the mechanical action of the the numeric pointer.
    /// </summary>
    public enum MechanicalAction
    {
        /// <summary>
        /// The control switches state multiple times whenever dragged or pressed on.
        /// </summary>
        SwitchWhileDragging,

        /// <summary>
        /// The button switches states when the button is released.
        /// </summary>
        SwitchWhenReleased,

        /// <summary>
        ///  The button switches state when pressed, and is reverted to its previous state when released.
        /// </summary>
        SwitchUntilReleased
    }
}
