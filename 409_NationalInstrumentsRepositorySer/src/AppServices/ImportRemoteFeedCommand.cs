using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Represents an operation that imports packages for a remote package service feed and then adds all packages to the
    /// destination feed given.  Packages that cannot be added will be recorded as errors and the enumerator returned will be transparent to
    /// IEnumerator, only producing the packages that were successfully added.
    /// </summary>
    /// <remarks>
    /// Note that this implements IHelperCommand and so should only be exposed via an easier method as IHelperCommand allows for
    /// reversal of the given operations that could give users access to unauthorized feeds.
    /// </remarks>
    public class ImportRemoteFeedCommand : IHelperCommand<AddPackagesToFeedResult>
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly string _sourceFeedUri;
        private readonly IEnumerable<string> _packageUris;
        private readonly bool _shouldOverwrite;
        private readonly FeedModel _destination;
        private readonly bool _ignoreImportErrors;
        private readonly int _maxWebConnectionsPerIp;

        internal ImportRemoteFeedCommand(MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository,
            IFeedClientFactory feedClientFactory,
            ILogger logger,
            AuthResult authResult,
            string sourceFeedUri,
            IEnumerable<string> packageUris,
            bool shouldOverwrite,
            FeedModel destination,
            bool ignoreImportErrors,
            int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;
            _sourceFeedUri = sourceFeedUri;
            _packageUris = packageUris;
            _shouldOverwrite = shouldOverwrite;
            _destination = destination;
            _ignoreImportErrors = ignoreImportErrors;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
        }

        /// <inheritdoc/>
        public async Task<AddPackagesToFeedResult> ExecuteAsync()
        {
            // The import step only pulls package content into the repository; attaching the
            // packages to the destination feed happens afterwards, so a failure here leaves the
            // feed untouched once the import is undone.
            var importPackageCommand = new ImportPackagesCommand(_databaseSubsystem,
                _packageContentRepository,
                _feedClientFactory,
                _logger,
                _authResult,
                _sourceFeedUri,
                _packageUris,
                _shouldOverwrite,
                _destination,
                _maxWebConnectionsPerIp);
            var packageImportResult = await importPackageCommand.ExecuteAsync().ConfigureAwait(false);
            var errors = new List<ErrorModel>();

            if (packageImportResult.HasError)
            {
                // A partial import is kept only when the caller opted to ignore import errors; the
                // error is carried forward and the successfully imported packages are still added
                // to the feed.
                if (packageImportResult.CompletedPartially && _ignoreImportErrors)
                {
                    errors.Add(packageImportResult.ErrorMessage);
                }
                else
                {
                    // Any other import failure undoes whatever content was imported before
                    // returning, so no orphaned package content is left behind.
                    await importPackageCommand.UnexecuteAsync().ConfigureAwait(false);
                    return new AddPackagesToFeedResult(packageImportResult.ErrorMessage);
                }
            }

            // The final true argument and the source feed URI are passed through to the add step;
            // the destination is addressed by id rather than URI.
            var addPackageCommand = new AddPackagesToFeedCommand(_databaseSubsystem,
                 _authResult.Org.Id,
                 _destination.Id, //the destination feed will have its id assigned when it is created for the first time so we must use id instead of uri
                 packageImportResult.PackageData.PackageIds, true, new[] { _sourceFeedUri });
            var addResult = await addPackageCommand.ExecuteAsync().ConfigureAwait(false);

            if (addResult.HasError)
            {
                errors.Add(addResult.ErrorMessage);
                // If adding to the feed fails, the import is undone as well, and both the carried
                // import error and the add error are returned together.
                await importPackageCommand.UnexecuteAsync().ConfigureAwait(false);
                return new AddPackagesToFeedResult(errors);
            }

            (var feed, var error) = await _databaseSubsystem.GetFeedByUriAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _destination.Uri).ConfigureAwait(false);

            // The feed is re-read with the admin policy so the result reflects the packages just
            // added; a read failure returns only that error, without undoing the import.
            if (error != null)
            {
                errors.Add(error);
                return new AddPackagesToFeedResult(error);
            }

            // Errors reaching this point can only be the ignored partial-import error, because
            // every other failure has already returned.
            if (errors.Any())
            {
                if (_ignoreImportErrors)
                {
                    // With import errors ignored, the caller still gets the feed and the add
                    // metadata, flagged as a partial completion.
                    return new AddPackagesToFeedResult(errors, feed, addResult.Metadata, completedPartially: true);
                }
                else
                {
                    // This branch cannot be reached by the shown flow, since errors are only
                    // collected when import errors are ignored.
                    return new AddPackagesToFeedResult(errors);
                }
            }
            else
            {
                return new AddPackagesToFeedResult(feed, addResult.Metadata);
            }
        }
    }
}
