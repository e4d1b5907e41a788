namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using MessageBus;
    using MessageBus.Errors;
    using MessageBus.Interfaces;
    using Newtonsoft.Json;
    using static SystemsManagementSMSMessageLibraryMessagesMessageExtensions;
    using SystemsManagementMessages = global::NationalInstruments.SystemsManagement.SystemsManagementMessages;

    /// <summary>
    /// Class for wrapping operations related to the SMS caller.
    /// </summary>
    public class SaltRunner : ISaltRunner
    {
        private readonly int _timeout;
        private readonly IAmqpServiceCommunicator _amqpServiceCommunicator;
        private readonly ITraceLogger _traceLogger;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltRunner"/> class.
        /// </summary>
        /// <param name="amqpServiceCommunicator">Service communicator to use to send request to SMS.</param>
        /// <param name="traceLogger">The trace logger to use when logging messages related to execution of runner requests.</param>
        /// <param name="timeout">Optional timeout time span in milliseconds to wait for a response from SMS.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        public SaltRunner(IAmqpServiceCommunicator amqpServiceCommunicator, ITraceLogger traceLogger, int timeout = 30000)
        {
            _amqpServiceCommunicator = amqpServiceCommunicator;
            _traceLogger = traceLogger;
            _timeout = timeout;
        }

        /// <inheritdoc/>
        public SaltRunnerResponse Run(SaltRunnerRequest request)
        {
            var saltCallRunnerRequestMessage = CreateSaltRunnerRequest(request);

            // A null from PublishRequest is treated as no reply within _timeout milliseconds
            // (30000 by default, so 30 seconds); the null-conditional call keeps that case from
            // throwing here.
            var saltCallRunnerResponseMessage = _amqpServiceCommunicator
                .PublishRequest(saltCallRunnerRequestMessage, _timeout)
                ?.ToSystemsManagementCallRunnerResponse();

            if (saltCallRunnerResponseMessage == null)
            {
                _traceLogger.Error("SMS did not respond to call runner request in a timely manner.");
                // A missing reply is reported as an internal service error code rather than null,
                // letting callers tell a timeout apart from an undecodable reply.
                return new SaltRunnerResponse(SkylineErrorCodes.InternalServiceError.NumericCode.Value);
            }

            var saltCallRunnerResponse = Encoding.UTF8.GetString(saltCallRunnerResponseMessage.Body);

            try
            {
                // Only JsonException is caught, so other exceptions reach the caller. A body that
                // decodes to JSON null also yields a null result rather than an error.
                var deserializedResponse = (SaltRunnerResponse)JsonConvert.DeserializeObject(saltCallRunnerResponse, typeof(SaltRunnerResponse));
                return deserializedResponse;
            }
            catch (JsonException)
            {
                _traceLogger.Error("The response message of called runner cannot be deserialized.");
            }

            // Reached only after a decode failure, so callers get null here but an error-coded
            // response on timeout and must handle both outcomes.
            return null;
        }

        private static SystemsManagementMessages.SystemsManagementCallRunnerRequest CreateSaltRunnerRequest(SaltRunnerRequest callRunnerRequest)
        {
            // The request is sent as UTF-8 JSON, and the reply body is decoded the same way before
            // deserialization.
            var callRunnersRequestBodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(callRunnerRequest));
            var request = new SystemsManagementMessages.SystemsManagementCallRunnerRequest(callRunnersRequestBodyBytes);

            return request;
        }
    }
}
