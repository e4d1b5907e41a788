/*
 * Dispatches incoming HttpRequest messages to callbacks registered for an HTTP method and a
 * UriTemplate, and returns the callback's HttpResponse or a 404 when nothing matches. Each
 * AddRoute or AddRouteAuth overload wraps its callback in one of four private RouteHandler
 * subclasses. These differ in the authorization they check before invoking the callback and in the
 * extra argument they pass to it. ExecuteRoute logs the request and tries the handlers in
 * registration order; ExecuteCallback then checks an optional {version} template variable against
 * the maximum version before the handler runs. The handler list is the only shared mutable state,
 * and every access to it locks on the list itself.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages;
using NationalInstruments.Skyline.SkylineUtilities.Auth;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities.Http
{
    /// <summary>
    /// Routes can be added while requests are being served, because every read and write of the
    /// handler list happens under the lock. The chosen callback runs only after the lock is
    /// released, so a slow callback does not hold up registration or other lookups.
    /// </summary>
    public class HttpRouter
    {
        /// <summary>
        /// A C# class that routes using UriTemplate to a callback that takes a HttpRequest and RouteMatch.
        /// </summary>
        readonly List<RouteHandler> _routeHandlers = new List<RouteHandler>();
        /// <summary>
        /// The two trace points below are created from this logger once in the constructor and
        /// reused for every request.
        /// </summary>
        readonly ITraceLogger _traceLogger;
        readonly TracePoint _traceRequests;
        readonly TracePoint _traceResponses;
        /// <summary>
        /// Highest value accepted for a {version} template variable; ExecuteCallback accepts 0
        /// through this value inclusive.
        /// </summary>
        readonly int _maxVersion;

        public HttpRouter(ITraceLogger traceLogger, int maxVersion)
        {
            _traceLogger = traceLogger;
            _traceRequests = traceLogger.MakeTracePoint("Requests");
            _traceResponses = traceLogger.MakeTracePoint("Responses");
            _maxVersion = maxVersion;
        }

        /// <summary>
        /// Registers a handler that performs no authorization check, so the callback runs for any
        /// request whose method and path match.
        /// </summary>
        public void AddRoute(
            HttpMethod method,
            UriTemplate uriTemplate,
            Func<HttpRequest, RouteMatch, HttpResponse> callback)
        {
            lock (_routeHandlers)
            {
                _routeHandlers.Add(new BasicRouteHandler(method, uriTemplate, callback));
            }
        }

        [SuppressMessage("Design", "CA1054:Uri parameters should not be strings", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void AddRoute(
            HttpMethod method,
            string uri,
            Func<HttpRequest, RouteMatch, HttpResponse> callback)
        {
            // The true argument makes the template ignore a trailing slash, so "/items" and
            // "/items/" match the same route; the AddRouteAuth overloads build their templates the
            // same way.
            AddRoute(method, new UriTemplate(uri, true), callback);
        }

        [SuppressMessage("Design", "CA1054:Uri parameters should not be strings", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void AddRouteAuth(
            HttpMethod method,
            string uri,
            Func<HttpRequest, RouteMatch, AuthResult, HttpResponse> callback)
        {
            // The callback runs only when request.AuthResult is present with Status Authorized;
            // otherwise the handler itself answers 401.
            var routeHandler = new AuthRouteHandler(method, new UriTemplate(uri, true), callback);
            lock (_routeHandlers)
            {
                _routeHandlers.Add(routeHandler);
            }
        }

        [SuppressMessage("Design", "CA1054:Uri parameters should not be strings", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void AddRouteAuth(
            HttpMethod method,
            string uri,
            string requiredAction,
            Func<HttpRequest, RouteMatch, IResourceChecker, HttpResponse> callback)
        {
            // On every call, requiredAction and the request's AuthResult are handed to
            // ResourceChecker.FromAuthResult. On success the callback receives the resulting
            // IResourceChecker; on failure the error is turned into a response by
            // HttpUtility.CreateHttpResponse.
            var routeHandler = new ResourceCheckingRouteHandler(method, new UriTemplate(uri, true), requiredAction, callback);
            lock (_routeHandlers)
            {
                _routeHandlers.Add(routeHandler);
            }
        }

        [SuppressMessage("Design", "CA1054:Uri parameters should not be strings", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public void AddRouteAuth(
            HttpMethod method,
            string uri,
            string requiredAction,
            Func<HttpRequest, RouteMatch, IEnumerable<ResourceId>, HttpResponse> callback)
        {
            // The callback receives the resource patterns that the request's policies yield for
            // requiredAction. An authorized request whose policies yield no patterns still gets
            // 401.
            var routeHandler = new ActionRequiringRouteHandler(method, new UriTemplate(uri, true), requiredAction, callback);
            lock (_routeHandlers)
            {
                _routeHandlers.Add(routeHandler);
            }
        }

        /// <summary>
        /// Runs once per request: match a route, run it or produce a 404, then trace the final
        /// status code.
        /// </summary>
        public HttpResponse ExecuteRoute(HttpRequest httpRequest)
        {
            _traceLogger.Log(_traceRequests, "Method={0}, Uri={1}, BodyLength={2}", httpRequest.Method, httpRequest.Uri, httpRequest.Body.Length);

            // httpRequest.Uri must be an absolute URI string, since new Uri throws
            // UriFormatException for relative or malformed input.
            var uri = new Uri(httpRequest.Uri);
            var baseAddress = new Uri(uri.Scheme + Uri.SchemeDelimiter + uri.Authority);

            RouteHandler routeHandler = null;
            UriTemplateMatch selectedUriTemplateMatch = null;
            lock (_routeHandlers)
            {
                // FirstOrDefault stops at the first handler whose method and template both match,
                // so when templates overlap the earliest registered route wins. The out variable
                // then holds that handler's match; when no handler matches, it is left null and is
                // not used.
                routeHandler = _routeHandlers.FirstOrDefault(h => h.TryMatchRoute(httpRequest.Method, baseAddress, uri, out selectedUriTemplateMatch));
            }

            HttpResponse response;
            if (routeHandler == null)
            {
                // A request with no route for its method and path gets a 404 with the NotFound
                // error, built here rather than by any handler.
                response = new HttpResponse(httpRequest, new Error(WebServicesErrorCodes.NotFound)) { StatusCode = 404 };
            }
            else
            {
                response = ExecuteCallback(httpRequest, routeHandler, selectedUriTemplateMatch);
            }

            // The response trace pairs the method and URI with the final status code, including
            // the 404s and 401s produced by the router or the handlers.
            _traceLogger.Log(_traceResponses, "Method={0}, Uri={1}, Code={2}", httpRequest.Method, httpRequest.Uri, response.StatusCode);
            return response;
        }

        HttpResponse ExecuteCallback(
            HttpRequest httpRequest,
            RouteHandler routeHandler,
            UriTemplateMatch uriTemplateMatch)
        {
            HttpResponse response;
            // The BoundVariables indexer returns null when the template has no version variable,
            // which selects the unversioned RouteMatch and leaves Version at 0.
            var versionStr = uriTemplateMatch.BoundVariables["version"];
            if (versionStr == null)
            {
                response = routeHandler.ExecuteRoute(httpRequest, new RouteMatch(uriTemplateMatch));
            }
            else
            {
                // An unparsable or out-of-range version is treated as an unknown route. With
                // _maxVersion 2, "2" runs the callback, while "3", "-1" and "x" all get 404
                // without the callback being called.
                if (!int.TryParse(versionStr, out int version) || version < 0 || version > _maxVersion)
                {
                    response = new HttpResponse(httpRequest, new Error(WebServicesErrorCodes.NotFound)) { StatusCode = 404 };
                }
                else
                {
                    response = routeHandler.ExecuteRoute(httpRequest, new RouteMatch(uriTemplateMatch, version));
                }
            }
            return response;
        }

        /// <summary>
        /// Holds the method and template pair used for matching; each subclass decides the
        /// authorization and the callback signature in its own ExecuteRoute.
        /// </summary>
        abstract class RouteHandler
        {
            private readonly HttpMethod _method;
            private readonly UriTemplate _uriTemplate;
            public abstract HttpResponse ExecuteRoute(HttpRequest request, RouteMatch routeMatch);

            protected RouteHandler(
                HttpMethod method,
                UriTemplate uriTemplate)
            {
                _method = method;
                _uriTemplate = uriTemplate;
            }

            public bool TryMatchRoute(HttpMethod method, Uri baseAddress, Uri candidate, out UriTemplateMatch match)
            {
                // The method is compared first so that template matching is skipped for other
                // methods. The out parameter must be assigned on this early-return path too.
                if (_method != method)
                {
                    match = null;
                    return false;
                }

                // UriTemplate.Match returns null when the candidate does not fit the template,
                // which becomes false here.
                match = _uriTemplate.Match(baseAddress, candidate);
                return match != null;
            }
        }

        sealed class BasicRouteHandler : RouteHandler
        {
            private readonly Func<HttpRequest, RouteMatch, HttpResponse> _callback;

            public BasicRouteHandler(
                HttpMethod method,
                UriTemplate uriTemplate,
                Func<HttpRequest, RouteMatch, HttpResponse> callback) : base(
                    method,
                    uriTemplate)
            {
                _callback = callback;
            }

            public override HttpResponse ExecuteRoute(
                HttpRequest request,
                RouteMatch routeMatch)
            {
                return _callback.Invoke(request, routeMatch);
            }
        }

        sealed class AuthRouteHandler : RouteHandler
        {
            private readonly Func<HttpRequest, RouteMatch, AuthResult, HttpResponse> _callback;

            public AuthRouteHandler(
                HttpMethod method,
                UriTemplate uriTemplate,
                Func<HttpRequest, RouteMatch, AuthResult, HttpResponse> callback) : base(
                    method,
                    uriTemplate)
            {
                _callback = callback;
            }

            public override HttpResponse ExecuteRoute(
                HttpRequest request,
                RouteMatch routeMatch)
            {
                // A missing AuthResult and any status other than Authorized are both rejected with
                // 401 before the callback is reached.
                if (request.AuthResult == null || request.AuthResult.Status != AuthStatus.Authorized)
                {
                    return new HttpResponse(request, new Error(WebServicesErrorCodes.Unauthorized))
                    {
                        StatusCode = 401
                    };
                }

                // The callback receives the same AuthResult that was just checked.
                return _callback.Invoke(request, routeMatch, request.AuthResult);
            }
        }

        sealed class ResourceCheckingRouteHandler : RouteHandler
        {
            private readonly Func<HttpRequest, RouteMatch, IResourceChecker, HttpResponse> _callback;
            private readonly string _requiredAction;

            public ResourceCheckingRouteHandler(
                HttpMethod method,
                UriTemplate uriTemplate,
                string requiredAction,
                Func<HttpRequest, RouteMatch, IResourceChecker, HttpResponse> callback) : base(
                    method,
                    uriTemplate)
            {
                _callback = callback;
                _requiredAction = requiredAction;
            }

            public override HttpResponse ExecuteRoute(
                HttpRequest request,
                RouteMatch routeMatch)
            {
                // The outcome is either an IResourceChecker or an Error; the callback runs only in
                // the first case.
                var result = ResourceChecker.FromAuthResult(request.AuthResult, _requiredAction);

                if (!result.HasError)
                {
                    return _callback.Invoke(request, routeMatch, result.Result);
                }

                return HttpUtility.CreateHttpResponse(request, result.Error);
            }
        }

        private sealed class ActionRequiringRouteHandler : RouteHandler
        {
            private readonly Func<HttpRequest, RouteMatch, IEnumerable<ResourceId>, HttpResponse> _callback;
            private readonly string _requiredAction;

            public ActionRequiringRouteHandler(
                HttpMethod method,
                UriTemplate uriTemplate,
                string requiredAction,
                Func<HttpRequest, RouteMatch, IEnumerable<ResourceId>, HttpResponse> callback) : base(
                    method,
                    uriTemplate)
            {
                _callback = callback;
                _requiredAction = requiredAction;
            }

            public override HttpResponse ExecuteRoute(HttpRequest request, RouteMatch routeMatch)
            {
                // As in AuthRouteHandler, a missing AuthResult is treated as not Authorized.
                if (request.AuthResult != null && request.AuthResult.Status == AuthStatus.Authorized)
                {
                    // The resource patterns computed from the caller's policies for
                    // _requiredAction are passed to the callback unchanged. An empty result falls
                    // through to the 401 below, just like a missing authorization.
                    var resourcePattern = PolicyEvaluator.GetResourcePattern(
                        _requiredAction,
                        request.AuthResult.Policies);

                    if (resourcePattern.Any())
                    {
                        return _callback.Invoke(request, routeMatch, resourcePattern);
                    }
                }

                return new HttpResponse(request, new Error(WebServicesErrorCodes.Unauthorized)) { StatusCode = 401 };
            }
        }
    }
}
