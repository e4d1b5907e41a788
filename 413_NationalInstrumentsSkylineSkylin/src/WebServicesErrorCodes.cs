/*
 * Defines the error codes the web services layer reports, each registered with
 * MessageBus.ErrorCode under the "SkylineWebServices" category when the class is first used. Every
 * code pairs a name, a message template, an HTTP status and a numeric code, and the numbers run
 * consecutively from -252200 to -252229 in declaration order. Messages with a {0} placeholder
 * expect one argument, such as a method name, key or parameter, to be filled in when the error is
 * raised. Adding a code means registering it here with the next unused number so no two codes
 * share one.
 */
using System.Net;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    public static class WebServicesErrorCodes
    {
        /// <summary>
        /// Sent with status 405; {0} is the HTTP method that was rejected.
        /// </summary>
        public static readonly MessageBus.ErrorCode MethodNotAllowed = MessageBus.ErrorCode.Register("SkylineWebServices", "MethodNotAllowed", "Method '{0}' not allowed.", HttpStatusCode.MethodNotAllowed, -252200);
        /// <summary>
        /// Skip and Take both report 400 when the paging value is rejected, and neither message
        /// takes an argument.
        /// </summary>
        public static readonly MessageBus.ErrorCode SkipMustBePositive = MessageBus.ErrorCode.Register("SkylineWebServices", "SkipMustBePositive", "Skip must be a positive integer.", HttpStatusCode.BadRequest, -252201);
        public static readonly MessageBus.ErrorCode TakeMustBePositive = MessageBus.ErrorCode.Register("SkylineWebServices", "TakeMustBePositive", "Take must be a positive integer.", HttpStatusCode.BadRequest, -252202);
        /// <summary>
        /// {0} names the property that could not be read.
        /// </summary>
        public static readonly MessageBus.ErrorCode MalformedProperty = MessageBus.ErrorCode.Register("SkylineWebServices", "MalformedProperty", "Malformed property: {0}.", HttpStatusCode.BadRequest, -252203);
        /// <summary>
        /// Covers a body that is not valid JSON at all; the codes that follow cover JSON that
        /// parses but has missing keys or bad values or types.
        /// </summary>
        public static readonly MessageBus.ErrorCode MalformedJsonRequestBody = MessageBus.ErrorCode.Register("SkylineWebServices", "MalformedJsonRequestBody", "Malformed JSON request body.", HttpStatusCode.BadRequest, -252204);
        /// <summary>
        /// {0} is the missing key name.
        /// </summary>
        public static readonly MessageBus.ErrorCode MissingRequiredJsonKey = MessageBus.ErrorCode.Register("SkylineWebServices", "MissingRequiredJsonKey", "Missing required JSON key: '{0}'.", HttpStatusCode.BadRequest, -252205);
        public static readonly MessageBus.ErrorCode InvalidJsonValueForKey = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidJsonValueForKey", "Invalid JSON value for key '{0}'.", HttpStatusCode.BadRequest, -252206);
        public static readonly MessageBus.ErrorCode InvalidJsonDataTypeForKey = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidJsonDataTypeForKey", "Invalid JSON data type for key '{0}'.", HttpStatusCode.BadRequest, -252207);
        /// <summary>
        /// The query parameter codes split the failures: none given, an unknown name, an invalid
        /// parameter and an invalid value, each naming the parameter in {0} except the first.
        /// </summary>
        public static readonly MessageBus.ErrorCode NoQueryParameterSpecified = MessageBus.ErrorCode.Register("SkylineWebServices", "NoQueryParameterSpecified", "No query parameter specified.", HttpStatusCode.BadRequest, -252208);
        public static readonly MessageBus.ErrorCode UnknownQueryParameter = MessageBus.ErrorCode.Register("SkylineWebServices", "UnknownQueryParameter", "Unknown query parameter: {0}.", HttpStatusCode.BadRequest, -252209);
        public static readonly MessageBus.ErrorCode InvalidQueryParameter = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidQueryParameter", "Invalid '{0}' query parameter.", HttpStatusCode.BadRequest, -252210);
        /// <summary>
        /// Reported with 400 when an upload request arrives without a file.
        /// </summary>
        public static readonly MessageBus.ErrorCode MustSelectAFileForUpload = MessageBus.ErrorCode.Register("SkylineWebServices", "MustSelectAFileForUpload", "Must select a file for upload.", HttpStatusCode.BadRequest, -252211);
        /// <summary>
        /// Distinct from MalformedJsonRequestBody: the body is missing entirely rather than
        /// unreadable.
        /// </summary>
        public static readonly MessageBus.ErrorCode EmptyRequestBody = MessageBus.ErrorCode.Register("SkylineWebServices", "EmptyRequestBody", "Empty request body.", HttpStatusCode.BadRequest, -252212);
        /// <summary>
        /// The element variants apply to items inside a JSON array, with {0} naming the key that
        /// holds the array.
        /// </summary>
        public static readonly MessageBus.ErrorCode InvalidJsonDataTypeForElementInKey = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidJsonDataTypeForElementInKey", "Invalid JSON data type for element in key '{0}'.", HttpStatusCode.BadRequest, -252213);
        public static readonly MessageBus.ErrorCode InvalidJsonValueForElementInKey = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidJsonValueForElementInKey", "Invalid JSON value for element in key '{0}'.", HttpStatusCode.BadRequest, -252214);
        /// <summary>
        /// Reported when the array named in {0} is present but has no elements.
        /// </summary>
        public static readonly MessageBus.ErrorCode NoElementsInJsonArray = MessageBus.ErrorCode.Register("SkylineWebServices", "NoElementsInJsonArray", "At least one element must be provided in the JSON array '{0}'.", HttpStatusCode.BadRequest, -252215);
        /// <summary>
        /// {0} carries the parser's own description of what went wrong.
        /// </summary>
        public static readonly MessageBus.ErrorCode ErrorParsingRequest = MessageBus.ErrorCode.Register("SkylineWebServices", "ErrorParsingRequest", "An error occurred while parsing the JSON request body: '{0}'.", HttpStatusCode.BadRequest, -252216);
        /// <summary>
        /// The only code that maps to 404.
        /// </summary>
        public static readonly MessageBus.ErrorCode NotFound = MessageBus.ErrorCode.Register("SkylineWebServices", "NotFound", "The requested URI was not found.", HttpStatusCode.NotFound, -252217);
        /// <summary>
        /// {0} is the query parameter whose value was rejected.
        /// </summary>
        public static readonly MessageBus.ErrorCode InvalidValueForQueryParameter = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidValueForQueryParameter", "Invalid value for query parameter: '{0}'.", HttpStatusCode.BadRequest, -252218);
        /// <summary>
        /// A missing or invalid handler is reported as 503, a server-side condition, rather than as
        /// a client error.
        /// </summary>
        public static readonly MessageBus.ErrorCode MissingHandlerForUri = MessageBus.ErrorCode.Register("SkylineWebServices", "MissingHandlerForUri", "The handler for the requested URI is not available.", HttpStatusCode.ServiceUnavailable, -252219);
        public static readonly MessageBus.ErrorCode InvalidHandlerForUri = MessageBus.ErrorCode.Register("SkylineWebServices", "InvalidHandlerForUri", "The handler for the requested URI is invalid.", HttpStatusCode.ServiceUnavailable, -252220);
        /// <summary>
        /// {0} is the URI parameter that was required but absent.
        /// </summary>
        public static readonly MessageBus.ErrorCode MissingRequiredUriParameter = MessageBus.ErrorCode.Register("SkylineWebServices", "MissingRequiredUriParameter", "Missing required URI parameter: '{0}'.", HttpStatusCode.BadRequest, -252221);
        /// <summary>
        /// Reported with 400 when a multipart/form-data body arrives where one is not expected.
        /// </summary>
        public static readonly MessageBus.ErrorCode UnexpectedMultipartBody = MessageBus.ErrorCode.Register("SkylineWebServices", "UnexpectedMultipartBody", "Unexpected multipart/form-data request body.", HttpStatusCode.BadRequest, -252222);
        /// <summary>
        /// Both timeouts, reading the request and writing the response, map to status 504.
        /// </summary>
        public static readonly MessageBus.ErrorCode TimeoutReadingRequest = MessageBus.ErrorCode.Register("SkylineWebServices", "TimeoutReadingRequest", "Time out reading request body.", HttpStatusCode.GatewayTimeout, -252223);
        public static readonly MessageBus.ErrorCode TimeoutSendingResponse = MessageBus.ErrorCode.Register("SkylineWebServices", "TimeoutSendingResponse", "Time out writing response body.", HttpStatusCode.GatewayTimeout, -252224);
        /// <summary>
        /// Generic fallback mapped to 500, with no argument for detail.
        /// </summary>
        public static readonly MessageBus.ErrorCode ErrorHandlingRequest = MessageBus.ErrorCode.Register("SkylineWebServices", "ErrorHandlingRequest", "Error handling request.", HttpStatusCode.InternalServerError, -252225);
        /// <summary>
        /// Reported when the request body is not valid UTF-8 text.
        /// </summary>
        public static readonly MessageBus.ErrorCode MalformedRequestEncoding = MessageBus.ErrorCode.Register("SkylineWebServices", "MalformedRequestEncoding", "Malformed UTF-8 request body.", HttpStatusCode.BadRequest, -252226);
        /// <summary>
        /// Mapped to 503 when the HTTP stream is aborted before the exchange completes.
        /// </summary>
        public static readonly MessageBus.ErrorCode HttpStreamAborted = MessageBus.ErrorCode.Register("SkylineWebServices", "HttpStreamAborted", "HTTP stream was aborted.", HttpStatusCode.ServiceUnavailable, -252227);
        /// <summary>
        /// Mapped to 413 when the request data is too large to buffer.
        /// </summary>
        public static readonly MessageBus.ErrorCode RequestDataTooLarge = MessageBus.ErrorCode.Register("SkylineWebServices", "RequestDataTooLarge", "HTTP request data is too large to buffer.", HttpStatusCode.RequestEntityTooLarge, -252228);
        /// <summary>
        /// Mapped to 401; the last code in the sequence, so the next new code would take -252230.
        /// </summary>
        public static readonly MessageBus.ErrorCode Unauthorized = MessageBus.ErrorCode.Register("SkylineWebServices", "Unauthorized", "User is not authorized.", HttpStatusCode.Unauthorized, -252229);
    }
}
