using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the services of an edit control, which the panel view models of part 318 query through their
    // DocumentEditor (the HTML panel's reloader, browsers and update services that its edit control attaches).
    public partial class DocumentEditControl : IServiceAggregator
    {
        private readonly ServiceAggregator _services = new ServiceAggregator();

        /// <summary>Gets the services of a type: the edit control itself where it is one, then those attached to it.</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            return new QueryResult<T>(this as T, _services);
        }

        /// <inheritdoc />
        public void AttachService(object service) => _services.AttachService(service);

        /// <inheritdoc />
        public bool RemoveService(object service) => _services.RemoveService(service);

        /// <inheritdoc />
        public int RemoveAll(Predicate<object> match) => _services.RemoveAll(match);

        /// <inheritdoc />
        public void SetService<T>(object service) where T : class => _services.SetService<T>(service);
    }
}
