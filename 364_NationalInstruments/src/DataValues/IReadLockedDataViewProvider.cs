using System;
using System.Threading;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Interface to be implemented by classes that provide read-locked data views via the <see cref="IReadLockedDataView{T}"/> interface.
    /// </summary>
    /// <typeparam name="TInterface">The type of interface for the read-only data view. This type must derive from <see cref="IReadLockedDataView"/>.</typeparam>
    /// <remarks>
    /// Classes that implement this interface should provide blocking and timed locking mechanisms that
    /// will throw a <see cref="TimeoutException"/> when the request times out.
    /// </remarks>
    public interface IReadLockedDataViewProvider<TInterface> where TInterface : IReadLockedDataView
    {
        /// <summary>
        /// Attempts to get a read-locked view that provides safe read-only access to the underlying data.
        /// </summary>
        /// <returns>A read-locked view that provides safe read-only access to the underlying data.</returns>
        TInterface GetReadLockedDataView();

        /// <summary>
        /// Attempts to get a read-locked view that provides safe read-only access to the underlying data.
        /// This operation may time out, based on the specified timeout interval.
        /// </summary>
        /// <param name="millisecondsTimeout">The maximum length of time, in milliseconds, to wait to get the data view. Specify <see cref="Timeout.Infinite"/> to wait indefinitely.</param>
        /// <param name="dataView">Receives the data view, or null if the operation timed out.</param>
        /// <returns>true if the requested read lock is granted; otherwise, false.</returns>
        bool TryGetReadLockedDataView(int millisecondsTimeout, out TInterface dataView);

        /// <summary>
        /// Attempts to get a read-locked view that provides safe read-only access to the underlying data.
        /// This operation may time out, based on the specified timeout interval.
        /// </summary>
        /// <param name="timeout">The maximum length of time to wait to get the data view, or a Timespan representing <see cref="Timeout.Infinite"/> to wait indefinitely.</param>
        /// <param name="dataView">Receives the data view, or null if the operation timed out.</param>
        /// <returns>true if the requested read lock is granted; otherwise, false.</returns>
        bool TryGetReadLockedDataView(TimeSpan timeout, out TInterface dataView);

        /// <summary>
        /// Attempts to get a read-locked view that provides safe read-only access to the underlying data.
        /// This operation can be cancelled.
        /// </summary>
        /// <param name="cancellationToken">The token used to signal when the caller is no longer interested in continuing the operation.</param>
        /// <param name="dataView">Receives the data view, or null if the wait was cancelled.</param>
        /// <returns>true if the requested read lock is granted; otherwise, false.</returns>
        bool TryGetReadLockedDataView(CancellationToken cancellationToken, out TInterface dataView);
    }
}
