namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Values are explicit ints, so they must not be renumbered once stored or passed to the
    /// runtime.
    /// </summary>
    public enum ObjectTypeInExecutionSystem : int
    {
        VirtualInstrument = 0,
        Class = 1,
        Component = 2,
        SharedLibrary = 3,
        DotNet = 4,
        // 223's C node library (in-process only: no file, wire or runtime encoding holds its number).
        CCode,
    }
}
