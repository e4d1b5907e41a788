/*
 * Supplies the HTTP form of each project and project-item operation by overriding factory methods
 * that return call objects. Every call object gets the same service state, endpoint service and
 * auth service held by the service, and builds its request from the base Uri registered under the
 * projects endpoint key plus a relative path. Projects live under projects/, and items under
 * projects/{projectId}/items/{itemId}. The HTTP method, content type, an optional rename header
 * and, for item reads, the mapping of a 404 status all differ per call; sending the request and
 * handling its response happen in the base call classes.
 */
using System;
using System.Net;
using NationalInstruments.Web.StorageServices.Restricted;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Base;
using Ep = NationalInstruments.Web.RalmeMex.Endpoints;

namespace NationalInstruments.Web.StorageServices.Internal
{
  internal class HttpProjectService : BaseProjectService
  {
    /// <summary>
    /// Key looked up in ServiceState.ServiceEndpoints to find the base Uri for every request here.
    /// </summary>
    private const string EndpointName = "projects";

    /// <summary>
    /// These three values are handed unchanged to every call object the factory methods create.
    /// </summary>
    private ServiceState _serviceState = null;
    private Ep.IEndpointService _endpointService = null;
    private IAuthService _authService = null;

    public HttpProjectService(ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
    {
      _serviceState = serviceState;
      _endpointService = endpointService;
      _authService = authService;
    }

    /// <summary>
    /// Each factory method returns a new call object per operation, so no request state is shared
    /// between calls.
    /// </summary>
    protected override BaseGetProjectsForCurrentUserCall GetProjectsForCurrentUserCall()
    {
      return new HttpGetProjectsForCurrentUserCall(_serviceState, _endpointService, _authService);
    }

    protected override BaseCreateProjectCall CreateProjectCall(ProjectMetadataXml metadata)
    {
      return new HttpCreateProjectCall(metadata, _serviceState, _endpointService, _authService);
    }

    protected override BaseReadProjectCall ReadProjectCall(string projectId)
    {
      return new HttpReadProjectCall(projectId, _serviceState, _endpointService, _authService);
    }

    protected override BaseUpdateProjectCall UpdateProjectCall(string projectId, ProjectMetadataXml metadata)
    {
      return new HttpUpdateProjectCall(projectId, metadata, _serviceState, _endpointService, _authService);
    }

    protected override BaseDeleteProjectCall DeleteProjectCall(string projectId)
    {
      return new HttpDeleteProjectCall(projectId, _serviceState, _endpointService, _authService);
    }

    protected override BaseGetProjectItemsCall GetProjectItemsCall(string projectId)
    {
      return new HttpGetProjectItemsCall(projectId, _serviceState, _endpointService, _authService);
    }

    protected override BasePutProjectItemCall PutProjectItemCall(string projectId, string itemId, byte[] itemData)
    {
      return new HttpPutProjectItemCall(projectId, itemId, itemData, _serviceState, _endpointService, _authService);
    }

    protected override BaseRenameProjectItemCall RenameProjectItemCall(string projectId, string srcItemId, string destItemId)
    {
      return new HttpRenameProjectItemCall(projectId, srcItemId, destItemId, _serviceState, _endpointService, _authService);
    }

    protected override BaseReadProjectItemCall ReadProjectItemCall(string projectId, string itemId)
    {
      return new HttpReadProjectItemCall(projectId, itemId, _serviceState, _endpointService, _authService);
    }

    protected override BaseDeleteProjectItemCall DeleteProjectItemCall(string projectId, string itemId)
    {
      return new HttpDeleteProjectItemCall(projectId, itemId, _serviceState, _endpointService, _authService);
    }

    private class HttpGetProjectsForCurrentUserCall : BaseGetProjectsForCurrentUserCall
    {
      public HttpGetProjectsForCurrentUserCall(ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        // The relative path is resolved against the endpoint Uri, so the base needs a trailing
        // slash: a base ending in a/b/ gives a/b/projects/, while a base of a/b gives a/projects/.
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/");
        var request = new HttpServiceRequest(uri, ServiceState, "GET", true);

        return request;
      }
    }

    private class HttpCreateProjectCall : BaseCreateProjectCall
    {
      public HttpCreateProjectCall(ProjectMetadataXml metadata, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(metadata, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/");
        // Create is the only call here that passes false for the last request argument; it posts
        // XML metadata to the collection path.
        var request = new HttpServiceRequest(uri, ServiceState, "POST", false)
                                {
                                  ContentType = "application/xml"
                                };

        return request;
      }
    }

    private class HttpReadProjectCall : BaseReadProjectCall
    {
      public HttpReadProjectCall(string projectId, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        // Project ids are appended as given, without escaping.
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + this.ProjectId);
        var request = new HttpServiceRequest(uri, ServiceState, "GET", true);

        return request;
      }
    }

    private class HttpUpdateProjectCall : BaseUpdateProjectCall
    {
      public HttpUpdateProjectCall(string projectId, ProjectMetadataXml metadata, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, metadata, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + this.ProjectId);
        // Update sends XML metadata with PUT to the project's own path.
        var request = new HttpServiceRequest(uri, ServiceState, "PUT", true)
                                {
                                  ContentType = "application/xml"
                                };

        return request;
      }
    }

