using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Keeps the file of an envoy in memory until disposed.
    /// </summary>
    public interface ILockedSourceFile : IDisposable
    {
        /// <summary>Gets the envoy whose file is kept, or null.</summary>
        Envoy Envoy { get; }
    }
}
