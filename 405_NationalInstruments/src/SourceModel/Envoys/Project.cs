using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project: the root envoy manager of its envoys, with its own transaction manager, its storage and the index of
    /// the envoys that stand for the same definition (by link identifier).
    /// </summary>
    public class Project : EnvoyManager, IElementServices, ITransactionServices
    {
        private readonly ICompositionHost _host;
        private readonly Dictionary<string, List<Envoy>> _linkedEnvoys = new Dictionary<string, List<Envoy>>();
        private readonly CancellationTokenSource _closing = new CancellationTokenSource();

        /// <summary>
        /// Creates a project.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="storageManager">The storage of the project's files.</param>
        /// <param name="storagePath">The path of the project file, or null for a new unsaved project.</param>
        public Project(ICompositionHost host, IStorageManager storageManager, string storagePath)
        {
            _host = host;
            StorageManager = storageManager;
            StoragePath = storagePath;
            SetTransactionManager(new TransactionManager(this));
            SetElementServices(this);
        }

        /// <summary>Gets the storage of the project's files.</summary>
        public IStorageManager StorageManager { get; }

        /// <summary>Gets or sets the path of the project file.</summary>
        public string StoragePath { get; set; }

        /// <summary>Gets whether the project was never saved.</summary>
        public bool IsNewAndUnsaved => string.IsNullOrEmpty(StoragePath);

        /// <summary>Gets whether the project is closing.</summary>
        public bool IsClosing => _closing.IsCancellationRequested;

        /// <summary>Gets a token that is canceled when the project closes.</summary>
        public CancellationToken IsClosingToken => _closing.Token;

        /// <inheritdoc />
        SourceFileBase IElementServices.File => null;

        /// <inheritdoc />
        ICompositionHost IElementServices.Host => _host;

        /// <inheritdoc />
        IQualifiedScope IElementServices.Scope => null;

        /// <inheritdoc />
        Envoy IElementServices.ReferencingEnvoy => null;

        /// <inheritdoc />
        IServiceScope IElementServices.ServiceScope => null;

        /// <inheritdoc />
        ITransactionRecruiter ITransactionServices.TransactionRecruiter => TransactionRecruiter;

        /// <summary>
        /// Closes the project: the closing token is canceled.
        /// </summary>
        public void Close()
        {
            _closing.Cancel();
        }

        /// <summary>
        /// Gets the envoys of the project that have a link identifier.
        /// </summary>
        /// <param name="linkId">The link identifier.</param>
        /// <returns>The envoys.</returns>
        public IEnumerable<Envoy> GetLinkedEnvoys(string linkId)
        {
            List<Envoy> envoys;
            return linkId != null && _linkedEnvoys.TryGetValue(linkId, out envoys) ? envoys.ToList() : Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// Gets the envoys of the project that stand for the same definition as an envoy (itself included).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoys.</returns>
        public IEnumerable<Envoy> GetLinkedEnvoys(Envoy envoy)
        {
            return GetLinkedEnvoys(envoy.LinkId);
        }

        /// <summary>
        /// Indexes an envoy under its link identifier; the envoys already linked are told.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void AddLinkedEnvoy(Envoy envoy)
        {
            var linkId = envoy.LinkId;
            if (string.IsNullOrEmpty(linkId))
            {
                return;
            }
            List<Envoy> envoys;
            if (!_linkedEnvoys.TryGetValue(linkId, out envoys))
            {
                envoys = new List<Envoy>();
                _linkedEnvoys[linkId] = envoys;
            }
            if (envoys.Contains(envoy))
            {
                return;
            }
            envoys.Add(envoy);
            foreach (var linked in envoys.Where(e => e != envoy).ToList())
            {
                linked.OnLinkedEnvoysChanged(new[] { envoy }, LinkedEnvoyChangedReason.EnvoyAdded);
            }
        }

        /// <summary>
        /// Removes an envoy from the index; the envoys still linked are told.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void RemoveLinkedEnvoy(Envoy envoy)
        {
            foreach (var pair in _linkedEnvoys.Where(p => p.Value.Contains(envoy)).ToList())
            {
                pair.Value.Remove(envoy);
                if (pair.Value.Count == 0)
                {
                    _linkedEnvoys.Remove(pair.Key);
                }
                foreach (var linked in pair.Value.ToList())
                {
                    linked.OnLinkedEnvoysChanged(new[] { envoy }, LinkedEnvoyChangedReason.EnvoyRemoved);
                }
            }
        }

        /// <summary>
        /// Tells the envoys of a link identifier that the name of their definition changed; envoys that refer to the
        /// definition by a reference take the new name.
        /// </summary>
        /// <param name="linkId">The link identifier.</param>
        /// <param name="name">The new name.</param>
        public void UpdateLinkedEnvoyName(string linkId, QualifiedName name)
        {
            var envoys = GetLinkedEnvoys(linkId).ToList();
            foreach (var envoy in envoys)
            {
                if (envoy is EmbeddedDefinitionReference && envoy.Name != name)
                {
                    envoy.Name = name;
                }
                envoy.OnLinkedEnvoysChanged(envoys, LinkedEnvoyChangedReason.NameOrPathChanged);
            }
        }
    }
}
