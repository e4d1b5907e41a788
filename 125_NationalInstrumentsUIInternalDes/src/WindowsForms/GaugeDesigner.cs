/*
 * Gauge designer that turns on auto-formatting through a GaugeAutoFormatEditor built for the
 * GaugeAutoFormat type and this designer's Site. It also supplies one smart-tag action list bound
 * to the Gauge control and this designer, and adds Gauge appearance properties to the auto-format
 * properties the base generates. The action list is built in InitializeDesignerActionList and kept
 * in a field, which GetDesignerActionList returns as is, so that field stays null until
 * initialization has run.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>   Designer for Gauge. </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Code form original framework")]
    internal class GaugeDesigner : RadialNumericPointerDesigner
    {
        public GaugeDesigner()
        {
        }

        private DesignerActionList[] _actionList;

        /// <summary>   Gets if the control supports auto-formatting. </summary>
        /// <value> True if the control supports auto-formatting, false if not. </value>
        public override bool SupportsAutoFormat
        {
            get { return true; }
        }

        /// <summary>   Creates the AutoFormatEditor used. </summary>
        /// <returns>   The new AutoFormatEditor. </returns>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new GaugeAutoFormatEditor(typeof(GaugeAutoFormat), Site);
        }

        #region DesignerActionList

        protected override void InitializeDesignerActionList()
        {
            // The as cast yields null when the control is not a Gauge, and the action list is then
            // built with null.
            var gauge = this.Control as Gauge;
            var actionListUntyped =
                new GaugeDesignerActionList<Gauge, GaugeDesigner>(gauge, this);
            _actionList = new DesignerActionList[] { actionListUntyped };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        protected override void GenerateAutoFormatProperties()
        {
            // The base set is generated first, so the Gauge appearance properties are added on top
            // of it.
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Gauge));
        }
        #endregion
    }
}
