/*
 * Gives Meter controls auto-format support through a MeterAutoFormatEditor, plus a single
 * MeterDesignerActionList built around the meter and this designer.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class MeterDesigner : RadialNumericPointerDesigner
    {
        private DesignerActionList[] _actionList;

        public override bool SupportsAutoFormat
        {
            get { return true; }
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new MeterAutoFormatEditor(typeof(MeterAutoFormat), this.Site);
        }

        protected override void InitializeDesignerActionList()
        {
            // If the control is not a Meter, the as-cast gives the action list a null target.
            NationalInstruments.UI.WindowsForms.Meter meter = this.Control as NationalInstruments.UI.WindowsForms.Meter;
            MeterDesignerActionList<NationalInstruments.UI.WindowsForms.Meter, MeterDesigner> actionList = new MeterDesignerActionList<NationalInstruments.UI.WindowsForms.Meter, MeterDesigner>(meter, this);
            // The list is cached here and returned unchanged by GetDesignerActionList.
            _actionList = new DesignerActionList[] { actionList };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
    }
}
