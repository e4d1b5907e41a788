namespace NationalInstruments.Core
{
    /// <summary>
    /// Allows you to define the look of the boolean switch
    /// </summary>
    public enum SwitchShape
    {
        /// <summary>
        /// The boolean switch is shaped as a slider
        /// </summary>
        Slider,
        /// <summary>
        /// The boolean switch is shaped as a round button
        /// </summary>
        Round,
        /// <summary>
        /// The boolean switch is shaped as a power plug
        /// </summary>
        Power,
        /// <summary>
        /// The boolean switch is drawn in the older style: its true and false contents each take one half of it
        /// (362's BooleanResizeHelper sizes it so)
        /// </summary>
        OldStyle,
        /// <summary>
        /// The boolean switch is a rectangle with its true and false contents side by side (362's BooleanResizeHelper
        /// sizes it so; the classic panel conversion of 133 sets it)
        /// </summary>
        Rectangle,
        /// <summary>
        /// The boolean switch is drawn as a system (UI) boolean, with no caption of its own (351's panel selection helper
        /// gives it no content font); saved by name
        /// </summary>
        UIBoolean
    }
}
