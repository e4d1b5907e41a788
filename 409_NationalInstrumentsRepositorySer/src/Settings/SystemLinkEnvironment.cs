/*
 * Enumerates deployment environments with explicit values 0 through 5, so stored numbers stay
 * stable.
 */
namespace NationalInstruments.RepositoryService.WebApi.Settings
{
    public enum SystemLinkEnvironment
    {
        Default = 0,

        CloudDev = 1,

        CloudTest = 2,

        CloudProd = 3,

        ServerDev = 4,

        ServerProd = 5,
    }
}
