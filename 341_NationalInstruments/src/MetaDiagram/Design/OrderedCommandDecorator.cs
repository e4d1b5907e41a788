using System;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Decorator to override generally unordered command placement and force execution in insertion order
    /// </summary>
    internal sealed class OrderedCommandDecorator : ICommandPresentationContext
    {
        /// <summary>
        /// Every member forwards here. Only the removal service and the Add calls are changed.
        /// </summary>
        private readonly ICommandPresentationContext _innerContext;
        /// <summary>
        /// A single instance is kept so later Add calls can withdraw removal requests recorded
        /// against it.
        /// </summary>
        private readonly OrderedCommandRemovalService _removalService = new OrderedCommandRemovalService();

        /// <summary>
        /// OrderedCommandDecorator will delegate all method calls to innerContext with unordered effects removed. 
        /// </summary>
        /// <param name="innerContext">All method calls wrapped by this OrderedCommandDecorator go through innerContext.</param>
        public OrderedCommandDecorator(ICommandPresentationContext innerContext)
        {
            _innerContext = innerContext;
            // The removal service is installed on the inner context so its removal requests go
            // through this decorator's service.
            _innerContext.SetService<ICommandRemovalService>(_removalService);
        }

        /// <summary>
        /// Adds a client builder to contribute to the command tree. 
        /// </summary>
        public IDisposable AddRootContentBuilder(IRootCommandContentBuilder contentBuilder)
        {
            var disposable = _innerContext.AddRootContentBuilder(contentBuilder);
            // Set again after adding a builder, in case the builder replaced the removal service.
            _innerContext.SetService<ICommandRemovalService>(_removalService);
            return disposable;
        }

        /// <summary>
        /// Adds a group to the command presentation with an ICommandVisualLayoutFactory and automatically establishes
        /// the group command as the parent to the following commands.
        /// </summary>
        public IDisposable AddGroup(ICommandEx groupCommand, ICommandVisualLayoutFactory visualLayoutFactory)
        {
            // Adding a command cancels any pending request to remove the same id, so commands that
            // are added stay present.
            CancelCommandRemoval(groupCommand.UniqueId);
            return _innerContext.AddGroup(groupCommand, visualLayoutFactory);
        }

        /// <summary>
        /// Adds a group to the command presentation and automatically establishes
        /// the group command as the parent to the following commands.
        /// </summary>
        public IDisposable AddGroup(ICommandEx groupCommand)
        {
            CancelCommandRemoval(groupCommand.UniqueId);
            return _innerContext.AddGroup(groupCommand);
        }

        /// <summary>
        /// Adds a command with an assotiated visual factory to the command presentation
        /// </summary>
        public void Add(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            CancelCommandRemoval(command.UniqueId);
            _innerContext.Add(command, visualFactory);
        }

        /// <summary>
        /// Adds a command to the command presentation
        /// </summary>
        public void Add(ICommandEx command)
        {
            CancelCommandRemoval(command.UniqueId);
            _innerContext.Add(command);
        }

        /// <summary>
        /// A null or empty id is skipped, and so is the separator id, since many separators share
        /// it.
        /// </summary>
        private void CancelCommandRemoval(string uniqueId)
        {
            //Don't bother to remove the request if the unique ID is null or empty, or if it's the separator ID
            if (!string.IsNullOrEmpty(uniqueId) && !uniqueId.Equals(CommandHelpers.SeparatorItem.UniqueId))
            {
                // Only withdraws a request that already exists. It does not stop removals
                // requested afterwards.
                _removalService.RemoveCommandToRemove(uniqueId);
            }
        }

        /// <summary>
        /// Gets the commands of this presentation
        /// </summary>
        public IEnumerable<ICommandEx> CurrentCommands 
        {
            get { return _innerContext.CurrentCommands; }
        }

        /// <summary>
        /// Removes the command from the command decoration using its unique id
        /// </summary>
        public void Remove(string uniqueId)
        {
            _innerContext.Remove(uniqueId);
        }

        /// <summary>
        /// Removes the command from the command decoration
        /// </summary>
        public void Remove(ICommandEx command)
        {
            _innerContext.Remove(command);
        }

        public int Depth
        {
            get { return _innerContext.Depth; }
        }

        public IEnumerable<IViewModel> Selection
        {
            get { return _innerContext.Selection; }
        }

        public void InitializeVisual(
            NationalInstruments.Core.PlatformVisual visual, ICommandEx command, object parameter)
        {
            _innerContext.InitializeVisual(visual, command, parameter);
        }

        /// <summary>
        /// Adds a binding keyword that the command presentation should consider when the commands are acquired.
        /// </summary>
        public void Add(BindingKeyword keyword)
        {
            _innerContext.Add(keyword);
        }

        /// <summary>
        /// Gets the binding keywords of the command presentation.
        /// </summary>
        public ISet<BindingKeyword> CurrentKeywords 
        {
            get { return _innerContext.CurrentKeywords; }
        }

        /// <summary>
        /// Removes a binding keyword from the command presentation.
        /// </summary>
        public void Remove(BindingKeyword keyword)
        {
            _innerContext.Remove(keyword);
        }

        /// <summary>
        /// Add an editing context to the presentation
        /// </summary>
        /// <param name="editingContext">The string representing an editing context to add to the presentation</param>
        public void Add(string editingContext)
        {
            // The string is converted to a BindingKeyword and added as a keyword.
            _innerContext.Add((BindingKeyword)editingContext);
        }

        #region IServiceAggregator members

        public void AttachService(object service)
        {
            _innerContext.AttachService(service);
        }

        public void SetService<T>(object service) where T : class
        {
            _innerContext.SetService<T>(service);
        }

        public QueryResult<T> QueryService<T>() where T : class
        {
            return _innerContext.QueryService<T>();
        }

        public bool RemoveService(object service)
        {
            return _innerContext.RemoveService(service);
        }

        public int RemoveAll(Predicate<object> match)
        {
            return _innerContext.RemoveAll(match);
        }

        #endregion IServiceAggregator members

        /// <summary>
        /// Exposes withdrawal of a queued removal request by id, which the base service does not
        /// offer publicly.
        /// </summary>
        private sealed class OrderedCommandRemovalService : CommandRemovalService
        {
            public void RemoveCommandToRemove(string id)
            {
                RemoveUniqueIdRequests.Remove(id);
            }
        }
    }
}
