using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Resolve an executable based on a managed ID.
    /// </summary>
    public delegate NativeExecutable GetExecutable(MarshallableExecutableRuntimeId marshallableExecutableId);
}
