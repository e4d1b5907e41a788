/*
 * Builds a Host/Port/Database/Username/Password connection string for Postgres from a
 * configuration section. A non-empty Postgres.CustomConnectionString is returned as given.
 * Otherwise each part is read with a fallback, and null is returned if any text part is empty.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    public static class PostgresConnectionBuilder
    {
        public static string BuildConnectionInfoString(Dictionary<string, string> section, string defaultUser, string defaultPassword, string defaultDatabase)
        {
            var database = ConfigurationManagerService.GetValue(section, "Postgres.Database", defaultDatabase);
            var customConnectionString = ConfigurationManagerService.GetValue(section, "Postgres.CustomConnectionString", string.Empty);
            if (!string.IsNullOrEmpty(customConnectionString))
            {
                return customConnectionString;
            }

            var user = ConfigurationManagerService.GetValue(section, "Postgres.User", defaultUser);
            var host = ConfigurationManagerService.GetValue(section, "Postgres.Host", "localhost");
            // Port is read as an integer that falls back to 5433, and a configured 0 becomes 5432.
            var port = ConfigurationManagerService.GetValue(section, "Postgres.Port", 5433);
            port = port != 0 ? port : 5432;
            var password = ConfigurationManagerService.GetValue(section, "Postgres.Password", defaultPassword);

            // Port needs no check here, since as an integer it is always present.
            return (string.IsNullOrEmpty(host) ||
                    string.IsNullOrEmpty(user)||
                    string.IsNullOrEmpty(password) ||
                    string.IsNullOrEmpty(database))
                ? null
                : string.Format("Host={0};Port={1};Database={2};Username={3};Password={4}", host, port, database, user, password);
        }
    }
}
