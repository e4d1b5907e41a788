using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// Designer class for NumericEditArray controls.
    /// </summary>
    internal class NumericEditArrayDesigner : ControlArrayDesigner
    {
        private System.ComponentModel.Design.DesignerActionList[] _actionList;

        /// <summary>
        /// Initialize designer action list
        /// </summary>
        protected override void InitializeDesignerActionList()
        {
            // Setup the Action List.
            NumericEditArray control = Control as NumericEditArray;

            // The designer passes itself as the service provider, so the action list resolves
            // services, including the item template, through this designer.
            NumericEditArrayDesignerActionList<NumericEditArrayDesigner> actionList = new NumericEditArrayDesignerActionList<NumericEditArrayDesigner>(control, this);
            _actionList = new System.ComponentModel.Design.DesignerActionList[] { actionList };
        }

        /// <summary>
        /// Get the DesignerActionList.
        /// </summary>
        /// <returns>Initialized DesignerActionList.</returns>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        /// <summary>
        /// Tasks for control array hit test
        /// </summary>
        /// <param name="control">control array</param>
        /// <returns>true if the WndProc is handling Windows messages in a special way.</returns>
        protected override bool GetHitTest(Control control)
        {
            // A point over a NumericEdit child counts as not special, so the designer treats it
            // normally; any other child makes WndProc force the arrow cursor.
            return !(control is NumericEdit);
        }

        /// <summary>
        /// Gets the requested service.
        /// </summary>
        /// <param name="serviceType">The service to be loaded.</param>
        /// <returns>Requested service.</returns>
        protected override object GetService(Type serviceType)
        {
            // Control is assumed to be a NumericEditArray; otherwise control is null and the next
            // line throws.
            NumericEditArray control = Control as NumericEditArray;
            // Any request the item template satisfies is answered with the template itself, ahead
            // of the base lookup.
            if (serviceType.IsInstanceOfType(control.ItemTemplate))
            {
                return control.ItemTemplate;
            }

            return base.GetService(serviceType);
        }
    }
}
