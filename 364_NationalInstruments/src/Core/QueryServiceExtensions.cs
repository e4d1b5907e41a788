using NationalInstruments.DynamicProperties;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers related to the <see cref="IQueryService"/> interface.
    /// </summary>
    public static class QueryServiceExtensions
    {
        /// <summary>
        /// Dependency property for the service provider.
        /// The get accessor is called <see cref="QueryServiceExtensions.GetNearestServiceProvider"/>.
        /// The set accessor is called <see cref="QueryServiceExtensions.SetServiceProvider"/>.
        /// </summary>
        public static readonly PlatformDependencyProperty ServiceProviderProperty = PlatformDependencyProperty.RegisterAttached<IQueryService>("ServiceProvider", typeof(QueryServiceExtensions), null);

        /// <summary>
        /// Gets the service provider for the given visual.
        /// </summary>
        /// <param name="visual">The view to get the service provider from.</param>
        /// <returns>The service provider for the given visual or null if there is no service provider.</returns>
        public static IQueryService GetServiceProvider(PlatformVisual visual)
        {
            // Reads only the value set on this visual itself, with no search of its ancestors.
            return visual.GetValue(ServiceProviderProperty) as IQueryService;
        }

        /// <summary>
        /// Gets the nearest service provider for the given visual.
        /// </summary>
        /// <param name="visual">The view to get the service provider from.</param>
        /// <returns>The service provider for the given visual or null if there is no service provider.</returns>
        public static IQueryService GetNearestServiceProvider(PlatformVisual visual)
        {
            // Unlike GetServiceProvider, this resolves through ancestors when the visual itself
            // has no provider set.
            return visual.GetPseudoInheritedValue(ServiceProviderProperty) as IQueryService;
        }

        /// <summary>
        /// Sets the service provider for the given visual.
        /// </summary>
        /// <param name="visual">The view to set the service provider for.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public static void SetServiceProvider(PlatformVisual visual, IQueryService serviceProvider)
        {
            visual.SetValue(ServiceProviderProperty, serviceProvider);
        }

        /// <summary>
        /// Attaches a service to an object that holds services (an <see cref="IServiceAggregator"/>, such as a command
        /// parameter), the counterpart of <see cref="QueryService{T}(object)"/> for callers that hold it as an object.
        /// </summary>
        /// <param name="value">The object.</param>
        /// <param name="service">The service.</param>
        /// <exception cref="System.InvalidOperationException">The object holds no services.</exception>
        public static void AttachService(this object value, object service)
        {
            var aggregator = value as IServiceAggregator;
            if (aggregator == null)
            {
                throw new System.InvalidOperationException("A " + (value?.GetType().Name ?? "null value") + " holds no services to attach to.");
            }
            aggregator.AttachService(service);
        }

        /// <summary>
        /// Queries the object for the given service if it is an <see cref="IQueryService" /> provider or a view.
        /// </summary>
        /// <typeparam name="T">The service type to get the service provider for.</typeparam>
        /// <param name="value">The argument may one of the following:
        /// null: service provider is null.
        /// <see cref="IQueryService"/>: service provider is the argument.
        /// An instance of <typeparamref name="T"/>: service provider is a wrapper around the argument.
        /// A view: service provider is the view's service provider if there is one, otherwise a wrapper around the view.</param>
        /// <returns>The service provider or null if there is no match.</returns>
        /// <remarks>
        /// This is intended for use by a consumer that needs to look up a given service.
        /// If the visual does not have a service provider, look up the tree to find one.
        /// <code>
        /// IQueryService service = QueryServiceExtensions.GetNearestServiceProvider(visualFromSurface)
        /// IGraph graph = service.QueryService&lt;IGraph&gt;();
        /// </code>
        /// its best to not directly call this method but to use QueryService on the surface object itself
        /// image s is a surface, 
        /// <code>
        /// var graph = s.QueryService&lt;IGraph&gt;();
        /// </code>
        /// </remarks>
        public static QueryResult<T> QueryService<T>(this object value) where T : class
        {
            // Checks run in order: an IQueryService wins over a value that is also a T, and a view
            // is tried only after both.
            if (value == null)
            {
                return new QueryResult<T>();
            }

            var queryService = value as IQueryService;
            if (queryService != null)
            {
                return queryService.QueryService<T>();
            }

            if (value is T service)
            {
                return new QueryResult<T>(service);
            }

            // A view with no provider of its own yields an empty result here; ancestors are not
            // searched, so use GetNearestServiceProvider for that.
            var visual = PlatformVisual.CastToVisual(value);
            if (!visual.IsEmpty)
            {
                queryService = GetServiceProvider(visual);
                if (queryService != null)
                {
                    return queryService.QueryService<T>();
                }
            }

            return new QueryResult<T>();
        }

        /// <summary>
        /// Walks up ParentViewModel links, yielding the first service found at or above each step's
        /// state view model.
        /// </summary>
        private sealed class ParentViewModelResultEnumerator<T> : QueryResultEnumerator<T>
            where T : class
        {
            public static readonly ParentViewModelResultEnumerator<T> Instance = new ParentViewModelResultEnumerator<T>();

            public override bool GetNext(object state, out object nextState, out T nextResult)
            {
                // A null state is logged but not returned from, so the cast and QueryService call
                // below still run on null.
                if (state == null)
                {
                    Log.ReportErrorInternal(3471926481, "state should never be null");
                }
                var currentViewModel = (IViewModel)state;
                nextResult = currentViewModel.QueryService<T>().FirstOrDefault();
                // Skips ancestors that have no T until one is found or the chain ends, leaving
                // nextResult null in that case.
                while (nextResult == null && currentViewModel != null)
                {
                    currentViewModel = currentViewModel.ParentViewModel;
                    if (currentViewModel != null)
                    {
                        nextResult = currentViewModel.QueryService<T>().FirstOrDefault();
                    }
                }

                // The next step resumes at the parent of the view model that matched, so one view
                // model never yields twice; false ends the walk at the root.
                nextState = currentViewModel?.ParentViewModel;
                return nextState != null;
            }
        }

        /// <summary>
        /// Queries the <paramref name="viewModel"/> and it's parents for the given service and adds it to the query result.
        /// </summary>
        /// <typeparam name="T">The service type to get the service provider for.</typeparam>
        /// <param name="viewModel">ViewModel to start the query</param>
        /// <returns>The service provider or null if there is no match.</returns>
        public static QueryResult<T> QueryInheritedService<T>(this IViewModel viewModel) where T : class
        {
            if (viewModel == null)
            {
                return new QueryResult<T>();
            }

            // The enumerator is a shared stateless singleton; all walk state travels in the state
            // object, starting at viewModel.
            return new QueryResult<T>(viewModel, ParentViewModelResultEnumerator<T>.Instance);
        }
    }
}
