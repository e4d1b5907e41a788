using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IProcess"/>.
    /// </summary>
    [DebuggerDisplay("{" + nameof(DebuggerDisplayString) + ",nq}")]
    internal class Process : SystemModelContent, IProcess, ISystemModelContent, ICompilableModel, IReflectableModel, ITransactionServices, IQualifiedSource
    {
        #region Constants

        /// <summary>
        /// Element name and namespace pair that the XML parser factory attribute on Create binds
        /// to; changing either breaks loading of saved processes.
        /// </summary>
        private const string ElementName = "Process";

        private const string XmlNamespaceName = "http://www.ni.com/SystemDesigner/SystemModelCore";

        #endregion

        #region Fields

        /// <summary>
        /// Static so every Process shares one delegate; DependencyCollection.Create uses it to
        /// write the collection back into this field.
        /// </summary>
        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection =
            (source, dependencies) => ((Process)source)._dependencies = dependencies;

        private DependencyCollection _dependencies;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Process"/> class.
        /// </summary>
        /// <param name="name">The name of the process.</param>
        /// <param name="kind">The kind of <see cref="IProcess"/>.</param>
        public Process(string name, KindInfo kind)
            : this(name, kind, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Process"/> class.
        /// </summary>
        /// <param name="name">The name of the process.</param>
        /// <param name="kind">The kind of <see cref="IProcess"/>.</param>
        /// <param name="forCreate">
        /// Indicates that this<see cref="Process"/> is for <see cref="Process.Create(IElementCreateInfo)"/>.
        /// </param>
        protected Process(string name, KindInfo kind, bool forCreate)
            : base(name, kind, forCreate)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Kind is dereferenced without a null check, so a process from the forCreate path shows an
        /// exception in the debugger until Initialize sets Kind.
        /// </summary>
        private string DebuggerDisplayString => $"{GetType().Name}: Alias={AliasName}, Name={Name}, Kind={Kind.Name.LocalName}";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaceName);
        #endregion

        #region Public methods

        /// <summary>
        /// Creates a new instance of the <see cref="Process"/> class from <see cref="IElementCreateInfo"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> to use to create the <see cref="Process"/>.</param>
        /// <returns>Returns an instance of <see cref="Process"/>.</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, XmlNamespaceName)]
        public static Process Create(IElementCreateInfo elementCreateInfo)
        {
            // Name and kind start null because Initialize fills them from the create info; the
            // forCreate flag tells the base constructor to expect that.
            var process = new Process(null, null, true);
            process.Initialize(elementCreateInfo);
            return process;
        }

        /// <inheritdoc/>
        public override IProcess Parent => Owner as Process;

        /// <inheritdoc/>
        public IEnumerable<IPort> Ports => Components.OfType<IPort>();

        /// <inheritdoc/>
        public IEnumerable<IProcess> Subprocesses => Components.OfType<IProcess>();

        /// <inheritdoc/>
        public IEnumerable<IChannel> Channels => Components.OfType<IChannel>();

        /// <inheritdoc/>
        public IProcessFactory ProcessFactory => Kind?.QueryService<IProcessFactoryService>().FirstOrDefault() is IProcessFactoryService service ? new ProcessFactory(service) : NullProcessFactory.Instance;

        /// <inheritdoc/>
        public IEnumerable<IProcess> SelfAndDescendantProcesses => GetSelfAndDescendantProcesses(content => true);

        /// <inheritdoc/>
        public IEnumerable<IProcess> GetSelfAndDescendantProcesses(Func<SystemModelContent, bool> includeDescendants)
        {
            // The false argument is passed through to Traverse unchanged; the OfType filter drops
            // ports, channels and observers from the result.
            return Traverse(includeDescendants, false).OfType<IProcess>();
        }

        /// <inheritdoc/>
        public IEnumerable<IProcess> AncestorProcesses => GetAncestors().OfType<IProcess>();

        /// <inheritdoc/>
        public IEnumerable<IProcess> SelfAndAncestorProcesses => new IProcess[] { this }.Concat(AncestorProcesses);

        /// <summary>
        /// Adds a port to the process.
        /// </summary>
        /// <param name="port">The given port to add.</param>
        public void AddPort(Port port)
        {
            AddComponent(port);
        }

        /// <summary>
        /// Adds a channel to the process.
        /// </summary>
        /// <param name="channel">The given channel to add.</param>
        public void AddChannel(Channel channel)
        {
            AddComponent(channel);
        }

        /// <summary>
        /// Remove port from process.
        /// </summary>
        /// <param name="port">The port to remove.</param>
        public void RemovePort(Port port)
        {
            RemoveComponent(port);
        }

        /// <summary>
        /// Adds a subprocess to the process.
        /// </summary>
        /// <param name="process">The given subprocess to add.</param>
        public void AddSubprocess(Process process)
        {
            AddComponent(process);
        }

        /// <summary>
        /// Remove subprocess from process.
        /// </summary>
        /// <param name="process">The subprocess to remove.</param>
        public void RemoveSubprocess(Process process)
        {
            RemoveComponent(process);
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Creates a new instance of the Process, given a name.
        /// </summary>
        /// <param name="name">The name of the process.</param>
        /// <returns>Returns an instance of <see cref="Process"/>.</returns>
        protected override SystemModelContent CreateNewInstance(string name)
        {
            // A null name falls back to this process's own name, so a clone keeps the name unless
            // a new one is given.
            return new Process(name ?? Name, Kind);
        }

        /// <inheritdoc/>
        protected override void AddClonedChild(SystemModelContent child)
        {
            // Cloned children of any kind, ports, channels or subprocesses, all go into the same
            // component list that Ports, Channels and Subprocesses filter.
            AddComponent(child);
        }

        /// <inheritdoc/>
        public override IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants)
        {
            // Yields each process before its ports and channels, so a parent always comes before
            // its own content. Subprocesses are already in the outer sequence, so they are not
            // walked again from inside.
            foreach (var process in GetSelfAndDescendantProcesses(includeDescendants))
            {
                yield return process;
                foreach (var child in process.Ports.SelectMany(port => ((ISystemModelContent)port).GetSelfAndDescendantContent(includeDescendants)))
                {
                    yield return child;
                }

                foreach (var child in process.Channels.SelectMany(channel => ((ISystemModelContent)channel).GetSelfAndDescendantContent(includeDescendants)))
                {
                    yield return child;
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            // The base deleting step runs first, and then every port on this process and on every
            // nested subprocess is disconnected, so no channel is left pointing at a deleted port.
            base.OnDeleting();
            foreach (var process in SelfAndDescendantProcesses)
            {
                // The cast assumes every descendant process is a Process and every port is a Port;
                // any other implementation throws here.
                foreach (var port in ((Process)process).Ports)
                {
                    ((Port)port).Disconnect();
                }
            }
        }
        #endregion

        #region Dependencies

        /// <inheritdoc/>
        bool ICompilableModel.NeedsLoading => false;

        /// <inheritdoc/>
        public DependencyCollection Dependencies
        {
            get
            {
                // Created lazily on first read. The setter delegate lets DependencyCollection
                // replace this field later.
                if (_dependencies is null)
                {
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection);
                }
                return _dependencies;
            }
        }

        /// <inheritdoc/>
        public IEnumerable<IQualifiedDependency> AllDependencies
        {
            get
            {
                foreach (IQualifiedDependency dependency in Dependencies)
                {
                    yield return dependency;
                }
            }
        }

        /// <summary>
        /// Adds an observer for changes of a dependency target's exports.
        /// </summary>
        /// <param name="observer">The observer to add.</param>
        internal void AddTargetExportChangedObserver(DependencySymbolTargetExportChanged observer)
        {
            // The observer is added first and checked afterwards, so an observer whose dependency
            // belongs to another source stays attached even though the assert fails.
            AddComponent(observer);
            Log.Assert(2016593534u, ReferenceEquals(observer.Dependency.Source, this), "observer is being added to wrong source");
        }

        /// <summary>
        /// Gets the observers for changes of dependency targets' exports.
        /// </summary>
        internal IEnumerable<DependencySymbolTargetExportChanged> TargetExportChangedObservers => Components.OfType<DependencySymbolTargetExportChanged>();

        #endregion

        #region ICompilableModel Members

        /// <inheritdoc/>
        QualifiedName ICompilableModel.Name => new QualifiedName(AliasName);

        /// <inheritdoc/>
        QualifiedName ICompilableModel.AbsoluteName => Definition.AbsoluteName.Add(AliasName);

        /// <inheritdoc/>
        Envoy ICompilableModel.ModelReference => null;

        /// <inheritdoc/>
        Element ICompilableModel.TopLevelMessageTarget => Definition;

        /// <inheritdoc/>
        IQualifiedScope ICompilableModel.Scope => ElementServices?.Scope;

        /// <inheritdoc/>
        Envoy ICompilableModel.ReferencingEnvoy => ElementServices?.ReferencingEnvoy;

        /// <inheritdoc/>
        BindingKeyword ICompilableModel.ModelDefinitionType => Definition.ModelDefinitionType;

        /// <inheritdoc/>
        IDisposable ICompilableModel.AcquireReadLock()
        {
            return AcquireModelReadLock();
        }

        #endregion

        #region ITransactionServices Members

        /// <inheritdoc/>
        ITransactionManager ITransactionServices.TransactionManager => TransactionManager;

        /// <inheritdoc/>
        ITransactionRecruiter ITransactionServices.TransactionRecruiter => TransactionRecruiter;

        #endregion

        /// <inheritdoc/>
        ContentId ISystemModelContent.Identifier => base.Identifier;
    }
    #region Extension methods

    /// <summary>
    /// Provides extension methods for <see cref="IProcess"/>.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// This method determines whether the source <see cref="IProcess"/> is connected to the target <see cref="IProcess"/>.
        /// </summary>
        /// <param name="sourceProcess">The <see cref="IProcess"/> where the checking begins.</param>
        /// <param name="targetProcess">The <see cref="IProcess"/> to check if it is connected.</param>
        /// <returns>True if source <see cref="IProcess"/> is connected to target <see cref="IProcess"/>, else false.</returns>
        public static bool IsProcessConnectedTo(this IProcess sourceProcess, IProcess targetProcess)
        {
            // A fresh ConnectivityManager is made on every call, so no connectivity state is kept
            // between calls.
            var connectivityManager = new ConnectivityManager();
            return connectivityManager.IsConnectedTo(sourceProcess, targetProcess);
        }

        /// <summary>
        /// This method collects all the <see cref="IProcess"/> that are connected to source <see cref="IProcess"/>.
        /// </summary>
        /// <param name="sourceProcess">The <see cref="IProcess"/> where the traversing begins.</param>
        /// <returns>A collection of <see cref="IProcess"/> that are connected to source <see cref="IProcess"/>.</returns>
        public static IEnumerable<IProcess> GetConnectedProcesses(this IProcess sourceProcess)
        {
            var connectivityManager = new ConnectivityManager();
            var connectedProcesses = new List<IProcess>();
            // The source node has to be created before FindConnectedProcesses walks from it.
            connectivityManager.CreateConnectivityNode(sourceProcess);
            connectivityManager.FindConnectedProcesses(sourceProcess, connectedProcesses);
            return connectedProcesses;
        }
    }
    #endregion
}
