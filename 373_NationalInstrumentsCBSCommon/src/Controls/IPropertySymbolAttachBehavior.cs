using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The interface used to allow the attach behavior for the property symbol button command to be customized.
    /// </summary>
    public interface IPropertySymbolAttachBehavior
    {
        /// <summary>
        /// Attaches a visual for the property symbol command button to the command source.
        /// </summary>
        /// <param name="command">The command being attached.</param>
        /// <param name="visual">The visual being attached.</param>
        /// <param name="parameter">The parameter the round trip button was created with.</param>
        /// <param name="selection">The list of view models currently selected.</param>
        /// <param name="host">The host that can be used to get platform services relative to the command.</param>
        /// <param name="site">The document edit site we are working with.</param>
        void AttachToVisual(PropertySymbolCommand command, PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
    }
}
