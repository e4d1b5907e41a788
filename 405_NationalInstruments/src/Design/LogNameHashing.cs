using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NationalInstruments.UsageDataLogging
{
    // Written new (declared in no part): how a file name is made unreadable for the usage log, which 405's method call
    // view model names its target by (IProvideNodeTargetName).

    /// <summary>Makes names unreadable for the usage log.</summary>
    public static class LogNameHashing
    {
        /// <summary>
        /// Gets a file name with everything but its extension replaced by a hash of it (SHA-256, hexadecimal), so the log
        /// tells file kinds apart without naming the files.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>The hashed name; empty for no name.</returns>
        public static string GetHashedFileNameWithReadableExtension(this string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            var extension = Path.GetExtension(fileName) ?? string.Empty;
            var stem = fileName.Substring(0, fileName.Length - extension.Length);
            using (var sha = SHA256.Create())
            {
                var builder = new StringBuilder();
                foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(stem)))
                {
                    builder.Append(b.ToString("x2", System.Globalization.CultureInfo.InvariantCulture));
                }
                return builder.Append(extension).ToString();
            }
        }
    }
}
