using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A class with a TestPanelFunctionSelectorOptionsHelper, which allows the caller to set a
    /// option on the file browser context palette to get
    /// the selected palette item's URI, instead of putting a file browser node on the BD automatically.
    /// </summary>
    public static class TestPanelFunctionSelectorOptionsHelper
    {
        /// <summary>
        /// This returns the palette identifier that is set in ITestPanelFunctionSelectorOptions if
        /// it exists, otherwise it returns the palette identifier from DocumentEditControl.
        /// </summary>
        /// <param name="nodeViewModel">NodeViewModel.</param>
        /// <param name="serviceProvider">An IQueryService created by calling
        /// CreateQueryServiceOpenedWithLifetime().QueryService().</param>
        /// <returns>The string palette identifier.</returns>
        public static string GetPaletteIdentifier(NodeViewModel nodeViewModel, IQueryService serviceProvider)
        {
            // Only the first registered options service is used.
            var options = serviceProvider.QueryService<ITestPanelFunctionSelectorOptions>().FirstOrDefault();

            if (options != null && !string.IsNullOrEmpty(options.PaletteIdentifier))
            {
                return options.PaletteIdentifier;
            }

            // Throws if the node has no DocumentEditor or EditorInfo.
            return nodeViewModel.DocumentEditor.EditorInfo.PaletteIdentifier;
        }
    }
}
