/*
 * Declares the VI debug service as a DebugService subclass with no members of its own.
 */
using NationalInstruments.MocCommon.Execution;

namespace NationalInstruments.VI.Compiler
{
    public class VIDebugService : DebugService
    {
    }
}
