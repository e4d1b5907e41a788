/*
 * Checks the bus's error model: error codes registered in a process-wide table under a category
 * and a name, errors built from a code plus arguments, and exceptions that carry such an error.
 * The two static codes are registered when the class is first used, one with a message format and
 * HTTP status and one without, and the tests compare how errors built on each get their text. The
 * last test sends an exception through BinaryFormatter and expects the message, code, arguments
 * and inner exception to come back.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.Skyline.MessageBus.Errors;
using Xunit;

namespace NationalInstruments.Skyline.MessageBus.Tests
{
    public class ErrorTests
    {
        /// <summary>
        /// Registered once per process when the class initializes; a second Register with the same
        /// category and name throws, so these cannot be created per test.
        /// </summary>
        private static readonly ErrorCode JobNotFound = ErrorCode.Register("tests", "JobNotFound", "Job '{0}' not found.", HttpStatusCode.NotFound, -1);
        /// <summary>
        /// Registered with no format, so its errors take their first argument as their text.
        /// </summary>
        private static readonly ErrorCode Dynamic = ErrorCode.Register("tests", "Dynamic");

        [Fact]
        public void CodesAreRegisteredOnceAndComparedByQualifiedName()
        {
            Assert.Equal("tests.JobNotFound", JobNotFound.ToString());
            Assert.Same(JobNotFound, ErrorCode.Lookup("tests.JobNotFound"));
            // A duplicate is rejected even when no format is given.
            Assert.Throws<ArgumentException>(() => ErrorCode.Register("tests", "JobNotFound"));
            // The built-in unknown code has no category, so its text has no dot.
            Assert.Equal("Unknown", ErrorCode.Unknown.ToString());
            // Both operand orders are checked, so the overloaded equality must accept null on
            // either side.
            Assert.True(JobNotFound != null && null != JobNotFound);
        }

        [Fact]
        public void ErrorInfoIsTheFormattedMessageOrElseTheFirstArgument()
        {
            var formatted = new Error(JobNotFound, "7");
            Assert.Equal("Job '7' not found.", formatted.Info);
            Assert.Equal(new[] { "7" }, formatted.Args);
            Assert.Equal("tests.JobNotFound: Job '7' not found.", formatted.ToString());
            Assert.Equal("Job '{0}' not found.", new Error(JobNotFound).Info);
            // With a format but an empty argument array, string.Format finds no value for {0} and
            // throws; passing no arguments at all instead keeps the raw format as the text.
            Assert.Throws<FormatException>(() => new Error(JobNotFound, new string[0]));

            var dynamic = new Error(Dynamic, "first", "second");
            Assert.Equal("first", dynamic.Info);
            // A code without a format keeps no argument list, so neither Info nor Args holds
            // "second".
            Assert.Null(dynamic.Args);
            Assert.Null(new Error(Dynamic).Info);
            // With no text, the string form is just the qualified name, with no colon.
            Assert.Equal("tests.Dynamic", new Error(Dynamic).ToString());

            var fromException = new InvalidOperationException("boom").ToError();
            // An exception converted this way gets the unknown code and its Message as the text.
            Assert.Same(ErrorCode.Unknown, fromException.Code);
            Assert.Equal("boom", fromException.Info);
        }

        [Fact]
        public void SkylineExceptionsKeepTheThrowersTextAndSurviveSerialization()
        {
            // The thrower's text becomes the error's info unchanged, under the given code.
            var timeout = new SkylineException("Timeout", SkylineErrorCodes.RequestTimedOut);
            Assert.Equal("Timeout", timeout.Error.Info);
            Assert.Equal("Skyline.RequestTimedOut: Timeout", timeout.Error.ToString());

            var generic = new SkylineException("Connection has been closed");
            Assert.Same(SkylineErrorCodes.GenericError, generic.Error.Code);
            // Without an explicit code, the text is kept as the error's single argument under the
            // generic code.
            Assert.Equal(new[] { "Connection has been closed" }, generic.Error.Args);

            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new SkylineException(new Error(JobNotFound, "7"), new TimeoutException()));
                stream.Position = 0;
                var copy = (SkylineException)formatter.Deserialize(stream);
                Assert.Equal("Job '7' not found.", copy.Message);
                // Equal, not Same: the deserialized code need only compare equal to the registered
                // one.
                Assert.Equal(JobNotFound, copy.Error.Code);
                Assert.Equal(HttpStatusCode.NotFound, copy.Error.Code.HttpStatusCode);
                Assert.Equal(new[] { "7" }, copy.Error.Args);
                Assert.IsType<TimeoutException>(copy.InnerException);
            }
        }
    }
}
