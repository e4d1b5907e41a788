/*
 * Builds a UserServicesFacade for the URL read from the environment on each Create call; every
 * call wires a new DefaultHttpCommunicator and UserServicesClient, so facades share nothing but
 * the trace logger provider passed to this factory.
 */
using System;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    /// <summary>
    /// Creates the <see cref="IUserServicesFacade"/> for the user services named by the
    /// <see cref="Constants.UserServicesUrl"/> environment variable.
    /// </summary>
    internal sealed class UserServicesFacadeFactory
    {
        private readonly ITraceLoggerProvider _traceLoggerProvider;

        public UserServicesFacadeFactory(ITraceLoggerProvider traceLoggerProvider)
        {
            _traceLoggerProvider = traceLoggerProvider;
        }

        public IUserServicesFacade Create()
        {
            var url = Environment.GetEnvironmentVariable(Constants.UserServicesUrl);
            // A missing or empty variable throws SkylineException here; a value that is not a
            // valid absolute URI throws UriFormatException from the Uri constructor instead.
            if (string.IsNullOrEmpty(url))
            {
                throw new SkylineException("The user services URL is not set in " + Constants.UserServicesUrl);
            }

            return new UserServicesFacade(new UserServicesClient(new DefaultHttpCommunicator(), new Uri(url)), _traceLoggerProvider);
        }
    }
}
