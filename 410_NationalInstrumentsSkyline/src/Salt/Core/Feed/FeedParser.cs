/*
 * Fetches the package listings of several feeds concurrently through one package-manager session
 * and turns them into a single ParserResult. The constructor opens the session, ParseFeeds starts
 * one task per feed, and Dispose closes the session. Each task either stores its feed's contents
 * in a shared bag or, on a package error, records a FeedData entry. Once all tasks finish, the
 * contents are flattened into package entries and timestamp entries.
 */
using NationalInstruments.PackageManagement.Core;
using NationalInstruments.Skyline.Salt.Core.Feed.FeedParserHelper;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
  public class FeedParser : IFeedParser, IDisposable
  {
    private bool _disposedValue = false; // To detect redundant calls

    /// <summary>
    /// The session is opened in the constructor and finalized in Dispose, and every ParseFeeds task
    /// shares it.
    /// </summary>
    private readonly PackageManager _packageManager;
    public FeedParser()
    {
      _packageManager = new PackageManager();
      AssemblyName assemblyName = typeof(FeedParser).Assembly.GetName();
      // The session is tagged with this assembly's own name and version, so it is open before any
      // feed is queried.
      _packageManager.InitializeSession(assemblyName.Name, assemblyName.Version.ToString(), null);
    }

    public async Task<ParserResult> ParseFeeds(IEnumerable<FeedLastUpdatedTimestampEntry> feedsToParse)
    {
      // The three lists start empty, so a call with no feeds returns an empty result rather than
      // null.
      ParserResult parserResult = new ParserResult(new List<FeedPackageEntry>(), new List<FeedData>(), new List<FeedLastUpdatedTimestampEntry>());
      List<Task> tasks = new List<Task>();
      // A ConcurrentBag is used because the tasks add to it in parallel, and its order is not the
      // input order.
      ConcurrentBag<Tuple<FeedLastUpdatedTimestampEntry, IReadOnlyList<PackageMetadata>>> feedsContent = new ConcurrentBag<Tuple<FeedLastUpdatedTimestampEntry, IReadOnlyList<PackageMetadata>>>();

      foreach (var feed in feedsToParse)
      {
        // Each feed gets its own task, so with two feeds, one failing with NIPkgException, the
        // result holds a FeedData for the failed feed and the packages of the other.
        tasks.Add(Task.Run(async () =>
        {
          try
          {
            var contents = await PackageManagerHelper.GetRepoContentsAsync(feed.Uri, _packageManager)
            .ConfigureAwait(false);

            feedsContent.Add(new Tuple<FeedLastUpdatedTimestampEntry, IReadOnlyList<PackageMetadata>>(feed, contents));
          }
          catch (NIPkgException)
          {
            // FeedDatas is a plain List that several failing tasks may add to at once, so writes
            // are locked.
            lock (parserResult.FeedDatas)
            {
              parserResult.FeedDatas.Add(new FeedData(feed.Uri, -254019));
            }
          }
        }));
      }

      // Only NIPkgException is caught, so any other exception from a task surfaces here and ends
      // the call.
      await Task.WhenAll(tasks).ConfigureAwait(false);

      // This loop runs after every task has completed, so the result lists are filled without
      // locking.
      foreach (Tuple<FeedLastUpdatedTimestampEntry, IReadOnlyList<PackageMetadata>> feedContent in feedsContent)
      {
        // Null contents add neither packages nor a timestamp entry for that feed.
        if (feedContent.Item2 != null)
        {
          foreach (var packageMetadata in feedContent.Item2)
          {
            parserResult.FeedsPackagesEntries.Add(new FeedPackageEntry(feedContent.Item1.Uri, ConvertPackageMetadataToPackageEntry(packageMetadata)));
          }

          // A feed's timestamp entry is kept only when it has contents and a non-null
          // LastUpdatedTimestamp.
          if (feedContent.Item1.LastUpdatedTimestamp != null)
          {
            parserResult.FeedLastUpdatedTimestampEntries.Add(feedContent.Item1);
          }
        }
      }

      return parserResult;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!_disposedValue)
      {
        // Session cleanup runs only when called with disposing true, and the flag makes repeated
        // calls do nothing.
        if (disposing)
        {
          _packageManager.FinalizeSession();
          _packageManager.Dispose();
        }

        _disposedValue = true;
      }
    }

    #region IDisposable Support

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion IDisposable Support

    /// <summary>
    /// The three flags are read as text attributes and converted by TypeConversionHelper. Localized
    /// fields use the invariant culture, and HardwareSupport and Tags become one-item lists.
    /// </summary>
    private PackageEntry ConvertPackageMetadataToPackageEntry(PackageMetadata package)
    {
      return new PackageEntry()
      {
        Arch = package.Architecture,
        Breaks = package.Breaks.ToList(),
        Conflicts = package.Conflicts.ToList(),
        Depends = package.Depends.ToList(),
        Description = package.GetDescription(CultureInfo.InvariantCulture),
        DisplayName = package.GetDisplayName(CultureInfo.InvariantCulture),
        DisplayVersion = package.GetDisplayVersion(CultureInfo.InvariantCulture),
        Enhances = package.Enhances.ToList(),
        Essential = TypeConversionHelper.FromStringToBoolean(package.GetAttribute("Essential", CultureInfo.InvariantCulture)),
        FileName = package.Filename,
        HardwareSupport = new List<string>() { package.HardwareSupport },
        Homepage = package.GetHomepage(CultureInfo.InvariantCulture),
        InstalledSize = package.InstalledSize,
        Maintainer = package.GetMaintainer(CultureInfo.InvariantCulture),
        Name = package.PackageName,
        Plugin = package.Plugin.ToString(),
        Predepends = package.PreDepends.ToList(),
        Priority = package.Priority.ToString(),
        Provides = package.Provides.ToList(),
        Recommends = package.Recommends.ToList(),
        ReleaseNotes = package.GetReleaseNotes(CultureInfo.InvariantCulture),
        Replaces = package.Replaces.ToList(),
        Section = package.Section,
        Size = package.Size,
        Source = package.Source,
        StoreProduct = TypeConversionHelper.FromStringToBoolean(package.GetAttribute("StoreProduct", CultureInfo.InvariantCulture)),
        Suggests = package.Suggests.ToList(),
        Tags = new List<string>() { package.Tags },
        UserVisible = TypeConversionHelper.FromStringToBoolean(package.GetAttribute("UserVisible", CultureInfo.InvariantCulture)),
        Version = package.Version
      };
    }
  }
}
