using NationalInstruments.ShellControls.Ribbon;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// This is an extension of the wiring tool ribbon. It allows for multi-select specific wiring operations to be added to the ribbon with the diagram element selected.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
    public partial class MultiSelectWireRibbonGroup : RibbonGroup
    {
        /// <summary>
        /// Constructor. Initializes the component.
        /// </summary>
        public MultiSelectWireRibbonGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hooks up the tool's properties so that we can see the tool's command status.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Commands are assigned here rather than in the constructor because the named buttons
            // are ready to use once the template has been applied.
            this._removeAllWires.Command = WiringTool.RemoveWiresCommand;
            // Each button takes the command's enabled state, so the buttons grey out when the
            // command cannot run on the current selection.
            this._removeBrokenWires.Command = WiringTool.RemoveBrokenWiresFromSelectionCommand;
            this._autoCreateWires.Command = WiringTool.CreateWiresCommand;
            this._disconnectSelection.Command = WiringTool.DisconnectSelectionCommand;
        }
    }
}
