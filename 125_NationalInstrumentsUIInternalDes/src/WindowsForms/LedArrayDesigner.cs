/*
 * Designer for LedArray controls that supplies one smart-tag action list built from the array and
 * this designer. It also answers service requests with the array's item template whenever that
 * template fits the requested type, before falling back to the base lookup. The action list is
 * stored in a field by InitializeDesignerActionList and returned by GetDesignerActionList.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using NationalInstruments.UI.WindowsForms;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>   Designer for LED arrays. </summary>
    internal class LedArrayDesigner : BooleanArrayDesigner<LedArray, Led>
    {
        private DesignerActionList[] _actionList;

        protected override void InitializeDesignerActionList()
        {
            var indicatorArray = this.Control as LedArray;
            var actionListUntyped =
                new LedArrayDesignerActionList<LedArrayDesigner>(indicatorArray, this);
            _actionList = new DesignerActionList[] { actionListUntyped };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        /// <summary>   Gets the service. </summary>
        ///
        /// <param name="serviceType">  Type of the service. </param>
        ///
        /// <returns>   The service. </returns>
        protected override object GetService(Type serviceType)
        {
            LedArray ledArray = this.Control as LedArray;
            // IsInstanceOfType is true when the template is of the requested type or derives from
            // or implements it, and false when the template is null. Asking for Led, or for any
            // interface the template implements, therefore returns the template itself.
            if (serviceType.IsInstanceOfType(ledArray.ItemTemplate))
            {
                return ledArray.ItemTemplate;
            }

            return base.GetService(serviceType);
        }
    }
}
