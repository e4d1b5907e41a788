/*
 * Looks up the Data Pane envoys of a project through its data index file, data.xml in the
 * project's data folder. The index envoy is looked up among the null target's envoys, and its
 * definition gives the data scope envoy. GetAllEnvoys walks that scope's descendants
 * breadth-first, and the public getters filter the result by item kind under a model read lock.
 * GetOrCreateDataScopeAsync creates the index envoy in a transaction when it is absent and then
 * loads its file. On a load error it reports the error to DataPaneObserver and rebuilds the envoy
 * under the old Identifier. Creating or rebuilding first asserts that a transaction can begin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Helper methods to get envoys associated with TDM Streaming project
    /// </summary>
    public static class DataPaneProjectExtensions
    {

        /// <summary>
        /// Get data item envoys (i.e., channel.ext and group.ext files) in the TDM Streaming project
        /// </summary>
        internal static IEnumerable<Envoy> GetDataPaneDataItemEnvoys(this Project project)
        {
            // The Where is deferred, so IsDataPaneItem runs when the caller enumerates, after the
            // read lock is released; only the envoy list from GetAllEnvoys is built under the
            // lock.
            using (project.AcquireModelReadLock())
            {
                return project.GetAllEnvoys().Where(e => e.IsDataPaneItem());
            }
        }

        /// <summary>
        /// Get group item envoys (i.e., group.ext files) in the TDM Streaming project
        /// </summary>
        internal static IEnumerable<Envoy> GetDataPaneGroupItemEnvoys(this Project project)
        {
            using (project.AcquireModelReadLock())
            {
                return project.GetAllEnvoys().Where(e => e.IsDataPaneGroupItem());
            }
        }

        /// <summary>
        /// Get root item envoys (i.e., channel.ext or data folder files) in the TDM Streaming project
        /// </summary>
        internal static IEnumerable<Envoy> GetDataPaneRootItemEnvoys(this Project project)
        {
            using (project.AcquireModelReadLock())
            {
                // Unlike the other getters, ToList applies the filter while the read lock is still
                // held.
                return project.GetAllEnvoys().Where(e => e.IsDataPaneRootItem()).ToList();
            }
        }

        /// <summary>
        /// Get all Data Pane envoys
        /// </summary>
        internal static IEnumerable<Envoy> GetDataPaneEnvoys(this Project project)
        {
            using (project.AcquireModelReadLock())
            {
                return project.GetAllEnvoys().Where(e => e.IsAnyDataPaneItem());
            }
        }

        /// <summary>
        /// Get envoy pointing to data.xml file
        /// </summary>
        public static Envoy GetDataIndexEnvoy(this Project project)
        {
            using(project.AcquireModelReadLock())
            {
                // Yields null when the project has no null target; SingleOrDefault throws if more
                // than one envoy passes IsDataIndexFile.
                return project.GetNullTarget()?.Envoy.Envoys.SingleOrDefault(DataPaneEnvoyExtensions.IsDataIndexFile);
            }
        }

        /// <summary>
        /// An existing index envoy is returned without opening a transaction; only a missing one
        /// triggers the assertion and creation.
        /// </summary>
        private static Envoy GetOrCreateDataIndexEnvoy(this Project project)
        {
            var dataIndexEnvoy = project.GetDataIndexEnvoy();
            if(dataIndexEnvoy is null)
            {
                project.AssertCanTransact();
                using(var transaction = project.TransactionManager.BeginTransaction("Create reference to data index file", TransactionPurpose.BindingToFile))
                {
                    dataIndexEnvoy = CreateDataIndexEnvoy(project);
                    transaction.CommitAndDiscardUnsafely();
                }
            }
            return dataIndexEnvoy;
        }

        private static Envoy CreateDataIndexEnvoy(Project project)
        {
            // The path is the root directory, then the data folder, then data.xml; a null root
            // directory gives a path relative to the empty string.
            var dataIndexFilePath = LongPath.Combine(project.RootDirectoryPath ?? string.Empty, TdmsFileManagement.DataFolderName, "data.xml");
            var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(DataIndexDefinition.ModelDefinitionTypeKeyword, dataIndexFilePath, project.StorageManager);
            envoyCreateInfo.NameUniqueness = NameUniqueness.GloballyUnique;
            // GetOrCreateNullTarget is used here, while lookup uses GetNullTarget, so creation
            // also supplies the null target if the project lacks one.
            return project.GetOrCreateNullTarget().Envoy.AddNewSourceFileReference(envoyCreateInfo).Envoy;
        }

        internal static Task<Envoy> GetOrCreateDataScopeAsync(this Project project)
        {
            // Passes true, so a file that fails to load is rebuilt rather than left in error.
            return GetOrCreateDataIndexEnvoy(project).LoadDataIndexFileAsync(true);
        }

        private static async Task<Envoy> LoadDataIndexFileAsync(this Envoy dataIndexEnvoy, bool recreateOnError)
        {
            // An envoy whose file is already loaded goes straight to reading its definition.
            if(!dataIndexEnvoy.IsReferencedFileLoaded())
            {
                try
                {
                    await dataIndexEnvoy.LoadAsync().ConfigureAwait(true); //continue on original context
                }
                catch(EnvoyLoadException)
                {
                    // The error is reported whether or not recreation follows.
                    dataIndexEnvoy.Host.GetSharedExportedValue<DataPaneObserver>().OnDataLoadError(dataIndexEnvoy);
                    if(recreateOnError)
                    {
                        await dataIndexEnvoy.Host.GetSharedExportedValue<IScheduledActivityManager>()
                              .RunUIActivityIfNecessaryAsync("recreate data index file",
                                                             () =>
                                                             {
                                                                 var project = dataIndexEnvoy.Project;
                                                                 project.AssertCanTransact();
                                                                 using(var transaction = project.TransactionManager.BeginTransaction("recreate data index file", TransactionPurpose.BindingToFile))
                                                                 {
                                                                     var contentId = dataIndexEnvoy.Identifier; //preserve Identifier
                                                                     dataIndexEnvoy.RemoveFromProject(); //need to remove existing Envoy (having errors)
                                                                     // Assigning the captured variable makes the final
                                                                     // return read the rebuilt envoy instead of the
                                                                     // failed one.
                                                                     dataIndexEnvoy = CreateDataIndexEnvoy(project);
                                                                     dataIndexEnvoy.Identifier = contentId; //need at least the callout within the current Transaction scope
                                                                     transaction.CommitAndDiscardUnsafely();
                                                                 }
                                                             }).ConfigureAwait(true); //continue on original context
                    }
                }
            }
            // Null when the envoy has no data index definition, for example after a failed load
            // with recreateOnError false.
            return dataIndexEnvoy.GetDataIndexDefinition()?.DataScope;
        }

        internal static IList<string> GetInProgressGroupNames(this Project project)
        {
            // Reads only what is already available and never loads or creates; null when either
            // the index envoy or its definition is missing.
            return project.GetDataIndexEnvoy()?.GetDataIndexDefinition()?.InProgressCaptureNames;
        }

        internal static Envoy GetDataScope(this Project project)
        {
            // The synchronous counterpart of GetDataScopeAsync; it takes no lock and does no
            // loading.
            return project.GetDataIndexEnvoy()?.GetDataIndexDefinition()?.DataScope;
        }

        internal static Task<Envoy> GetDataScopeAsync(this Project project)
        {
            var dataIndexEnvoy = project.GetDataIndexEnvoy();
            // Passes false, so this path never creates or rebuilds the index envoy; it resolves to
            // null when no index envoy exists.
            return dataIndexEnvoy is null ? Task.FromResult<Envoy>(null) : dataIndexEnvoy.LoadDataIndexFileAsync(false);
        }

        private static IEnumerable<Envoy> GetAllEnvoys(this Project project)
        {
            var dataScopeEnvoy = project.GetDataScope();
            if(dataScopeEnvoy != null)
            {
                using(var locker = new SourceModelHierarchyLockingManager())
                {
                    // ToList finishes the breadth-first walk before the locking manager is
                    // disposed; OfType drops descendants that are not envoys.
                    return dataScopeEnvoy.GetDescendantsBreadthFirst(locker).OfType<Envoy>().ToList();
                }
            }
            return Enumerable.Empty<Envoy>(); //it is possible to not have a dataScopeEnvoy
        }

        private static void AssertCanTransact(this Project project)
        {
            // Passes only when ShouldBeginTransaction reports AllowedAndDestinationDirty.
            Log.Assert(4266851008, project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.AllowedAndDestinationDirty,
                       "could not create scope or data file in a way that prevents undo/redo");
        }
    }
}
