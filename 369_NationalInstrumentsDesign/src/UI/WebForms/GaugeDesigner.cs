using System.ComponentModel.Design;
using System.Drawing.Design;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Provides UI element designer experience and code generation. 
    /// </summary>
    internal class GaugeDesigner : RadialNumericPointerDesigner
    {
        #region GaugeDesigner

        /// <summary>
        /// Gets a value indicating whether this designer supports AutoFormat.
        /// </summary>
        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the AutoFormatEditor that will be used to build the AutoFormatEditorDialog.
        /// </summary>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            // The editor gets the type holding the gauge formats and the designer site, from which
            // it can reach design-time services.
            return new GaugeAutoFormatEditor(typeof(GaugeAutoFormat), this.Site);
        }

        #endregion

        #region Protected Override Methods

        /// <summary>
        /// Control is cast with as, so the action list can receive null when the control is not a
        /// web Gauge.
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            NationalInstruments.UI.WebForms.Gauge gauge = Control as NationalInstruments.UI.WebForms.Gauge;
            GaugeDesignerActionList<NationalInstruments.UI.WebForms.Gauge, GaugeDesigner> actionList = new GaugeDesignerActionList<NationalInstruments.UI.WebForms.Gauge, GaugeDesigner>(gauge, this);
            return new DesignerActionList[] { actionList };
        }

        #endregion
    }
}
