/*
 * Holds the constant resource type string for groups.
 */
namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public static class GroupResourceType
    {
        public const string Type = "Group";
    }
}
