namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A handle that keeps nothing in memory: no envoy was made.
    /// </summary>
    public sealed class EmptyLockedSourceFile : ILockedSourceFile
    {
        /// <inheritdoc />
        public Envoy Envoy => null;

        /// <inheritdoc />
        public void Dispose()
        {
        }
    }
}
