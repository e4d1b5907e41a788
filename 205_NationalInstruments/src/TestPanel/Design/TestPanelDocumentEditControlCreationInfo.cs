using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Creation information handed to the test panel document edit control.
    /// </summary>
    public class TestPanelDocumentEditControlCreationInfo
    {
        /// <summary>
        /// The provider of the test panel.
        /// </summary>
        public ITestPanelProvider PanelProvider
        {
            // Set by the helper from the provider passed to ShowTestPanelDocument.
            get;
            set;
        }

        /// <summary>
        /// The <see cref="IQueryService"/> used for querying services.
        /// </summary>
        public IQueryService ServiceProvider
        {
            // Copied into the edit control view model when this object is assigned as its creation
            // info, and used there to query the diagram preview provider.
            get;
            set;
        }

        /// <summary>
        /// The settings used when launching the test panel.
        /// </summary>
        public TestPanelLaunchSettings LaunchSettings
        {
            // Passed to the container control when the edit control is initialized; it is
            // dereferenced there without a null check.
            get;
            set;
        }
    }
}
