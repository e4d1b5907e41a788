using System;
using System.IO;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Provider Saveable implementation, to be extended
    /// </summary>
    internal abstract class SaveableBase : IDisposable
    {
        /// <summary>
        /// Get Stream, property should be implemented to return instance of Stream
        /// </summary>
        public abstract Stream Stream { get; }

        public void SaveAsync()
        {
            SaveAsync(null);
        }

        public abstract void SaveAsync(Action<SaveItemCompletedEventArgs> callback);

        /// <summary>
        /// get UserState, the derived class should return the user state defined in concrete provider
        /// </summary>
        abstract public object UserState { get; }

        /// <summary>
        /// Dispose
        /// </summary>
        public virtual void Dispose()
        {
            // Stream is an abstract property, so the derived class's stream is the one disposed.
            System.GC.SuppressFinalize(this);
            Stream.Dispose();
        }
    }
}
