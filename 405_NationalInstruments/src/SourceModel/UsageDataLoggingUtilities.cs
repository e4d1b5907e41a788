using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the usage information of a document, as the usage records of part 318 (a
    // panel's layout change), 341, 351 and 191 log it: hashes stand in for the file's name and path.

    /// <summary>Helpers of usage-data logging.</summary>
    public static class UsageDataLoggingUtilities
    {
        /// <summary>Gets the usage information of the document of an envoy: its type (the file's extension, else the
        /// model's definition type), and hashes of its name and path; empty strings for no envoy.</summary>
        /// <param name="envoy">The envoy of the document, or null.</param>
        /// <returns>The information.</returns>
        public static ISourceFileUsageInfo GetDocumentUsageLogInfo(this Envoy envoy)
        {
            if (envoy == null)
            {
                return new SourceFileUsageInfo(string.Empty, string.Empty, string.Empty);
            }
            string path = envoy.GetFilePath() ?? string.Empty;
            string name = envoy.Name.Last ?? string.Empty;
            string type = Path.GetExtension(path);
            if (string.IsNullOrEmpty(type))
            {
                type = envoy.ModelDefinitionType.ToString() ?? string.Empty;
            }
            return new SourceFileUsageInfo(type, Hash(name), Hash(path));
        }

        /// <summary>Gets the hash logged in place of a text: the hexadecimal SHA-256 of its UTF-8 bytes.</summary>
        private static string Hash(string text)
        {
            using (var sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
            }
        }

        private sealed class SourceFileUsageInfo : ISourceFileUsageInfo
        {
            public SourceFileUsageInfo(string fileType, string nameHash, string pathHash)
            {
                FileType = fileType;
                NameHash = nameHash;
                PathHash = pathHash;
            }

            public string FileType { get; }

            public string NameHash { get; }

            public string PathHash { get; }

            public string FileId => PathHash;
        }
    }
}
