using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Holds and locks an object for aquiring a lock around another calculation.
    /// </summary>
    /// <typeparam name="TObject">The reference type of the object to hold.</typeparam>
    internal class LockedObjectHolder<TObject> : ObjectHolder where TObject : class
    {
        /// <summary>
        /// Constructor that initializes the lock as a side effect.
        /// </summary>
        /// <param name="objectIn"></param>
        public LockedObjectHolder(TObject objectIn) : base(objectIn)
        {
            // The lock is taken in the constructor and released only on Dispose, so the holder
            // must be disposed on the same thread, typically with a using block.
            Monitor.Enter(objectIn);
        }

        /// <summary>
        /// The procedure to call to release the lock as well as any managed resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Exit comes before base disposal, as the held object may no longer be reachable once
            // the base releases it.
            Monitor.Exit(HeldObject);
            base.DisposeManagedResources();
        }
    }
}
