/*
 * Supplies the HTTP form of each project storage operation. For every operation that
 * BaseProjectService asks for, an override builds a nested call object, and that object's
 * CreateRequest turns its arguments into an HttpServiceRequest with a method, a URL and, where
 * needed, a content type. Every URL is resolved against the base address stored under the
 * "projects" key of ServiceState.ServiceEndpoints, and that entry is read each time a request is
 * built. The service state, endpoint service and auth service given to the constructor are handed
 * to every call, together with the ActiveCredentials value read when the call is created. Two
 * request subclasses change one behaviour each: one adds a rename header, the other maps a 404 on
 * item reads to a file-not-found error.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Endpoints;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Maps each abstract factory method of BaseProjectService to one nested Http*Call class; the
    /// overrides only construct call objects and build no request themselves.
    /// </summary>
    internal class HttpProjectService : BaseProjectService
    {
        #region Constants
        /// <summary>
        /// Key looked up in ServiceState.ServiceEndpoints for the base URI of every request built
        /// here; the relative paths below separately begin with the literal "projects/".
        /// </summary>
        private const string EndpointName = "projects";
        #endregion // Constants

        #region Private Member Fields

        /// <summary>
        /// These three references are set once in the constructor and passed unchanged to every
        /// call object; ServiceState is also read in each CreateRequest for the endpoint map.
        /// </summary>
        private ServiceState _serviceState;
        private IEndpointService _endpointService;
        private IAuthService _authService;
        #endregion // Private Member Fields

        public HttpProjectService(ServiceState serviceState, IEndpointService endpointService, IAuthService authService)
        {
            _serviceState = serviceState;
            _endpointService = endpointService;
            _authService = authService;
        }

        #region BaseProjectService Overrides

        /// <summary>
        /// Each override passes the ActiveCredentials value that is current when the call object is
        /// created, along with the shared services.
        /// </summary>
        protected override BaseGetProjectsForCurrentUserCall GetProjectsForCurrentUserCall(ProjectQuery query)
        {
            return new HttpGetProjectsForCurrentUserCall(query, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseCreateProjectCall CreateProjectCall(ProjectMetadataXml metadata, UpdateProjectOptions options)
        {
            return new HttpCreateProjectCall(metadata, options, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseReadProjectCall ReadProjectCall(string projectId)
        {
            return new HttpReadProjectCall(projectId, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseUpdateProjectCall UpdateProjectCall(string projectId, ProjectMetadataXml metadata, UpdateProjectOptions options)
        {
            return new HttpUpdateProjectCall(projectId, metadata, options, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseDeleteProjectCall DeleteProjectCall(string projectId)
        {
            return new HttpDeleteProjectCall(projectId, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseGetProjectItemsCall GetProjectItemsCall(string projectId)
        {
            return new HttpGetProjectItemsCall(projectId, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BasePutProjectItemCall PutProjectItemCall(string projectId, string itemId, byte[] itemData)
        {
            return new HttpPutProjectItemCall(projectId, itemId, itemData, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseRenameProjectItemCall RenameProjectItemCall(string projectId, string srcItemId, string destItemId)
        {
            return new HttpRenameProjectItemCall(projectId, srcItemId, destItemId, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseReadProjectItemCall ReadProjectItemCall(string projectId, string itemId)
        {
            return new HttpReadProjectItemCall(projectId, itemId, _serviceState, ActiveCredentials, _endpointService, _authService);
        }

        protected override BaseDeleteProjectItemCall DeleteProjectItemCall(string projectId, string itemId)
        {
            return new HttpDeleteProjectItemCall(projectId, itemId, _serviceState, ActiveCredentials, _endpointService, _authService);
        }
        #endregion

        #region Nested Service Call Classes

        private class HttpGetProjectsForCurrentUserCall : BaseGetProjectsForCurrentUserCall
        {
            public HttpGetProjectsForCurrentUserCall(ProjectQuery query, ServiceState serviceState,
                Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(query, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // With Query.ApplicationName "Demo" the resource becomes
                // "projects/?application=Demo"; with a null or empty name it stays "projects/" and
                // no query string is added.
                string resource = "projects/";
                List<string> queryParams = new List<string>();
                if (!string.IsNullOrEmpty(Query.ApplicationName))
                {
                    queryParams.Add("application=" + Query.ApplicationName);
                }
                // Joining the list with '&' fits any number of filters into one query string, and
                // the '?' is added only when at least one filter exists.
                if(queryParams.Count > 0)
                {
                    resource += "?" + String.Join("&", queryParams);
                }
                // new Uri(base, relative) follows standard relative resolution, so if the base
                // address has no trailing slash, its last path segment is replaced by
                // "projects/..."; the final false is the useMethodOverride flag of
                // HttpServiceRequest.
                return new HttpServiceRequest(new Uri(ServiceState.ServiceEndpoints[EndpointName], resource),
                                            ServiceState, Credentials, "GET", false);
            }
        }

        private class HttpCreateProjectCall : BaseCreateProjectCall
        {
            public HttpCreateProjectCall(ProjectMetadataXml metadata, UpdateProjectOptions options,
                ServiceState serviceState, Credentials credentials, IEndpointService endpointService,
                IAuthService authService)
                : base(metadata, options, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                string resource = "projects/";
                // POST to the collection URL, marked as XML; the metadata and options themselves
                // are held by the base call.
                return new HttpServiceRequest(new Uri(ServiceState.ServiceEndpoints[EndpointName], resource),
                                            ServiceState, Credentials, "POST", false) { ContentType = "application/xml" };
            }
        }

        private class HttpReadProjectCall : BaseReadProjectCall
        {
            public HttpReadProjectCall(string projectId, ServiceState serviceState, Credentials credentials,
                IEndpointService endpointService, IAuthService authService)
                : base(projectId, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // Project ids are concatenated into the path without escaping, so the id must
                // already be valid in a URL path; project "p1" gives "projects/p1".
                return new HttpServiceRequest(new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId),
                                            ServiceState, Credentials, "GET", false);
            }
        }

        private class HttpUpdateProjectCall : BaseUpdateProjectCall
        {
            public HttpUpdateProjectCall(string projectId, ProjectMetadataXml metadata, UpdateProjectOptions options,
                ServiceState serviceState, Credentials credentials, IEndpointService endpointService,
                IAuthService authService)
                : base(projectId, metadata, options, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                string resource = "projects/" + ProjectId;
                // PUT targets the same per-project URL that the read and delete calls use, and
                // declares XML content like the create call.
                return new HttpServiceRequest(new Uri(ServiceState.ServiceEndpoints[EndpointName], resource),
                                            ServiceState, Credentials, "PUT", false) { ContentType = "application/xml" };
            }
        }

        private class HttpDeleteProjectCall : BaseDeleteProjectCall
        {
            public HttpDeleteProjectCall(string projectId, ServiceState serviceState, Credentials credentials,
                IEndpointService endpointService, IAuthService authService)
                : base(projectId, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // DELETE on the per-project URL; no content type is set here.
                return new HttpServiceRequest(new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId),
                                            ServiceState, Credentials, "DELETE", false);
            }
        }

        private class HttpGetProjectItemsCall : BaseGetProjectItemsCall
        {
            public HttpGetProjectItemsCall(string projectId, ServiceState serviceState, Credentials credentials,
                IEndpointService endpointService, IAuthService authService)
                : base(projectId, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // Item listing hangs off the project URL: project "p1" gives "projects/p1/items".
                return new HttpServiceRequest(
                    new Uri(ServiceState.ServiceEndpoints[EndpointName],
                        "projects/" + ProjectId + "/items"),
                    ServiceState, Credentials, "GET", false);
            }
        }

        private class HttpPutProjectItemCall : BasePutProjectItemCall
        {
            public HttpPutProjectItemCall(string projectId, string itemId, byte[] itemData, ServiceState serviceState, Credentials credentials,
                IEndpointService endpointService, IAuthService authService)
                : base(projectId, itemId, itemData, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // Item ids pass through Uri.EscapeUriString, which encodes characters such as
                // spaces but keeps reserved characters such as '/', so item "a b/c.vi" in project
                // "p1" yields "projects/p1/items/a%20b/c.vi"; the content type marks the item data
                // as binary.
                return new HttpServiceRequest(
                    new Uri(ServiceState.ServiceEndpoints[EndpointName],
                        "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(ItemId)),
                    ServiceState, Credentials, "PUT", false) { ContentType = "application/octet-stream" };
            }
        }

        /// <summary>
        /// Differs from a plain item PUT only by the x-ni-rename-source header, which carries the
        /// source item id.
        /// </summary>
        private class RenameHttpServiceRequest : HttpServiceRequest
        {
            public RenameHttpServiceRequest(string srcItemId, Uri uri, ServiceState serviceState,
                Credentials credentials) :
                base(uri, serviceState, credentials, "PUT", false)
            {
                // Set after the base constructor has run, so the underlying Request already
                // exists; the source id goes into the header as given, without the escaping
                // applied to the destination path.
                Request.Headers["x-ni-rename-source"] = srcItemId;
            }
        }

        private class HttpRenameProjectItemCall : BaseRenameProjectItemCall
        {
            public HttpRenameProjectItemCall(string projectId, string srcItemId, string destItemId,
                ServiceState serviceState, Credentials credentials, IEndpointService endpointService,
                IAuthService authService)
                : base(projectId, srcItemId, destItemId, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // The URL names the destination item, not the source: renaming "a.vi" to "b.vi" in
                // project "p1" sends a PUT to "projects/p1/items/b.vi" with the header
                // x-ni-rename-source: a.vi.
                Uri uri = new Uri(ServiceState.ServiceEndpoints[EndpointName],
                        "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(DestItemId));
                // The content type is the same as for an item upload, since the request uses the
                // same PUT form.
                return new RenameHttpServiceRequest(SrcItemId, uri, ServiceState, Credentials)
                {
                    ContentType = "application/octet-stream"
                };
            }
        }

        /// <summary>
        /// Used only by item reads, so a missing item surfaces as ErrorCode.FileNotFound instead of
        /// going through the base status mapping.
        /// </summary>
        private class HttpReadProjectItemRequest : HttpServiceRequest
        {
            public HttpReadProjectItemRequest(Uri uri, ServiceState serviceState, Credentials credentials, 
                string method, bool useMethodOverride) :
                base(uri, serviceState, credentials, method, useMethodOverride)
            { }

            public override Exception GetExceptionForStatusXml(StatusXml status)
            {
                // Only status 404 is remapped, and the status text becomes the exception message;
                // every other code falls through to the base mapping.
                if(status.StatusCode == 404)
                {
                    return new ServiceException(status.ToString(), ErrorCode.FileNotFound);
                }
                return base.GetExceptionForStatusXml(status);
            }

        }

        private class HttpReadProjectItemCall : BaseReadProjectItemCall
        {
            public HttpReadProjectItemCall(string projectId, string itemId, ServiceState serviceState,
                Credentials credentials, IEndpointService endpointService, IAuthService authService)
                : base(projectId, itemId, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // Same URL as the item PUT and DELETE, but built with HttpReadProjectItemRequest
                // so that a 404 gets the handling above.
                return new HttpReadProjectItemRequest(
                    new Uri(ServiceState.ServiceEndpoints[EndpointName],
                        "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(ItemId)),
                    ServiceState, Credentials, "GET", false);
            }
        }

        private class HttpDeleteProjectItemCall : BaseDeleteProjectItemCall
        {
            public HttpDeleteProjectItemCall(string projectId, string itemId, ServiceState serviceState, Credentials credentials,
                IEndpointService endpointService, IAuthService authService)
                : base(projectId, itemId, serviceState, credentials, endpointService, authService)
            { }

            public override IServiceRequest CreateRequest()
            {
                // DELETE on the escaped item URL; unlike reads, a 404 here goes through the plain
                // base status mapping.
                return new HttpServiceRequest(
                    new Uri(ServiceState.ServiceEndpoints[EndpointName],
                        "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(ItemId)),
                    ServiceState, Credentials, "DELETE", false);
            }
        }
        #endregion
    }
}
