using NationalInstruments.Core;

using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs
{
    /// <summary>
    /// Dialog service interface for Configuring Nodes.
    /// </summary>
    public interface IConfigurableNodeDialogService
    {
        /// <summary>
        /// Show Configuration Dialog for a <see cref="NationalInstruments.SourceModel.Node"/> that implements <see cref="IConfigurableNode{T}"/>
        /// </summary>
        /// <param name="visual">Platform visual to be displayed</param>
        /// <param name="dialogViewModel">View Model for the dialog</param>
        /// <returns>True for successfully configuring the node</returns>
        bool ShowConfigDialog(PlatformVisual visual, IConfigurableNodeDialogViewModel dialogViewModel);
    }
}
