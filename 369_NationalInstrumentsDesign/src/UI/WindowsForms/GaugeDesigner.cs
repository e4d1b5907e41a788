/*
 * Windows Forms gauge designer that turns on auto format through a gauge-specific format editor
 * and serves a smart-tag action list. The list is built once in InitializeDesignerActionList and
 * cached, so GetDesignerActionList returns null until that method has run.
 */
using System.ComponentModel.Design;
using System.Web;


namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class GaugeDesigner : RadialNumericPointerDesigner
    {
        private DesignerActionList[] _actionList;

        public GaugeDesigner()
        {
        }

        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            // The editor is given the GaugeAutoFormat type and this designer's Site.
            return new GaugeAutoFormatEditor(typeof(GaugeAutoFormat), Site);
        }

        protected override void InitializeDesignerActionList()
        {
            NationalInstruments.UI.WindowsForms.Gauge gauge = Control as NationalInstruments.UI.WindowsForms.Gauge;
            GaugeDesignerActionList<NationalInstruments.UI.WindowsForms.Gauge, GaugeDesigner> actionList = new GaugeDesignerActionList<NationalInstruments.UI.WindowsForms.Gauge, GaugeDesigner>(gauge, this);
            _actionList = new DesignerActionList[] { actionList };
        }

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
    }
}
