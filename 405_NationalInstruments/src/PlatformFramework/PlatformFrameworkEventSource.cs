using System;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments
{
    /// <summary>
    /// The trace events of the platform framework: the transactions of the source model and the state of the cache
    /// services.
    /// </summary>
    [EventSource(Name = "NationalInstruments-PlatformFramework")]
    public sealed class PlatformFrameworkEventSource : EventSourceBase
    {
        /// <summary>The event source.</summary>
        public static readonly PlatformFrameworkEventSource Log = new PlatformFrameworkEventSource();

        private PlatformFrameworkEventSource()
        {
        }

        /// <summary>Traces the start of a transaction.</summary>
        [NonEvent]
        public void TransactionStart(Element owner, ITransactionInfo transactionInfo, HierarchyLockingStrategy strategy)
        {
            if (IsEnabled())
            {
                TransactionStarted(Describe(owner), transactionInfo?.Description ?? string.Empty, strategy.ToString());
            }
        }

        /// <summary>Traces the end of a transaction.</summary>
        [NonEvent]
        public void TransactionStop(Element owner, ITransactionInfo transactionInfo, TransactionChangeReason reason)
        {
            if (IsEnabled())
            {
                TransactionStopped(Describe(owner), transactionInfo?.Description ?? string.Empty, reason.ToString());
            }
        }

        /// <summary>Traces an item recorded by a transaction.</summary>
        [NonEvent]
        public void TransactionItemEnlisted(Element owner, TransactionItem item)
        {
            if (IsEnabled())
            {
                TransactionItemRecorded(Describe(owner), item?.ToString() ?? string.Empty);
            }
        }

        /// <summary>Traces the start of a transaction's rules.</summary>
        [NonEvent]
        public void TransactionRulesStart(Element owner)
        {
            if (IsEnabled())
            {
                TransactionRulesStarted(Describe(owner));
            }
        }

        /// <summary>Traces the end of a transaction's rules.</summary>
        [NonEvent]
        public void TransactionRulesStop(Element owner)
        {
            if (IsEnabled())
            {
                TransactionRulesStopped(Describe(owner));
            }
        }

        /// <summary>Traces a rule that ran.</summary>
        [NonEvent]
        public void TransactionRuleExecuted(Element owner, Type ruleClass, TransactionResultStatus result)
        {
            if (IsEnabled())
            {
                TransactionRuleRan(Describe(owner), ruleClass?.FullName ?? string.Empty, result.ToString());
            }
        }

        /// <summary>Traces a change of a cache service's state.</summary>
        [NonEvent]
        public void CacheServiceStateChanged(object service, string message)
        {
            if (IsEnabled())
            {
                CacheServiceChanged(service?.ToString() ?? string.Empty, message ?? string.Empty, string.Empty);
            }
        }

        /// <summary>Traces a change of a cache service's state, with the flags that changed.</summary>
        [NonEvent]
        public void CacheServiceStateChanged(object service, string message, object changedFlags)
        {
            if (IsEnabled())
            {
                CacheServiceChanged(service?.ToString() ?? string.Empty, message ?? string.Empty, changedFlags?.ToString() ?? string.Empty);
            }
        }

        /// <summary>Traces a .NET type converted to a data type.</summary>
        [NonEvent]
        public void DotNetTypeConverted(Type type)
        {
            if (IsEnabled())
            {
                DotNetTypeConvertedToValriTor(type?.AssemblyQualifiedName ?? string.Empty);
            }
        }

        /// <summary>Traces the start of the rename of an envoy with the refactoring of what depends on it.</summary>
        [NonEvent]
        public void RenameRefactorEnvoyStart(NationalInstruments.SourceModel.Envoys.Envoy envoy, string oldName)
        {
            if (IsEnabled())
            {
                RenameRefactorEnvoyStarted(envoy?.Name.ToString() ?? string.Empty, oldName ?? string.Empty);
            }
        }

        /// <summary>Traces the end of the rename of an envoy with the refactoring of what depends on it.</summary>
        [NonEvent]
        public void RenameRefactorEnvoyStop(string oldName, NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            if (IsEnabled())
            {
                RenameRefactorEnvoyStopped(envoy?.Name.ToString() ?? string.Empty, oldName ?? string.Empty);
            }
        }

        /// <summary>Traces the start of an update of the context help's connector pane.</summary>
        [NonEvent]
        public void UpdateContextHelpConnectorPaneContentStart(object serviceProvider)
        {
            if (IsEnabled())
            {
                ContextHelpConnectorPaneUpdateStarted(serviceProvider?.ToString() ?? string.Empty);
            }
        }

        /// <summary>Traces the end of an update of the context help's connector pane.</summary>
        [NonEvent]
        public void UpdateContextHelpConnectorPaneContentStop(object serviceProvider)
        {
            if (IsEnabled())
            {
                ContextHelpConnectorPaneUpdateStopped(serviceProvider?.ToString() ?? string.Empty);
            }
        }

        [Event(1, Level = EventLevel.Verbose)]
        private void TransactionStarted(string owner, string description, string strategy) => WriteEvent(1, owner, description, strategy);

        [Event(2, Level = EventLevel.Verbose)]
        private void TransactionStopped(string owner, string description, string reason) => WriteEvent(2, owner, description, reason);

        [Event(3, Level = EventLevel.Verbose)]
        private void TransactionItemRecorded(string owner, string item) => WriteEvent(3, owner, item);

        [Event(4, Level = EventLevel.Verbose)]
        private void TransactionRulesStarted(string owner) => WriteEvent(4, owner);

        [Event(5, Level = EventLevel.Verbose)]
        private void TransactionRulesStopped(string owner) => WriteEvent(5, owner);

        [Event(6, Level = EventLevel.Verbose)]
        private void TransactionRuleRan(string owner, string ruleClass, string result) => WriteEvent(6, owner, ruleClass, result);

        [Event(7, Level = EventLevel.Verbose)]
        private void CacheServiceChanged(string service, string message, string changedFlags) => WriteEvent(7, service, message, changedFlags);

        [Event(8, Level = EventLevel.Verbose)]
        private void DotNetTypeConvertedToValriTor(string type) => WriteEvent(8, type);

        [Event(9, Level = EventLevel.Verbose)]
        private void RenameRefactorEnvoyStarted(string envoy, string oldName) => WriteEvent(9, envoy, oldName);

        [Event(10, Level = EventLevel.Verbose)]
        private void RenameRefactorEnvoyStopped(string envoy, string oldName) => WriteEvent(10, envoy, oldName);

        [Event(11, Level = EventLevel.Verbose)]
        private void ContextHelpConnectorPaneUpdateStarted(string serviceProvider) => WriteEvent(11, serviceProvider);

        [Event(12, Level = EventLevel.Verbose)]
        private void ContextHelpConnectorPaneUpdateStopped(string serviceProvider) => WriteEvent(12, serviceProvider);

        private static string Describe(Element owner) => owner?.GetType().Name ?? string.Empty;
    }
}
