/*
 * Implements an asynchronous client for the "projects" web endpoint: it lists, creates, reads,
 * updates and deletes projects, and lists, puts, renames, reads and deletes project items. Each
 * public IProjectService method asks an abstract factory method for a new call object and starts
 * it with CallService, passing the caller's callback. Subclasses supply the concrete call types.
 * Every call type shares the ProjectServiceCall constructor, which registers endpoint and auth
 * handlers on the LormeRex<T> base. Inside DoService, calls that send a body write it to the
 * request stream first and only then read the response, which FenraRo deserializes from XML.
 * Transport errors take precedence over serialization errors when a result is reported.
 */
using System;
using System.IO;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Keeps no fields of its own, so each operation's arguments live only in the call object built
    /// for that one request.
    /// </summary>
    internal abstract class BaseProjectService : IProjectService
    {
        #region Service calls

        /// <summary>
        /// Common base for every operation's call type, so all project operations get the same
        /// pre-validation and retry handlers whatever subclass builds them.
        /// </summary>
        protected abstract class ProjectServiceCall<T> : LormeRex<T>
        {
            protected ProjectServiceCall(ServiceState serviceState, IEndpointService endpointService,
                IAuthService authService)
                : base(serviceState)
            {
                // The endpoint pre-validation is keyed by "projects" and is added to the list
                // ahead of the auth pre-validation.
                PreValidateHandlers.Add(new EndpointPreValidate("projects", endpointService, serviceState));
                PreValidateHandlers.Add(new AuthPreValidate(authService, serviceState));
                // The retry handler is generic over T, so the one registration works for every
                // result type used below: lists, metadata, status, bool and Stream.
                ServiceRetryHandlers.Add(new AuthServiceRetry<T>(authService, serviceState));
            }
        }

        protected abstract class BaseGetProjectsForCurrentUserCall : ProjectServiceCall<ProjectsXml>
        {
            protected BaseGetProjectsForCurrentUserCall(ServiceState serviceState, IEndpointService endpointService,
                IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
            }

            /// <summary>
            /// This call only reads a response and writes no request body. The deserialized value
            /// is passed on even when a transport error is also present.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<ProjectsXml> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    var w = FenraRo.DeserializeXmlFromStream<ProjectsXml>(stream, out e);
                    // When both errors are set, the caller sees the transport error rather than
                    // the deserialization error e.
                    onComplete(new ServiceCompletedArgs<ProjectsXml>(w, error != null ? error : e));
                });
            }
        }

        protected abstract class BaseCreateProjectCall : ProjectServiceCall<StatusXml>
        {
            /// <summary>
            /// Holds a reference to the caller's object, which is serialized only later inside the
            /// request-stream callback, so its contents at that moment are what get sent.
            /// </summary>
            protected ProjectMetadataXml Metadata { get; set; }

            protected BaseCreateProjectCall(ProjectMetadataXml metadata, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                Metadata = metadata;
            }

            protected override void DoService(ServiceCompletedAction<StatusXml> onComplete)
            {
                IServiceRequest req = CreateRequest();
                // The response is requested from inside the request-stream callback. This nesting
                // guarantees the body is fully written before the response is read.
                req.GetRequestStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    FenraRo.SerializeXmlToStream(stream, Metadata, out e);
                    // Moves on to the response only when the request stream came back without
                    // error and the metadata serialized cleanly. Otherwise it reports a null
                    // StatusXml, preferring the transport error over e.
                    if (error == null && e == null)
                    {
                        req.GetResponseStreamAsync((respStream, respError) =>
                        {
                            ServiceException re;
                            var s = FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out re);
                            // The StatusXml from the server is returned as the result, unlike the
                            // update and delete calls, which reduce it to a bool.
                            onComplete(new ServiceCompletedArgs<StatusXml>(s, respError != null ? respError : re));
                        });
                    }
                    else
                    {
                        onComplete(new ServiceCompletedArgs<StatusXml>(null, error != null ? error : e));
                    }
                });
            }
        }

        protected abstract class BaseReadProjectCall : ProjectServiceCall<ProjectMetadataXml>
        {
            protected string ProjectId { get; set; }

            protected BaseReadProjectCall(string projectId, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
            }

            protected override void DoService(ServiceCompletedAction<ProjectMetadataXml> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    var w = FenraRo.DeserializeXmlFromStream<ProjectMetadataXml>(stream, out e);
                    onComplete(new ServiceCompletedArgs<ProjectMetadataXml>(w, error != null ? error : e));
                });
            }
        }

        protected abstract class BaseUpdateProjectCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected ProjectMetadataXml Metadata { get; set; }

            protected BaseUpdateProjectCall(string projectId, ProjectMetadataXml metadata, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
                Metadata = metadata;
            }

            /// <summary>
            /// Uses the same two-phase write-then-read flow as project creation, but reports a bool
            /// instead of the server's StatusXml.
            /// </summary>
            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetRequestStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    FenraRo.SerializeXmlToStream(stream, Metadata, out e);
                    if (error == null && e == null)
                    {
                        req.GetResponseStreamAsync((respStream, respError) =>
                        {
                            ServiceException re;
                            // The parsed StatusXml is discarded and matters only through re.
                            // Success means there was neither a transport error nor a
                            // deserialization error.
                            FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out re);
                            onComplete(new ServiceCompletedArgs<bool>(respError == null && re == null,
                                respError != null ? respError : re));
                        });
                    }
                    else
                    {
                        // A failure while obtaining the request stream or serializing the metadata
                        // gives false, and the response is never requested.
                        onComplete(new ServiceCompletedArgs<bool>(false, error != null ? error : e));
                    }
                });
            }
        }

        protected abstract class BaseDeleteProjectCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }

            protected BaseDeleteProjectCall(string projectId, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    // The status body is parsed only to check it. For example, error == null and e
                    // == null gives true, while any error gives false along with that error.
                    FenraRo.DeserializeXmlFromStream<StatusXml>(stream, out e);
                    onComplete(new ServiceCompletedArgs<bool>(error == null && e == null, error != null ? error : e));
                });
            }
        }

        protected abstract class BaseGetProjectItemsCall : ProjectServiceCall<ProjectItemMetadataXml[]>
        {
            protected string ProjectId { get; set; }

            protected BaseGetProjectItemsCall(string projectId, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
            }

            protected override void DoService(ServiceCompletedAction<ProjectItemMetadataXml[]> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    // Starts as null, so a failed deserialization reports a null array rather than
                    // an empty one.
                    ProjectItemMetadataXml[] items = null;
                    var w = FenraRo.DeserializeXmlFromStream<ProjectItemsXml>(stream, out e);
                    if (w != null)
                    {
                        // A successfully parsed response with no Items becomes an empty array, so
                        // callers get null only when parsing failed.
                        if (w.Items == null)
                            w.Items = new ProjectItemMetadataXml[0];
                        // Ids are rewritten in place in the deserialized array, and only one
                        // leading slash is stripped using an ordinal check: "/docs/a.vi" becomes
                        // "docs/a.vi", and "//a" becomes "/a".
                        foreach (ProjectItemMetadataXml item in w.Items)
                        {
                            // Remove a prefixed slash
                            if (item.Id.StartsWith("/", StringComparison.Ordinal))
                                item.Id = item.Id.Substring(1);
                        }
                        items = w.Items;
                    }
                    // Items can be non-null while a transport error is also reported. The
                    // transport error still wins over e.
                    onComplete(new ServiceCompletedArgs<ProjectItemMetadataXml[]>(items, error != null ? error : e));
                });
            }
        }

        protected abstract class BasePutProjectItemCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected string ItemId { get; set; }
            protected byte[] ItemData { get; set; }

            protected BasePutProjectItemCall(string projectId, string itemId, byte[] itemData,
                ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
                ItemId = itemId;
                ItemData = itemData;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest req = CreateRequest();
                // Unlike create and update, the body is the raw ItemData bytes, written directly
                // to the stream instead of being serialized as XML.
                req.GetRequestStreamAsync((stream, error) =>
                {
                    // Set to null up front because when the stream is null no write is attempted,
                    // and only the transport error decides what happens next.
                    ServiceException e = null;
                    if (stream != null)
                    {
                        // A non-writable stream is reported as InternalError without trying the
                        // write.
                        if (stream.CanWrite)
                        {
                            try
                            {
                                stream.Write(ItemData, 0, ItemData.Length);
                                // The stream is closed after writing and before the response is
                                // requested in the step below.
                                stream.Close();
                            }
                            catch (IOException ex)
                            {
                                // Wraps the IOException so callers receive a ServiceException with
                                // ErrorCode.InternalError.
                                e = new ServiceException("Error writing to input stream", ex, ErrorCode.InternalError);
                                // The cleanup Close swallows its own IOException so that the
                                // original write error is the one reported.
                                try
                                {
                                    stream.Close();
                                }
                                catch (IOException)
                                {
                                }
                            }
                        }
                        else
                        {
                            e = new ServiceException("Cannot write to input stream", ErrorCode.InternalError);
                        }
                    }
                    // Reassigns the parameter so that a transport error wins and a write error
                    // comes next; null means proceed. For example, error null and e set gives
                    // error = e, and the call fails with false.
                    if ((error = error ?? e) == null)
                    {
                        req.GetResponseStreamAsync((respStream, respError) =>
                        {
                            ServiceException re;
                            FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out re);
                            // The response status is validated the same way as in the other bool
                            // calls: success requires no respError and no deserialization error
                            // re.
                            onComplete(new ServiceCompletedArgs<bool>(respError == null && re == null,
                                respError != null ? respError : re));
                        });
                    }
                    else
                    {
                        // The error here already combines the transport and write errors from the
                        // assignment above.
                        onComplete(new ServiceCompletedArgs<bool>(false, error));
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
                ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
                SrcItemId = srcItemId;
                DestItemId = destItemId;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest req = CreateRequest();
                // No request body is written; the outcome depends only on the transport and on
                // whether the response parses as StatusXml.
                req.GetResponseStreamAsync((respStream, respError) =>
                {
                    ServiceException re;
                    FenraRo.DeserializeXmlFromStream<StatusXml>(respStream, out re);
                    onComplete(new ServiceCompletedArgs<bool>(respError == null && re == null,
                        respError != null ? respError : re));
                });
            }
        }

        protected abstract class BaseReadProjectItemCall : ProjectServiceCall<Stream>
        {
            protected string ProjectId { get; set; }
            protected string ItemId { get; set; }

            protected BaseReadProjectItemCall(string projectId, string itemId, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
                ItemId = itemId;
            }

            protected override void DoService(ServiceCompletedAction<Stream> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetResponseStreamAsync((stream, error) =>
                {
                    // The response stream and error are passed through as given, with no XML
                    // parsing, so the caller receives the raw item content.
                    onComplete(new ServiceCompletedArgs<Stream>(stream, error));
                });
            }
        }

        protected abstract class BaseDeleteProjectItemCall : ProjectServiceCall<bool>
        {
            protected string ProjectId { get; set; }
            protected string ItemId { get; set; }

            protected BaseDeleteProjectItemCall(string projectId, string itemId, ServiceState serviceState,
                IEndpointService endpointService, IAuthService authService)
                : base(serviceState, endpointService, authService)
            {
                ProjectId = projectId;
                ItemId = itemId;
            }

            protected override void DoService(ServiceCompletedAction<bool> onComplete)
            {
                IServiceRequest req = CreateRequest();
                req.GetResponseStreamAsync((stream, error) =>
                {
                    ServiceException e;
                    FenraRo.DeserializeXmlFromStream<StatusXml>(stream, out e);
                    // Same outcome rule as project deletion: true only when there is no transport
                    // error and the status body deserializes.
                    onComplete(new ServiceCompletedArgs<bool>(error == null && e == null, error != null ? error : e));
                });
            }
        }

        #endregion

        #region IProjectService Members

        /// <summary>
        /// A new call object is built for each invocation, so concurrent requests never share
        /// captured arguments or handler lists.
        /// </summary>
        public void GetProjectsForCurrentUserAsync(ServiceCompletedAction<ProjectsXml> completed)
        {
            GetProjectsForCurrentUserCall().CallService(completed);
        }

        public void CreateProjectAsync(ProjectMetadataXml metadata, ServiceCompletedAction<StatusXml> completed)
        {
            CreateProjectCall(metadata).CallService(completed);
        }

        public void ReadProjectAsync(string projectId, ServiceCompletedAction<ProjectMetadataXml> completed)
        {
            ReadProjectCall(projectId).CallService(completed);
        }

        public void UpdateProjectAsync(string projectId, ProjectMetadataXml metadata, ServiceCompletedAction<bool> completed)
        {
            UpdateProjectCall(projectId, metadata).CallService(completed);
        }

        public void DeleteProjectAsync(string projectId, ServiceCompletedAction<bool> completed)
        {
            DeleteProjectCall(projectId).CallService(completed);
        }

        /// <summary>
        /// The ids in the resulting array have their leading slash stripped, so callers see ids
        /// such as "docs/a.vi" rather than "/docs/a.vi".
        /// </summary>
        public void GetProjectItemsAsync(string projectId, ServiceCompletedAction<ProjectItemMetadataXml[]> completed)
        {
            GetProjectItemsCall(projectId).CallService(completed);
        }

        /// <summary>
        /// The byte array is stored by reference and written only once the request stream is
        /// available.
        /// </summary>
        public void PutProjectItemAsync(string projectId, string itemId, byte[] itemData, ServiceCompletedAction<bool> completed)
        {
            PutProjectItemCall(projectId, itemId, itemData).CallService(completed);
        }

        public void RenameProjectItemAsync(string projectId, string srcItemId, string destItemId, ServiceCompletedAction<bool> completed)
        {
            RenameProjectItemCall(projectId, srcItemId, destItemId).CallService(completed);
        }

        public void ReadProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<Stream> completed)
        {
            ReadProjectItemCall(projectId, itemId).CallService(completed);
        }

        public void DeleteProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<bool> completed)
        {
            DeleteProjectItemCall(projectId, itemId).CallService(completed);
        }

        #endregion

        #region Supported by inheriting classes

        /// <summary>
        /// These factories are called once per public request, and each returns the concrete call
        /// object for one operation.
        /// </summary>
        protected abstract BaseGetProjectsForCurrentUserCall GetProjectsForCurrentUserCall();
        protected abstract BaseCreateProjectCall CreateProjectCall(ProjectMetadataXml metadata);
        protected abstract BaseReadProjectCall ReadProjectCall(string projectId);
        protected abstract BaseUpdateProjectCall UpdateProjectCall(string projectId, ProjectMetadataXml metadata);
        protected abstract BaseDeleteProjectCall DeleteProjectCall(string projectId);
        protected abstract BaseGetProjectItemsCall GetProjectItemsCall(string projectId);
        protected abstract BasePutProjectItemCall PutProjectItemCall(string projectId, string itemId, byte[] itemData);

        protected abstract BaseRenameProjectItemCall RenameProjectItemCall(string projectId, string srcItemId,
            string destItemId);

        /// <summary>
        /// Its call's result is the unparsed response stream from the read-item operation.
        /// </summary>
        protected abstract BaseReadProjectItemCall ReadProjectItemCall(string projectId, string itemId);
        protected abstract BaseDeleteProjectItemCall DeleteProjectItemCall(string projectId, string itemId);

        #endregion
    }
}
