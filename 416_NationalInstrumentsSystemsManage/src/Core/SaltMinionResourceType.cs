/*
 * Holds the constant resource type string for Salt minions.
 */
namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public static class SaltMinionResourceType
    {
        public const string Type = "Minion";
    }
}
