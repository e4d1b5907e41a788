/*
 * Serves projects from the web store by forwarding requests to the IProjectService taken from the
 * WebClientArgs it is built with. Each request captures an AsyncOperation for the caller's
 * synchronization context before calling the service. When the service completes, the lambda
 * converts the XML result into public types and wraps it, with the service error, in event args.
 * It then posts the completion back to that context. Providers for read-write and read-only use
 * are both WebProjectProvider instances sharing the same service.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal class WebProjectServicesClient : ProjectServicesClient
    {
        private IProjectService _projectService;
       
        /// <summary>
        /// ClientArgs must be a WebClientArgs here; the service is read once and kept for all later
        /// requests.
        /// </summary>
        public WebProjectServicesClient(ClientArgs clientArgs) : base(clientArgs)
        {
            _projectService = WebClientArgs.ProjectService;
        }

        protected WebClientArgs WebClientArgs
        {
            get
            {
                return ClientArgs as WebClientArgs;
            }
        }

        #region Abstract methods
        public override void GetProjectsForCurrentUserAsync(object userState, Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
        {
            // Created before the service call so the completion is posted to the
            // SynchronizationContext current on the calling thread, or to a default context when
            // none is set.
            var op = AsyncOperationManager.CreateOperation(null);
            _projectService.GetProjectsForCurrentUserAsync(
                (svcCompletedArgs) =>
                {
                    // There are three outcomes: a null Result leaves projects null; a Result with
                    // null Data gives an empty array; otherwise each XML entry is converted in
                    // order, so three entries yield a three-element array.
                    ProjectMetadata[] projects = null;

                    if (svcCompletedArgs.Result != null)
                    {
                        ProjectMetadataXml[] localProjectsMetaDataXml = svcCompletedArgs.Result.Data;
                        if (localProjectsMetaDataXml != null)
                        {
                            projects = new ProjectMetadata[localProjectsMetaDataXml.Length];
                            for (int i = 0; i < projects.Length; i++)
                                projects[i] = ProjectMetadata.FromProjectMetadataXml(localProjectsMetaDataXml[i]);
                        }
                        else
                        {
                            projects = new ProjectMetadata[] { };
                        }
                    }

                    // Canceled is always passed as false; when the service reported an error,
                    // GetProjects on these args throws it, wrapped, instead of returning the
                    // array.
                    var args = new GetProjectsForCurrentUserCompletedEventArgs(projects, svcCompletedArgs.Error,
                                                                               false, userState);
                    // PostOperationCompleted runs the completion on the captured context and ends
                    // the operation, so it is posted only once per request.
                    op.PostOperationCompleted(new SendOrPostCallback((obj) =>
                                                       {
                                                           OnGetProjectsForCurrentUserCompleted(args, callback);
                                                       }), null);
                }
                );

        }

        public override void CreateProjectAsync(ProjectMetadata metadata, object userState, Action<CreateProjectCompletedEventArgs> callback)
        {
            var op = AsyncOperationManager.CreateOperation(null);

            // DateTime.MinValue dates in the metadata become null in the XML sent to the service.
            var metadataXml = ProjectMetadataXml.FromProjectMetadata(metadata);

            _projectService.CreateProjectAsync(metadataXml,
                                             (svcCompletedArgs) =>
                                             {
                                                 string projectId=null;

                                                 if (svcCompletedArgs.Result != null)
                                                 {
                                                     // The new project's id is taken from the first
                                                     // resource in the returned status.
                                                     projectId = svcCompletedArgs.Result.Resources[0].Id;
                                                 }
                                             
                                                 var args = new CreateProjectCompletedEventArgs(projectId, svcCompletedArgs.Error, false, userState);

                                                 op.PostOperationCompleted(new SendOrPostCallback(
                                                                             (obj) =>
                                                                             {
                                                                                 OnCreateProjectCompleted(args, callback);
                                                                             }), null);
                                             });
        }
             

        public override IProjectProvider CreateProjectProvider(string projectId)
        {
            // Each call builds a new provider bound to the given id and the shared service.
            return new WebProjectProvider(projectId, _projectService);
        }
        #endregion

        #region IReadOnlyProjectProvider Methods
        public override IReadOnlyProjectProvider CreateReadOnlyProjectProvider(string projectId)
        {
            // The read-only provider is the same read-write WebProjectProvider, seen through the
            // narrower interface.
            return CreateProjectProvider(projectId);
        }
        #endregion
    }
}
