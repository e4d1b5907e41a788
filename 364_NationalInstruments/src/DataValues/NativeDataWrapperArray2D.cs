using NationalInstruments.DataInfrastructure.Descriptors;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// This data wrapper is meant to be used for encapsulating native arrays that the user owns.
    /// An instance of this class is created by data adapters when they receive native arrays that the user owns,
    /// so that we can provide a consistent coding experience to using any managed data type or simple array.
    /// </summary>
    /// <typeparam name="T">The type of the array elements</typeparam>
    /// <remarks>No copying is performed by this class, so the native arrays given to this class will not be copied,
    /// and this class will use the data while users are reading or writing.</remarks>
    [DataTypeDescriptor(typeof(NativeDataWrapperArray2DDescriptor<>))]
    public sealed class NativeDataWrapperArray2D<T> : NativeDataWrapper, IReadLockedDataViewProvider<IReadLockedDataView<T[,]>>, IWriteLockedDataViewProvider<IWriteLockedDataView<T[,]>>, IReadLockedArrayViewProvider, IWriteLockedArrayViewProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeDataWrapperArray2D{T}"/> class.
        /// </summary>
        /// <param name="array">The array.</param>
        public NativeDataWrapperArray2D(T[,] array)
            : this(new LockableValue<T[,]>(array))
        { }

        /// <inheritdoc />
        public override NativeDataWrapper CreateShallowCopy() => new NativeDataWrapperArray2D<T>(LockableValue);

        #region IReadLockedDataViewProvider<IReadLockedDataView<T[,]>> members

        /// <summary>
        /// Gets a wrapper around the data for locked read access
        /// </summary>
        /// <returns></returns>
        public IReadLockedDataView<T[,]> GetReadLockedDataView() => (IReadLockedDataView<T[,]>)base.GetReadLockedDataView();

        /// <summary>
        /// Tries to get a wrapper around the data for locked read access
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetReadLockedDataView(int millisecondsTimeout, out IReadLockedDataView<T[,]> dataView)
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
        public bool TryGetReadLockedDataView(TimeSpan timeout, out IReadLockedDataView<T[,]> dataView)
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
        public bool TryGetReadLockedDataView(CancellationToken cancellationToken, out IReadLockedDataView<T[,]> dataView) =>
            TryGetReadLockedDataViewGeneric(cancellationToken, out dataView);

        #endregion IReadLockedDataViewProvider<IReadLockedDataView<T[,]>> members

        #region IWriteLockedDataViewProvider<IWriteLockedDataView<T[,]>> members

        /// <summary>
        /// Gets a wrapper around the data for locked write access
        /// </summary>
        /// <returns></returns>
        public IWriteLockedDataView<T[,]> GetWriteLockedDataView() => (IWriteLockedDataView<T[,]>)base.GetWriteLockedDataView();

        /// <summary>
        /// Tries to get a wrapper around the data for locked write access
        /// </summary>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <param name="dataView">The data view.</param>
        /// <returns></returns>
        public bool TryGetWriteLockedDataView(int millisecondsTimeout, out IWriteLockedDataView<T[,]> dataView)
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
        public bool TryGetWriteLockedDataView(TimeSpan timeout, out IWriteLockedDataView<T[,]> dataView)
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
        public bool TryGetWriteLockedDataView(CancellationToken cancellationToken, out IWriteLockedDataView<T[,]> dataView) =>
            TryGetWriteLockedDataViewGeneric(cancellationToken, out dataView);

        #endregion IWriteLockedDataViewProvider<IWriteLockedDataView<T[,]>> members

        #region IReadLockedArrayViewProvider members

        /// <summary>
        /// The explicit implementations let callers that only know the non-generic array view get
        /// the same lock and view object as the typed members; the cast holds because the base call
        /// always creates a ReadLockedDataView.
        /// </summary>
        IReadLockedArrayView IReadLockedDataViewProvider<IReadLockedArrayView>.GetReadLockedDataView() => (IReadLockedArrayView)base.GetReadLockedDataView();

        /// <summary>
        /// A timeout that expires before the read lock is free makes this return false with a null
        /// view instead of throwing.
        /// </summary>
        bool IReadLockedDataViewProvider<IReadLockedArrayView>.TryGetReadLockedDataView(int millisecondsTimeout, out IReadLockedArrayView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return TryGetReadLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        bool IReadLockedDataViewProvider<IReadLockedArrayView>.TryGetReadLockedDataView(TimeSpan timeout, out IReadLockedArrayView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return TryGetReadLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        bool IReadLockedDataViewProvider<IReadLockedArrayView>.TryGetReadLockedDataView(CancellationToken cancellationToken, out IReadLockedArrayView dataView) =>
            TryGetReadLockedDataViewGeneric(cancellationToken, out dataView);

        #endregion IReadLockedArrayViewProvider members

        #region IWriteLockedArrayViewProvider members

        /// <summary>
        /// The base call always creates a WriteLockedDataView here, which implements
        /// IWriteLockedArrayView, so this cast holds.
        /// </summary>
        IWriteLockedArrayView IWriteLockedDataViewProvider<IWriteLockedArrayView>.GetWriteLockedDataView() =>
            (IWriteLockedArrayView)base.GetWriteLockedDataView();

        bool IWriteLockedDataViewProvider<IWriteLockedArrayView>.TryGetWriteLockedDataView(int millisecondsTimeout, out IWriteLockedArrayView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(millisecondsTimeout))
            {
                return TryGetWriteLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        bool IWriteLockedDataViewProvider<IWriteLockedArrayView>.TryGetWriteLockedDataView(TimeSpan timeout, out IWriteLockedArrayView dataView)
        {
            using (var cancellationTokenSource = new CancellationTokenSource(timeout))
            {
                return TryGetWriteLockedDataViewGeneric(cancellationTokenSource.Token, out dataView);
            }
        }

        bool IWriteLockedDataViewProvider<IWriteLockedArrayView>.TryGetWriteLockedDataView(CancellationToken cancellationToken, out IWriteLockedArrayView dataView) =>
            TryGetWriteLockedDataViewGeneric(cancellationToken, out dataView);

        #endregion IWriteLockedArrayViewProvider members

        /// <summary>
        /// Shares the given lockable value rather than wrapping a new one, so a shallow copy and
        /// its source lock the same array with the same lock.
        /// </summary>
        private NativeDataWrapperArray2D(LockableValue lockableArray) : base(lockableArray)
        { }

        /// <summary>
        /// The lock is already held when this runs; the view only reads the array through the
        /// parent and releases the lock on dispose.
        /// </summary>
        internal override IReadLockedDataView CreateReadLockedDataView(LockableValue readLockedValue) => new ReadLockedDataView(this);

        internal override IWriteLockedDataView CreateWriteLockedDataView(LockableValue writeLockedValue) => new WriteLockedDataView(this);

        /// <summary>
        /// Base for both views: captures the array once while the lock is held and gives it up
        /// again on dispose.
        /// </summary>
        private abstract class LockedDataView
        {
            protected LockedDataView(NativeDataWrapperArray2D<T> parent)
            {
                Parent = parent;
                // The cast holds because every instance is built around a LockableValue of T[,].
                Value = ((LockableValue<T[,]>)Parent.LockableValue).Value;
            }

            protected abstract void ExitLock(LockableValue lockedValue);

            /// <summary>
            /// Releasing the lock only while Parent is set makes a second Dispose a no-op, so the
            /// lock is never exited twice.
            /// </summary>
            public void Dispose()
            {
                if (Parent != null)
                {
                    ExitLock(Parent.LockableValue);
                    Parent = null;
                    // Clearing Value stops the array from being read through this view once the
                    // lock is released.
                    Value = null;
                }
            }

            /// <summary>
            /// Assumes that Value is non-null
            /// </summary>
            protected int ArrayLength0 => Value.GetLength(0);

            /// <summary>
            /// Assumes that Value is non-null
            /// </summary>
            protected int ArrayLength1 => Value.GetLength(1);

            /// <summary>
            /// A two-dimensional array always has rank 2, so GetLengths returns two entries.
            /// </summary>
            public int ArrayRank => 2;

            public Type ElementType => typeof(T);

            public T[,] Value { get; private set; }

            public NativeDataWrapper Parent { get; private set; }

            /// <summary>
            /// Lengths come in dimension order; for example, a T[3,4] gives { 3, 4 }.
            /// </summary>
            public IReadOnlyList<int> GetLengths() => new[] { ArrayLength0, ArrayLength1 };
        }

        private sealed class ReadLockedDataView : LockedDataView, IReadLockedArrayView, IReadLockedDataView<T[,]>
        {
            /// <summary>
            /// Computed once per closed type from the interfaces this class implements.
            /// </summary>
            private static readonly IReadOnlyList<Type> _clrTypes = GetIReadLockedDataViewClrTypes<ReadLockedDataView>();

            public ReadLockedDataView(NativeDataWrapperArray2D<T> parent) : base(parent)
            { }

            protected override void ExitLock(LockableValue lockedValue) => lockedValue.ExitReadLock();

            /// <summary>
            /// Reads the version through Parent, so this throws after Dispose has cleared Parent.
            /// </summary>
            public uint Version => Parent.LockableValue.Version;

            public IReadOnlyList<Type> ClrTypes => _clrTypes;

            Array IReadLockedDataView<Array>.Value => Value;
        }

        private sealed class WriteLockedDataView : LockedDataView, IWriteLockedArrayView, IWriteLockedDataView<T[,]>
        {
            private static readonly IReadOnlyList<Type> _clrTypes = GetIWriteLockedDataViewClrTypes<WriteLockedDataView>();

            public WriteLockedDataView(NativeDataWrapperArray2D<T> parent) : base(parent)
            { }

            public IReadOnlyList<Type> ClrTypes => _clrTypes;

            protected override void ExitLock(LockableValue lockedValue) => lockedValue.ExitWriteLock();

            Array IWriteLockedDataView<Array>.Value => Value;
        }
    }
}
