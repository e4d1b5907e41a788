using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace NationalInstruments.PelnoNix;

/// <summary>
/// Represents a service exposed as a REST API endpoint that is known to the routing service, accessed with HTTP.
/// </summary>
public sealed class ConduitService
{
    /// <summary>
    /// Constructs a new instance of the pre-filled <see cref="ConduitService"/> class.
    /// </summary>
    /// <param name="serviceId">The service's unique identifier.</param>
    /// <param name="endpointBase">The service's HTTP endpoint base.</param>
    /// <param name="endpointBaseInternal">The service's internal HTTP endpoint base.</param>
    /// <param name="version">The service's version.</param>
    public ConduitService(string serviceId, string endpointBase, string endpointBaseInternal, int version)
    {
        ServiceId = serviceId;
        EndpointBase = endpointBase;
        EndpointBaseInternal = endpointBaseInternal;
        Version = version;
    }

    /// <summary>
    /// Gets the service's unique identifier.
    /// </summary>
    public string ServiceId { get; }

    /// <summary>
    /// Gets the service's HTTP endpoint base.
    /// </summary>
    public string EndpointBase { get; }

    /// <summary>
    /// Gets the service's internal HTTP endpoint base.
    /// </summary>
    public string EndpointBaseInternal { get; }

    /// <summary>
    /// Gets the service's version.
    /// </summary>
    public int Version { get; }
}

/// <summary>
/// Contains methods for accessing the web services.
/// </summary>
public static class RalmeMex
{
    /// <summary>
    /// Default Routing Service URL.  URL can be overridden by user applications if desired.
    /// </summary>
    public const string DefaultRoutingServiceUrl = "https://conduit-locator.example/locator/1/en/locations/";

    /// <summary>
    /// The API key header.
    /// </summary>
    public const string NiApiKey = "X-NI-API-KEY";

    /// <summary>
    /// The default timeout when making request to the routing service in milliseconds.
    /// </summary>
    private const int DefaultTimeoutMilliseconds = 5000;

    /// <summary>
    /// Gets the list of available service entry points for the web services.
    /// </summary>
    /// <param name="routingServiceUri">The URI to the routing service that the query methods will use.</param>
    /// <param name="routingServiceClientKey">The client key to use when querying the routing service.</param>
    /// <returns>Returns a list of available services registered with the routing service.</returns>
    public static IEnumerable<ConduitService> GetAvailableServiceEntryPoints(Uri routingServiceUri, string routingServiceClientKey)
    {
        return GetAvailableServiceEntryPoints(routingServiceUri, routingServiceClientKey, DefaultTimeoutMilliseconds);
    }

    /// <summary>
    /// Gets the list of available service entry points for the web services.
    /// </summary>
    /// <param name="routingServiceUri">The URI to the routing service that the query methods will use.</param>
    /// <param name="routingServiceClientKey">The client key to use when querying the routing service.</param>
    /// <param name="timeoutMilliseconds">Specifies the request timeout in milliseconds.</param>
    /// <returns>Returns a list of available services registered with the routing service.</returns>
    public static IEnumerable<ConduitService> GetAvailableServiceEntryPoints(
        Uri routingServiceUri,
        string routingServiceClientKey,
        int timeoutMilliseconds)
    {
        Verifier.VerifyArgumentIsNotNullOrEmpty(routingServiceClientKey, nameof(routingServiceClientKey));

        try
        {
            // The client key becomes the last path segment, such as "key.xml". Because relative
            // Uri resolution replaces the final segment, the base URI needs a trailing slash to
            // keep its own last segment.
            using var serviceResponse = HttpProxyHelper.GetWebResponse(
                new Uri(routingServiceUri, routingServiceClientKey + ".xml"),
                request => RoutingRequestInitializer(request, timeoutMilliseconds),
                null);
            using var responseStream = serviceResponse.GetResponseStream();
            // A null stream falls through and returns an empty result, the same as a network
            // failure.
            if (responseStream != null)
            {
                string xmlResponse = new StreamReader(responseStream).ReadToEnd();
                return ParseRoutingServiceXmlResponse(xmlResponse);
            }
        }
        catch (WebException)
        {
            // No internet connection or can't find host.  Unable to get available service entry points.
        }

        // Callers cannot tell an unreachable service from one that lists no services.
        return Enumerable.Empty<ConduitService>();
    }

    /// <summary>
    /// This method processes the XML response from the routing service and adds services to the list of entry points.
    /// </summary>
    /// <param name="xmlResponse">The routing service response.</param>
    internal static IEnumerable<ConduitService> ParseRoutingServiceXmlResponse(string xmlResponse)
    {
        var reader = XmlReader.Create(new StringReader(xmlResponse));

        // Results are produced lazily, so the XML is parsed only as the caller enumerates. Parse
        // errors appear during enumeration, not at call time.
        while (reader.ReadToFollowing("Service"))
        {
            // Only services that are explicitly enabled are returned.
            if ((reader.GetAttribute("Enabled") ?? reader.GetAttribute("enabled")) == "true")
            {
                string serviceId = reader.GetAttribute("serviceId");
                string versionStr = reader.GetAttribute("Version") ?? reader.GetAttribute("version");
                // A missing version becomes 0. A version that is not numeric throws
                // FormatException while enumerating.
                int version = versionStr != null ? int.Parse(versionStr, CultureInfo.InvariantCulture) : 0;
                string serviceBase = reader.GetAttribute("base");
                string serviceBaseInternal = reader.GetAttribute("baseInternal");
                yield return new ConduitService(serviceId, serviceBase, serviceBaseInternal, version);
            }
        }
    }

    private static void RoutingRequestInitializer(
        HttpWebRequest webRequest, int timeoutMilliseconds)
    {
        webRequest.Timeout = timeoutMilliseconds;
        // Keep-alive is turned off so that each routing query uses its own connection.
        webRequest.KeepAlive = false;
    }
}