    private class HttpDeleteProjectCall : BaseDeleteProjectCall
    {
      public HttpDeleteProjectCall(string projectId, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + this.ProjectId);
        var request = new HttpServiceRequest(uri, ServiceState, "DELETE", true);

        return request;

      }
    }

    private class HttpGetProjectItemsCall : BaseGetProjectItemsCall
    {
      public HttpGetProjectItemsCall(string projectId, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        // Lists a project's items; the trailing slash matches the collection form used for
        // projects/.
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId + "/items/");
        var request = new HttpServiceRequest(uri, ServiceState, "GET", true);

        return request;
      }
    }

    private class HttpPutProjectItemCall : BasePutProjectItemCall
    {
      public HttpPutProjectItemCall(string projectId, string itemId, byte[] itemData, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, itemId, itemData, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        // Item ids are escaped with EscapeUriString, so a space becomes %20, but slashes stay as
        // they are and form deeper path segments.
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(ItemId));
        var request = new HttpServiceRequest(uri, ServiceState, "PUT", true)
                                {
                                  ContentType = "application/octet-stream"
                                };

        return request;
      }
    }

    /// <summary>
    /// A rename is a PUT to the destination item path, with the source item id sent unescaped in
    /// the x-ni-rename-source header, which is set before the ContentType from the object
    /// initializer.
    /// </summary>
    private class RenameHttpServiceRequest : HttpServiceRequest
    {
      public RenameHttpServiceRequest(string srcItemId, Uri uri, ServiceState serviceState)
        : base(uri, serviceState, "PUT", true)
      {
        ((WebRequest)this.Request).Headers["x-ni-rename-source"] = srcItemId;
      }
    }

    private class HttpRenameProjectItemCall : BaseRenameProjectItemCall
    {
      public HttpRenameProjectItemCall(string projectId, string srcItemId, string destItemId, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, srcItemId, destItemId, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        // The URL names the destination, not the source; swapping the two ids would move the item
        // the other way.
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(this.DestItemId));
        var request = new RenameHttpServiceRequest(SrcItemId, uri, ServiceState)
        {
          ContentType = "application/octet-stream"
        };

        return request;
      }
    }

    /// <summary>
    /// Read request that maps a 404 status to ErrorCode.FileNotFound, so callers can tell a missing
    /// item apart from other failures.
    /// </summary>
    private class HttpReadProjectItemRequest : HttpServiceRequest
    {
      public HttpReadProjectItemRequest(Uri uri, ServiceState serviceState, string method, bool useMethodOverride)
        : base(uri, serviceState, method, useMethodOverride)
      {

      }

      public override Exception GetExceptionForStatusXml(StatusXml status)
      {
        // Only a 404 status is mapped here; every other status keeps the base class's exception.
        if (status.StatusCode == 404)
        {
          return new ServiceException(status.ToString(), ErrorCode.FileNotFound);
        }
        return base.GetExceptionForStatusXml(status);
      }
    }

    private class HttpReadProjectItemCall : BaseReadProjectItemCall
    {
      public HttpReadProjectItemCall(string projectId, string itemId, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, itemId, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(ItemId));
        // Item reads use the 404-mapping request, while item deletes below use the plain request.
        var request = new HttpReadProjectItemRequest(uri, ServiceState, "GET", true);

        return request;
      }
    }

    private class HttpDeleteProjectItemCall : BaseDeleteProjectItemCall
    {
      public HttpDeleteProjectItemCall(string projectId, string itemId, ServiceState serviceState, Ep.IEndpointService endpointService, IAuthService authService)
        : base(projectId, itemId, serviceState, endpointService, authService)
      { }

      public override IServiceRequest CreateRequest()
      {
        var uri = new Uri(ServiceState.ServiceEndpoints[EndpointName], "projects/" + ProjectId + "/items/" + Uri.EscapeUriString(ItemId));
        // Deleting an item uses the same escaped item path as reading and writing it.
        var request = new HttpServiceRequest(uri, ServiceState, "DELETE", true);

        return request;
      }
    }
    

  }
}
