using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for panel labels and item names.
    /// </summary>
    [StableApi]
    public interface IPanelLabel
    {
        /// <summary>
        /// Panel control model that owns this label or item name.
        /// </summary>
        IPanelControlModel LabelOwner { get; }

        /// <summary>
        /// The element that holds the label: its owner control, or the panel or container beside the control.
        /// </summary>
        NationalInstruments.SourceModel.Element Owner { get; }

        /// <summary>
        /// Visibility of a panel label and item name.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Text of a panel label and item name.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Locked state of a panel label and item name.
        /// </summary>
        /// <remarks>
        /// Renders a panel label and item name not-editable from the
        /// front panel.
        /// </remarks>
        bool Locked { get; set; }
    }
}
