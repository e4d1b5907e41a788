using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Implement this interface to override how the properties dialog is handled
    /// </summary>
    public interface IOverridePropertiesDialog
    {
        /// <summary>
        /// Replaces the default handling of the properties dialog for the given command parameter
        /// and edit site.
        /// </summary>
        void HandlePropertiesDialog(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);
    }
}
