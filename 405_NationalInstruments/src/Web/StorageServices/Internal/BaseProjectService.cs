using System;
using System.IO;
using System.Linq;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Base implementation of Project Service for clients that use the PelnoNix Services API.
    /// Look at public implementations for references to method paths and usage.
    /// </summary>
    internal abstract class BaseProjectService : IProjectService
    {
        /// <summary>
        /// Active user credential is set or retrieved here
        /// </summary>
        public Credentials ActiveCredentials { get; set; }
		
        /// <summary>
        /// Get projects for the currently logged in user.
        /// "/projects" http GET to /projects returns Projects.xml for the current user.
        /// </summary>
        /// <param name="query">query containing the parameters for retrieving the projects</param>
        /// <param name="completed">callback when GetProjectsForCurrentUser completes returning Projects.xml</param>
        public void GetProjectsForCurrentUserAsync(ProjectQuery query, ServiceCompletedAction<ProjectsXml> completed)
        {
            // Each public method only builds a call object from the matching abstract factory and
            // starts it; the subclass decides the concrete request, so this class holds no
            // per-call state.
            GetProjectsForCurrentUserCall(query).CallService(completed);
        }

        /// <summary>
        /// Creates a new project.
        /// "/project" http POST to /project with the ProjectMetadata.xml in the request body. Returns Status.xml indicating success or failure.
        /// </summary>
        /// <param name="metadata">ProjectMetadata.xml that will be included in the http POST</param>
        /// <param name="options">options for the create project command</param>
        /// <param name="completed">callback when CreateProject completes</param>
        public void CreateProjectAsync(ProjectMetadataXml metadata, UpdateProjectOptions options, ServiceCompletedAction<StatusXml> completed)
        {
            CreateProjectCall(metadata, options).CallService(completed);
        }

        /// <summary>
        /// Reads a project's metadata.
        /// "/projects/{projectId}" http GET to /projects/{projectId} returns ProjectMetadata.xml.
        /// </summary>
        /// <param name="projectId">Id of the project to read metadata from</param>
        /// <param name="completed">callback when ReadProject completes returning ProjectMetadata.xml</param>
        public void ReadProjectAsync(string projectId, ServiceCompletedAction<ProjectMetadataXml> completed)
        {
            ReadProjectCall(projectId).CallService(completed);
        }

        /// <summary>
        /// Updates the project's metadata in cloud storage
        /// "/projects/{projectId}" http POST to /projects/{projectId} returns Status.xml indicating success or failure.
        /// </summary>
        /// <param name="projectId">Id of the project that will be updated</param>
        /// <param name="metadata">metadata to update project with</param>
        /// <param name="options">options for the update project command</param>
        /// <param name="completed">callback when UpdateProject completes</param>
        public void UpdateProjectAsync(string projectId, ProjectMetadataXml metadata, UpdateProjectOptions options, ServiceCompletedAction<bool> completed)
        {
            UpdateProjectCall(projectId, metadata, options).CallService(completed);
        }

        /// <summary>
        /// Deletes a project
        /// "/projects/{projectId}" http DELETE to /projects/{projectId} returns Status.xml indicating success or failure.
        /// </summary>
        /// <param name="projectId">Id of the project that will be deleted</param>
        /// <param name="completed">callback when DeleteProject completes</param>
        public void DeleteProjectAsync(string projectId, ServiceCompletedAction<bool> completed)
        {
            DeleteProjectCall(projectId).CallService(completed);
        }

        /// <summary>
        /// Gets a list of ProjectItems within the project
        /// "/projects/{projectId}/items" http GET to /projects/{projectId}/items returns lit of ProjectItemMetadata[] or null if no items exist
        /// </summary>
        /// <param name="projectId">Id of the project.</param>
        /// <param name="completed">callback when GetProjectItems completes.</param>
        public void GetProjectItemsAsync(string projectId, ServiceCompletedAction<ProjectItemMetadataXml[]> completed)
        {
            GetProjectItemsCall(projectId).CallService(completed);
        }

        /// <summary>
        /// Puts an item to cloud storage. If an item with itemId already exists in the project, it is overwritten.
        /// "/projects/{projectId}/items/{itemId}" http PUT to /projects/{projectId}/items/{itemId} with byte[] of item as request body. Returns Status.xml indicating success or failure
        /// </summary>
        /// <param name="projectId">Id of the project where the item will be put into cloud storage</param>
        /// <param name="itemId">itemId of the item in the project where the item being put into cloud storage</param>
        /// <param name="itemData">byte[] of the data being put into the cloud</param>
        /// <param name="completed">callback when PutProjectItem completes</param>
        public void PutProjectItemAsync(string projectId, string itemId, byte[] itemData, ServiceCompletedAction<bool> completed)
        {
            PutProjectItemCall(projectId, itemId, itemData).CallService(completed);
        }
        
        /// <summary>
        /// Renames a project item to another name.
        /// "/projects/{projectId}/items/{srcItemId}" http post to "/projects/{projectId}/items/{srcItemId}" "itemId={destItemId}" retuns Status.xml indicating success or failure.
        /// </summary>
        /// <param name="projectId">Id of the project where the item will be retrieved.</param>
        /// <param name="srcItemId">name of item that needs to be renamed.</param>
        /// <param name="destItemId">name needing to be renamed.</param>
        /// <param name="completed">callback when RenameProjectItem completes.</param>
        public void RenameProjectItemAsync(string projectId, string srcItemId, string destItemId, ServiceCompletedAction<bool> completed)
        {
            RenameProjectItemCall(projectId, srcItemId, destItemId).CallService(completed);
        }

        /// <summary>
        /// Retrieves an item being read into a stream.
        /// "/projects/{projectId}/items/{itemId}" http GET to /projects/{projectId}/items/{itemId} returns stream of item from the project
        /// </summary>
        /// <param name="projectId">Id of the project where the item will be retrieved</param>
        /// <param name="itemId">itemId of the item that will be retrieved</param>
        /// <param name="completed">callback when ReadProjectItem completes.</param>
        public void ReadProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<Stream> completed)
        {
            ReadProjectItemCall(projectId, itemId).CallService(completed);
        }
        
        /// <summary>
        /// Deletes an item from the project.
        /// "/projects/{projectId}/items/{itemId}" http DELETE to /projects/{projectId}/items/{itemId} returns Status.xml indicating success or failure
        /// </summary>
        /// <param name="projectId">Id of the project the item belongs to</param>
        /// <param name="itemId">itemId of the item that will be deleted</param>
        /// <param name="completed">callback when DeleteProjectItem completes</param>
        public void DeleteProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<bool> completed)
        {
            DeleteProjectItemCall(projectId, itemId).CallService(completed);
        }

        /// <summary>
        /// Factories implemented by subclasses; each must return a new call bound to the given
        /// arguments, since the public methods start it immediately and never keep it.
        /// </summary>
        protected abstract BaseGetProjectsForCurrentUserCall GetProjectsForCurrentUserCall(ProjectQuery query);
        protected abstract BaseCreateProjectCall CreateProjectCall(ProjectMetadataXml metadata, UpdateProjectOptions options);
        protected abstract BaseReadProjectCall ReadProjectCall(string projectId);
        protected abstract BaseUpdateProjectCall UpdateProjectCall(string projectId, ProjectMetadataXml metadata, UpdateProjectOptions options);
        protected abstract BaseDeleteProjectCall DeleteProjectCall(string projectId);
        protected abstract BaseGetProjectItemsCall GetProjectItemsCall(string projectId);
        protected abstract BasePutProjectItemCall PutProjectItemCall(string projectId, string itemId, byte[] itemData);
        protected abstract BaseRenameProjectItemCall RenameProjectItemCall(string projectId, string srcItemId, string destItemId);
        protected abstract BaseReadProjectItemCall ReadProjectItemCall(string projectId, string itemId);
        protected abstract BaseDeleteProjectItemCall DeleteProjectItemCall(string projectId, string itemId);

        /// <summary>
        /// The base service call all calls inherit from
        /// </summary>
        /// <typeparam name="T"></typeparam>
        protected abstract class ProjectServiceCall<T> : LormeRex<T>
        {
            /// <summary>
            /// Every call runs the endpoint lookup for "projects" and then authentication before
            /// the request is made, and on failure retries through the auth service, so a stale
            /// token can be refreshed without the caller seeing an error.
            /// </summary>
            protected ProjectServiceCall(ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
            : base(serviceState, credentials)
            {
                // Added before the auth handler so the endpoint is resolved first; keep this order
                // if more handlers are inserted.
                PreValidateHandlers.Add(new EndpointPreValidate("projects", endpointService, serviceState));
                PreValidateHandlers.Add(new AuthPreValidate(authService, serviceState));

                // Only an auth retry is registered; other failures go straight to the completion
                // callback.
                ServiceRetryHandlers.Add(new AuthServiceRetry<T>(authService, serviceState));
            }
        }

        protected abstract class BaseGetProjectsForCurrentUserCall : ProjectServiceCall<ProjectsXml>
        {
            protected ProjectQuery Query { get; set; }

            protected BaseGetProjectsForCurrentUserCall(ProjectQuery query, ServiceState serviceState,
                Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                Query = query;
            }

            protected override void DoService(ServiceCompletedAction<ProjectsXml> onComplete)
            {
                // A transport error takes precedence over a parse error, because the
                // null-coalescing passes the parse error only when the request itself succeeded.
                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream stream, Exception error)
                        {
                            ServiceException deserializeException;
                            ProjectsXml projectsXml = FenraRo.DeserializeXmlFromStream<ProjectsXml>(
                                stream, out deserializeException);
                            onComplete(new ServiceCompletedArgs<ProjectsXml>(projectsXml, error ?? deserializeException));
                        });
            }
        }

        protected abstract class BaseCreateProjectCall : ProjectServiceCall<StatusXml>
        {
            protected ProjectMetadataXml Metadata { get; set; }
            protected UpdateProjectOptions Options { get; set; }

            protected BaseCreateProjectCall(ProjectMetadataXml metadata, UpdateProjectOptions options, ServiceState serviceState,
                Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                Metadata = metadata;
                Options = options;
            }

            protected override void DoService(ServiceCompletedAction<StatusXml> onComplete)
            {
                var svcCall = CreateRequest();
                
                svcCall.GetRequestStreamAsync(
                    delegate(Stream reqStream, Exception reqError)
                    {
                        ServiceException serializeException;
                        // Serialization runs even when reqError is set, so the helper must cope
                        // with a null request stream; its error is reported only when there is no
                        // request error.
                        FenraRo.SerializeXmlToStream(reqStream, Metadata, out serializeException);

                        // The response is requested only after the body is written; on any write
                        // failure the callback gets a null status instead, so onComplete fires
                        // exactly once on either path.
                        if (reqError == null && serializeException == null)
                        {
                            svcCall.GetResponseStreamAsync(
                                delegate(Stream respStream, Exception respError)
                                {
                                    ServiceException deserializeException;
                                    StatusXml statusXml = FenraRo.DeserializeXmlFromStream<StatusXml>(
                                        respStream, out deserializeException);
                                    onComplete(new ServiceCompletedArgs<StatusXml>(statusXml, respError ?? deserializeException));
                                });
                        }
                        else
                        {
                            onComplete(new ServiceCompletedArgs<StatusXml>(null, reqError ?? serializeException));
                        }
                    });
            }
        }

        protected abstract class BaseReadProjectCall : ProjectServiceCall<ProjectMetadataXml>
        {
            protected string ProjectId { get; set; }

            protected BaseReadProjectCall(string projectId, ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
            }

            /// <summary>
            /// Metadata is taken from the response body; the result is null whenever
            /// deserialization fails.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<ProjectMetadataXml> onComplete)
            {

                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream stream, Exception error)
                        {
                            ServiceException deserializeException;
                            ProjectMetadataXml projectMetadataXml = FenraRo.DeserializeXmlFromStream<ProjectMetadataXml>(
                                stream, out deserializeException);
                            onComplete(new ServiceCompletedArgs<ProjectMetadataXml>(projectMetadataXml, error ?? deserializeException));
                        });
            }
        }

        protected abstract class BaseUpdateProjectCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected ProjectMetadataXml Metadata { get; set; }
            protected UpdateProjectOptions Options { get; set; }

            protected BaseUpdateProjectCall(string projectId, ProjectMetadataXml metadata, UpdateProjectOptions options,
                ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
                Metadata = metadata;
                Options = options;
            }

            /// <summary>
            /// Same two-step flow as create, but the caller receives only success or failure: the
            /// parsed Status.xml is discarded and any parse failure counts as failure.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                var svcCall = CreateRequest();
                
                svcCall.GetRequestStreamAsync(
                    delegate(Stream reqStream, Exception reqError)
                    {
                        ServiceException serializeException;
                        FenraRo.SerializeXmlToStream(reqStream, Metadata, out serializeException);

                        if (reqError == null && serializeException == null)
                        {
                            svcCall.GetResponseStreamAsync(
                                delegate(Stream respStream, Exception respError)
                                {
                                    ServiceException deserializeException;
                                    // The result is ignored; the parse only checks that the body
                                    // is a valid Status.xml.
                                    FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out deserializeException);
                                    onComplete(new ServiceCompletedArgs<bool>((respError == null && deserializeException == null), respError ?? deserializeException));
                                });
                        }
                        else
                        {
                            onComplete(new ServiceCompletedArgs<bool>(false, reqError ?? serializeException));
                        }
                    });
            }
        }

        protected abstract class BaseDeleteProjectCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }

            protected BaseDeleteProjectCall(string projectId, ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream stream, Exception error)
                        {
                            ServiceException deserializeException;
                            FenraRo.DeserializeXmlFromStream<StatusXml>(stream, out deserializeException);
                            // True only when both the transport and the Status.xml parse
                            // succeeded; the error passed is the transport one first.
                            onComplete(new ServiceCompletedArgs<bool>((error == null && deserializeException == null), error ?? deserializeException));
                        });
            }
        }

        protected abstract class BaseGetProjectItemsCall : ProjectServiceCall<ProjectItemMetadataXml[]>
        {
            protected string ProjectId { get; set; }

            protected BaseGetProjectItemsCall(string projectId, ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
            }

            /// <summary>
            /// Callers get an empty array, not null, when the project has no items, and null only
            /// when the response could not be parsed.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<ProjectItemMetadataXml[]> onComplete)
            {
                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream stream, Exception error)
                        {
                            ServiceException deserializeException;
                            ProjectItemMetadataXml[] projectItemMetadataList = null;
                            var projectItemList = FenraRo.DeserializeXmlFromStream<ProjectItemsXml>(stream, out deserializeException);
                            if (projectItemList != null)
                            {
                                if (projectItemList.Items == null)
                                {
                                    // The service may omit the items element for an empty project;
                                    // an empty array keeps the loop below and callers free of null
                                    // checks.
                                    projectItemList.Items = new ProjectItemMetadataXml[0];
                                }

                                foreach (var itemMetadata in projectItemList.Items)
                                {
                                    // Ids are returned with a single leading slash removed, for
                                    // example "/data/a.txt" becomes "data/a.txt", so they can be
                                    // passed back as itemId in the item paths; only one slash is
                                    // removed.
                                    if (itemMetadata.Id.StartsWith("/", StringComparison.Ordinal))
                                    {
                                        itemMetadata.Id = itemMetadata.Id.Substring(1);
                                    }
                                }

                                projectItemMetadataList = projectItemList.Items;
                            }
                            onComplete(new ServiceCompletedArgs<ProjectItemMetadataXml[]>(projectItemMetadataList,
                                error ?? deserializeException));
                        });
            }
        }

        protected abstract class BasePutProjectItemCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected string ItemId { get; set; }
            protected byte[] ItemData { get; set; }

            protected BasePutProjectItemCall(string projectId, string itemId, byte[] itemData, ServiceState serviceState,
                Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
                ItemId = itemId;
                ItemData = itemData;
            }

            /// <summary>
            /// Raw bytes are written to the body rather than serialized XML, so ItemData must be
            /// non-null.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                var svcCall = CreateRequest();
                
                svcCall.GetRequestStreamAsync(
                    delegate(Stream reqStream, Exception reqError)
                    {
                        ServiceException streamingError = null;
                        // A null request stream with no reqError leaves streamingError null, so
                        // the response is still requested.
                        if (reqStream != null)
                        {
                            if (reqStream.CanWrite)
                            {
                                // Write data to stream
                                try
                                {
                                    reqStream.Write(ItemData, 0, ItemData.Length);
                                    // After a successful write, closing the request stream is what
                                    // completes the body before the response is requested.
                                    reqStream.Close();
                                }
                                catch (System.IO.IOException e)
                                {
                                    streamingError = new ServiceException("Error writing to input stream",
                                        e, ErrorCode.InternalError);
                                    try
                                    {
                                        reqStream.Close();
                                    }
                                    catch (System.IO.IOException)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                streamingError = new ServiceException("Cannot write to input stream",
                                    ErrorCode.InternalError);
                            }
                        }

                        // A transport error from the request stream wins over the local write
                        // error.
                        reqError = reqError ?? streamingError;
                        if (reqError == null)
                        {
                            svcCall.GetResponseStreamAsync(
                                delegate(Stream respStream, Exception respError)
                                {
                                    ServiceException deserializeException;
                                    FenraRo.DeserializeXmlFromStream<StatusXml>(
                                        respStream, out deserializeException);
                                    onComplete(new ServiceCompletedArgs<bool>(
                                        (respError == null && deserializeException == null),
                                        respError ?? deserializeException));
                                });
                        }
                        else
                        {
                            onComplete(new ServiceCompletedArgs<bool>(false, reqError));
                        }
                    });
            }
        }

        protected abstract class BaseRenameProjectItemCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected string SrcItemId { get; set; }
            protected string DestItemId { get; set; }

            protected BaseRenameProjectItemCall(string projectId, string srcItemId, string destItemId,
                ServiceState serviceState, Credentials credentials, IEndpointService endpointService,
                IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
                SrcItemId = srcItemId;
                DestItemId = destItemId;
            }

            /// <summary>
            /// No request body is written here; any extra data such as the destination id must
            /// already be part of the request built by CreateRequest.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream respStream, Exception respError)
                        {
                            ServiceException deserializeException;
                            FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out deserializeException);

                            onComplete(new ServiceCompletedArgs<bool>(
                                (respError == null && deserializeException == null),
                                respError ?? deserializeException));
                        });
            }
        }

        protected abstract class BaseReadProjectItemCall : ProjectServiceCall<Stream>
        {
            protected string ProjectId { get; set; }
            protected string ItemId { get; set; }

            protected BaseReadProjectItemCall(string projectId, string itemId, ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
                ItemId = itemId;
            }

            protected override void DoService(ServiceCompletedAction<Stream> onComplete)
            {
                // The response stream is passed through unread, so the callback owns it and must
                // read and dispose it.
                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream stream, Exception error)
                        {
                            onComplete(new ServiceCompletedArgs<Stream>(stream, error));
                        });
            }
        }

        protected abstract class BaseDeleteProjectItemCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected string ItemId { get; set; }

            protected BaseDeleteProjectItemCall(string projectId, string itemId, ServiceState serviceState, Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, credentials, endpointService, authService)
            {
                ProjectId = projectId;
                ItemId = itemId;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                CreateRequest().GetResponseStreamAsync(
                    delegate(Stream stream, Exception error)
                        {
                            ServiceException deserializeException;
                            FenraRo.DeserializeXmlFromStream<StatusXml>(stream, out deserializeException);
                            onComplete(new ServiceCompletedArgs<bool>((error == null && deserializeException == null), error ?? deserializeException));
                        });
            }
        }
    }
}
