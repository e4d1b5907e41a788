using NationalInstruments.DataInfrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Class for wrapping native data not owned by NI DataInfrastructure. Derive from this class to provide type safety.
    /// </summary>
    public abstract class NativeDataWrapper : IReadLockedDataViewProvider<IReadLockedDataView>, IWriteLockedDataViewProvider<IWriteLockedDataView>
    {
        /// <inheritdoc />
        public abstract NativeDataWrapper CreateShallowCopy();

        /// <summary>
        /// Called only after the lock has been entered; the view that is returned owns releasing
        /// it.
        /// </summary>
        internal abstract IReadLockedDataView CreateReadLockedDataView(LockableValue readLockedValue);

        internal abstract IWriteLockedDataView CreateWriteLockedDataView(LockableValue writeLockedValue);

        /// <summary>
        /// This is true if an instance of <see cref="IReadLockedDataView"/> is active for this object.
        /// </summary>
        public bool IsReadLockHeld => LockableValue.IsReadLockHeld;

        #region IReadLockedDataViewProvider members

        /// <summary>
        /// Gets a wrapper around the data for locked read access.
        /// </summary>
        /// <returns></returns>
        public IReadLockedDataView GetReadLockedDataView()
        {
            // This blocks until the read lock is available, then the view is created while the
            // lock is held.
            LockableValue.EnterReadLock();
            return CreateReadLockedDataView(LockableValue);
        }

        /// <summary>
        /// Tries to get a wrapper around the data for locked read access
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetReadLockedDataView(int millisecondsTimeout, out IReadLockedDataView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return TryGetReadLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        /// <summary>
        /// Tries to get a wrapper around the data for locked read access
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetReadLockedDataView(TimeSpan timeout, out IReadLockedDataView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return TryGetReadLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        /// <summary>
        /// Tries to get a wrapper around the data for locked read access
        /// </summary>
        /// <param name="cancellationToken">The cancellation token that can cancel waiting for the lock.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetReadLockedDataView(CancellationToken cancellationToken, out IReadLockedDataView dataView) =>
            TryGetReadLockedDataViewGeneric(cancellationToken, out dataView);

        /// <summary>Tries to get a wrapper around the data for locked read access</summary>
        protected bool TryGetReadLockedDataViewGeneric<T>(CancellationToken cancellationToken, out T dataView) where T : class, IReadLockedDataView
        {
            // If the token is cancelled before the lock is taken, this gives false and a null
            // view, and no lock is held.
            var succeeded = LockableValue.TryEnterReadLock(cancellationToken);
            // The cast relies on the derived class creating a view that implements T.
            dataView = succeeded ? (T)CreateReadLockedDataView(LockableValue) : default(T);
            return succeeded;
        }

        #endregion IReadLockedDataViewProvider members

        #region IWriteLockedDataViewProvider members

        /// <summary>
        /// Gets a wrapper around the data for locked write access
        /// </summary>
        /// <returns></returns>
        public IWriteLockedDataView GetWriteLockedDataView()
        {
            // This blocks until the write lock is available, then the view is created while the
            // lock is held.
            LockableValue.EnterWriteLock();
            return CreateWriteLockedDataView(LockableValue);
        }

        /// <summary>
        /// Tries to get a wrapper around the data for locked write access
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetWriteLockedDataView(int millisecondsTimeout, out IWriteLockedDataView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return TryGetWriteLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        /// <summary>
        /// Tries to get a wrapper around the data for locked write access
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetWriteLockedDataView(TimeSpan timeout, out IWriteLockedDataView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return TryGetWriteLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        /// <summary>
        /// Tries to get a wrapper around the data for locked write access
        /// </summary>
        /// <param name="cancellationToken">The cancellation token that can cancel waiting for the lock.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetWriteLockedDataView(CancellationToken cancellationToken, out IWriteLockedDataView dataView) =>
            TryGetWriteLockedDataViewGeneric(cancellationToken, out dataView);

        /// <summary>Tries to get a wrapper around the data for locked write access</summary>
        protected bool TryGetWriteLockedDataViewGeneric<T>(CancellationToken cancellationToken, out T dataView) where T : class, IWriteLockedDataView
        {
            // If the token is cancelled before the lock is taken, this gives false and a null
            // view, and no lock is held.
            var succeeded = LockableValue.TryEnterWriteLock(cancellationToken);
            dataView = succeeded ? (T)CreateWriteLockedDataView(LockableValue) : default(T);
            return succeeded;
        }

        #endregion IWriteLockedDataViewProvider members

        internal NativeDataWrapper(LockableValue lockableValue) => LockableValue = lockableValue;

        internal LockableValue LockableValue { get; }

        internal static IReadOnlyList<Type> GetIReadLockedDataViewClrTypes<T>() => GetGenericLockedDataViewClrTypes<T, IReadLockedDataView>();

        internal static IReadOnlyList<Type> GetIWriteLockedDataViewClrTypes<T>() => GetGenericLockedDataViewClrTypes<T, IWriteLockedDataView>();

        /// <summary>
        /// Collects the type argument of each generic interface that derives from the base view
        /// interface; for example, IReadLockedDataView&lt;T[]&gt; contributes T[].
        /// </summary>
        private static IReadOnlyList<Type> GetGenericLockedDataViewClrTypes<T, TBaseInterface>() =>
            typeof(T).GetInterfaces().Where(i => i.IsGenericType && typeof(TBaseInterface).IsAssignableFrom(i)).Select(t => t.GenericTypeArguments[0]).ToList();
    }
}
