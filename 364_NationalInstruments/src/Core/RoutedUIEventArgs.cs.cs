using System;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A subclass of RoutedEventArgs that implements IServiceAggregator and IQueryService. Also tracks a view
    /// model as the source of the event.
    /// </summary>
    public class RoutedUIEventArgs : RoutedEventArgs, IServiceAggregator, IQueryService
    {
        /// <summary>
        /// Creates an instance of <see cref="RoutedUIEventArgs" />.
        /// </summary>
        /// <param name="routedEvent">The event that was triggered.</param>
        /// <param name="source">The source of the triggered event.</param>
        public RoutedUIEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        /// <summary>
        /// Gets the model that triggered the event.  If not explicitly set, it defaults to the ViewModel
        /// that that contains OriginalSource.
        /// </summary>
        public IViewModel ViewModelSource
        {
            // The lookup runs only while no view model is cached, so an explicit set wins and a
            // found one is reused; if none is found the lookup repeats on each get.
            get
            {
                if (_viewModelSource == null)
                {
                    _viewModelSource =
                        ViewModelBase.GetNearestViewModel(PlatformVisual.CastToVisual(OriginalSource));
                }

                return _viewModelSource;
            }

            set { _viewModelSource = value; }
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // The event args object itself answers a query for T when it implements T; attached
            // services are searched through the aggregator.
            return new QueryResult<T>(this as T, _serviceAggregator);
        }

        /// <inheritdoc />
        public void AttachService(object service)
        {
            _serviceAggregator.AttachService(service);
        }

        /// <inheritdoc />
        public bool RemoveService(object service)
        {
            return _serviceAggregator.RemoveService(service);
        }

        /// <inheritdoc />
        public int RemoveAll(Predicate<object> match)
        {
            return _serviceAggregator.RemoveAll(match);
        }

        /// <inheritdoc />
        public void SetService<T>(object service)
            where T : class
        {
            _serviceAggregator.SetService<T>(service);
        }

        private IViewModel _viewModelSource;
        /// <summary>
        /// Each event args instance owns its own aggregator, so services attached here never leak
        /// to other events.
        /// </summary>
        private readonly ServiceAggregator _serviceAggregator = new ServiceAggregator();
    }
}
