using NationalInstruments.Design;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// The view model for the design time tool for designing a panel.
	/// </summary>
	public class PanelToolViewModel : DesignerToolViewModel
    {
        /// <inheritdoc/>
        protected override IDesignerTool CreateTool()
        {
            // Each view model creates its own tool, which registers the placement handler in its
            // constructor.
            return new PanelTool(this);
        }
    }
}
