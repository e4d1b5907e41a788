namespace NationalInstruments.Controls
{
    /// <summary>
    /// Describes a source of value change.
    /// </summary>
    public enum PropertyChangeSource
    {
        /// <summary>
        /// Value was changed by assigning this property.
        /// </summary>
        Programmatic,

        /// <summary>
        /// Value was changed interactively by user (text box or increment button).
        /// </summary>
        Interactive,

        // The sources below are those that 264's value controls (name control, selectors, waveform viewer, touch pad)
        // tell their listeners apart by.

        /// <summary>Value was changed by the control's own code (for example an adapter writing its data back).</summary>
        Code,

        /// <summary>Value was changed by the control's logic in answer to another change (for example a refresh).</summary>
        Logic,

        /// <summary>Value was changed by configuring the control (for example a provider or its instance data).</summary>
        Config,

        /// <summary>Value was changed from outside the control.</summary>
        External,

        /// <summary>Value was changed directly, by setting the property itself.</summary>
        Direct,

        /// <summary>Value was changed because a change of another property requested it.</summary>
        IndirectRequested,

        /// <summary>Value was changed with the mouse wheel.</summary>
        MouseWheel,

        /// <summary>Value was changed by another source.</summary>
        Other,

        // The names 362's designer view models test for a change the user made on the control.
        User = Interactive,
        UserInteraction = Interactive,
        UserInterface = Interactive
    }
}
