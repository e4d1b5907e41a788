/*
 * Groups the service's numeric error codes under named constants.
 */
namespace NationalInstruments.RepositoryService.WebApi.Errors
{
    public static class RepositoryServiceError
    {
        public const int ParseError = -254019;

        public const int InvalidArgument = -254005;
    }
}
