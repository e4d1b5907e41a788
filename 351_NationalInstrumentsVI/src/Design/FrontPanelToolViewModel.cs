using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The ViewModel for the panel.
    /// </summary>
    public class FrontPanelToolViewModel : PanelToolViewModel
    {
        /// <inheritdoc/>
        protected override IDesignerTool CreateTool()
        {
            // The tool reads CanSwapPanelOnDoubleClick from this view model at each double-click,
            // so changing it applies immediately.
            return new FrontPanelTool(this);
        }

        /// <summary>
        /// Gets or sets whether the panel current swaps from Front Panel to Block Diagram when boundary terminals are double-clicked.
        /// </summary>
        public bool CanSwapPanelOnDoubleClick { get; set; } = true;
    }
}
