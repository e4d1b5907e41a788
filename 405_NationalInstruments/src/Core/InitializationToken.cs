using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Carries the state shared by the steps of one initialization (the services attached to it).
    /// </summary>
    public class InitializationToken : IQueryService
    {
        private readonly List<object> _services = new List<object>();

        /// <summary>
        /// Attaches a service shared by the steps of the initialization.
        /// </summary>
        /// <param name="service">The service.</param>
        public void AttachService(object service)
        {
            lock (_services)
            {
                _services.Add(service);
            }
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            lock (_services)
            {
                return new QueryResult<T>(_services.OfType<T>().Cast<object>().ToList());
            }
        }
    }
}
