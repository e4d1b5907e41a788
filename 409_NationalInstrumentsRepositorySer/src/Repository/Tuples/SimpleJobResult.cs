/*
 * Job outcome with no payload: only the job id, plus an error when the job failed.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository.Tuples;

public class SimpleJobResult : JobResult {
    public SimpleJobResult(string jobId) : base(jobId) {
        
    }

    public SimpleJobResult(string jobId, ErrorModel errorMessage) : base(jobId, errorMessage) {
        
    }
}
