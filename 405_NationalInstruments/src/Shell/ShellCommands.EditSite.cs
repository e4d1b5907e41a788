using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>The edit site of a command context.</summary>
    public static partial class ShellCommands
    {
        /// <summary>Gets the edit site a command context was built for: the site its content manager attached to it,
        /// else the site the view of one of its selected view models stands in; null when neither gives one.</summary>
        /// <param name="context">The command context.</param>
        /// <returns>The edit site, or null.</returns>
        public static DocumentEditSite GetEditSite(ICommandVisualFactoryContext context)
        {
            if (context == null)
            {
                return null;
            }
            return context.QueryService<DocumentEditSite>().FirstOrDefault()
                ?? context.Selection?.OfType<NationalInstruments.Design.ElementViewModel>()
                    .Select(viewModel => DocumentEditSite.GetEditSite(viewModel.View.Visual))
                    .FirstOrDefault(site => site != null);
        }
    }
}
