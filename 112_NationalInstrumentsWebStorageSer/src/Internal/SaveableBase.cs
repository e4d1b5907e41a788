/*
 * Base for saveables whose content is written to Stream and persisted by SaveAsync; the
 * parameterless overload passes a null callback, and Dispose suppresses finalization and disposes
 * Stream.
 */
using System;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal abstract class SaveableBase : IDisposable
    {
        public abstract System.IO.Stream Stream{get;}

        public abstract object UserState { get; }

        public abstract void SaveAsync(Action<NationalInstruments.Web.StorageServices.Project.SaveItemCompletedEventArgs> callback);

        public void SaveAsync()
        {
            this.SaveAsync(null);
        }

        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Stream.Dispose();
        }
    }
}
