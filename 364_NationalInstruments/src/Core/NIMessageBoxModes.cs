namespace NationalInstruments.Core
{
    /// <summary>
    /// How message boxes behave: shown, suppressed, or asserted against (tests).
    /// </summary>
    public enum NIMessageBoxModes
    {
        Standard = 0,
        NoOp,
        Assert,

        // The names the native runtime's dialogs use for showing and asserting.
        DialogBoxes = Standard,
        AssertIfCalled = Assert,
    }
}
