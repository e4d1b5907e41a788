using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A version of the <see cref="ShellSelectionRelayCommand"/> which allows for
    /// an attached service to override the IQueryService functionality.
    /// </summary>
    public class SystemDesignSelectionCommand : ShellSelectionRelayCommand, IServiceAggregator, IQueryService
    {
        /// <summary>
        /// Services attached here are returned together with the command itself when QueryService
        /// is called.
        /// </summary>
        private readonly ServiceAggregator _serviceAggregator = new ServiceAggregator();

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="execute">Performs the work of the command</param>
        /// <param name="canExecute">Determines if the command can execute or not</param>
        /// <param name="attachToVisual">Allows command binding to visual element</param>
        public SystemDesignSelectionCommand(
            ShellSelectionRelayCommand.ExecuteHandler execute,
            ShellSelectionRelayCommand.CanExecuteHandler canExecute,
            ShellSelectionRelayCommand.AttachToVisualHandler attachToVisual)
            : base(execute, canExecute, attachToVisual)
        {
        }

        /// <summary>
        /// Attaches an instance of a service.
        /// </summary>
        /// <param name="service">The service that is being attached.</param>
        public void AttachService(object service)
        {

            _serviceAggregator.AttachService(service);
        }

        /// <summary>
        /// Searches for matching service, and returns all of the services that are attached.
        /// </summary>
        /// <typeparam name="T">The service to search for.</typeparam>
        public virtual QueryResult<T> QueryService<T>()
            where T : class
        {
            // The command comes first in the result when it is itself a T; otherwise only the
            // attached services are searched.
            return new QueryResult<T>(this as T, _serviceAggregator);
        }

        /// <summary>
        /// Removes all service that match the predicate.
        /// </summary>
        /// <param name="match">The predicate used for removing services.</param>
        public int RemoveAll(Predicate<object> match)
        {
            return _serviceAggregator.RemoveAll(match);
        }

        /// <summary>
        /// Remove the specified object.
        /// </summary>
        /// <param name="service">The service to be removed.</param>
        public bool RemoveService(object service)
        {

            return _serviceAggregator.RemoveService(service);
        }

        /// <summary>
        /// Sets an attached service for this element.
        /// </summary>
        /// <typeparam name="T">The service to search for.</typeparam>
        /// <param name="service">The supplied service. It will attempt to cast it to a T.</param>
        public void SetService<T>(object service) where T : class
        {
            _serviceAggregator.SetService<T>(service);
        }
    }
}
