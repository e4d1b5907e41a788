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

        // Each message box answers its default result at once, without being shown (unattended runs).
        DefaultResultOnce,

        // The names the native runtime's dialogs use for showing and asserting.
        DialogBoxes = Standard,
        AssertIfCalled = Assert,
    }
}
