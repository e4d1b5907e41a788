using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Interface which can be implemented by any tools which work using
    /// and create HTML diagnostics.
    /// </summary>
    public interface IHtmlDiagnosticTool
    {
        /// <summary>
        /// Adds the commands the html diagnostic tool supports.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="document"></param>
        void CreateCommandContentForHtmlDiagnosticTools(ICommandPresentationContext context,
            Document document);
    }
}
