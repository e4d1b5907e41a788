/*
 * Wraps a command presentation context and forwards each member to it. Before forwarding an add,
 * it first takes the command's id out of its own removal service's RemoveUniqueIdRequests. That
 * service is registered on the inner context at construction and again after each root content
 * builder is added. A command added again after a removal request for its id therefore no longer
 * carries that request.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// Removes the reuse of command ids for added commands. This allows commands to be re-added and duplicated
    /// without being removed at the end of the command chain.
    /// </summary>
    internal class OrderedCommandDecorator : ICommandPresentationContext
    {
        private readonly ICommandPresentationContext _innerContext;
        /// <summary>
        /// One instance for the decorator's lifetime, so ids recorded by the inner context and ids
        /// taken out by Unremove act on the same collection.
        /// </summary>
        private readonly OrderedCommandRemovalService _removalService = new OrderedCommandRemovalService();

        public OrderedCommandDecorator(ICommandPresentationContext innerContext)
        {
            _innerContext = innerContext;
            // Makes the inner context's ICommandRemovalService this instance from the start.
            _innerContext.SetService<ICommandRemovalService>(_removalService);
        }

        public IDisposable AddRootContentBuilder(IRootCommandContentBuilder contentBuilder)
        {
            var disposable = _innerContext.AddRootContentBuilder(contentBuilder);
            // Re-registered after the builder is added, so once this call returns the inner
            // context's ICommandRemovalService is this instance whatever adding the builder
            // registered.
            _innerContext.SetService<ICommandRemovalService>(_removalService);
            return disposable;
        }

        public IDisposable AddGroup(ICommandEx groupCommand, ICommandVisualLayoutFactory visualLayoutFactory)
        {
            // Unremove runs before the inner add, so the id is already out of the removal requests
            // when the inner context sees the command.
            Unremove(groupCommand.UniqueId);
            return _innerContext.AddGroup(groupCommand, visualLayoutFactory);
        }

        public IDisposable AddGroup(ICommandEx groupCommand)
        {
            Unremove(groupCommand.UniqueId);
            return _innerContext.AddGroup(groupCommand);
        }

        public void Add(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            Unremove(command.UniqueId);
            _innerContext.Add(command, visualFactory);
        }

        public void Add(ICommandEx command)
        {
            Unremove(command.UniqueId);
            _innerContext.Add(command);
        }

        /// <summary>
        /// Null or empty ids and the shared separator's id are skipped, so any removal request
        /// recorded for the separator id stays in place.
        /// </summary>
        private void Unremove(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId) ||
                uniqueId.Equals(CommandHelpers.SeparatorItem.UniqueId))
            {
                return;
            }

            _removalService.RemoveCommandToRemove(uniqueId);
        }

        public IEnumerable<ICommandEx> CurrentCommands => _innerContext.CurrentCommands;

        public void Remove(string uniqueId) => _innerContext.Remove(uniqueId);

        public void Remove(ICommandEx command) => _innerContext.Remove(command);

        /// <summary>
        /// Overridden to only remove the commands with matching ids for the requestingUniqueId 
        /// and for command with a matching unique id
        /// </summary>
        private class OrderedCommandRemovalService : CommandRemovalService
        {
            /// <summary>
            /// Deletes the id from the base class's RemoveUniqueIdRequests; Unremove calls this
            /// before each add.
            /// </summary>
            public void RemoveCommandToRemove(string id)
            {
                RemoveUniqueIdRequests.Remove(id);
            }
        }

        public int Depth => _innerContext.Depth;
        public IEnumerable<IViewModel> Selection => _innerContext.Selection;

        public void InitializeVisual(PlatformVisual visual, ICommandEx command, object parameter)
        {
            _innerContext.InitializeVisual(visual, command, parameter);
        }

        public void Add(BindingKeyword keyword) => _innerContext.Add(keyword);

        public ISet<BindingKeyword> CurrentKeywords => _innerContext.CurrentKeywords;

        public void Remove(BindingKeyword keyword) => _innerContext.Remove(keyword);

        /// <summary>
        /// The string is converted to a BindingKeyword and forwarded to the inner context's keyword
        /// overload.
        /// </summary>
        public void Add(string editingContext) => _innerContext.Add((BindingKeyword)editingContext);

        public void AttachService(object service) => _innerContext.AttachService(service);

        public void SetService<T>(object service) where T : class => _innerContext.SetService<T>(service);

        public QueryResult<T> QueryService<T>() where T : class => _innerContext.QueryService<T>();

        public bool RemoveService(object service) => _innerContext.RemoveService(service);
        public int RemoveAll(System.Predicate<object> match) => _innerContext.RemoveAll(match);
    }
}
