/*
 * Holds the four notification privilege strings, one each for read, create, update and delete,
 * each written as a resource prefix, a colon and the action.
 */
using NationalInstruments.Skyline.SkylineMessageLibrary;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.Skyline.SkylineUtilities
{
    public static class NotificationConstants
    {
        public const string ReadPrivilege = "notification:Read";
        public const string CreatePrivilege = "notification:Create";
        public const string UpdatePrivilege = "notification:Update";
        public const string DeletePrivilege = "notification:Delete";
    }
}
