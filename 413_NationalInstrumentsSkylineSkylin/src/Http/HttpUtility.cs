/*
 * Supplies the JSON serializer settings, request helpers and many CreateHttpResponse overloads
 * that services use to build HttpResponse messages. RouteMatch carries the template match and the
 * parsed version that HttpRouter hands to route callbacks. DeserializeRequest reads the UTF-8
 * request body and returns parse failures as Error values inside a ResultTuple instead of
 * throwing. The response overloads funnel into a few constructors. Error overloads take the status
 * from the error code and fall back to 500, object overloads serialize to UTF-8 JSON with
 * "application/json", and header pairs are flattened into one newline-separated string.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using HttpRequest = NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.HttpRequest;
using HttpResponse = NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages.HttpResponse;

namespace NationalInstruments.Skyline.SkylineUtilities.Http
{
    /// <summary>
    /// Carries the bound template variables of the matched route and the API version that
    /// HttpRouter validated from them.
    /// </summary>
    public class RouteMatch
    {
        public System.UriTemplateMatch UriTemplateMatch { get; }

        /// <summary>
        /// Left at 0 when the single-argument constructor is used, so an unversioned route reads
        /// the same as an explicit version 0.
        /// </summary>
        public int Version { get; }

        public RouteMatch(System.UriTemplateMatch uriTemplateMatch, int version)
        {
            UriTemplateMatch = uriTemplateMatch;
            Version = version;
        }

        public RouteMatch(System.UriTemplateMatch uriTemplateMatch)
        {
            UriTemplateMatch = uriTemplateMatch;
        }
    }


    public static class HttpUtility
    {
        /// <summary>
        /// Json.NET tries converters in list order and uses the first whose CanConvert accepts the
        /// type, so FlagEnumConverter gets the first chance at enums before StringEnumConverter.
        /// </summary>
        static readonly JsonConverter[] DefaultConverters =
        {
            new FlagEnumConverter(),
            new StringEnumConverter(),
            new BsonDocumentJsonConverter(),
            new BsonNullJsonConverter()
        };

        /// <summary>
        /// Shared by every default serialize and deserialize call. DefaultValueHandling.Include
        /// keeps properties whose values equal their type's default, such as 0 or false, in the
        /// output.
        /// </summary>
        static readonly JsonSerializerSettings DefaultJsonSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new SkylineCamelCasePropertyNamesContractResolver(),
            Converters = DefaultConverters,
            DefaultValueHandling = DefaultValueHandling.Include
        };

        /// <summary>
        /// Builds a new settings object on every call, copying the default converters and appending
        /// the given one, so the shared static array is left unchanged.
        /// </summary>
        static JsonSerializerSettings CreateCustomJsonSerializerSettings(JsonConverter jsonConverter)
        {
            var customJsonConverters = new List<JsonConverter>(DefaultConverters) { jsonConverter };

            return new JsonSerializerSettings
            {
                ContractResolver = new SkylineCamelCasePropertyNamesContractResolver(),
                Converters = customJsonConverters.ToArray(),
                DefaultValueHandling = DefaultValueHandling.Include
            };
        }

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(
                value,
                DefaultJsonSerializerSettings);
        }

        public static T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(
                value,
                DefaultJsonSerializerSettings);
        }

        public static object DeserializeObject(string value, Type type)
        {
            // A type marked with [JsonConverter] gets settings that also include an instance of
            // that converter; every other type uses the shared defaults.
            var jsonConverterAttribute = type.GetCustomAttribute<JsonConverterAttribute>();
            if (jsonConverterAttribute != null)
            {
                // Activator.CreateInstance calls the converter type's public parameterless
                // constructor, and a new instance is created on every call.
                var jsonConverter = Activator.CreateInstance(jsonConverterAttribute.ConverterType) as JsonConverter;
                var customJsonSerializerSettings = CreateCustomJsonSerializerSettings(jsonConverter);
                return JsonConvert.DeserializeObject(value, type, customJsonSerializerSettings);
            }

            return JsonConvert.DeserializeObject(value, type, DefaultJsonSerializerSettings);
        }

        public static ResultTuple<TRequest> DeserializeRequest<TRequest>(HttpRequest request, bool bodyOptional)
        {
            // The body bytes are always decoded as UTF-8, whatever the request declares.
            var bodyStr = Encoding.UTF8.GetString(request.Body);

            // A whitespace-only body such as "  \n" counts as empty. When bodyOptional is true,
            // such a body goes on to the deserializer instead of failing here.
            if (!bodyOptional && string.IsNullOrWhiteSpace(bodyStr))
            {
                return new ResultTuple<TRequest>(new Error(WebServicesErrorCodes.EmptyRequestBody));
            }

            try
            {
                return new ResultTuple<TRequest>(DeserializeObject<TRequest>(bodyStr));
            }
            catch (JsonException err)
            {
                // JsonException is the base type of Json.NET's reader and serialization
                // exceptions, so malformed JSON and type mismatches both become
                // ErrorParsingRequest with the parser's message. Other exceptions propagate to the
                // caller.
                return new ResultTuple<TRequest>(new Error(WebServicesErrorCodes.ErrorParsingRequest, err.Message));
            }
        }

        /// <summary>
        /// This overload requires a body, so an empty one yields the EmptyRequestBody error.
        /// </summary>
        public static ResultTuple<TRequest> DeserializeRequest<TRequest>(HttpRequest request)
        {
            return DeserializeRequest<TRequest>(request, false);
        }

        /// <summary>
        /// Returns null when the header is absent, which callers can tell apart from a header that
        /// is present. For example, "read\nwrite" gives ["read","write"], "" gives [""], and
        /// "read\n" gives ["read",""].
        /// </summary>
        public static List<string> GetRequestPrivileges(HttpRequest request)
        {
            List<string> privileges = null;
            if (request.Header.Properties.TryGetValue("ws_privileges", out string privilegeString))
            {
                privileges = new List<string>();
                foreach (var privilege in privilegeString.Split("\n"))
                {
                    privileges.Add(privilege);
                }
            }

            return privileges;
        }

        /* No content, no serialized error. */
        public static HttpResponse CreateHttpResponse(HttpRequest request)
        {
            // Produces a 204 with a null content type, null headers and a null body.
            return CreateHttpResponse(request, System.Net.HttpStatusCode.NoContent);
        }

        public static HttpResponse CreateHttpResponse(HttpRequest request, Error error)
        {
            // The status comes from the error's code, with 500 used when the code defines no HTTP
            // status.
            return CreateHttpResponse(request, error, error.Code.HttpStatusCode ?? System.Net.HttpStatusCode.InternalServerError);
        }

        public static HttpResponse CreateHttpResponse(HttpRequest request, Error error, System.Net.HttpStatusCode code)
        {
            return CreateHttpResponse(request, error, code, null);
        }

        public static HttpResponse CreateHttpResponse(HttpRequest request, Error error, System.Net.HttpStatusCode code, IEnumerable<KeyValuePair<string, string>> headers)
        {
            return new HttpResponse(request, error)
            {
                StatusCode = (int)code,
                HttpHeaders = EncodeResponseHeaders(headers)
            };
        }

        public static HttpResponse CreateHttpResponse(HttpRequest request, HttpError error)
        {
            // An HttpError is resolved to a status through ErrorCode.Lookup by its name; an
            // unknown name, or a code without a status, gives 500.
            var code = ErrorCode.Lookup(error.Name)?.HttpStatusCode ?? System.Net.HttpStatusCode.InternalServerError;
            return CreateHttpResponse(request, error, code);
        }

        public static HttpResponse CreateHttpResponse(HttpRequest request, HttpError error, System.Net.HttpStatusCode code)
        {
            return CreateHttpResponse(request, error, code, null);
        }

        public static HttpResponse CreateHttpResponse(HttpRequest request, HttpError error, System.Net.HttpStatusCode code, IEnumerable<KeyValuePair<string, string>> headers)
        {
            // The HttpError is wrapped in an ErrorResponse and passed on with the same code and
            // headers.
            var errorResponse = new ErrorResponse(error);
            return CreateHttpResponse(request, errorResponse, code, headers);
        }

        /// <summary>
        /// Create a http response with the serialized object.
        /// </summary>
        public static HttpResponse CreateHttpResponse(
            HttpRequest request,
            object unserialized)
        {
            // Serializes the object as the JSON body with status 200 OK.
            return CreateHttpResponse(request, unserialized, System.Net.HttpStatusCode.OK);
        }

        public static HttpResponse CreateHttpResponse(
            HttpRequest request,
            System.Net.HttpStatusCode code)
        {
            // The arguments after the request are the status, content type, headers and body, in
            // the same order as at CreateHttpResponseFromBytes.
            return new HttpResponse(request, (int)code, null, null, null);
        }

        public static HttpResponse CreateHttpResponse(
            HttpRequest request,
            System.Net.HttpStatusCode code,
            IEnumerable<KeyValuePair<string, string>> headers)
        {
            return new HttpResponse(
                request,
                (int)code,
                null,
                EncodeResponseHeaders(headers),
                null);
        }

        public static HttpResponse CreateHttpResponse(
            HttpRequest request,
            object unserialized,
            System.Net.HttpStatusCode code)
        {
            return CreateHttpResponse(request, unserialized, code, null);
        }

        public static HttpResponse CreateHttpResponse(
            HttpRequest request,
            object unserialized,
            System.Net.HttpStatusCode code,
            IEnumerable<KeyValuePair<string, string>> headers)
        {
            // Serialization uses the shared default settings; a null value becomes the JSON text
            // "null" as the body.
            var json = SerializeObject(unserialized);
            var body = Encoding.UTF8.GetBytes(json);

            return CreateHttpResponseFromBytes(request, body, code, "application/json", headers);
        }

        static HttpResponse CreateHttpResponseFromBytes(
            HttpRequest request,
            byte[] body,
            System.Net.HttpStatusCode code,
            string contentType,
            IEnumerable<KeyValuePair<string, string>> headers)
        {
            return new HttpResponse(
                request,
                (int)code,
                contentType,
                EncodeResponseHeaders(headers),
                body);
        }

        /// <summary>
        /// Flattens the pairs into "Key:Value" entries joined by '\n' with no trailing newline, so
        /// [("A","1"),("B","2")] gives "A:1\nB:2". Keys and values are not escaped.
        /// </summary>
        static string EncodeResponseHeaders(IEnumerable<KeyValuePair<string, string>> headers)
        {
            if (headers == null)
            {
                return null;
            }

            // The builder is created only when the first header arrives, so an empty sequence
            // returns null just like a null argument, and the separator is written only between
            // entries.
            StringBuilder sb = null;

            foreach (var header in headers)
            {
                if (sb == null)
                {
                    sb = new StringBuilder();
                }
                else
                {
                    sb.Append('\n');
                }

                sb.Append(header.Key).Append(':').Append(header.Value);
            }

            return sb?.ToString();
        }

        /// <summary>
        /// Trims the value, then returns true only for "true" in any letter case or the exact text
        /// "1"; " TRUE " gives true, while null, "yes" and "0" give false.
        /// </summary>
        public static bool ConvertBool(string value)
        {
            if (value == null)
            {
                return false;
            }

            value = value.Trim();

            if (value.EqualsIgnoringCase("true") ||
                value.Equals("1", StringComparison.Ordinal))
            {
                return true;
            }

            return false;
        }
    }
}
