/*
 * Trace event kinds for debugger actions and native object load, reload and close events. They run
 * from None at 0 to SetConditionalBreakpoint at 27. Every member has an explicit int value with no
 * gaps, so reordering lines changes no number and 28 is the next free value.
 */
namespace NationalInstruments.Restricted.NativeTarget.EventTracing
{
    public enum TraceEvent : int
    {
        None = 0,
        SetCurrentDebugState = 1,
        PauseWhenPossible = 2,
        Resume = 3,
        StepInHack = 4,
        StepOverHack = 5,
        AddProbe = 6,
        RemoveProbe = 7,
        ClearBreakpoint = 8,
        SetExecutionHighlighting = 9,
        OnShowNode = 10,
        OnStartHighlighting = 11,
        OnProbeDataAvailable = 12,
        GetDebuggerForFunction = 13,
        NativeDebugVICreated = 14,
        NcgOpenVirtualInstrument = 15,
        NcgLoadClass = 16,
        NcgUnloadClass = 17,
        NcgLoadInteractiveComponent = 18,
        NcgUnloadInteractiveComponent = 19,
        NcgReloadInteractiveComponent = 20,
        NcgReloadVirtualInstrument = 21,
        NcgCloseVirtualInstrument = 22,
        NcgResumeVirtualInstrument = 23,
        SetUnconditionalBreakpoint = 24,
        OnAddedToTestSet = 25,
        OnRemovedFromTestSet = 26,
        SetConditionalBreakpoint = 27
    }
}
