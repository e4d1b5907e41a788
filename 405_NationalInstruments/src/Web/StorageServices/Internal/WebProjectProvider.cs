/*
 * Implements a project provider on top of an IProjectService. Each operation calls one service
 * method with this provider's project id and wraps the service result and error in completed-event
 * args that carry the caller's user state. The public operations capture the caller's context with
 * AsyncOperation and post through the base On...Completed methods. The Core and listing overrides
 * instead post the raw completion action to a context the caller passes in. Saving an item goes
 * through a nested saveable that collects writes in memory and uploads them in a single put when
 * SaveAsync is called.
 */
using System;
using System.IO;
using System.Threading;
using System.ComponentModel;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.StorageServices;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class WebProjectProvider : ProjectProviderBase
    {
        private IProjectService _projectService;

        /// <summary>
        /// The project service is stored as given and backs every operation; the project id goes to
        /// the base constructor.
        /// </summary>
        public WebProjectProvider(string projectId, IProjectService projectService) : base(projectId)
        {
            _projectService = projectService;
        }

        public override void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback)
        {
            // Created with null user state only to capture the caller's context. The user state
            // travels in the completed args, which are posted back and routed through
            // OnReadMetadataCompleted.
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);

            _projectService.ReadProjectAsync(this.ProjectID, svcCompletedArgs =>
                {
                    // The service's XML result is converted to ProjectMetadata before the args are
                    // built, and the service error is copied next to it.
                    ProjectMetadata md = ProjectMetadata.FromProjectMetadataXml(svcCompletedArgs.Result);
                    ReadMetadataCompletedEventArgs args = new ReadMetadataCompletedEventArgs(md, svcCompletedArgs.Error, false, userState);
                    asyncOp.PostOperationCompleted(obj => OnReadMetadataCompleted(args, callback), null);
                });
        }

        public override void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, object userState, Action<SaveMetadataCompletedEventArgs> callback)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);
            // The metadata is converted to its XML form before the request, so a conversion
            // exception reaches the caller synchronously.
            ProjectMetadataXml xmlProject = ProjectMetadataXml.FromProjectMetadata(metadata);

            _projectService.UpdateProjectAsync(this.ProjectID, xmlProject, options, svcCompletedArgs =>
            {
                SaveMetadataCompletedEventArgs args = new SaveMetadataCompletedEventArgs(svcCompletedArgs.Error, false, userState);
                asyncOp.PostOperationCompleted(obj => OnSaveMetadataCompleted(args, callback), null);
            });
        }

        public override void DeleteAsync(object userState, Action<DeleteCompletedEventArgs> callback)
        {
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);

            // Deletes the whole project identified by ProjectID; only the service error is
            // reported back.
            _projectService.DeleteProjectAsync(this.ProjectID, svcCompletedArgs =>
            {
                DeleteCompletedEventArgs args = new DeleteCompletedEventArgs(svcCompletedArgs.Error, false, userState);
                asyncOp.PostOperationCompleted(obj => OnDeleteCompleted(args, callback), null);
            });
        }

        public override void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            // Unlike the public operations, completion goes to the context the caller supplies.
            // With FreeSynchronizationContext, the action runs inline on the service's completion
            // thread.
            _projectService.GetProjectItemsAsync(ProjectID, svcCompletedArgs =>
                                                                {
                                                                    var xmlMd = svcCompletedArgs.Result;
                                                                    ProjectItemMetadata[] mds = null;
                                                                    // A null service result leaves the array null rather
                                                                    // than empty, so the args then carry no item list.
                                                                    if (xmlMd != null)
                                                                    {
                                                                        // Each XML entry is converted in order, giving one
                                                                        // metadata object per entry.
                                                                        mds = new ProjectItemMetadata[xmlMd.Length];
                                                                        for (int i = 0; i < mds.Length; ++i)
                                                                        {
                                                                            mds[i] = ProjectItemMetadata.FromProjectItemMetadataXml(xmlMd[i]);
                                                                        }
                                                                    }

                                                                    GetItemsCompletedEventArgs args = new GetItemsCompletedEventArgs(mds, svcCompletedArgs.Error, false, userState);
                                                                    context.Post(obj => completedAction(args), null);
                                                                });
        }

        public override void ReadItemAsyncCore(String id, object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context)
        {
            _projectService.ReadProjectItemAsync(ProjectID, id, svcCompletedArgs =>
                                                                    {
                                                                        // The service result is passed to the args unchanged
                                                                        // as the item content.
                                                                        ReadItemCompletedEventArgs args = new ReadItemCompletedEventArgs(svcCompletedArgs.Result, svcCompletedArgs.Error, false, userState);
                                                                        context.Post(obj => completedAction(args), null);
                                                                    });
        }

        public override IProjectItemSaveable BeginSaveItemCore(string id, object userState)
        {
            // Nothing is sent yet; the returned saveable keeps writes in memory until SaveAsync
            // uploads them.
            return new WebStorageProjectItemSaveable(this.ProjectID, id, _projectService, userState);
        }

        public override void DeleteItemAsyncCore(String id, object userState, Action<DeleteItemCompletedEventArgs> callback)
        {
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);

            _projectService.DeleteProjectItemAsync(ProjectID, id, svcCompletedArgs =>
            {
                DeleteItemCompletedEventArgs args = new DeleteItemCompletedEventArgs(svcCompletedArgs.Error, false, userState);
                asyncOp.PostOperationCompleted(obj => OnDeleteItemCompleted(args, callback), null);
            });
        }

        public override void RenameItemAsyncCore(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback)
        {
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);

            // The rename is passed to the service by source and destination id within this
            // project, and only its error is reported.
            _projectService.RenameProjectItemAsync(ProjectID, srcId, destId, svcCompletedArgs =>
            {
                RenameItemCompletedEventArgs args = new RenameItemCompletedEventArgs(svcCompletedArgs.Error, false, userState);
                asyncOp.PostOperationCompleted(obj => OnRenameItemCompleted(args, callback), null);
            });
        }

        /// <summary>
        /// internal class of saveable Stream for storage services Web implementation
        /// </summary>
        private class WebStorageProjectItemSaveable : IProjectItemSaveable, IDisposable
        {
            /// <summary>
            /// In-memory buffer that receives everything written through Stream; SaveAsync uploads
            /// its full contents.
            /// </summary>
            private MemoryStream _stream;
            private String _projectId;
            private String _itemId;
            private object _userState;
            private IProjectService _projectService;

            public WebStorageProjectItemSaveable(String projectId, String itemId, IProjectService projectService, object userState)
            {
                _projectService = projectService;
                _projectId = projectId;
                _itemId = itemId;
                _stream = new MemoryStream();
                _userState = userState;
            }

            public String ItemId
            {
                get { return _itemId; }
            }

            public System.IO.Stream Stream
            {
                get { return _stream; }
            }

            public void SaveAsync()
            {
                SaveAsync(null);
            }

            public void SaveAsync(Action<SaveItemCompletedEventArgs> callback)
            {
                AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(null);

                // ToArray copies the whole buffer regardless of the stream's position, so all
                // bytes written so far are sent in one request. Writes made after this call are
                // not part of it.
                _projectService.PutProjectItemAsync(_projectId, _itemId, _stream.ToArray(), svcCompletedArgs =>
                {
                    SaveItemCompletedEventArgs itemArgs = new SaveItemCompletedEventArgs(svcCompletedArgs.Error, false, _userState);
                    // Posted to the context that was current when SaveAsync was called; there the
                    // callback runs before the SaveCompleted subscribers.
                    asyncOp.PostOperationCompleted(obj => OnSaveCompleted(itemArgs, callback), null);
                });
            }

            private void OnSaveCompleted(SaveItemCompletedEventArgs args, Action<SaveItemCompletedEventArgs> callback)
            {
                if (callback != null)
                {
                    callback(args);
                }

                if (SaveCompleted != null)
                {
                    SaveCompleted(this, args);
                }
            }

            public event EventHandler<SaveItemCompletedEventArgs> SaveCompleted;

            #region IDisposable

            /// <summary>
            /// Releases the in-memory buffer, including any bytes that were written but never
            /// saved.
            /// </summary>
            public void Dispose()
            {
                if (_stream != null)
                {
                    _stream.Dispose();
                }

                GC.SuppressFinalize(this);
            }

            #endregion // IDisposable
        }
    }
}
