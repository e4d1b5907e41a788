using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>    Designer for Knob control. </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Code form original framework")]
    internal class KnobDesigner : RadialNumericPointerDesigner
    {
        public KnobDesigner()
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
            // The editor is given the KnobAutoFormat presets. The editor's default is
            // Raised3DKnob.
            return new KnobAutoFormatEditor(typeof(KnobAutoFormat), Site);
        }

        #region DesignerActionList

        protected override void InitializeDesignerActionList()
        {
            var knob = this.Control as Knob;
            var actionListUntyped =
                new KnobDesignerActionList<Knob, KnobDesigner>(knob, this);
            // The action list is built once and returned as-is by GetDesignerActionList.
            _actionList = new DesignerActionList[] { actionListUntyped };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        protected override void GenerateAutoFormatProperties()
        {
            // The base properties are collected first, then the Knob appearance properties are
            // added to them.
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(Knob));
        }
        #endregion
    }
}
