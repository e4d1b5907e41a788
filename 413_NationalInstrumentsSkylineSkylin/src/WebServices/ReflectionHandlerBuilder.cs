/*
 * Turns the name of a public instance method on a service type into a HandlerInfo, and supplies a
 * stream that carries request body data to that method. BuildHandler checks each parameter and
 * gives it an input generator, a delegate taking (request, requestId) that yields the argument
 * value when a request is handled. Out parameters get formatter entries, the return type selects a
 * response generator, and HttpAuthAttribute sets a HandlerAuth flag. A bad signature is returned
 * as an error ResultTuple, while a bad value at call time is thrown as SkylineException by the
 * generators. RequestDataStream is a byte buffer guarded by a lock: DeliverPacket fills it from
 * any thread, and it is read either whole (WaitForAllData then BufferedData) or streamed
 * (Read/ReadByte), never both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineUtilities;
using NationalInstruments.Skyline.SkylineUtilities.Http;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Builder class to create HandlerInfo from a given request and implementation
    /// class using reflection
    /// </summary>
    internal sealed class ReflectionHandlerBuilder
    {
        /// <summary>
        /// These three strings are the text forms of special floating-point values. Inputs are
        /// matched against Inf and -Inf ignoring case, and double and float outputs use all three.
        /// </summary>
        private const string InfinityValue = "Inf";
        private const string NegativeInfinityValue = "-Inf";
        private const string NotANumberValue = "NaN";
        /// <summary>
        /// The service implementation type: handler methods are looked up on it, and its
        /// HttpFeatureFlagAttribute list decides whether byte[] out parameters are allowed.
        /// </summary>
        private readonly Type _baseType;
        /// <summary>
        /// Used only inside the generator delegates at request time; BuildHandler itself never logs
        /// and reports problems through its return value.
        /// </summary>
        private readonly IHttpLogger _logger;

        public ReflectionHandlerBuilder(Type baseType, IHttpLogger logger)
        {
            _baseType = baseType;
            _logger = logger;
        }

        /// <summary>
        /// Return a handler that the can be called to handle the specified
        /// request if possible.  This will be an error tuple if no matching
        /// method exists or has an incompatible set of parameters.
        /// </summary>
        public ResultTuple<HandlerInfo> BuildHandler(RequestData request)
        {
            // The lookup is by name among public instance methods only. By the usual reflection
            // rules, two public overloads with that name make GetMethod throw
            // AmbiguousMatchException instead of returning null.
            var method = _baseType.GetMethod(
                request.Handler,
                BindingFlags.InvokeMethod | BindingFlags.Public |
                    BindingFlags.Instance);
            if (null == method)
            {
                // A missing method is reported as MissingHandlerForUri; every signature problem
                // below uses InvalidHandlerForUri instead.
                return new ResultTuple<HandlerInfo>(
                    new Error(
                        WebServicesErrorCodes.MissingHandlerForUri,
                        "No handler method found for " + request.Handler,
                        new List<string>()));
            }
            // Tracks whether a HttpRequestDataAttribute parameter has been seen, so at most one
            // parameter can take the request body.
            var bodyFound = false;
            var methodParams = method.GetParameters();
            var numParams = methodParams.Length;
            // One slot per method parameter, in the same order. Each loop pass either fills slot i
            // or returns an error, so a returned HandlerInfo has no empty slot.
            var inputGenerators = new HandlerInfo.GenerateInput[numParams];
            // Out parameters that are sent as text. binaryOutputs stays null until a byte[] out
            // parameter appears, and that null is tested when a void method's response is chosen.
            var outputs = new List<HandlerOutputInfo<string>>();
            List<HandlerOutputInfo<byte[]>> binaryOutputs = null;
            for (var i = 0; i < numParams; i++)
            {
                var paramInfo = methodParams[i];
                var paramType = paramInfo.ParameterType;
                // ref and out parameters report a by-ref type such as Int32&. Unwrapping it lets
                // the type comparisons below see Int32.
                if (paramType.IsByRef)
                {
                    paramType = paramType.GetElementType();
                }
                // Do all of the validation for the parameter before setting
                // the input generator for it
                if (typeof(IHttpRequest) == paramType)
                {
                    // IHttpRequest output params
                    if (paramInfo.IsOut)
                    {
                        return new ResultTuple<HandlerInfo>(
                            new Error(
                                WebServicesErrorCodes.InvalidHandlerForUri,
                                "Method has an IHttpRequest out parameter",
                                new List<string>()));
                    }
                    inputGenerators[i] = ParameterFromRequest;
                    continue;
                }
                var bodyAttr =
                    paramInfo.GetCustomAttribute<HttpRequestDataAttribute>();
                if (null != bodyAttr)
                {
                    // Raw data input params
                    if (paramInfo.IsOut)
                    {
                        return new ResultTuple<HandlerInfo>(
                            new Error(
                                WebServicesErrorCodes.InvalidHandlerForUri,
                                "Method has HttpRequestDataAttribute on an out parameter",
                                new List<string>()));
                    }
                    // With IgnoreDeserializeFailure set, a failed decode returns
                    // info.DefaultValue, so a parameter without a default cannot use it.
                    if (bodyAttr.IgnoreDeserializeFailure &&
                        !paramInfo.HasDefaultValue)
                    {
                        return new ResultTuple<HandlerInfo>(
                            new Error(
                                WebServicesErrorCodes.InvalidHandlerForUri,
                                "Method using IgnoreDeserializeFailure requires default value for parameter",
                                new List<string>()));
                    }
                    if (bodyFound)
                    {
                        return new ResultTuple<HandlerInfo>(
                            new Error(
                                WebServicesErrorCodes.InvalidHandlerForUri,
                                "Method has multiple HttpRequestDataAttribute parameters",
                                new List<string>()));
                    }
                    bodyFound = true;
                    // The body parameter type picks the decoding: byte[] gets raw bytes, string
                    // gets UTF-8 text, and any other type is deserialized from JSON.
                    if (typeof(byte[]) == paramType)
                    {
                        // paramInfo and bodyAttr are declared inside the loop, so each lambda
                        // captures the values for its own parameter.
                        inputGenerators[i] = (req, id) =>
                            ParameterFromRequestDataBuffer(req, id, paramInfo);
                        continue;
                    }
                    if (typeof(string) == paramType)
                    {
                        inputGenerators[i] = (req, id) =>
                            ParameterFromRequestDataString(req, id, paramInfo, bodyAttr.IgnoreDeserializeFailure);
                        continue;
                    }
                    inputGenerators[i] = (req, id) =>
                        ParameterFromRequestDataObject(req, id, paramInfo, bodyAttr.IgnoreDeserializeFailure);
                    continue;
                }
                // At this point it is either a string input or output param
                var terminalAttr =
                    paramInfo.GetCustomAttribute<HttpParameterAttribute>();
                // The HttpParameterAttribute name, when present, replaces the CLR parameter name.
                // It is used both to look up request.Inputs and to label outputs.
                var paramName = terminalAttr?.Name ?? paramInfo.Name;
                // Strips Nullable so that, for example, an int? parameter gets the same parsing or
                // formatting as int.
                var realType = Nullable.GetUnderlyingType(paramType) ?? paramType;
                // Each supported out type gets a formatter. For example, an out bool that ends up
                // true is sent as "1", and an out long uses OutputFromScalar.
                if (paramInfo.IsOut)
                {
                    // Out parameter
                    if (typeof(bool) == realType)
                    {
                        outputs.Add(new HandlerOutputInfo<string>(paramName, i, OutputFromBool));
                    }
                    else if (typeof(double) == realType)
                    {
                        outputs.Add(new HandlerOutputInfo<string>(paramName, i, OutputFromDouble));
                    }
                    else if (typeof(float) == realType)
                    {
                        outputs.Add(new HandlerOutputInfo<string>(paramName, i, OutputFromFloat));
                    }
                    else if (IsSupportedScalarOutput(realType))
                    {
                        outputs.Add(new HandlerOutputInfo<string>(paramName, i, OutputFromScalar));
                    }
                    else if (typeof(byte[]) == realType)
                    {
                        // See if byte array outputs are allowed.
                        var serviceInfo = _baseType.GetCustomAttributes<HttpFeatureFlagAttribute>();
                        var binaryAllowed = serviceInfo.Any(a => "BinaryOutputs" == a.FeatureName);
                        if (!binaryAllowed)
                        {
                            return new ResultTuple<HandlerInfo>(
                                new Error(
                                    WebServicesErrorCodes.InvalidHandlerForUri,
                                    "Method has byte array output parameter without enabling BinaryOutputs feature flag"));
                        }
                        if (null == binaryOutputs)
                        {
                            binaryOutputs = new List<HandlerOutputInfo<byte[]>>();
                        }
                        // Binary outputs need no formatting; the formatter only casts the boxed
                        // value back to byte[].
                        binaryOutputs.Add(new HandlerOutputInfo<byte[]>(paramName, i,
                            o => (byte[])o));
                    }
                    else
                    {
                        // Any other out type, such as a DateTime or a custom class, is rejected
                        // while the handler is built and not when a request arrives.
                        return new ResultTuple<HandlerInfo>(
                            new Error(
                                WebServicesErrorCodes.InvalidHandlerForUri,
                                "Method has invalid output parameter type " + paramName,
                                new List<string>()));
                    }
                    // An out parameter takes no input, so its slot gives a null placeholder. Its
                    // position i is stored in the output info above.
                    inputGenerators[i] = ParameterFromNull;
                    continue;
                }

                // If we get here we are dealing with an input parameter
                if (request.Inputs?.ContainsKey(paramName) != true)
                {
                    return new ResultTuple<HandlerInfo>(
                        new Error(
                            WebServicesErrorCodes.InvalidHandlerForUri,
                            "Method has unknown parameter " + paramName,
                            new List<string>()));
                }
                // Bool and floating-point inputs have their own parsers, because text such as "1"
                // or "Inf" would fail the general conversion.
                if (typeof(bool) == realType)
                {
                    inputGenerators[i] = (req, id) => ParameterFromBoolInput(req, id, paramName, paramInfo);
                    continue;
                }
                if (typeof(double) == realType || typeof(float) == realType)
                {
                    inputGenerators[i] = (req, id) => ParameterFromFloatingPointInput(req, id, paramName, paramInfo, realType);
                    continue;
                }
                // Converts "0" to the target type as a test. InvalidCastException means strings
                // cannot become this type at all, so the parameter is rejected. FormatException
                // means the conversion exists and only "0" is not a valid value; DateTime is one
                // such type, and it is accepted.
                try
                {
                    ((IConvertible)"0").ToType(realType, CultureInfo.InvariantCulture);
                }
                catch (InvalidCastException)
                {
                    return new ResultTuple<HandlerInfo>(
                        new Error(
                            WebServicesErrorCodes.InvalidHandlerForUri,
                            "Method has invalid URL parameter type " + paramName,
                            new List<string>()));
                }
                catch (FormatException)
                {
                }
                // Any type that passed the test is converted from text at call time through
                // Convert.ChangeType.
                inputGenerators[i] = (req, id) => ParameterFromInput(req, id, paramName, paramInfo, realType);
            }

            var returnType = method.ReturnType;
            var retAttr =
                          method.GetCustomAttribute<HttpResponseDataAttribute>();
            // Every automatic response below uses this status unless the method returns an
            // HttpResponse itself.
            var autoStatusCode = retAttr?.StatusCode ?? HttpStatusCode.OK;
            Func<object, HttpResponse> responseGenerator;
            if (typeof(void) == returnType)
            {
                // A void method with no outputs of either kind and no HttpResponseDataAttribute
                // answers NoContent. Otherwise it answers an empty response with autoStatusCode.
                // The response object is created once here, and every call returns that same
                // object.
                var responseObject = (outputs.Count == 0) &&
                                     (null == binaryOutputs) &&
                                     (null == retAttr)
                    ? HttpResponse.NoContent
                    : new HttpResponse(autoStatusCode);
                responseGenerator = v => responseObject;
            }
            else if (typeof(byte[]) == returnType)
            {
                // A byte[], string or object return value becomes the whole response body, so it
                // cannot be combined with formatted out parameters. HttpResponse is the only
                // non-void return type allowed with them.
                if (outputs.Count > 0)
                {
                    return new ResultTuple<HandlerInfo>(
                        new Error(
                            WebServicesErrorCodes.InvalidHandlerForUri,
                            "Handler method with output parameters has invalid return type",
                            new List<string>()));
                }
                responseGenerator = obj => ResponseFromBytes(autoStatusCode, obj);
            }
            else if (typeof(string) == returnType)
            {
                if (outputs.Count > 0)
                {
                    return new ResultTuple<HandlerInfo>(
                        new Error(
                            WebServicesErrorCodes.InvalidHandlerForUri,
                            "Handler method with output parameters has invalid return type",
                            new List<string>()));
                }
                responseGenerator = obj => ResponseFromString(autoStatusCode, obj);
            }
            else if (typeof(HttpResponse) == returnType)
            {
                // The returned HttpResponse is passed through as it is, so autoStatusCode is not
                // used on this path.
                responseGenerator = ResponseFromResponse;
            }
            else
            {
                if (outputs.Count > 0)
                {
                    return new ResultTuple<HandlerInfo>(
                        new Error(
                            WebServicesErrorCodes.InvalidHandlerForUri,
                            "Handler method with output parameters has invalid return type",
                            new List<string>()));
                }
                // Any other return type is serialized to JSON with autoStatusCode; a null return
                // becomes NoContent.
                responseGenerator = obj => ResponseFromObject(autoStatusCode, obj);
            }

            var authAttr = method.GetCustomAttribute<HttpAuthAttribute>();
            var handlerAuth = GetHandlerAuth(authAttr);

            return new ResultTuple<HandlerInfo>(
                new HandlerInfo(method, inputGenerators, outputs,
                binaryOutputs, responseGenerator, handlerAuth)
            );
        }

        /// <summary>
        /// Only whether the attribute is present matters: it sets the HandlerAuth flag, and none of
        /// the attribute's members are read.
        /// </summary>
        private HandlerAuth GetHandlerAuth(HttpAuthAttribute httpAuthAttribute)
        {
            if (httpAuthAttribute is null)
            {
                // No attribute means this method is available with any
                // level of authorization.
                return new HandlerAuth(false);
            }

            return new HandlerAuth(true);
        }

        /// <summary>
        /// Shared path for all text inputs. The key must exist in the request data; a null value
        /// falls back to the parameter default or fails as MissingRequiredUriParameter; otherwise
        /// the parser runs. Only FormatException and OverflowException from the parser are mapped
        /// to InvalidValueForQueryParameter, and any other exception passes through unchanged.
        /// </summary>
        private object ParseParameterFromInput(
            IHttpRequest request,
            string requestId,
            string name,
            ParameterInfo info,
            Func<string, object> parser)
        {
            // BuildHandler checked the key against the request it was given; this checks it again
            // against the request being handled now.
            if (!request.Data.Inputs.TryGetValue(name, out string value))
            {
                _logger.LogError("Request {0}: data missing input terminal {1}",
                    requestId, name
                );
                throw new SkylineException(new Error(WebServicesErrorCodes.InvalidHandlerForUri));
            }
            if (null == value)
            {
                if (!info.HasDefaultValue)
                {
                    _logger.LogRequest("Request {0}: missing required input {1}",
                        requestId, name
                    );
                    throw new SkylineException(
                        new Error(
                            WebServicesErrorCodes.MissingRequiredUriParameter,
                            name));
                }
                _logger.LogVerbose("Request {0}: using default value for handler {1} input {2}",
                    requestId, request.Data.Handler, name
                );
                return info.DefaultValue;
            }
            try
            {
                // For an int parameter, "abc" throws FormatException. For a byte parameter, "300"
                // throws OverflowException. Both name the input in the error.
                return parser.Invoke(value);
            }
            catch (FormatException e)
            {
                _logger.LogError("Request {0}: invalid input {1}: {2}",
                    requestId, name, e.ToString()
                );
                throw new SkylineException(
                    new Error(
                        WebServicesErrorCodes.InvalidValueForQueryParameter,
                        name));
            }
            catch (OverflowException e)
            {
                _logger.LogError("Request {0}: out of range input {1}: {2}",
                    requestId, name, e.ToString()
                );
                throw new SkylineException(
                    new Error(
                        WebServicesErrorCodes.InvalidValueForQueryParameter,
                        name));
            }
        }

        private object ParameterFromInput(
            IHttpRequest request,
            string requestId,
            string name,
            ParameterInfo info,
            Type realType)
        {
            // Invariant culture means "1.5" parses as one and a half for decimal, and a comma is
            // never taken as the decimal separator.
            return ParseParameterFromInput(
                request,
                requestId,
                name,
                info,
                value => Convert.ChangeType(value, realType, CultureInfo.InvariantCulture)
            );
        }

        private object ParameterFromBoolInput(
            IHttpRequest request,
            string requestId,
            string name,
            ParameterInfo info)
        {
            return ParseParameterFromInput(
                request,
                requestId,
                name,
                info,
                value =>
                {
                    // First see if it is an integer
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var val))
                    {
                        return 0 != val;
                    }
                    return bool.Parse(value);
                }
            );
        }

        private object ParameterFromFloatingPointInput(
            IHttpRequest request,
            string requestId,
            string name,
            ParameterInfo info,
            Type realType)
        {
            return ParseParameterFromInput(
                request,
                requestId,
                name,
                info,
                value =>
                {
                    double dValue;
                    // Matches "inf", "INF", "-Inf" and so on ignoring case. All other text, "NaN"
                    // included, goes to double.Parse with invariant culture.
                    if (string.Equals(value, InfinityValue, StringComparison.OrdinalIgnoreCase))
                    {
                        dValue = Double.PositiveInfinity;
                    }
                    else if (string.Equals(value, NegativeInfinityValue, StringComparison.OrdinalIgnoreCase))
                    {
                        dValue = Double.NegativeInfinity;
                    }
                    else
                    {
                        dValue = double.Parse(value, CultureInfo.InvariantCulture);
                    }
                    // The value is always parsed as a double first and then converted to realType,
                    // so a float parameter gets the double value converted to float.
                    return Convert.ChangeType(dValue, realType, CultureInfo.InvariantCulture);
                }
            );
        }

        /// <summary>
        /// Filler argument for out parameters; the handler method assigns the real value.
        /// </summary>
        private static object ParameterFromNull(
            IHttpRequest request,
            string requestId)
        {
            return null;
        }

        /// <summary>
        /// Gives the handler the live request object without reading any of its data.
        /// </summary>
        private static object ParameterFromRequest(
            IHttpRequest request,
            string requestId)
        {
            return request;
        }

        /// <summary>
        /// Reads the raw body as bytes. A multipart body is rejected. No body at all falls back to
        /// the parameter default or fails as EmptyRequestBody. Only TimeoutException is caught, so
        /// the SkylineExceptions thrown inside the try reach the caller unchanged.
        /// </summary>
        private object ParameterFromRequestDataBuffer(
            IHttpRequest request,
            string requestId,
            ParameterInfo info)
        {
            try
            {
                _logger.LogRequest("Request {0}: buffering binary request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                if (RequestDataType.Multipart == request.RequestDataType)
                {
                    throw new SkylineException(new Error(WebServicesErrorCodes.UnexpectedMultipartBody));
                }
                if (RequestDataType.None == request.RequestDataType)
                {
                    if (!info.HasDefaultValue)
                    {
                        _logger.LogRequest("Request {0}: missing required binary data for {1}",
                            requestId, info.Name
                        );
                        throw new SkylineException(new Error(WebServicesErrorCodes.EmptyRequestBody));
                    }
                    _logger.LogVerbose("Request {0}: using default value for input {1}",
                        requestId, info.Name
                    );
                    return info.DefaultValue;
                }
                return request.BufferBinaryRequestData();
            }
            catch (TimeoutException e)
            {
                _logger.LogError("Request {0}: timed out buffering binary request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                throw new SkylineException(new Error(WebServicesErrorCodes.TimeoutReadingRequest), e);
            }
        }

        /// <summary>
        /// Same as the binary case, but the body is decoded as UTF-8. The exception filter catches
        /// only MalformedRequestEncoding, so the UnexpectedMultipartBody and EmptyRequestBody
        /// errors thrown in the try are not caught. With ignoreDecodeError false, throw; rethrows
        /// and keeps the original stack.
        /// </summary>
        private object ParameterFromRequestDataString(
            IHttpRequest request,
            string requestId,
            ParameterInfo info,
            bool ignoreDecodeError)
        {
            try
            {
                _logger.LogRequest("Request {0}: buffering UTF-8 request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                if (RequestDataType.Multipart == request.RequestDataType)
                {
                    throw new SkylineException(new Error(WebServicesErrorCodes.UnexpectedMultipartBody));
                }
                if (RequestDataType.None == request.RequestDataType)
                {
                    if (!info.HasDefaultValue)
                    {
                        _logger.LogRequest("Request {0}: missing required UTF-8 data for {1}",
                            requestId, info.Name
                        );
                        throw new SkylineException(new Error(WebServicesErrorCodes.EmptyRequestBody));
                    }
                    _logger.LogVerbose("Request {0}: using default value for input {1}",
                        requestId, info.Name
                    );
                    return info.DefaultValue;
                }
                return request.BufferUtf8RequestData();
            }
            catch (SkylineException e) when (WebServicesErrorCodes.MalformedRequestEncoding == e.Error?.Code)
            {
                if (ignoreDecodeError)
                {
                    _logger.LogVerbose("Request {0}: failed to decode UTF-8 data, using default value for input {1}",
                        requestId, info.Name
                    );
                    return info.DefaultValue;
                }
                _logger.LogError("Request {0}: failed to decode UTF-8 request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                throw;
            }
            catch (TimeoutException e)
            {
                _logger.LogError("Request {0}: timed out buffering binary request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                throw new SkylineException(new Error(WebServicesErrorCodes.TimeoutReadingRequest), e);
            }
        }

        /// <summary>
        /// Decodes the body as UTF-8 and then deserializes it from JSON into the parameter type. A
        /// bad encoding and a JsonException are both replaced by the default when ignoreDecodeError
        /// is set. Otherwise the JsonException becomes ErrorParsingRequest, which carries the
        /// parser's message and the original exception as inner exception.
        /// </summary>
        private object ParameterFromRequestDataObject(
            IHttpRequest request,
            string requestId,
            ParameterInfo info,
            bool ignoreDecodeError)
        {
            try
            {
                _logger.LogRequest("Request {0}: buffering JSON request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                if (RequestDataType.Multipart == request.RequestDataType)
                {
                    throw new SkylineException(new Error(WebServicesErrorCodes.UnexpectedMultipartBody));
                }
                if (RequestDataType.None == request.RequestDataType)
                {
                    if (!info.HasDefaultValue)
                    {
                        _logger.LogRequest("Request {0}: missing required JSON for {1}",
                            requestId, info.Name
                        );
                        throw new SkylineException(new Error(WebServicesErrorCodes.EmptyRequestBody));
                    }
                    _logger.LogVerbose("Request {0}: using default value for input {1}",
                        requestId, info.Name
                    );
                    return info.DefaultValue;
                }
                return HttpUtility.DeserializeObject(
                        request.BufferUtf8RequestData(),
                        info.ParameterType
                    );
            }
            catch (SkylineException e) when (WebServicesErrorCodes.MalformedRequestEncoding == e.Error?.Code)
            {
                if (ignoreDecodeError)
                {
                    _logger.LogVerbose("Request {0}: failed to deserialize JSON request data, using default value for input {1}",
                        requestId, info.Name
                    );
                    return info.DefaultValue;
                }
                _logger.LogError("Request {0}: failed to decode UTF-8 request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                throw;
            }
            catch (JsonException e)
            {
                if (ignoreDecodeError)
                {
                    _logger.LogRequest("Request {0}: failed to deserialize JSON request data, using default value for input {1}",
                        requestId, info.Name
                    );
                    return info.DefaultValue;
                }
                _logger.LogError("Request {0}: failed to deserialize JSON request data for input to handler {1}",
                    requestId, request.Data.Handler
                );
                throw new SkylineException(
                    new Error(
                        WebServicesErrorCodes.ErrorParsingRequest,
                        e.Message
                    ),
                    e);
            }
            catch (TimeoutException e)
            {
                _logger.LogError("Timed out buffering binary request data for input to handler {0}",
                    request.Data.Handler
                );
                throw new SkylineException(new Error(WebServicesErrorCodes.TimeoutReadingRequest), e);
            }
        }

        /// <summary>
        /// Accepts the eight integer type codes and String. Type.GetTypeCode reports an enum as its
        /// underlying integer code, so enum out parameters pass this test. Char, Decimal and
        /// DateTime do not.
        /// </summary>
        private static bool IsSupportedScalarOutput(Type type)
        {
            var typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.String:
                    return true;
                default:
                    return false;
            }
        }

        private string OutputFromScalar(object arg)
        {
            // Invariant culture keeps the output independent of the server locale.
            // Convert.ToString gives an empty string for a null value.
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private string OutputFromDouble(object arg)
        {
            // object.Equals on the boxed double is used because Double.Equals treats NaN as equal
            // to NaN, while == with NaN is always false.
            if (arg.Equals(Double.NaN))
            {
                return NotANumberValue;
            }
            if (arg.Equals(Double.PositiveInfinity))
            {
                return InfinityValue;
            }
            if (arg.Equals(Double.NegativeInfinity))
            {
                return NegativeInfinityValue;
            }
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private string OutputFromFloat(object arg)
        {
            // Same special-value mapping as doubles, with Single constants, so a float NaN or
            // infinity uses the same words.
            if (arg.Equals(Single.NaN))
            {
                return NotANumberValue;
            }
            if (arg.Equals(Single.PositiveInfinity))
            {
                return InfinityValue;
            }
            if (arg.Equals(Single.NegativeInfinity))
            {
                return NegativeInfinityValue;
            }
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private string OutputFromBool(object arg)
        {
            // Booleans are sent as "1" or "0", which ParameterFromBoolInput reads back through its
            // integer path.
            return (bool)arg ? "1" : "0";
        }

        private static HttpResponse ResponseFromBytes(
                HttpStatusCode code,
                object data)
        {
            // A null byte array gives NoContent, and the status code from the attribute is not
            // used.
            if (null != data)
            {
                return new HttpResponse(code, null, null, (byte[])data);
            }
            return HttpResponse.NoContent;
        }

        private static HttpResponse ResponseFromString(
                HttpStatusCode code,
                object str)
        {
            // A null string gives NoContent; a non-null string, even an empty one, is sent with
            // the given status code.
            if (null != str)
            {
                return new HttpResponse(code, null, null, (string)str);
            }
            return HttpResponse.NoContent;
        }

        private static HttpResponse ResponseFromResponse(
                object resp)
        {
            // A null HttpResponse from the handler is turned into NoContent, so callers never get
            // a null response.
            if (null != resp)
            {
                return (HttpResponse)resp;
            }
            return HttpResponse.NoContent;
        }

        private static HttpResponse ResponseFromObject(
            HttpStatusCode code,
            object obj)
        {
            // A non-null object is serialized as a JSON body; null becomes NoContent and the
            // status code is not used.
            if (null != obj)
            {
                return HttpResponse.Json(code, null, obj);
            }
            return HttpResponse.NoContent;
        }
    }

    /// <summary>
    /// This stream is used internally to stream raw binary request
    /// data to the target service handler method.  Data is not read
    /// from this stream on the calling (MessageBus) thread, instead it
    /// is fed by the Websocket when the request data is received.
    /// </summary>
    class RequestDataStream : Stream
    {
        // All access should be done while holding the lock for the
        // _buffer object
        private readonly List<byte> _buffer;
        /// <summary>
        /// The largest gap in packet numbers allowed without an ack; DeliverPacket compares it with
        /// packetNum minus _lastAckedPacket.
        /// </summary>
        private readonly int _packetsBeforeAck;
        /// <summary>
        /// Called with DataId when the stream is disposed explicitly.
        /// </summary>
        private readonly Action<string> _reportClosed;
        /// <summary>
        /// Called with DataId whenever a wait for data runs past _timeout. In Read and ReadByte, a
        /// TimeoutException it throws is wrapped in IOException; if it returns normally, the wait
        /// loop keeps waiting.
        /// </summary>
        private readonly Action<string> _reportTimeOut;
        /// <summary>
        /// Wait limit in milliseconds for each Monitor.Wait call; it is not a limit on the whole
        /// transfer.
        /// </summary>
        private readonly int _timeout;
        private bool _disposed;
        /// <summary>
        /// Set from isLastPacket on each delivered packet; when true, no more data will arrive.
        /// </summary>
        private bool _eof;
        /// <summary>
        /// Set by the first Read or ReadByte. Streaming drops consumed bytes, so after that
        /// BufferedData and WaitForAllData throw InvalidOperationException.
        /// </summary>
        private bool _isStreaming;
        private int _lastAckedPacket;
        /// <summary>
        /// Read position in _buffer. Bytes before it are already consumed and are removed on the
        /// next DeliverPacket, or when the end is reached.
        /// </summary>
        private int _offset;

        public RequestDataStream(
                int packetsBeforeAck, int timeout,
                Action<string> reportClosed,
                Action<string> reportTimeOut)
        {
            _buffer = new List<byte>();
            // Starting at -1 makes the first gap count from packet 0. For example, with
            // _packetsBeforeAck of 4, packet 3 gives 3 - (-1) = 4 and gets the first ack.
            _lastAckedPacket = -1;
            _packetsBeforeAck = packetsBeforeAck;
            _reportClosed = reportClosed;
            _reportTimeOut = reportTimeOut;
            _timeout = timeout;
            // A fresh GUID string for each stream, passed to both callbacks so they can tell which
            // stream closed or timed out.
            DataId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Available only in whole-body mode and after the last packet. ToArray returns a copy, so
        /// later changes to _buffer do not affect it.
        /// </summary>
        public byte[] BufferedData
        {
            get
            {
                lock (_buffer)
                {
                    if (_isStreaming)
                    {
                        throw new InvalidOperationException();
                    }
                    if (!_eof)
                    {
                        throw new InvalidOperationException("Buffered data is not available yet");
                    }
                    return _buffer.ToArray();
                }
            }
        }

        public string DataId { get; }

        /// <summary>
        /// Queue a request data packet for reading by the processing thread.
        /// This can be called on any thread (even a websocket reader thread)
        /// and must not block.  This method returns true if the sender should
        /// be sent an ack.  This is not necessarily the same as the response
        /// for information packets.
        /// </summary>
        public bool DeliverPacket(int packetNum, int ackDue, byte[] data, bool isLastPacket)
        {
            lock (_buffer)
            {
                // Removes the consumed prefix before appending, so the list holds only unread
                // bytes. For example, with 10 buffered bytes and _offset 6, 6 bytes are removed, 4
                // remain, and the new data follows them.
                if (_offset > 0)
                {
                    _buffer.RemoveRange(0, _offset);
                    _offset = 0;
                }
                _buffer.AddRange(data);
                _eof = isLastPacket;
                // Wakes every thread blocked in WaitForAllData, Read or ReadByte so it can check
                // the new data or end of stream.
                Monitor.PulseAll(_buffer);
            }

            // If the last packet had an ack due it could get lost so
            // send an immediate ack in that case
            if ((ackDue <= packetNum) || ((packetNum - _lastAckedPacket) >= _packetsBeforeAck))
            {
                _lastAckedPacket = packetNum;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Block the calling thread until all request data has been received
        /// and the entire message is buffered within this stream.
        /// </summary>
        public void WaitForAllData(int expectedSize)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            lock (_buffer)
            {
                if (_isStreaming)
                {
                    throw new InvalidOperationException();
                }
                // When the total size is known, the list's capacity is set once so that later
                // AddRange calls do not keep reallocating. The Count check avoids setting Capacity
                // below Count, which List<T> rejects with ArgumentOutOfRangeException.
                if (!_eof && expectedSize > 0)
                {
                    // Since the final buffer is known pre-allocate a single
                    // buffer of that size
                    if (_buffer.Count < expectedSize)
                    {
                        _buffer.Capacity = expectedSize;
                    }
                }
                // Monitor.Wait gives up the lock while it waits, so DeliverPacket can add packets.
                // A timeout calls _reportTimeOut, and anything it throws reaches the caller here
                // without wrapping.
                while (!_eof)
                {
                    if (!Monitor.Wait(_buffer, _timeout))
                    {
                        _reportTimeOut(DataId);
                    }
                }
            }
        }

        #region Stream overrides

        /// <summary>
        /// The stream is forward-only and read-only with no known length, so Length, Position,
        /// Seek, SetLength and Write all throw NotSupportedException.
        /// </summary>
        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        /// <summary>
        /// Nothing is ever written, so there is nothing to flush.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// Read as much data as is available to the target buffer.
        /// If count bytes are available they will all be returned
        /// in a single read.  Otherwise the buffer will contain
        /// all bytes available but no more.  This method will
        /// block until at least 1 byte is ready.  It will only
        /// ever return 0 if the end of the stream is reached.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            lock (_buffer)
            {
                // The first read switches the stream to streaming mode for good, which blocks the
                // whole-body accessors from then on.
                _isStreaming = true;
                // Waits only while there are no unread bytes. At the end of stream it empties the
                // buffer and returns 0, and it does so again on every later call.
                while (_buffer.Count == _offset)
                {
                    if (_eof)
                    {
                        _buffer.Clear();
                        _offset = 0;
                        return 0;
                    }
                    if (!Monitor.Wait(_buffer, _timeout))
                    {
                        try
                        {
                            _reportTimeOut(DataId);
                        }
                        catch (TimeoutException e)
                        {
                            // This method has to throw IOException because
                            // of Stream API contract
                            throw new IOException(e.Message, e);
                        }
                    }
                }
                // Read out the data
                var amountRead = Math.Min(count, _buffer.Count - _offset);
                _buffer.CopyTo(_offset, buffer, offset, amountRead);
                _offset += amountRead;
                return amountRead;
            }
        }

        public override int ReadByte()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            lock (_buffer)
            {
                _isStreaming = true;
                while (_buffer.Count == _offset)
                {
                    if (_eof)
                    {
                        _buffer.Clear();
                        _offset = 0;
                        return -1;
                    }
                    if (!Monitor.Wait(_buffer, _timeout))
                    {
                        try
                        {
                            _reportTimeOut(DataId);
                        }
                        catch (TimeoutException e)
                        {
                            // This method has to throw IOException because
                            // of Stream API contract
                            throw new IOException(e.Message, e);
                        }
                    }
                }
                // Same wait and end-of-stream rules as Read, but returns a single byte and moves
                // _offset forward by one; -1 marks the end.
                return _buffer[_offset++];
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disposing more than once does nothing after the first time. _reportClosed runs only on
        /// the explicit disposing path, before the flag is set and the base class is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                _reportClosed(DataId);
            }
            _disposed = true;
            base.Dispose(disposing);
        }

        #endregion Stream overrides
    }
}
