using System;
using System.IO;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public static class FeedUriParser
    {
        public static string NormalizeUri(string uri)
        {
            var fileName = Path.GetFileName(uri);
            if (fileName == "Packages.gz")
            {
                return uri;
            }
            else if (fileName == "Packages")
            {
                return uri + ".gz";
            }
            else
                return AppendPackagesGz(uri);
        }

        private static string AppendPackagesGz(string uri)
        {
            char separator = DetectSeparator(uri);

            // A trailing separator is not doubled: "C:\feeds\" becomes "C:\feeds\Packages.gz".
            if (!uri.EndsWith(separator))
                return uri + separator + "Packages.gz";
            return uri + "Packages.gz";
        }

        private static char DetectSeparator(string uri)
        {
            // Any forward slash selects '/', so a mixed path such as "C:\a/b" gets '/'.
            return (uri.Contains('/', StringComparison.InvariantCulture) ? '/' : '\\');
        }
    }
}
