using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// This is the primary interface that should be implemented by storage managers that wish to override the Uri for 
    /// GetStreamModificationTicks within a process.
    /// </summary>
    /// <remarks>
    /// This is used to inject a synthetic pseudopath for <see cref="IStorageManager.GetStreamModificationTicks()"/>.  
    /// This is predominantly used in cloning diagrams and should not be 
    /// used for any other purpose
    /// </remarks>
    public interface IOverrideModDateUriService
    {
        /// <summary>
        /// Optional.  Allows the storage manager to expose an entirely different path that corresponds to the same model
        /// </summary>
        string PseudoPath { get; }
    }
}
