/*
 * Holds the constant resource type string for Salt jobs.
 */
namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public static class SaltJobResourceType
    {
        public const string Type = "Job";
    }
}
