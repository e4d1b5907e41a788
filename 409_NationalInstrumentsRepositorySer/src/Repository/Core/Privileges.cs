namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    /// <summary>
    /// The privileges for Repository Service API methods.
    /// </summary>
    public static class Privileges
    {
        /// <summary>
        /// Each privilege is checked per workspace, and its string must match the auth service's
        /// value exactly.
        /// </summary>
        public const string Create = "feed:Create";
        public const string Read = "feed:Read";
        public const string Update = "feed:Update";
        public const string Delete = "feed:Delete";
    }
}
