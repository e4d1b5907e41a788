using System.Windows;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A ViewModel that owns any new behavior for a label owner that could not be newly added because of backwards compatibility concerns.
    /// Once the system is in a position to not worry about such constraints, this contract can be merged into <see cref="IPanelLabel"/>.
    /// The <see cref="IPanelControlModel"/>'s corresponding view delegates member calls to the corresponding <see cref="IPanelLabelOwnerViewModel"/>.
    /// </summary>
    public interface IPanelLabelOwnerViewModel
    {
        /// <summary>
        /// Gives the label owner a chance to decorate the label with additional functionality
        /// Should not error if label to attach to is null (for example, if there is no label)
        /// </summary>
        void ConnectLabelToOwnerViewModel(UIElement label);
    }
}
