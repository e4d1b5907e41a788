/*
 * Uses reflection to turn a named method of TInterface into a HandlerInfo. BuildHandler checks the
 * method's signature once. For each parameter it picks a delegate that later fills the value from
 * the request object, the request body or a named URL input. It records out parameters with a
 * function that formats their values as text, and it picks a response builder from the return
 * type. The per-request delegates share the logger and turn missing, malformed or timed-out input
 * into SkylineException with web-service error codes. Bool and floating-point values use fixed
 * text forms.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using NationalInstruments.Skyline.SkylineUtilities.Http;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Describes one out parameter of a handler method: the name it is reported under, its position
    /// among the method's parameters, and the function that turns its value into text.
    /// </summary>
    internal sealed class HandlerOutputInfo
    {
        public HandlerOutputInfo(string name, int index, Func<object, string> generator)
        {
            Name = name;
            Index = index;
            Generator = generator;
        }

        public string Name { get; }

        /// <summary>
        /// The loop index from BuildHandler, so it counts every parameter, not only out parameters.
        /// </summary>
        public int Index { get; }

        public Func<object, string> Generator { get; }
    }

    internal sealed class ReflectionHandlerBuilder<TInterface>
    {
        /// <summary>
        /// Parsing compares the two infinity forms without regard to case; output always writes
        /// these exact spellings, and NaN on input is left to double.Parse.
        /// </summary>
        private const string InfinityValue = "Inf";
        private const string NegativeInfinityValue = "-Inf";
        private const string NotANumberValue = "NaN";

        /// <summary>
        /// Used only by the per-request delegates, never during BuildHandler itself.
        /// </summary>
        private readonly IHttpLogger _logger;

        public ReflectionHandlerBuilder(IHttpLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Validates the signature and throws SkylineException on the first problem found, so an
        /// invalid handler fails here rather than on each request. No request body or input value
        /// is read here; only the handler name and the keys of Inputs are used.
        /// </summary>
        public HandlerInfo BuildHandler(RequestData request)
        {
            // Since the interface may inherit from other interfaces, lookup the method on the actual interface
            var info = typeof(TInterface).GetMethod(request.Handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod);
            // GetMethod looks up by name alone, so the handler is identified by its name, not by
            // its parameter list.
            if (info == null)
                throw new SkylineException("No handler method found for " + request.Handler, WebServicesErrorCodes.MissingHandlerForUri);

            // Check that the inputs are valid
            bool sawDataAttribute = false;
            var paramInfos = info.GetParameters();
            var paramCount = paramInfos.Length;
            // Holds exactly one delegate per parameter, out parameters included, so entry p always
            // matches parameter p of the method.
            var generatedInputs = new HandlerInfo.GenerateInput[paramCount];
            var outputInfo = new List<HandlerOutputInfo>();
            for (var p = 0; p < paramCount; ++p)
            {
                var paramInfo = paramInfos[p];
                var paramType = paramInfo.ParameterType;
                // ref and out parameters report the by-reference type (T&). Unwrapping it lets the
                // comparisons below work on the plain type.
                if (paramType.IsByRef)
                    paramType = paramType.GetElementType();

                // This check runs before any attribute lookup, so an IHttpRequest parameter always
                // receives the request, whatever attributes it carries.
                if (paramType == typeof(IHttpRequest))
                {
                    // Request parameter, will pass the HttpRequest object
                    if (paramInfo.IsOut)
                        throw new SkylineException("Method has an IHttpRequest out parameter", WebServicesErrorCodes.InvalidHandlerForUri);
                    generatedInputs[p] = ParameterFromRequest;
                    continue;
                }

                var dataAttribute = paramInfo.GetCustomAttribute<HttpRequestDataAttribute>();
                if (dataAttribute != null)
                {
                    // Request data parameter must be on an in only parameter since there's no way to pass it through a callback
                    if (paramInfo.IsOut)
                        throw new SkylineException("Method has " + nameof(HttpRequestDataAttribute) + " on an out parameter", WebServicesErrorCodes.InvalidHandlerForUri);
                    // The flag can only fall back to the parameter's declared default, so a
                    // parameter without one is rejected here at build time.
                    if (dataAttribute.IgnoreDeserializeFailure && !paramInfo.HasDefaultValue)
                        throw new SkylineException("Method using " + nameof(HttpRequestDataAttribute.IgnoreDeserializeFailure) + " requires default value for parameter");

                    // Must only be one parameter with request data
                    if (sawDataAttribute)
                        throw new SkylineException("Method has multiple " + nameof(HttpRequestDataAttribute) + " parameters", WebServicesErrorCodes.InvalidHandlerForUri);

                    // Set only after the checks above pass; a second parameter with the attribute
                    // then fails the check just before this line.
                    sawDataAttribute = true;

                    // The declared type picks how the body is read: byte[] gets the raw bytes,
                    // string gets UTF-8 text, and any other type is deserialized from JSON.
                    // paramInfo is declared inside the loop, so each lambda captures its own
                    // parameter.
                    if (paramType == typeof(byte[]))
                        generatedInputs[p] = (IHttpRequest req, string id) => ParameterFromRequestDataBuffer(req, id, paramInfo);
                    else if (paramType == typeof(string))
                        generatedInputs[p] = (IHttpRequest req, string id) => ParameterFromRequestDataString(req, id, paramInfo, dataAttribute.IgnoreDeserializeFailure);
                    else
                        generatedInputs[p] = (IHttpRequest req, string id) => ParameterFromRequestDataObject(req, id, paramInfo, dataAttribute.IgnoreDeserializeFailure);
                    continue;
                }

                var paramAttribute = paramInfo.GetCustomAttribute<HttpParameterAttribute>();
                // The same name serves as the key into the request's inputs and as the reported
                // name of an out parameter.
                var paramName = paramAttribute?.Name ?? paramInfo.Name;

                // For example, int? becomes int, so nullable parameters go through the same
                // conversion and formatting paths as their plain types.
                var parameterType = Nullable.GetUnderlyingType(paramType) ?? paramType;
                // Out parameters are handled before the Inputs check below, so they never need to
                // appear among the request's inputs. A double? out parameter gets OutputFromDouble
                // because of the unwrapping above.
                if (paramInfo.IsOut)
                {
                    if (parameterType == typeof(bool))
                        outputInfo.Add(new HandlerOutputInfo(paramName, p, OutputFromBool));
                    else if (parameterType == typeof(double))
                        outputInfo.Add(new HandlerOutputInfo(paramName, p, OutputFromDouble));
                    else if (parameterType == typeof(float))
                        outputInfo.Add(new HandlerOutputInfo(paramName, p, OutputFromFloat));
                    else
                        outputInfo.Add(new HandlerOutputInfo(paramName, p, OutputFromObject));
                    // The method fills the out value itself, so the argument slot gets only a null
                    // placeholder.
                    generatedInputs[p] = ParameterFromNull;
                    continue;
                }

                // URL element parameter values are passed in the request with the terminal name
                if (request.Inputs?.ContainsKey(paramName) != true)
                    throw new SkylineException("Method has unknown parameter " + paramName, WebServicesErrorCodes.InvalidHandlerForUri);

                if (parameterType == typeof(bool))
                    generatedInputs[p] = (IHttpRequest req, string id) => ParameterFromBoolInput(req, id, paramName, paramInfo);
                else if (parameterType == typeof(double) || parameterType == typeof(float))
                    generatedInputs[p] = (IHttpRequest req, string id) => ParameterFromFloatingPointInput(req, id, paramName, paramInfo);
                else
                {
                    // Try to convert the string type to make sure it is possible.
                    try
                    {
                        ((IConvertible)"0").ToType(parameterType, CultureInfo.InvariantCulture);
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new SkylineException("Method has invalid URL parameter type " + paramName, WebServicesErrorCodes.InvalidHandlerForUri, ex);
                    }
                    // Swallow the format exception because we have to try to convert based on the following overload anyway
                    catch (FormatException) { }

                    generatedInputs[p] = (IHttpRequest req, string id) => ParameterFromInput(req, id, paramName, paramInfo);
                }
            }

            // Build the response generation method
            var returnType = info.ReturnType;
            var response = info.GetCustomAttribute<HttpResponseDataAttribute>();
            // Without HttpResponseDataAttribute the status is 200 OK. The attribute's status is
            // used only by the generated response builders, not when the method returns an
            // HttpResponse itself.
            var autoStatusCode = response?.StatusCode ?? HttpStatusCode.OK;

            Func<object, HttpResponse> buildResponse;
            if (returnType == typeof(void))
            {
                // The response is built once, and the closure returns that same instance on every
                // call. NoContent is chosen only when there are no out parameters and no
                // attribute; otherwise an empty response with the chosen status is used.
                var responseObject = outputInfo.Count == 0 && response == null ?
                    HttpResponse.NoContent :
                    new HttpResponse(autoStatusCode);
                buildResponse = v => responseObject;
            }
            else if (returnType == typeof(byte[]))
            {
                // A byte[], string or object return already fills the body, so none of these may
                // be combined with out parameters. Only void and HttpResponse returns allow them.
                if (outputInfo.Count > 0)
                    throw new SkylineException("Handler method with output parameters has invalid return type", WebServicesErrorCodes.InvalidHandlerForUri);

                buildResponse = (obj) => ResponseFromBytes(autoStatusCode, obj);
            }
            else if (returnType == typeof(string))
            {
                if (outputInfo.Count > 0)
                    throw new SkylineException("Handler method with output parameters has invalid return type", WebServicesErrorCodes.InvalidHandlerForUri);

                buildResponse = (obj) => ResponseFromString(autoStatusCode, obj);
            }
            else if (returnType == typeof(HttpResponse))
            {
                // The handler's own response passes through as is, so its status code overrides
                // autoStatusCode.
                buildResponse = (obj) => ResponseFromResponse(obj);
            }
            else
            {
                if (outputInfo.Count > 0)
                    throw new SkylineException("Handler method with output parameters has invalid return type", WebServicesErrorCodes.InvalidHandlerForUri);

                // Any other return type is sent as a JSON body with the chosen status.
                buildResponse = (obj) => ResponseFromObject(autoStatusCode, obj);
            }

            return new HandlerInfo(info, generatedInputs, outputInfo, buildResponse);
        }

        /// <summary>
        /// Shared path for URL inputs. A key missing from request.Data.Inputs gives
        /// InvalidHandlerForUri. A null value gives the parameter's default, or
        /// MissingRequiredUriParameter if it has none. A FormatException or OverflowException from
        /// the parser gives InvalidValueForQueryParameter, and any other parser exception passes
        /// through unchanged.
        /// </summary>
        private object ParseParameterFromInput(IHttpRequest request, string requestId, string name, ParameterInfo info, Func<string, object> parser)
        {
            if (!request.Data.Inputs.TryGetValue(name, out var parameter))
            {
                _logger.LogError("Request {0}: data missing input terminal {1}", requestId, name);
                throw new SkylineException(new Error(WebServicesErrorCodes.InvalidHandlerForUri));
            }

            if (parameter == null)
            {
                if (!info.HasDefaultValue)
                {
                    _logger.LogRequest("Request {0}: missing required input {1}", requestId, name);
                    throw new SkylineException(new Error(WebServicesErrorCodes.MissingRequiredUriParameter, new string[] { name }));
                }

                _logger.LogVerbose("Request {0}: using default value for handler {1} input {2}", requestId, request.Data.Handler, name);
                // The default is returned as is, without running the parser.
                return info.DefaultValue;
            }

            try
            {
                return parser(parameter);
            }
            catch (FormatException ex)
            {
                _logger.LogError("Request {0}: invalid input {1}: {2}", requestId, name, ex.ToString());
                throw new SkylineException(new Error(WebServicesErrorCodes.InvalidValueForQueryParameter, new string[] { name }));
            }
            catch (OverflowException ex)
            {
                _logger.LogError("Request {0}: out of range input {1}: {2}", requestId, name, ex.ToString());
                throw new SkylineException(new Error(WebServicesErrorCodes.InvalidValueForQueryParameter, new string[] { name }));
            }
        }

        private object ParameterFromInput(IHttpRequest request, string requestId, string name, ParameterInfo info)
        {
            // This uses the unwrapped Nullable type, the same type that BuildHandler checked.
            return ParseParameterFromInput(request, requestId, name, info, (value) => Convert.ChangeType(value, Nullable.GetUnderlyingType(info.ParameterType) ?? info.ParameterType, CultureInfo.InvariantCulture));
        }

        private object ParameterFromBoolInput(IHttpRequest request, string requestId, string name, ParameterInfo info)
        {
            return ParseParameterFromInput(request, requestId, name, info, (value) =>
                {
                    // Integer text is tried first: "1" and "-5" give true and "0" gives false.
                    // Otherwise bool.Parse accepts "true" or "False" in any case, and text such as
                    // "yes" throws FormatException, which the shared path reports as an invalid
                    // value.
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var asInt))
                        return asInt != 0;
                    return bool.Parse(value);
                });
        }

        private object ParameterFromFloatingPointInput(IHttpRequest request, string requestId, string name, ParameterInfo info)
        {
            return ParseParameterFromInput(request, requestId, name, info, (value) =>
                {
                    double result;
                    // "inf" and "INF" both give positive infinity; "-inf" gives negative infinity.
                    if (string.Equals(value, InfinityValue, StringComparison.OrdinalIgnoreCase))
                        result = double.PositiveInfinity;
                    else if (string.Equals(value, NegativeInfinityValue, StringComparison.OrdinalIgnoreCase))
                        result = double.NegativeInfinity;
                    else
                        result = double.Parse(value, CultureInfo.InvariantCulture);

                    // The value is always parsed as a double first, then converted to the
                    // unwrapped parameter type, so float parameters receive a narrowed double.
                    return Convert.ChangeType(result, Nullable.GetUnderlyingType(info.ParameterType) ?? info.ParameterType, CultureInfo.InvariantCulture);
                });
        }

        /// <summary>
        /// Placeholder for out parameters; the method writes the real value.
        /// </summary>
        private static object ParameterFromNull(IHttpRequest request, string requestId)
        {
            return null;
        }

        /// <summary>
        /// Passes the request object itself to IHttpRequest parameters.
        /// </summary>
        private static object ParameterFromRequest(IHttpRequest request, string requestId)
        {
            return request;
        }

        /// <summary>
        /// Checks the body kind before reading it. A multipart body is always rejected. A missing
        /// body gives the default, or EmptyRequestBody if there is none. Otherwise the whole body
        /// is buffered. Only a TimeoutException is caught and wrapped; the SkylineExceptions thrown
        /// inside the try pass straight out.
        /// </summary>
        private object ParameterFromRequestDataBuffer(IHttpRequest request, string requestId, ParameterInfo info)
        {
            try
            {
                _logger.LogRequest("Request {0}: buffering binary request data for input to handler {1}", requestId, request.Data.Handler);
                if (request.RequestDataType == RequestDataType.Multipart)
                    throw new SkylineException(new Error(WebServicesErrorCodes.UnexpectedMultipartBody));
                else if (request.RequestDataType == RequestDataType.None)
                {
                    if (!info.HasDefaultValue)
                    {
                        _logger.LogRequest("Request {0}: missing required binary data for {1}", requestId, info.Name);
                        throw new SkylineException(new Error(WebServicesErrorCodes.EmptyRequestBody));
                    }

                    _logger.LogVerbose("Request {0}: using default value for input {1}", requestId, info.Name);
                    return info.DefaultValue;
                }

                return request.BufferBinaryRequestData();
            }
            catch (TimeoutException ex)
            {
                _logger.LogError("Request {0}: timed out buffering binary request data for input to handler {1}", requestId, request.Data.Handler);
                throw new SkylineException(new Error(WebServicesErrorCodes.TimeoutReadingRequest), ex);
            }
        }

        /// <summary>
        /// Same body checks as the binary version, but reads UTF-8 text. The catch filter matches
        /// only MalformedRequestEncoding, so the multipart and empty-body errors thrown above are
        /// not caught by it.
        /// </summary>
        private object ParameterFromRequestDataString(IHttpRequest request, string requestId, ParameterInfo info, bool ignoreDecodeError)
        {
            try
            {
                _logger.LogRequest("Request {0}: buffering UTF-8 request data for input to handler {1}", requestId, request.Data.Handler);
                if (request.RequestDataType == RequestDataType.Multipart)
                    throw new SkylineException(new Error(WebServicesErrorCodes.UnexpectedMultipartBody));
                else if (request.RequestDataType == RequestDataType.None)
                {
                    if (!info.HasDefaultValue)
                    {
                        _logger.LogRequest("Request {0}: missing required UTF-8 data for {1}", requestId, info.Name);
                        throw new SkylineException(new Error(WebServicesErrorCodes.EmptyRequestBody));
                    }

                    _logger.LogVerbose("Request {0}: using default value for input {1}", requestId, info.Name);
                    return info.DefaultValue;
                }

                return request.BufferUtf8RequestData();
            }
            catch (SkylineException ex) when (ex.Error?.Code == WebServicesErrorCodes.MalformedRequestEncoding)
            {
                // Falls back to the default only when the attribute asked for it. BuildHandler has
                // already made sure such a parameter has a default.
                if (ignoreDecodeError)
                {
                    _logger.LogVerbose("Request {0}: failed to decode UTF-8 data, using default value for input {1}", requestId, info.Name);
                    return info.DefaultValue;
                }

                _logger.LogError("Request {0}: failed to decode UTF-8 request data for input to handler {1}", requestId, request.Data.Handler);
                // A bare throw rethrows the original exception with its stack trace and error code
                // unchanged.
                throw;
            }
            catch (TimeoutException ex)
            {
                _logger.LogError("Request {0}: timed out buffering binary request data for input to handler {1}", requestId, request.Data.Handler);
                throw new SkylineException(new Error(WebServicesErrorCodes.TimeoutReadingRequest), ex);
            }
        }

        /// <summary>
        /// Same body checks as the string version. The UTF-8 text is then deserialized into the
        /// declared parameter type, and JSON errors go through the same ignore-or-fail choice as
        /// decoding errors.
        /// </summary>
        private object ParameterFromRequestDataObject(IHttpRequest request, string requestId, ParameterInfo info, bool ignoreDecodeError)
        {
            try
            {
                _logger.LogRequest("Request {0}: buffering JSON request data for input to handler {1}", requestId, request.Data.Handler);
                if (request.RequestDataType == RequestDataType.Multipart)
                    throw new SkylineException(new Error(WebServicesErrorCodes.UnexpectedMultipartBody));
                else if (request.RequestDataType == RequestDataType.None)
                {
                    if (!info.HasDefaultValue)
                    {
                        _logger.LogRequest("Request {0}: missing required JSON for {1}", requestId, info.Name);
                        throw new SkylineException(new Error(WebServicesErrorCodes.EmptyRequestBody));
                    }

                    _logger.LogVerbose("Request {0}: using default value for input {1}", requestId, info.Name);
                    return info.DefaultValue;
                }

                // Uses info.ParameterType directly, not the Nullable-unwrapped type used for URL
                // inputs.
                return HttpUtility.DeserializeObject(request.BufferUtf8RequestData(), info.ParameterType);
            }
            catch (SkylineException ex) when (ex.Error?.Code == WebServicesErrorCodes.MalformedRequestEncoding)
            {
                if (ignoreDecodeError)
                {
                    _logger.LogVerbose("Request {0}: failed to deserialize JSON request data, using default value for input {1}", requestId, info.Name);
                    return info.DefaultValue;
                }

                _logger.LogError("Request {0}: failed to decode UTF-8 request data for input to handler {1}", requestId, request.Data.Handler);
                throw;
            }
            catch (JsonException ex)
            {
                if (ignoreDecodeError)
                {
                    _logger.LogRequest("Request {0}: failed to deserialize JSON request data, using default value for input {1}", requestId, info.Name);
                    return info.DefaultValue;
                }

                _logger.LogError("Request {0}: failed to deserialize JSON request data for input to handler {1}", requestId, request.Data.Handler);
                // The JSON parser's message is passed on as the error's argument, and the original
                // exception is kept as the inner exception.
                throw new SkylineException(new Error(WebServicesErrorCodes.ErrorParsingRequest, new string[] { ex.Message }), ex);
            }
            catch (TimeoutException ex)
            {
                _logger.LogError("Timed out buffering binary request data for input to handler {0}", request.Data.Handler);
                throw new SkylineException(new Error(WebServicesErrorCodes.TimeoutReadingRequest), ex);
            }
        }

        private string OutputFromObject(object arg)
        {
            // For a null value Convert.ToString returns an empty string, so a null out value is
            // reported as empty text.
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private string OutputFromDouble(object arg)
        {
            // Equals is used because NaN.Equals(NaN) is true while NaN == NaN is false. A boxed
            // double? reaches here as a plain boxed double. For example, 1.5 gives "1.5" and NaN
            // gives "NaN".
            if (arg.Equals(double.NaN))
                return NotANumberValue;

            if (arg.Equals(double.PositiveInfinity))
                return InfinityValue;

            if (arg.Equals(double.NegativeInfinity))
                return NegativeInfinityValue;

            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private string OutputFromFloat(object arg)
        {
            // Compares against float constants, since the out parameter's value arrives as a boxed
            // float.
            if (arg.Equals(float.NaN))
                return NotANumberValue;

            if (arg.Equals(float.PositiveInfinity))
                return InfinityValue;

            if (arg.Equals(float.NegativeInfinity))
                return NegativeInfinityValue;

            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private string OutputFromBool(object arg)
        {
            // Writes true as "1" and false as "0", a form that ParameterFromBoolInput accepts back
            // as input.
            return ((bool)arg) ? "1" : "0";
        }

        private static HttpResponse ResponseFromBytes(HttpStatusCode code, object data)
        {
            // A null array gives NoContent instead of an empty body with the chosen status.
            return data != null ?
                new HttpResponse(code, contentType: null, headers: null, data: (byte[])data) :
                HttpResponse.NoContent;
        }

        private static HttpResponse ResponseFromString(HttpStatusCode code, object str)
        {
            // The string is sent as the body with no content type set here; null gives NoContent.
            return str != null ?
                new HttpResponse(code, contentType: null, headers: null, data: (string)str) :
                HttpResponse.NoContent;
        }

        private static HttpResponse ResponseFromResponse(object resp)
        {
            // A null HttpResponse from the handler becomes NoContent instead of a null response.
            return resp != null ?
                (HttpResponse)resp :
                HttpResponse.NoContent;
        }

        private static HttpResponse ResponseFromObject(HttpStatusCode code, object obj)
        {
            // Serializes the value as JSON with no extra headers; the null cast only selects the
            // overload that takes a header list.
            return obj != null ?
                HttpResponse.Json(code, (IEnumerable<KeyValuePair<string, string>>)null, obj) :
                HttpResponse.NoContent;
        }
    }
}
