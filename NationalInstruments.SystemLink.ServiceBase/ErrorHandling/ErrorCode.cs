using System.Net;

namespace NationalInstruments.SystemLink.ServiceBase.ErrorHandling
{
    /// <summary>
    /// A service error: its name within the service, its message (a format string when the error
    /// takes arguments), the HTTP status it answers with and its numeric code.
    /// </summary>
    public class ErrorCode
    {
        /// <summary>
        /// No error: an operation that returns an error code returns this on success.
        /// </summary>
        public static readonly ErrorCode NoError = null;

        public static readonly ErrorCode MigrationFailed =
            Register("Skyline", "MigrationFailed", ErrorDescription.MigrationFailed, HttpStatusCode.InternalServerError, -251049);

        private ErrorCode(string serviceName, string name, string message, HttpStatusCode httpStatusCode, int numericCode)
        {
            ServiceName = serviceName;
            Name = name;
            Message = message;
            HttpStatusCode = httpStatusCode;
            NumericCode = numericCode;
        }

        public string ServiceName { get; }

        public string Name { get; }

        public string Message { get; }

        public HttpStatusCode HttpStatusCode { get; }

        public int? NumericCode { get; }

        /// <summary>
        /// Registers an error that answers with 400 Bad Request.
        /// </summary>
        public static ErrorCode Register(string serviceName, string name, string message, int numericCode)
            => Register(serviceName, name, message, HttpStatusCode.BadRequest, numericCode);

        public static ErrorCode Register(string serviceName, string name, string message, HttpStatusCode httpStatusCode, int numericCode)
            => new ErrorCode(serviceName, name, message, httpStatusCode, numericCode);

        public static explicit operator int(ErrorCode errorCode) => errorCode?.NumericCode ?? 0;

        /// <summary>
        /// The error's full name, scoped by its service: "Repository.FeedNotFound".
        /// </summary>
        public override string ToString() => $"{ServiceName}.{Name}";
    }

    public static class ErrorDescription
    {
        public const string MigrationFailed = "Migrating the stored data to the current version failed.";
    }

    /// <summary>
    /// A failure that carries its numeric error code and its description.
    /// </summary>
    public class SkylineRuntimeException : System.Exception
    {
        public SkylineRuntimeException((int Code, string Description) error)
            : base(error.Description)
        {
            ErrorCode = error.Code;
        }

        public int ErrorCode { get; }
    }
}
