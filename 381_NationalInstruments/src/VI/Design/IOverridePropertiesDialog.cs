using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a class that shows its own properties dialog instead of the default one.
    /// </summary>
    public interface IOverridePropertiesDialog
    {
        /// <summary>
        /// Handles the display of the properties dialog.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        void HandlePropertiesDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);
    }
}
