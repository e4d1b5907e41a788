/*
 * Tracks image paths used as custom icons and records whether each is saved with the project, not
 * yet saved, or pending because the project's transaction manager was mid-transaction when the
 * path was registered. Pending paths are resolved from the manager's dirty flag on its next state
 * change, after which the handler unsubscribes. UpdatePersistedPaths re-derives every state from
 * the system diagram, and MakeUniqueFilenameForImage checks the known paths to avoid filename
 * clashes. As a shared MEF export, one instance holds this state for all callers.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Container for tracking/storing the locations of custom icons on <see cref="SystemHardware"/> elements present in the project.
    /// </summary>
    [Export(typeof (IImageUsageRegister))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ImageUsageRegister : IImageUsageRegister
    {
        private enum PersistenceState
        {
            Persisted = 0,
            NotPersisted = 1,

            /// <remarks>
            /// When the register last knew of the image path, the <see cref="SourceModel.Envoys.Project"/>
            /// that was associated was in a state of transacting.
            /// </remarks>
            Transacting = 2
        }

        /// <summary>
        /// Keyed by image path with the dictionary's default case-sensitive comparison.
        /// </summary>
        private readonly Dictionary<string,PersistenceState> _pathPersistenceMappings = new Dictionary<string, PersistenceState>();

        /// <summary>
        /// Maps each path registered while transacting to the transaction manager it was registered against.
        /// </summary>
        private readonly Dictionary<string, object> _transactingPathOwners = new Dictionary<string, object>();

        /// <inheritdoc/>
        public IReadOnlyCollection<string> KnownImagePaths
        {
            get
            {
                // Returns a snapshot list, so callers can assign dictionary values while
                // enumerating it, as the event handler and UpdatePersistedPaths do.
                return _pathPersistenceMappings.Keys.ToList().AsReadOnly();
            }
        }

        /// <inheritdoc/>
        public IReadOnlyCollection<string> UnpersistedImagePaths
        {
            get
            {
                // Paths still in the Transacting state are left out until their transaction
                // resolves.
                return KnownImagePaths.Where(path => _pathPersistenceMappings[path] == PersistenceState.NotPersisted).ToList().AsReadOnly();
            }
        }

        /// <inheritdoc/>
        public void RegisterImagePath(Project project, string imagePath)
        {
            // Null or empty paths are ignored, and a path already known keeps its first recorded
            // state.
            if(!string.IsNullOrEmpty(imagePath) && !_pathPersistenceMappings.ContainsKey(imagePath))
            {
                // While a transaction is open the saved state cannot be known yet, so the path is
                // parked and resolved on the manager's next state change.
                if(project.TransactionManager.IsTransacting)
                {
                    _pathPersistenceMappings.Add(imagePath,PersistenceState.Transacting);
                    _transactingPathOwners[imagePath] = project.TransactionManager;
                    project.TransactionManager.TransactionStateChanged += TransactionManagerOnTransactionStateChanged;
                }
                else
                {
                    // A dirty project means the image is not yet saved with it.
                    _pathPersistenceMappings.Add(imagePath,project.TransactionManager.IsDirty ? PersistenceState.NotPersisted : PersistenceState.Persisted);
                }
            }
        }

        private void TransactionManagerOnTransactionStateChanged(object sender, TransactionEventArgs transactionEventArgs)
        {
            var transactionManager = transactionEventArgs.TransactionManager;
            foreach(var knownImagePath in KnownImagePaths)
            {
                object owner;
                if(_pathPersistenceMappings[knownImagePath] == PersistenceState.Transacting
                    && _transactingPathOwners.TryGetValue(knownImagePath, out owner)
                    && ReferenceEquals(owner, transactionManager))
                {
                    // Only pending paths registered against this transaction manager are resolved.
                    _pathPersistenceMappings[knownImagePath] = transactionManager.IsDirty ? PersistenceState.NotPersisted : PersistenceState.Persisted;
                }
            }
            // The handler detaches after one notification; a path registered during a later
            // transaction subscribes again.
            transactionManager.TransactionStateChanged -= TransactionManagerOnTransactionStateChanged;
        }

        /// <inheritdoc/>
        public string MakeUniqueFilenameForImage(string originalFilename)
        {
            var filenameNoExtension = LongPath.GetFileNameWithoutExtension(originalFilename);
            var extension = LongPath.GetExtension(originalFilename);

            var knownFilenames = KnownImagePaths.Select(LongPath.GetFileName).ToList();
            var uniqueFilename = originalFilename;
            var uniqueMultiplier = 0;

            // Only file names are compared, so same-named files in different folders clash. With
            // icon.png and icon_2.png known, icon.png becomes icon_2.png, then icon_3.png, which
            // is returned; the first suffix tried is _2.
            while (knownFilenames.Contains(uniqueFilename))
            {
                uniqueMultiplier++;
                uniqueFilename = filenameNoExtension + "_" + (uniqueMultiplier + 1) + extension;
            }

            return uniqueFilename;
        }

        /// <inheritdoc/>
        public void UpdatePersistedPaths(Project project)
        {
            // With nothing registered there is nothing to reconcile, so the diagram lookup is
            // skipped.
            if(!_pathPersistenceMappings.Any())
                return;

            var systemDefinition = project.FindSystemDiagramDefinition();

            var knownImagePaths = KnownImagePaths;

            foreach(var path in knownImagePaths)
            {
                // Every known path is first reset to NotPersisted, including pending ones; only
                // images found on the diagram below are set back to Persisted.
                _pathPersistenceMappings[path] = PersistenceState.NotPersisted;
            }
            foreach (var content in systemDefinition.RootDiagram.Components.OfType<ISystemDocumentContent>())
            {
                string image;
                if (FindCustomNodeImage(content, out image))
                {
                    try
                    {
                        // The image referenced by a root-diagram component is recorded as
                        // Persisted.
                        _pathPersistenceMappings[image] = PersistenceState.Persisted;
                    }
                    catch (KeyNotFoundException)
                    {
                    }
                }
            }
        }

        private bool FindCustomNodeImage(ISystemDocumentContent content, out string image)
        {
            // The decoration image path takes precedence; the hardware custom icon path is read
            // only when that one is absent or empty.
            if (content.SystemModelContent.TryGetValue(DecorationSymbols.ImagePath, out image) && !string.IsNullOrEmpty(image))
                return true;

            return content.SystemModelContent.TryGetValue(SystemHardwareSymbols.CustomIconPath, out image) && !string.IsNullOrEmpty(image);
        }
    }
}
