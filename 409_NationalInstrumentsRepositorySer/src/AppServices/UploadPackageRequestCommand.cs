/*
 * Runs a package upload as a job. ExecuteAsync first checks that the caller's policies allow
 * "feed:Update", then hands the stored inputs to ImportPackageCommand and turns its outcome into a
 * PackageJobResult tagged with the job id. A failed authorization check returns before any import
 * starts. The constructor captures every input, so each call to ExecuteAsync repeats the same
 * check and import.
 */
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    internal class UploadPackageRequestCommand : IRequestCommand
    {
        private readonly PackageContentRepository _packageContentRepository;
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly AuthResult _authResult;
        private readonly string _fileName;
        private readonly string _fileId;
        private readonly bool _shouldOverwrite;

        private readonly string _jobId;

        internal UploadPackageRequestCommand(
            MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository,
            AuthResult authResult,
            string fileName,
            string fileId,
            bool shouldOverwrite,
            string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _authResult = authResult;
            // Path.GetFileName keeps only the last path segment, so "feeds/x/pkg.nipkg" becomes
            // "pkg.nipkg" and no directory part reaches the import.
            _fileName = Path.GetFileName(fileName);
            _fileId = fileId;
            _shouldOverwrite = shouldOverwrite;
            _jobId = jobId;
        }

        public string JobId => _jobId;

        public async Task<JobResult> ExecuteAsync()
        {
            // A non-null result means the policies lack the action, and the job fails with that
            // error.
            var authorizationError = AuthorizationHelper.ErrorIfDoesNotHaveAction("feed:Update", _authResult.Policies);
            if (authorizationError != null)
            {
                return new PackageJobResult(_jobId, new ErrorModel(authorizationError));
            }

            var uploadPackageCommand = new ImportPackageCommand(_databaseSubsystem, _packageContentRepository, _authResult, _fileName, _fileId, _shouldOverwrite);
            // ConfigureAwait(false) lets the rest of this method resume on any thread rather than
            // the caller's captured context.
            var uploadResult = await uploadPackageCommand.ExecuteAsync().ConfigureAwait(false);

            if (uploadResult.HasError)
            {
                // A job cannot be displayed as failed while also displaying partial success.
                // As such, if the job has an error, we avoid logging it as a partial success.
                // See: #1601502
                return new PackageJobResult(_jobId, uploadResult.ErrorMessage);
            }
            else
            {
                // On success the job result carries the imported package as an entry instead of an
                // error.
                return new PackageJobResult(_jobId, uploadResult.Package.ToPackageEntry());
            }
        }
    }
}
