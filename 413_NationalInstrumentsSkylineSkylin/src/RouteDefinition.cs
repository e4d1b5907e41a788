/*
 * Holds one route entry: the HTTP method and URI template it answers, and the callback that turns
 * a request plus its RouteMatch into a response. All three are set once, in the constructor.
 */
using System;
using NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages;
using NationalInstruments.Skyline.SkylineUtilities.Http;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    internal class RouteDefinition
    {
        internal HttpMethod Method { get; }
        internal UriTemplate UriTemplate { get; }
        internal Func<HttpRequest, RouteMatch, HttpResponse> Callback { get; }

        internal RouteDefinition(HttpMethod method, UriTemplate uriTemplate, Func<HttpRequest, RouteMatch, HttpResponse> callback)
        {
            Method = method;
            UriTemplate = uriTemplate;
            Callback = callback;
        }
    }
}
