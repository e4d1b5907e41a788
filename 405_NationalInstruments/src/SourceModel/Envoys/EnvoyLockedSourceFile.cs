namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Keeps an envoy's file in memory: the file stays loaded while any handle on it is open.
    /// </summary>
    public sealed class EnvoyLockedSourceFile : ILockedSourceFile
    {
        private bool _disposed;

        /// <summary>
        /// Initializes a new handle.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public EnvoyLockedSourceFile(Envoy envoy)
        {
            Envoy = envoy;
            (envoy as SourceFileReference)?.AddFileLock();
        }

        /// <inheritdoc />
        public Envoy Envoy { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                (Envoy as SourceFileReference)?.ReleaseFileLock();
            }
        }
    }
}
