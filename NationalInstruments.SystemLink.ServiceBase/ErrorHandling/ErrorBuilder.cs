/*
 * Collects an error's name, code, message, status, arguments, resource and inner errors through
 * chained With calls, then Build turns them into an HttpError. Errors made From a registered
 * ErrorCode take its status and treat its message as a format string. Errors made through the
 * public constructor keep their message as given and answer with 500 Internal Server Error.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SystemLink.ServiceBase.ErrorHandling
{
    /// <summary>
    /// Builds the error a response carries, from a registered error code and its arguments, or
    /// from an error that already has its message.
    /// </summary>
    public class ErrorBuilder
    {
        private readonly string _name;
        private readonly int _code;
        private readonly string _message;
        private readonly bool _messageIsFormat;
        /// <summary>
        /// Stays 500 for builders made through the public constructor, which sets no status.
        /// </summary>
        private readonly System.Net.HttpStatusCode _statusCode = System.Net.HttpStatusCode.InternalServerError;
        private List<string> _args = new List<string>();
        private string _resourceType;
        private string _resourceId;
        private List<HttpError> _innerErrors;

        private ErrorBuilder(ErrorCode errorCode)
        {
            _name = errorCode.ToString();
            // A code without a numeric value builds as 0.
            _code = errorCode.NumericCode ?? 0;
            _message = errorCode.Message;
            _messageIsFormat = true;
            _statusCode = errorCode.HttpStatusCode;
        }

        /// <summary>
        /// Takes an error whose message is already written; its arguments are only carried along.
        /// </summary>
        public ErrorBuilder(string name, int code, string message, IEnumerable<string> args)
        {
            _name = name;
            _code = code;
            _message = message;
            _args = args?.ToList() ?? new List<string>();
        }

        public static ErrorBuilder From(ErrorCode errorCode) => new ErrorBuilder(errorCode);

        public ErrorBuilder WithArgs(params string[] args) => WithArgs((IEnumerable<string>)args);

        public ErrorBuilder WithArgs(IEnumerable<string> args)
        {
            // Null arguments become an empty list, which leaves the message unformatted.
            _args = args?.ToList() ?? new List<string>();
            return this;
        }

        public ErrorBuilder WithResourceType(string resourceType)
        {
            _resourceType = resourceType;
            return this;
        }

        public ErrorBuilder WithResourceId(string resourceId)
        {
            _resourceId = resourceId;
            return this;
        }

        public ErrorBuilder WithInnerError(IEnumerable<HttpError> innerErrors)
        {
            _innerErrors = innerErrors?.ToList();
            return this;
        }

        /// <summary>
        /// A code's message is formatted with the arguments when there are any.
        /// </summary>
        public HttpError Build()
        {
            // With message "Feed {0} not found" and args ["abc"] the result is "Feed abc not
            // found"; fewer args than placeholders makes string.Format throw FormatException, and
            // a message with no args keeps any braces as written.
            var message = _messageIsFormat && _args.Count > 0 && _message != null
                ? string.Format(CultureInfo.InvariantCulture, _message, _args.ToArray<object>())
                : _message;
            // Errors with no inner errors get an empty list rather than null.
            return new HttpError
            {
                Name = _name,
                Code = _code,
                Message = message,
                ResourceType = _resourceType,
                ResourceId = _resourceId,
                Args = _args,
                InnerErrors = _innerErrors ?? new List<HttpError>(),
                StatusCode = _statusCode
            };
        }
    }
}
