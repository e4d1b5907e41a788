/*
 * Job outcome holding an update descriptor list on success, while the error constructor leaves
 * DescriptorList null, as its nullable type allows.
 */
namespace NationalInstruments.RepositoryService.WebApi.Repository;

public class UpdateDescriptorJobResult : JobResult {
    public UpdateDescriptorListModel? DescriptorList { get; private set; }
    
    public UpdateDescriptorJobResult(string jobId, UpdateDescriptorListModel descriptorList) : base(jobId) {
        DescriptorList = descriptorList;
    }

    public UpdateDescriptorJobResult(string jobId,ErrorModel errorMessage) : base(jobId, errorMessage) { }
}
