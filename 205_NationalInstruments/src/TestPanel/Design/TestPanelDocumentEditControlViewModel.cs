/*
 * Edit view model for the test panel document. Setting CreationInfo accepts only
 * TestPanelDocumentEditControlCreationInfo values and copies their service provider. Other values
 * are dropped and the previous info is kept. The edit control stores the container view model here
 * during initialization. Command content is then delegated to that container and to the first
 * diagram preview provider queried from the service provider.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.TestPanel.Design;
using NationalInstruments.Design;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// ViewModel for TestPanelDocumentEditControlViewModel.
    /// </summary>
    internal class TestPanelDocumentEditControlViewModel : DocumentEditControlViewModel
    {
        /// <summary>
        /// The <see cref="IQueryService"/> used for querying services during the time of document initialization
        /// </summary>
        public IQueryService ServiceProvider
        {
            get;
            private set;
        }


        /// <summary>
        /// <see cref="TestPanelContainerViewModel"/> that shows the panel
        /// </summary>
        public TestPanelContainerViewModel ContainerViewModel
        {
            get;
            set;
        }

        /// <inheritdoc />
        public override object CreationInfo
        {
            get
            {
                return base.CreationInfo;
            }
            set
            {
                var creationInfo = value as TestPanelDocumentEditControlCreationInfo;
                if (creationInfo == null)
                {
                    // An ignored value leaves both ServiceProvider and the base creation info
                    // unchanged.
                    return;
                }
                
                ServiceProvider = creationInfo.ServiceProvider;

                base.CreationInfo = value;
            }
        }


        /// <summary>
        /// Creates the command content.
        /// </summary>
        /// <param name="context"></param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            var documentCreationInfo = (TestPanelDocumentEditControlCreationInfo)CreationInfo;
            // Nothing is added until the edit control has assigned ContainerViewModel during its
            // initialization.
            if (ContainerViewModel != null)
            {
                ContainerViewModel.CreateCommandContent(context, Document as TestPanelDocument);
                documentCreationInfo.ServiceProvider.QueryService<ITestPanelDiagramPreviewProvider>().First().CreateCommandContent(context);
            }
        }
    }
}
