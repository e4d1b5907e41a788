namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Describes the state of the front panel when the front panel is in a view element.
    /// </summary>
    public enum PanelState
    {
        /// <summary>The front panel has not yet been initialized into a state.</summary>
        Uninitialized,
        /// <summary>The front panel is in design mode, and can be edited.</summary>
        Design,
        /// <summary>The front panel is in a state where controls can be entered with the keyboard.</summary>
        DataEntry,
        /// <summary>The front panel is in a state with no user interaction.</summary>
        NoInteraction,
        /// <summary>The front panel is in run mode, and all controls can be interacted with.</summary>
        Run,
        /// <summary>A VI panel editor shows the edited panel (235's web VI panel; number not in the tree).</summary>
        Edit,
        /// <summary>A VI panel editor shows the running panel of its VI (number not in the tree).</summary>
        Active,
        /// <summary>The VI runs and another editor shows its running panel (number not in the tree).</summary>
        Inactive
    }
}
