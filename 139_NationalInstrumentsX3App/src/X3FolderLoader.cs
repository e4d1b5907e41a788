using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Threading;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// X3 Folder Loader Definition
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ModelDefinitionType(X3FolderModelDefinitionTypeString)]
    [Export(typeof(LoaderDefinition)), Export(typeof(Definition)), Export(typeof(X3FolderLoaderDefinition))]
    public class X3FolderLoaderDefinition : FolderLoaderDefinition
    {
        /// <summary>
        /// Folder Loader Definition
        /// </summary>
        public const string X3FolderModelDefinitionTypeString = "NationalInstruments.X3.App.X3FolderLoaderDefinition";
    }

    /// <summary>
    /// Initialization for the vi.lib folder loader definition service.
    /// </summary>
    [ExportProjectServiceFactory("NationalInstruments.SourceModel.Envoys.ILoaderDefinitionService")]
    [BindsToModelDefinitionType(X3FolderLoaderDefinition.X3FolderModelDefinitionTypeString)]
    public class X3FolderLoaderDefinitionServiceInitialization : ProjectServiceInitialization<X3FolderLoaderDefinitionService>
    {
    }

    /// <summary>
    /// X3 Folder Loader Definition Service
    /// </summary>
    public class X3FolderLoaderDefinitionService : FolderLoaderDefinitionService
    {
        #region Properties
        /// <summary>
        /// VILib Service
        /// </summary>
        [Import]
        public IVILibService VILibService { get; set; }
        #endregion

        /// <summary>
        /// Get Read Stream File.
        /// </summary>
        /// <param name="tryPath">Path</param>
        /// <param name="dispatcher">Thread Dispatcher. If null, result will be returned on the calling thread. </param>
        /// <param name="callback">Callback when read stream is successful.</param>
        public override void OpenReadStream(
            string tryPath, 
            Dispatcher dispatcher, 
            OpenStreamComplete callback)
        {
            // A backing storage manager exists only for zip-stored projects (see
            // GetStorageManager). All other loads read embedded application resources.
            if (GetStorageManager() != null)
            {
                base.OpenReadStream(tryPath, dispatcher, callback);
            }
            else
            {
                var project = AssociatedItem.Project;
                // Marks a load pending before the read starts. The wrapped callback below reports
                // it done, so each pending notice is paired with one done notice.
                project.NotifyNonStorageManagerLoadPending();

                var callbackWithNotify = new OpenStreamComplete((stream, exception) =>
                {
                    try
                    {
                        callback(stream, exception);
                    }
                    finally
                    {
                        // The caller's callback runs before the done notice. The notice goes to the
                        // project captured above, even if the callback throws.
                        project.NotifyNonStorageManagerLoadDone();
                    }
                });

                // With a dispatcher the read is queued in the background; without one it runs and
                // calls back on the current thread.
                if (dispatcher != null)
                {
                    NationalInstruments.Core.PlatformSupport.BeginInvokeBackground(dispatcher, () => InternalOpenReadStream(tryPath, callbackWithNotify));
                }
                else
                {
                    InternalOpenReadStream(tryPath, callbackWithNotify);
                }
            }
        }

        /// <summary>
        /// Select the appropriate path for a file in multiple targets.
        /// May return null if paths not found. 
        /// </summary>
        protected override string GetPathForTarget(QualifiedName target)
        {
            if (this.AssociatedItem != null)
            {
                // The item's name is the link name, for example "vi.lib_PBR". Null is returned
                // when no item is associated.
                string viLibName = this.AssociatedItem.Name.ToString();
                string path = VILibService.GetPath(viLibName, target);
                return path;
            }
            return null;
        }
        #region Helper Methods
        /// <summary>
        /// Internal resource stream open method.
        /// </summary>
        /// <param name="tryPath">Path</param>
        /// <param name="callback">Callback when read stream is successful.</param>
        private void InternalOpenReadStream(string tryPath, OpenStreamComplete callback)
        {
            if (this.AssociatedItem != null && this.AssociatedItem.Project != null)
            {
                X3Log.DebugLog.Assert(this.AssociatedItem.Project.LoadsPending, "Warning: Loads should always be pending here");
                // Resource URIs use forward slashes, for example "a\b.vi" becomes "a/b.vi".
                string path = tryPath.Replace('\\', '/');
                StreamResourceInfo streamResourceInfo = NationalInstruments.ResourceHelpers.GetResourceStream(new Uri(path, UriKind.Relative));
                if (streamResourceInfo != null)
                {
                    callback(streamResourceInfo.Stream, null);
                    return;
                }
            }

            // Reached when no resource was found or the item has no project. The callback gets
            // either a stream or this exception, never both.
            callback(null, new FileNotFoundException("File not found:" + tryPath));
        }

        /// <summary>
        /// Gets the local storage manager for absolute path loading.
        /// </summary>
        /// <returns></returns>
        protected override IStorageManager GetStorageManager()
        {
            // Only a ZipStorageManager yields a manager, namely its backing one. Anything else
            // returns null and forces the resource path.
            if (this.AssociatedItem != null && this.AssociatedItem.Project != null && this.AssociatedItem.Project.StorageManager is ZipStorageManager)
            {
                ZipStorageManager zipStorageManager = (ZipStorageManager)this.AssociatedItem.Project.StorageManager;
                return zipStorageManager.BackingStorageManager;
            }
            return null;
        }

        #endregion
    }
}
