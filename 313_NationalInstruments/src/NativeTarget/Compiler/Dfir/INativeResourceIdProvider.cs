namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    ///  A node that supports attaching a native resource id.
    /// </summary>
    public interface INativeResourceIdProvider
    {
        /// <summary>
        /// Gets the resource id as an int
        /// </summary>
        int NativeResourceId { get; }
    }
}
