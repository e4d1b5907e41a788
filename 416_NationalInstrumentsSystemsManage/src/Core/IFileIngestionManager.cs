/*
 * Declares uploading string data for an organization, returning a string asynchronously.
 */
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public interface IFileIngestionManager
    {
        Task<string> UploadFile(string orgId, string data);
    }
}
