namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Stores the bool mechanical action.
/// </summary>
public enum BooleanMechanicalAction
{
    /// <summary>
    /// Switch when pressed
    /// This is deprecated, and we should not use it.  Use Switch instead
    /// </summary>
    SwitchWhenPressed = When,

    /// <summary>
    /// Switch when released
    /// This is deprecated, and we should not use it.  Use Switch instead
    /// </summary>
    SwitchWhenReleased = 1,

    /// <summary>
    /// Switch until released
    /// This is deprecated, and we should not use it.  Use Switch instead
    /// </summary>
    SwitchUntilReleased = 3,

    /// <summary>
    /// Latch when pressed
    /// This is deprecated, and we should not use it.  Use Latch instead
    /// </summary>
    LatchWhenPressed = When | Latch,

    /// <summary>
    /// Latch when released
    /// This is deprecated, and we should not use it.  Use Latch instead
    /// </summary>
    LatchWhenReleased = 5,

    /// <summary>
    /// Latch until released
    /// This is deprecated, and we should not use it.  Use Latch instead
    /// </summary>
    LatchUntilReleased = 7,

    #region mirrors
    /// <summary>
    /// These members are bit parts rather than actions: bit 1 is released, bit 2 is until and bit 4
    /// is latch. The named actions are combinations of them, for example LatchUntilReleased is 4 |
    /// 2 | 1 = 7. Pressed, When and Switch are all 0, so testing for them with HasFlag is always
    /// true.
    /// </summary>
    Pressed = SwitchWhenPressed,
    Released = SwitchWhenReleased,
    When = 0,
    /// <summary>
    /// Until is only set together with Released, as in SwitchUntilReleased = 3.
    /// </summary>
    Until = 2,
    Switch = 0,
    Latch = 4,
    /// <summary>
    /// No bit part set (the bit parts are combined from it).
    /// </summary>
    None = 0,
    #endregion
}

/// <summary>
/// Interface for setting the mechanical action
/// </summary>
public interface IBooleanMechanicalActionProvider
{
    /// <summary>
    /// Gets a value indicating whether can latch.
    /// </summary>
    bool CanLatch { get; }
    /// <summary>
    /// Gets or sets a value indicating whether supports pressed.
    /// </summary>
    bool Latch { get; set; }
    /// <summary>
    /// Gets or sets <see cref="BooleanMechanicalAction"/>.
    /// </summary>
    BooleanMechanicalAction MechanicalAction { get; set; }
}
