/*
 * Shared register of the project's image paths, each tagged Persisted, NotPersisted or
 * Transacting. A path registered during a transaction stays Transacting until that transaction
 * manager reports a state change and is then settled by IsDirty; otherwise IsDirty decides at
 * once. UpdatePersistedPaths marks every path NotPersisted, then marks those still referenced by
 * root-diagram components Persisted, which is what NonPersistedImagePaths reports.
 * MakeUniqueFilenameForImage reads the same keys to avoid name clashes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [Export(typeof(IImageUsageRegister))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ImageUsageRegister : IImageUsageRegister
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparer, so paths differing only in case are
        /// separate entries.
        /// </summary>
        private readonly Dictionary<string, PersistenceState> _pathPersistenceMappings = new Dictionary<string, PersistenceState>();

        /// <summary>
        /// Maps each path registered while transacting to the transaction manager it was registered against.
        /// </summary>
        private readonly Dictionary<string, object> _transactingPathOwners = new Dictionary<string, object>();

        /// <summary>
        /// Both properties return copied lists, so the loops below can assign dictionary values
        /// while iterating them.
        /// </summary>
        public IReadOnlyCollection<string> KnownImagePaths => _pathPersistenceMappings.Keys.ToList().AsReadOnly();
        public IReadOnlyCollection<string> NonPersistedImagePaths => KnownImagePaths.Where(path => _pathPersistenceMappings[path] == PersistenceState.NotPersisted).ToList().AsReadOnly();

        public void RegisterImagePath(Project project, string imagePath)
        {
            // Empty paths and repeats are ignored, so a path keeps the state from its first
            // registration.
            if (string.IsNullOrEmpty(imagePath) || _pathPersistenceMappings.ContainsKey(imagePath))
            {
                return;
            }

            if (project.TransactionManager.IsTransacting)
            {
                _pathPersistenceMappings.Add(imagePath, PersistenceState.Transacting);
                _transactingPathOwners[imagePath] = project.TransactionManager;
                // Each registration made during a transaction adds its own handler. Each handler
                // removes one instance after the first state change, and settles the Transacting
                // paths registered against its own transaction manager.
                project.TransactionManager.TransactionStateChanged += TransactionManagerOnTransactionStateChanged;
            }
            else
            {
                // Outside a transaction, a dirty project means the newly registered path is not
                // yet saved.
                _pathPersistenceMappings.Add(imagePath, project.TransactionManager.IsDirty ? PersistenceState.NotPersisted : PersistenceState.Persisted);
            }
        }

        private void TransactionManagerOnTransactionStateChanged(object sender, TransactionEventArgs transactionEventArgs)
        {
            // The manager carried by the event args, not sender, decides which Transacting paths
            // are settled; paths owned by another manager stay Transacting.
            var transactionManager = transactionEventArgs.TransactionManager;
            foreach (var imagePath in KnownImagePaths)
            {
                object owner;
                if (_pathPersistenceMappings[imagePath] == PersistenceState.Transacting
                    && _transactingPathOwners.TryGetValue(imagePath, out owner)
                    && ReferenceEquals(owner, transactionManager))
                {
                    _pathPersistenceMappings[imagePath] = transactionManager.IsDirty ? PersistenceState.NotPersisted : PersistenceState.Persisted;
                }
            }

            transactionManager.TransactionStateChanged -= TransactionManagerOnTransactionStateChanged;
        }

        /// <summary>
        /// Compares file names only, across all directories, with case-sensitive List.Contains.
        /// Suffixes start at _2: if Image.png and Image_2.png are known, the result is Image_3.png.
        /// The name is not reserved, so two calls before registering return the same name.
        /// </summary>
        public string MakeUniqueFilenameForImage(string originalFilename)
        {
            // Grab the base filename without the extension so we know where to put a number.
            var filenameWithoutExtension = LongPath.GetFileNameWithoutExtension(originalFilename);
            var extension = LongPath.GetExtension(originalFilename);

            var knownFileNames = KnownImagePaths.Select(LongPath.GetFileName).ToList();
            var imageFileName = originalFilename;
            var number = 0;
            while (knownFileNames.Contains(imageFileName))
            {
                ++number;
                imageFileName = filenameWithoutExtension + "_" + (number + 1).ToString() + extension;
            }

            return imageFileName;
        }

        public void UpdatePersistedPaths(Project project)
        {
            if (!_pathPersistenceMappings.Any())
            {
                // No registered paths - no work to do
                return;
            }

            var systemDefinition = project.FindSystemDiagramDefinition();

            // Every path starts as NotPersisted, so any path no longer referenced by a component
            // ends up NotPersisted.
            foreach (var imagePath in KnownImagePaths)
            {
                _pathPersistenceMappings[imagePath] = PersistenceState.NotPersisted;
            }

            // Only direct components of the root diagram that implement ISystemDocumentContent are
            // scanned.
            foreach (var documentContent in systemDefinition.RootDiagram.Components.OfType<ISystemDocumentContent>())
            {
                string image;
                if (FindCustomNodeImage(documentContent, out image))
                {
                    try
                    {
                        // Only image paths already in the register are marked Persisted; an
                        // unknown image path is skipped.
                        if (_pathPersistenceMappings.ContainsKey(image))
                        {
                            _pathPersistenceMappings[image] = PersistenceState.Persisted;
                        }
                    }
                    catch (KeyNotFoundException)
                    {
                        // We don't know the path - just eat the exception, nothing to do
                    }
                }
            }
        }

        /// <summary>
        /// ImagePath wins when it is set and non-empty; CustomIconPath is the fallback.
        /// </summary>
        private bool FindCustomNodeImage(ISystemDocumentContent content, out string image)
        {
            if (content.SystemModelContent.TryGetValue(DecorationSymbols.ImagePath, out image) && !string.IsNullOrEmpty(image))
            {
                return true;
            }

            return content.SystemModelContent.TryGetValue(SystemHardwareSymbols.CustomIconPath, out image) && !string.IsNullOrEmpty(image);
        }

        private enum PersistenceState
        {
            Persisted = 0,
            NotPersisted = 1,
            Transacting = 2
        }
    }
}
