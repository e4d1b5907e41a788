/*
 * Authenticates a token by handing it to a user-services facade and returning the facade's result
 * unchanged; the facade is either injected or built by a factory from a trace logger provider.
 */
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class ApiKeyAuthHandler: IAuthHandler
    {
        private IUserServicesFacade _userServicesFacade;

        public ApiKeyAuthHandler(ITraceLoggerProvider traceLoggerProvider) :
            this(new UserServicesFacadeFactory(traceLoggerProvider).Create())
        {
        }

        public ApiKeyAuthHandler(IUserServicesFacade userServicesFacade)
        {
            _userServicesFacade = userServicesFacade;
        }

        public AuthResult Auth(string token) => _userServicesFacade.Auth(token);
    }
}
