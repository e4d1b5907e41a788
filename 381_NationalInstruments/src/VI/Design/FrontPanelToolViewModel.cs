/*
 * View model that creates the FrontPanelTool bound to itself and holds the flag that gates that
 * tool's double-click terminal search.
 */
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    public class FrontPanelToolViewModel : DesignerToolViewModel
    {
        public bool CanSwapPanelOnDoubleClick
        {
            get
            {
                return this._canSwapPanelOnDoubleClick;
            }
            set
            {
                this._canSwapPanelOnDoubleClick = value;
            }
        }

        protected override IDesignerTool CreateTool()
        {
            return new FrontPanelTool(this);
        }

        /// <summary>
        /// Starts as true, so the double-click search is enabled unless it is switched off.
        /// </summary>
        private bool _canSwapPanelOnDoubleClick = true;
    }
}
