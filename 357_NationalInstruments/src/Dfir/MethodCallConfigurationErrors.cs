/*
 * Flags, so that one call can report several configuration errors at once; None is zero.
 */
using System;

namespace NationalInstruments.Dfir
{
    [Flags]
    public enum MethodCallConfigurationErrors
    {
        None = 0,
        NoOverloadChosen = 1,
        ExtraneousTerminalWired = 2,
    }
}
