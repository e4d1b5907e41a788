using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An object that services can be attached to and removed from, and queried for.
    /// </summary>
    public interface IServiceAggregator : IQueryService
    {
        /// <summary>
        /// Attaches a service.
        /// </summary>
        void AttachService(object service);

        /// <summary>
        /// Removes a service; returns whether it was attached.
        /// </summary>
        bool RemoveService(object service);

        /// <summary>
        /// Removes every service that matches; returns how many were removed.
        /// </summary>
        int RemoveAll(Predicate<object> match);

        /// <summary>
        /// Replaces the attached services of type <typeparamref name="T"/> by the given one.
        /// </summary>
        void SetService<T>(object service) where T : class;
    }
}
