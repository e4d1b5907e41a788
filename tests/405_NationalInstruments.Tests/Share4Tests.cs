using System.Linq;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport;
using NationalInstruments.Tests.PlatformFramework.ProjectExplorer;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    public class Share4Tests
    {
        [Fact]
        public void EditingAnExternalFileThatHasNotLoadedDoesNothing()
        {
            using (var test = new ProjectExplorerTestProject())
            {
                // The file is missing, so its definition never loads.
                var envoy = test.AddFile("gone.txt", ExternalFileType.BindingId, createOnDisk: false);
                var service = envoy.QueryService<ExternalFileProjectService>().Single();

                Assert.Null(envoy.ReferenceDefinition);
                service.EditDocument(EditInfo.UserRequested);
            }
        }
    }
}
