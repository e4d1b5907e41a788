/*
 * Declares the bus's error codes as static readonly fields, each created by ErrorCode.Register
 * from the shared category, a name equal to the field name, an optional fixed message, an optional
 * HTTP status and a numeric code. Static field initializers run in textual order, so the codes are
 * registered in the order they appear.
 */
using System.Net;

namespace NationalInstruments.Skyline.MessageBus.Errors
{
    /// <summary>
    /// The message bus's own error codes, registered under the "Skyline" category when this class is
    /// first touched. Codes raised with a caller's text have no message of their own, so that text
    /// becomes the error's Info; codes also raised without text carry a fixed message.
    /// </summary>
    public static class SkylineErrorCodes
    {
        /// <summary>
        /// Every code below is registered under this category, so changing it moves all of them at
        /// once.
        /// </summary>
        private const string Category = "Skyline";

        /// <summary>
        /// Numbers descend by one in field order, from -251000 here to -251019 for the last field.
        /// GenericError, OneOrMoreErrorsOccurred, NotFound, OutOfMemory and NoSkylineConfigurations
        /// are the five codes with a fixed message.
        /// </summary>
        public static readonly ErrorCode GenericError = ErrorCode.Register(Category, "GenericError", "An error occurred.", -251000);
        public static readonly ErrorCode UnexpectedException = ErrorCode.Register(Category, "UnexpectedException", null, -251001);
        public static readonly ErrorCode OneOrMoreErrorsOccurred = ErrorCode.Register(Category, "OneOrMoreErrorsOccurred", "One or more errors occurred.", -251002);
        /// <summary>
        /// This code and the next two use the overload that takes an HttpStatusCode before the
        /// number, pairing them with 500, 404 and 401; no other code carries an HTTP status.
        /// </summary>
        public static readonly ErrorCode InternalServiceError = ErrorCode.Register(Category, "InternalServiceError", null, HttpStatusCode.InternalServerError, -251003);
        public static readonly ErrorCode NotFound = ErrorCode.Register(Category, "NotFound", "Not found.", HttpStatusCode.NotFound, -251004);
        public static readonly ErrorCode ResourceUnauthorized = ErrorCode.Register(Category, "ResourceUnauthorized", null, HttpStatusCode.Unauthorized, -251005);
        public static readonly ErrorCode InsufficientPrivileges = ErrorCode.Register(Category, "InsufficientPrivileges", null, -251006);
        public static readonly ErrorCode RequestTimedOut = ErrorCode.Register(Category, "RequestTimedOut", null, -251007);
        public static readonly ErrorCode FailedToParse = ErrorCode.Register(Category, "FailedToParse", null, -251008);
        public static readonly ErrorCode IOError = ErrorCode.Register(Category, "IOError", null, -251009);
        public static readonly ErrorCode EndOfStream = ErrorCode.Register(Category, "EndOfStream", null, -251010);
        public static readonly ErrorCode OutOfMemory = ErrorCode.Register(Category, "OutOfMemory", "Out of memory.", -251011);
        public static readonly ErrorCode ConfigDirectoryNotFound = ErrorCode.Register(Category, "ConfigDirectoryNotFound", null, -251012);
        public static readonly ErrorCode NoSkylineConfigurations = ErrorCode.Register(Category, "NoSkylineConfigurations", "No Skyline configurations found.", -251013);
        public static readonly ErrorCode MultipleInitializations = ErrorCode.Register(Category, "MultipleInitializations", null, -251014);
        /// <summary>
        /// The five Amqp codes, -251015 to -251019, tell apart a failure in opening a channel,
        /// starting a consume, binding, unbinding and publishing.
        /// </summary>
        public static readonly ErrorCode AmqpErrorOpeningChannel = ErrorCode.Register(Category, "AmqpErrorOpeningChannel", null, -251015);
        public static readonly ErrorCode AmqpErrorPerformingBasicConsume = ErrorCode.Register(Category, "AmqpErrorPerformingBasicConsume", null, -251016);
        public static readonly ErrorCode AmqpErrorBindingQueue = ErrorCode.Register(Category, "AmqpErrorBindingQueue", null, -251017);
        public static readonly ErrorCode AmqpErrorUnbindingQueue = ErrorCode.Register(Category, "AmqpErrorUnbindingQueue", null, -251018);
        public static readonly ErrorCode AmqpErrorPublishingMessage = ErrorCode.Register(Category, "AmqpErrorPublishingMessage", null, -251019);
    }
}
