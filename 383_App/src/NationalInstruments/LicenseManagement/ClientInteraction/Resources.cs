// The client API's messages that CoreClient reads and no part holds (their string table is not in the tree): plain
// texts, with the placeholders the callers fill.
namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    internal static class Resources
    {
        internal static string EntryPointWithString => "Licensing wizard started with locale {0} for: {1}";

        internal static string LocalLicenseServer => "License server";

        internal static string ServerStatusQueryTimeout => "the query timed out";

        internal static string ServerStatusQueryFailed => "the query failed";

        internal static string GetServerInfoNotSupportedOnServer => "Server {0} does not answer the server information query.";

        internal static string UpdateServiceNotSupportedOnServer => "Server {0} does not answer the update service query.";

        internal static string LogSerialNumber => "Serial number \"{0}\" for {1} {2}.";
    }
}
