using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How an envoy's file is loaded: the priority of the work and the settings attached for the load.
    /// </summary>
    public class EnvoyLoadOptions : IQueryService
    {
        private readonly List<object> _services = new List<object>();

        /// <summary>Gets or sets the priority of the load.</summary>
        public AsyncTaskPriorityToken OpenPriority { get; set; } = AsyncTaskPriorityToken.WorkerNormal;

        /// <summary>Gets or sets whether the stream a file is read from is disposed once it is read (true); a reader that
        /// keeps the stream as the file's data clears it.</summary>
        public bool AutoDisposeStream { get; set; } = true;

        /// <summary>
        /// Attaches a setting for the load.
        /// </summary>
        /// <param name="service">The setting.</param>
        public void AttachService(object service)
        {
            _services.Add(service);
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            return new QueryResult<T>(_services.OfType<T>().Cast<object>());
        }
    }
}
