using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// A base class for converters or conversion modules whose dependencies can be directly satisfied by scheduled
    /// dependencies without producing additional target-level items.
    /// </summary>
    public abstract class DependencyTarget : IQueryService
    {
        private List<object> _services;

        /// <summary>
        /// The scheduled dependency upon which this target is based.
        /// </summary>
        public ScheduledDependency Dependency { get; }

        /// <summary>
        /// Construct this dependency target based on a given scheduled dependency.
        /// </summary>
        protected DependencyTarget(ScheduledDependency dependency)
        {
            this.Dependency = dependency;
        }

        /// <summary>
        /// Query for a service in this or otherwise-attached services.
        /// </summary>
        /// <typeparam name="T">The interface for the service to query.</typeparam>
        /// <returns>Returns a QueryResult for this query.</returns>
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // The target itself answers first when it implements T; after that the attached
            // services are searched in the order they were attached. With no match, the result
            // wraps null.
            return new QueryResult<T>(this as T ?? _services?.OfType<T>().FirstOrDefault());
        }

        /// <summary>
        /// Attaches a service to this dependency target, so that it will respond to QueryService
        /// calls for the given service.
        /// </summary>
        protected void AttachService(object service)
        {
            // The list is created lazily, so a target with no attached services holds no list and
            // QueryService uses only the target itself.
            _services = _services ?? new List<object>();
            _services.Add(service);
        }
    }
}
