/*
 * Debug privilege levels numbered 0 to 3. default(T) is None.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum DebugPrivilegeLevel
    {
        None = 0,
        Monitor = 1,
        RevocableControl = 2,
        IrrevocableControl = 3,
    }
}
