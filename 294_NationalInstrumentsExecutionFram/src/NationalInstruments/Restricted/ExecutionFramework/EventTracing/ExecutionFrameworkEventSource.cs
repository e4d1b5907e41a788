using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.ExecutionFramework.EventTracing
{
    /// <summary>Provides the .NET Framework based events for the ExecutionFramework.</summary>
    [EventSource(Name = "NI-ExecutionFramework")]
    internal sealed class ExecutionFrameworkEventSource : EventSourceBase
    {
        /// <summary>
        /// Provides a pre-defined set of keyword bits that are used to classify this event source.
        /// </summary>
        public static class Keywords
        {
            /// <summary>
            /// The log event is related to the lifetime of updates to objects at design-time.
            /// </summary>
            public const EventKeywords ObjectLifetime = (EventKeywords)(1);

            /// <summary>
            /// The log event is related to the deployment of components to targets.
            /// </summary>
            public const EventKeywords Deployment = (EventKeywords)(2);
        }

        /// <summary>
        /// Name of the EventSource provided by <see cref="ExecutionFrameworkEventSource"/>
        /// </summary>
        public const string EventSourceName = "NI-ExecutionFramework";

        /// <summary>
        /// Gets the singleton instance of the global <see cref="ExecutionFrameworkEventSource"/>.
        /// </summary>
        public static ExecutionFrameworkEventSource Log
        {
            get
            {
                // Lazy's default thread-safety mode runs the factory once, so every caller shares
                // one event source instance, created on first use.
                return _log.Value;
            }
        }

        /// <summary>
        /// main constructor.
        /// </summary>
        private ExecutionFrameworkEventSource()
            : base()
        {
        }

        /// <summary>
        /// Execution Target Unregisters Handlers.
        /// </summary>
        [NonEvent]
        public void ExecutionTargetUnregisterHandlers(CompilableDefinitionName executableName)
        {
            // Checking IsEnabled first skips the ToString formatting when no listener is attached.
            // This check accepts any level and keyword, unlike the deployment wrappers below.
            if (IsEnabled())
            {
                // EventSource can only write simple payload types such as strings, so the struct
                // is turned into a string before calling the private event method.
                ExecutionTargetUnregisterHandlers(executableName.ToString());
            }
        }

        /// <summary>
        /// Execution Target Unregisters Handlers.
        /// </summary>
        [Event(1, Message = "A client unsubscribed ExecutableCreated and ExecutableInvalidated events for "
                          + "NativeExecutable \"{0}\".",
               Level = EventLevel.Informational, Keywords = Keywords.ObjectLifetime)]
        private void ExecutionTargetUnregisterHandlers(string executableName)
        {
            // The first WriteEvent argument must match the id in this method's Event attribute,
            // and the payload order must match the parameters. Otherwise EventSource reports a
            // mismatch and the event cannot be decoded.
            WriteEvent(1, executableName);
        }

        /// <summary>
        /// Execution Target Registers Handlers.
        /// </summary>
        [NonEvent]
        public void ExecutionTargetRegisterHandlers(CompilableDefinitionName executableName)
        {
            if (IsEnabled())
            {
                ExecutionTargetRegisterHandlers(executableName.ToString());
            }
        }

        /// <summary>
        /// Execution Target Registers Handlers.
        /// </summary>
        [Event(2, Message = "A client subscribed ExecutableCreated and ExecutableInvalidated events for "
                          + "NativeExecutable \"{0}\".",
               Level = EventLevel.Informational, Keywords = Keywords.ObjectLifetime)]
        private void ExecutionTargetRegisterHandlers(string executableName)
        {
            WriteEvent(2, executableName);
        }

        /// <summary>
        /// The Execution Target Deployer Is Being Disposed.
        /// </summary>
        [Event(3, Message = "The TargetDeployer is being Disposed.", Level = EventLevel.Informational,
             Keywords = Keywords.ObjectLifetime)]
        public void TargetDeployerDispose()
        {
            // This event has no NonEvent wrapper because there is no payload to format. WriteEvent
            // itself returns quickly when the source is disabled.
            WriteEvent(3);
        }

        /// <summary>
        /// The Execution Target Executable Created.
        /// </summary>
        [NonEvent]
        public void ExecutionTargetOnExecutableCreated(CompilableDefinitionName compiledName, bool isClone)
        {
            if (IsEnabled())
            {
                // The isClone flag is passed through as a bool and fills placeholder {1} of the
                // event message.
                ExecutionTargetOnExecutableCreated(compiledName.ToString(), isClone);
            }
        }

        /// <summary>
        /// The Execution Target Executable Created.
        /// </summary>
        [Event(4, Message = "The IExecutable \"{0}\" (Clone: \"{1}\") was Created.",
               Level = EventLevel.Informational, Keywords = Keywords.ObjectLifetime)]
        private void ExecutionTargetOnExecutableCreated(string compiledName, bool isClone)
        {
            // The ids used here must stay unique within this source. An id can only be reused if
            // the event's payload shape is kept the same.
            WriteEvent(4, compiledName, isClone);
        }

        /// <summary>
        /// The Execution Target IExecutable Invalidated.
        /// </summary>
        [NonEvent]
        public void ExecutionTargetOnExecutableInvalidated(CompilableDefinitionName compiledName)
        {
            if (IsEnabled())
            {
                ExecutionTargetOnExecutableInvalidated(compiledName.ToString());
            }
        }

        /// <summary>
        /// The Execution Target IEecutable Invalidated.
        /// </summary>
        [Event(5, Message = "The IExecutable \"{0}\" was Invalidated.", Level = EventLevel.Informational,
             Keywords = Keywords.ObjectLifetime)]
        private void ExecutionTargetOnExecutableInvalidated(string compiledName)
        {
            WriteEvent(5, compiledName);
        }

        /// <summary>
        /// The deployment of a package hierarchy to a target has begun.
        /// </summary>
        [NonEvent]
        public void DeploymentStart(IBuiltPackage topLevelPackage)
        {
            // Formatting happens only when a listener asked for the Deployment keyword at
            // Informational level or more verbose. A listener that enabled only ObjectLifetime
            // pays nothing here.
            if (IsEnabled(EventLevel.Informational, Keywords.Deployment))
            {
                // The target is written with its user-visible string and fills {1}. The package
                // runtime name fills {0}.
                DeploymentStart(topLevelPackage.RuntimeEntityIdentity.RuntimeName, topLevelPackage.TargetIdentity.ToUserVisibleString());
            }
        }

        /// <summary>
        /// The topLevelPackage has begun to be deployed.
        /// </summary>
        [Event(6, Message = "Deploy top-level package: \"{0}\" to target: \"{1}\".",
        Keywords = Keywords.Deployment, Level = EventLevel.Informational)]
        private void DeploymentStart(string topLevelPackage, string targetIdentity)
        {
            WriteEvent(6, topLevelPackage, targetIdentity);
        }

        /// <summary>
        /// The deployment of a package hierarchy to a target is complete.
        /// </summary>
        [NonEvent]
        public void DeploymentStop(IDeployedPackage topLevelDeployedPackage)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Deployment))
            {
                // The stop event carries only the deployed package's runtime name, so a listener
                // must pair it with the start event by that name.
                DeploymentStop(topLevelDeployedPackage.DeployedPackageIdentity.RuntimeName);
            }
        }

        /// <summary>
        /// The topLevelPackage has been deployed.
        /// </summary>
        [Event(7, Message = "Deploy top-level package: \"{0}\".", Keywords = Keywords.Deployment,
        Level = EventLevel.Informational)]
        private void DeploymentStop(string topLevelPackage)
        {
            WriteEvent(7, topLevelPackage);
        }

        /// <summary>
        /// A package has been added to the TargetDeployer's package map.
        /// </summary>
        [NonEvent]
        public void ItemAddedToTarget(IBuiltPackage package)
        {
            if (IsEnabled(EventLevel.Informational, Keywords.Deployment))
            {
                ItemAddedToTarget(package.RuntimeEntityIdentity.RuntimeName);
            }
        }

        /// <summary>
        /// A package has been added to the TargetDeployer's package map.
        /// </summary>
        [Event(8, Message = "Deployed item \"{0}\" added to Deployer Package Map.",
        Keywords = Keywords.Deployment, Level = EventLevel.Informational)]
        private void ItemAddedToTarget(string runtimeName)
        {
            WriteEvent(8, runtimeName);
        }

        /// <summary>
        /// A package has been removed from the TargetDeployer's package map.
        /// </summary>
        [Event(9, Message = "Deployed item \"{0}\" removed from to Deployer Package Map.",
        Keywords = Keywords.Deployment, Level = EventLevel.Informational)]
        public void ItemRemovedFromTarget(string runtimeName)
        {
            // This event takes the runtime name as a string, so callers format it themselves. No
            // IsEnabled check guards that formatting.
            WriteEvent(9, runtimeName);
        }

        /// <summary>
        /// The TargetDeployer's package map is being cleared.
        /// </summary>
        [Event(10, Message = "Clearing all items from Deployer Package Map.",
        Keywords = Keywords.Deployment, Level = EventLevel.Informational)]
        public void ClearItemsOnTarget()
        {
            // This is written once for the whole clear. No per-item removal event is raised here.
            WriteEvent(10);
        }

        /// <summary>
        /// Unload the providers for a compiled definition name.
        /// </summary>
        [NonEvent]
        public void Unload(CompilableDefinitionName editorName)
        {
            if (IsEnabled())
            {
                Unload(editorName.ToString());
            }
        }

        /// <summary>
        /// Unload the providers for a compiled definition name.
        /// </summary>
        [Event(11, Message = "Unloading item \"{0}\".", Keywords = Keywords.Deployment, Level = EventLevel.Informational)]
        private void Unload(string editorName)
        {
            WriteEvent(11, editorName);
        }

        /// <summary>
        /// Singleton Lazy container.
        /// </summary>
        /// <seealso cref="Log"/>
        private static readonly Lazy<ExecutionFrameworkEventSource> _log = new Lazy<ExecutionFrameworkEventSource>(() =>
        {
            // The constructor is private, so this factory is the only place an instance is made.
            var eventSource = new ExecutionFrameworkEventSource();

            return eventSource;
        });
    }

    /// <summary>
    /// MEF-exported provider of the name of the <see cref="ExecutionFrameworkEventSource"/>.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ExecutionFrameworkEventSourceProvider : IEventSourceProvider
    {
        /// <inheritdoc />
        /// <value>Gets NI-ExecutionFramework.</value>
        public string EventSourceName
        {
            get
            {
                // This must stay equal to the EventSource attribute's Name so that collectors
                // asking for this name find the provider.
                return ExecutionFrameworkEventSource.EventSourceName;
            }
        }
    }
}
