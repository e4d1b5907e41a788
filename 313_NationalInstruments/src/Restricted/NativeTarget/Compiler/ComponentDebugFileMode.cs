/*
 * Two file modes, reading an existing file or creating one, numbered zero and one.
 */
namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    internal enum ComponentDebugFileMode : int
    {
        Read = 0,
        Create = 1
    }
}
