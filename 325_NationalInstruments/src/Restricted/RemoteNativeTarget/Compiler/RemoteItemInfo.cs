using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// States whether a debug flag is being turned on or off.
    /// </summary>
    internal enum FlagStatus
    {
        Set,
        Clear
    }

    /// <summary>
    /// The values are explicit because they are exchanged with the target, so existing numbers must
    /// not change.
    /// </summary>
    internal enum CommandType
    {
        DoPause = 0,
        DoResume = 1,
        SetExecutionHighlighting = 2,
    }

    /// <summary>
    /// The values are explicit because they are exchanged with the target, so existing numbers must
    /// not change.
    /// </summary>
    internal enum HandlerType
    {
        ChangeDebugState = 0,
        ShowBreakObject = 1,
    }

    /// <summary>
    /// Specifies the debugging modes that apply to a node.
    /// </summary>
    [Flags]
    internal enum NodeDebugMode
    {
        /// <summary>
        /// Each mode is a single bit, so several can be combined; for example 0x01 | 0x02 = 0x03
        /// means single stepping with highlighting.
        /// </summary>
        None = 0x00,
        SingleStepping = 0x01,
        Highlighting = 0x02,
        TempBreakpoint = 0x04,
        SignalBreakpoint = 0x08,
        NodeBreakpoint = 0x10,
        TempSignalBreakpoint = 0x20,
        ClumpHeadTempBreakpoint = 0x40,
        ClumpNodeProbeVisit = 0x80,
    }

    /// <summary>
    /// Specifies the kinds of probes that are attached.
    /// </summary>
    [Flags]
    internal enum ProbeMode
    {
        /// <summary>
        /// Each probe kind is a single bit, so several can be combined; for example 0x01 | 0x04 =
        /// 0x05 means a regular probe and a node probe.
        /// </summary>
        None = 0x00,
        RegularProbe = 0x01,
        AfterProbe = 0x02,
        NodeProbe = 0x04,
    }

    /// <summary>
    /// Specifies whether a remote item is reentrant.
    /// </summary>
    internal enum Reentrancy
    {
        Reentrant,
        NonReentrant
    }
}
