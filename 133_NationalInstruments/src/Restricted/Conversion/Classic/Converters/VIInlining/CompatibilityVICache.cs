/*
 * Loads compatibility VIs used for inlining and caches one entry per qualified name and path pair,
 * including failed loads, so each VI is loaded at most once per cache instance. On a miss,
 * TryGetCachedInliningVIAsync loads the VI from disk or by resolving its qualified name and stores
 * it. It then renames every data accessor on the VI's diagram with a fresh GUID. Each cache entry
 * records its diagram's accessors and their names when built, and InliningDataAccessorContainer
 * compares each current name with the recorded one.
 */
using System;
using NationalInstruments.Conversion.Classic.Converters;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic;
using System.Linq;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Conversion.Classic.Heap.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining
{
    internal class CompatibilityVICache
    {
        private readonly List<CachedInliningVI> _cachedVIList = new List<CachedInliningVI>();
        
        internal async Task<CachedInliningVI> TryGetCachedInliningVIAsync(BasicObjectConversionContext context, Node node,
            QualifiedName qualifiedName, AbsolutePath path)
        {
            // Entries match on both qualified name and path; a null path matches only entries that
            // were stored with a null path.
            var cachedVI = _cachedVIList.FirstOrDefault(v => v.QualifiedName == qualifiedName && v.Path == path);

            if (cachedVI == null)
            {
                var loadedVI = await LoadCompatibilityVIAsync(context, qualifiedName, path);
                bool validationSuccessful = loadedVI != null;
                // A failed load is cached too, with a null VI and LoadSuccessful false, so later
                // lookups for the same key return null without trying to load again.
                cachedVI = Add(qualifiedName, path, loadedVI, validationSuccessful);

                // Add has already built the entry and recorded each accessor's loaded name. After
                // the renaming, OriginalName therefore keeps the loaded name and
                // IsDataAccessorNameChanged reports whether the GUID differs from it.
                if (validationSuccessful)
                {
                    // The user could hand-inline a subVI into its caller without loading the caller.
                    // This would cause duplicate DataAccessor names when the caller is loaded.
                    // So regenerate the DataAccessor names now.
                    MakeDataAccessorNamesUnique(loadedVI.BlockDiagram);
                }
            }

            // The validation may have failed on a previous pass, so check the success flag.
            return cachedVI.LoadSuccessful ? cachedVI : null;
        }

        private void MakeDataAccessorNamesUnique(BlockDiagram sourceDiagram)
        {
            // The accessors are collected up front and all renamed in one committed transaction,
            // each getting a new GUID string.
            var dataAccessors = sourceDiagram.Components.OfType<DataAccessor>().ToList();
            using (var currentTransaction = ClassicConversionHelpers.BeginConversionTransaction(
                sourceDiagram.TransactionManager, "Uniquify data accessor names", TransactionPurpose.Logical))
            {
                foreach (var dataAccessor in dataAccessors)
                {
                    dataAccessor.DataItemName = Guid.NewGuid().ToString();
                }
                currentTransaction.Commit();
            }
        }

        private async Task<VirtualInstrument> LoadCompatibilityVIAsync(BasicObjectConversionContext context,
            QualifiedName qualifiedName, AbsolutePath path)
        {
            VirtualInstrument loadedVI = null;

            // If we have the path (on disk) use it, otherwise rely on Envoy Framework lookup
            if (path != null)
            {
                // A non-null path takes priority, and the definition is loaded from disk. A result
                // that is not a VirtualInstrument gives null.
                var definition = await NextGenFileLoaderHelpers.LoadDefinitionAsync(context.Host, context.ConversionLog,
                    path);

                loadedVI = definition as VirtualInstrument;
            }
            else if (!qualifiedName.IsEmpty)
            {
                // The converted VI's open transaction is committed before resolving and loading,
                // and a new one is begun afterwards. Edits made so far are therefore committed,
                // and later edits land in a fresh transaction.
                context.VirtualInstrument.CommitTransaction();

                // Look for the compatibility VI.
                var envoy = await context.ClassicConverter.ResolveFileAsync(qualifiedName);
                if (envoy != null)
                {
                    await envoy.LoadAsync();

                    loadedVI = envoy.ReferenceDefinition as VirtualInstrument;
                }

                context.VirtualInstrument.BeginTransaction();
            }

            // Null when the path is null and the qualified name is empty, when no envoy resolves,
            // or when the definition is not a VirtualInstrument.
            return loadedVI;
        }

        private CachedInliningVI Add(QualifiedName qualifiedName, AbsolutePath path, VirtualInstrument loadedVI, bool validationSuccessful)
        {
            // Returns an existing entry for the same key if one is present; in that case the VI
            // and flag passed in are not stored.
            var cachedVI = _cachedVIList.Where(v => v.QualifiedName == qualifiedName && v.Path == path).FirstOrDefault();
            if (cachedVI == null)
            {
                cachedVI = new CachedInliningVI(qualifiedName, path, loadedVI, validationSuccessful);

                _cachedVIList.Add(cachedVI);
            }

            return cachedVI;
        }
    }

    internal class CachedInliningVI
    {
        /// <summary>
        /// Builds the data accessor containers at once, so they reflect the diagram's accessors and
        /// names as they are at construction.
        /// </summary>
        internal CachedInliningVI(QualifiedName qualifiedName, AbsolutePath path, VirtualInstrument loadedVI, bool loadSuccessful)
        {
            QualifiedName = qualifiedName;
            Path = path;
            LoadedVI = loadedVI;
            LoadSuccessful = loadSuccessful;
            PopulateDataAccessorContainers();
        }
        internal QualifiedName QualifiedName { get; private set; }

        internal AbsolutePath Path { get; private set; }

        /// <summary>
        /// Settable after construction; TryGetCachedInliningVIAsync returns this entry only while
        /// the flag is true.
        /// </summary>
        internal bool LoadSuccessful { get; set; }

        internal VirtualInstrument LoadedVI { get; private set; }

        internal List<InliningDataAccessorContainer> DataAccessorContainers { get; private set; }

        private void PopulateDataAccessorContainers()
        {
            DataAccessorContainers = new List<InliningDataAccessorContainer>();
            // An entry for a failed load has no VI and gets an empty container list.
            if (LoadedVI != null)
            {
                foreach (var dataAccessor in LoadedVI.BlockDiagram.Components.OfType<DataAccessor>())
                {
                    DataAccessorContainers.Add( new InliningDataAccessorContainer(dataAccessor));
                }
            }
        }
    }

    internal class InliningDataAccessorContainer
    {
        internal DataAccessor DataAccessor { get; set; }

        internal string OriginalName { get; private set; }

        internal InliningDataAccessorContainer(DataAccessor dataAccessor)
        {
            DataAccessor = dataAccessor;
            // Keeps a separate copy of the name taken at construction, so later renames of the
            // accessor leave it unchanged.
            OriginalName = string.Copy(DataAccessor.DataItemName);
        }

        /// <summary>
        /// Compares by string value, so renaming an accessor back to its original text reports no
        /// change.
        /// </summary>
        internal bool IsDataAccessorNameChanged
        {
            get { return OriginalName != DataAccessor.DataItemName; }
        }
    }
}
