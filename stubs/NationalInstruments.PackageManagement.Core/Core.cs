// Stand-in for the package manager's client library (not in the tree): results, flags, errors, package
// metadata, feed configurations, requests and the event arguments a session raises.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace NationalInstruments.PackageManagement.Core
{
    public enum NIPkgResult
    {
        Success = 0,
        UnknownError = -1,
        CancelledError = -2,
        InvalidArgumentError = -3,
        FeedNotFoundError = -4,
        InvalidFeedError = -5,
        PackageNotFoundError = -6,
        NotSupportedError = -7,
        SessionNotInitializedError = -8,
    }

    [Flags]
    public enum NIPkgTransactionFlag
    {
        Default = 0,
        AcceptEULA = 1,
        ResolseForDownload = 2,
    }

    public class NIPkgException : Exception
    {
        public NIPkgException(NIPkgResult result, string message)
            : base(message)
        {
            Result = result;
        }

        public NIPkgResult Result { get; }
    }

    /// <summary>
    /// One package's control fields, as a feed or the installed list holds them.
    /// </summary>
    public sealed class PackageMetadata
    {
        public PackageMetadata(IDictionary<string, IEnumerable<string>> fields)
        {
            Fields = new Dictionary<string, IEnumerable<string>>(fields, StringComparer.OrdinalIgnoreCase);
        }

        public IDictionary<string, IEnumerable<string>> Fields { get; }

        public string PackageName => ControlFile.Get(Fields, "Package");

        public string Version => ControlFile.Get(Fields, "Version");

        public string Architecture => ControlFile.Get(Fields, "Architecture");

        public string Filename => ControlFile.Get(Fields, "Filename");

        public string HardwareSupport => ControlFile.Get(Fields, "HardwareSupport");

        public string Plugin => ControlFile.Get(Fields, "Plugin");

        public string Priority => ControlFile.Get(Fields, "Priority");

        public string Section => ControlFile.Get(Fields, "Section");

        public string Source => ControlFile.Get(Fields, "Source");

        public string Tags => ControlFile.Get(Fields, "Tags");

        public long InstalledSize => long.TryParse(ControlFile.Get(Fields, "Installed-Size"), out var size) ? size : 0;

        public long Size => long.TryParse(ControlFile.Get(Fields, "Size"), out var size) ? size : 0;

        public IEnumerable<string> Breaks => Relationships("Breaks");

        public IEnumerable<string> Conflicts => Relationships("Conflicts");

        public IEnumerable<string> Depends => Relationships("Depends");

        public IEnumerable<string> Enhances => Relationships("Enhances");

        public IEnumerable<string> PreDepends => Relationships("Pre-Depends");

        public IEnumerable<string> Provides => Relationships("Provides");

        public IEnumerable<string> Recommends => Relationships("Recommends");

        public IEnumerable<string> Replaces => Relationships("Replaces");

        public IEnumerable<string> Suggests => Relationships("Suggests");

        /// <summary>
        /// A field in the culture's language ("Description-de"), else the field itself.
        /// </summary>
        public string GetAttribute(string name, System.Globalization.CultureInfo culture)
            => ControlFile.Get(Fields, name + "-" + culture.TwoLetterISOLanguageName) ?? ControlFile.Get(Fields, name);

        public string GetDescription(System.Globalization.CultureInfo culture) => GetAttribute("Description", culture);

        public string GetDisplayName(System.Globalization.CultureInfo culture) => GetAttribute("DisplayName", culture);

        public string GetDisplayVersion(System.Globalization.CultureInfo culture) => GetAttribute("DisplayVersion", culture);

        public string GetHomepage(System.Globalization.CultureInfo culture) => GetAttribute("Homepage", culture);

        public string GetMaintainer(System.Globalization.CultureInfo culture) => GetAttribute("Maintainer", culture);

        public string GetReleaseNotes(System.Globalization.CultureInfo culture) => GetAttribute("ReleaseNotes", culture);

        /// <summary>
        /// The entries of a relationship field, as written ("a (>= 1.0), b" gives "a (>= 1.0)" and "b").
        /// </summary>
        private IEnumerable<string> Relationships(string key)
            => (ControlFile.Get(Fields, key) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim());
    }

    /// <summary>
    /// A feed registered with the package manager.
    /// </summary>
    public sealed class NIPkgFeedConfiguration
    {
        public NIPkgFeedConfiguration(string name, string uri)
        {
            Name = name;
            Uri = uri;
        }

        public string Name { get; }

        public string Uri { get; }
    }

    public sealed class PackageTransactionInfo
    {
        public PackageTransactionInfo(PackageMetadata targetPackage)
        {
            TargetPackage = targetPackage;
        }

        public PackageMetadata TargetPackage { get; }
    }

    public sealed class PackageMetadataAvailableEventArgs : EventArgs
    {
        public PackageMetadataAvailableEventArgs(PackageMetadata packageMetadata)
        {
            PackageMetadata = packageMetadata;
        }

        public PackageMetadata PackageMetadata { get; }
    }

    public sealed class PackageTransactionInfoAvailableEventArgs : EventArgs
    {
        public PackageTransactionInfoAvailableEventArgs(PackageTransactionInfo transactionInfo)
        {
            TransactionInfo = transactionInfo;
        }

        public PackageTransactionInfo TransactionInfo { get; }
    }

    public sealed class FeedConfigurationAvailableEventArgs : EventArgs
    {
        public FeedConfigurationAvailableEventArgs(NIPkgFeedConfiguration feedConfiguration)
        {
            FeedConfiguration = feedConfiguration;
        }

        public NIPkgFeedConfiguration FeedConfiguration { get; }
    }

    public sealed class NIPkgRequestCompletedEventArgs : EventArgs
    {
        public NIPkgRequestCompletedEventArgs(ClientLibraryRequest request, NIPkgResult result)
        {
            Request = request;
            Result = result;
        }

        public ClientLibraryRequest Request { get; }

        public NIPkgResult Result { get; }
    }

    public sealed class NIPkgProgressEventArgs : EventArgs
    {
        public NIPkgProgressEventArgs(ClientLibraryRequest request, string message)
        {
            Request = request;
            Message = message;
        }

        public ClientLibraryRequest Request { get; }

        public string Message { get; }
    }

    /// <summary>
    /// One running request of a session; it completes once, with its result.
    /// </summary>
    public sealed class ClientLibraryRequest
    {
        private static int _lastId;
        private int _cancelled;

        internal ClientLibraryRequest(string name)
        {
            Id = Interlocked.Increment(ref _lastId);
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }

        public bool IsCancelled => _cancelled != 0;

        internal NIPkgException ErrorInfo { get; set; }

        public void Cancel()
        {
            Interlocked.Exchange(ref _cancelled, 1);
        }

        public NIPkgException GetErrorInfo()
        {
            return ErrorInfo;
        }

        public override string ToString()
        {
            return $"{Name} #{Id}";
        }
    }

    /// <summary>
    /// Version order of the package manager: epoch, then upstream and revision compared by runs of non-digits
    /// ('~' first, letters before other characters) and runs of digits (as numbers).
    /// </summary>
    internal static class VersionOrder
    {
        public static int Compare(string left, string right)
        {
            Split(left ?? "0", out var leftEpoch, out var leftUpstream, out var leftRevision);
            Split(right ?? "0", out var rightEpoch, out var rightUpstream, out var rightRevision);
            int result = leftEpoch.CompareTo(rightEpoch);
            if (result == 0)
            {
                result = CompareParts(leftUpstream, rightUpstream);
            }

            return result != 0 ? result : CompareParts(leftRevision, rightRevision);
        }

        private static void Split(string version, out long epoch, out string upstream, out string revision)
        {
            int colon = version.IndexOf(':');
            epoch = colon > 0 && long.TryParse(version.Substring(0, colon), out var e) ? e : 0;
            upstream = version.Substring(colon + 1);
            int dash = upstream.LastIndexOf('-');
            revision = dash >= 0 ? upstream.Substring(dash + 1) : string.Empty;
            upstream = dash >= 0 ? upstream.Substring(0, dash) : upstream;
        }

        private static int CompareParts(string left, string right)
        {
            int i = 0, j = 0;
            while (i < left.Length || j < right.Length)
            {
                while ((i < left.Length && !char.IsDigit(left[i])) || (j < right.Length && !char.IsDigit(right[j])))
                {
                    int l = i < left.Length && !char.IsDigit(left[i]) ? Order(left[i++]) : 0;
                    int r = j < right.Length && !char.IsDigit(right[j]) ? Order(right[j++]) : 0;
                    if (l != r)
                    {
                        return l - r;
                    }
                }

                long leftNumber = 0, rightNumber = 0;
                while (i < left.Length && char.IsDigit(left[i]))
                {
                    leftNumber = (leftNumber * 10) + (left[i++] - '0');
                }

                while (j < right.Length && char.IsDigit(right[j]))
                {
                    rightNumber = (rightNumber * 10) + (right[j++] - '0');
                }

                if (leftNumber != rightNumber)
                {
                    return leftNumber.CompareTo(rightNumber);
                }
            }

            return 0;
        }

        private static int Order(char c)
        {
            return c == '~' ? -1 : char.IsLetter(c) ? c : c + 256;
        }

        public static PackageMetadata Highest(IEnumerable<PackageMetadata> packages)
        {
            return packages.Aggregate((PackageMetadata)null, (best, next) => best == null || Compare(next.Version, best.Version) > 0 ? next : best);
        }
    }
}
