using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The interface used to allow the can execute behavior for the property symbol button command to be customized.
    /// </summary>
    public interface IPropertySymbolCanExecuteBehavior
    {
        /// <summary>
        /// Determines if the command should be executable.
        /// </summary>
        /// <param name="command">The command being attached.</param>
        /// <param name="parameter">The parameter the round trip button was created with.</param>
        /// <param name="selection">The list of view models currently selected.</param>
        /// <param name="host">The host that can be used to get platform services relative to the command.</param>
        /// <param name="site">The document edit site we are working with.</param>
        bool CanExecute(PropertySymbolCommand command, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
    }
}
