/*
 * Designs a numeric edit array, building its smart-tag list and shaping how mouse hit-testing and
 * service lookups are answered.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	internal class NumericEditArrayDesigner : ControlArrayDesigner
	{
		#region DesignerAction Methods
		private System.ComponentModel.Design.DesignerActionList[] _actionList;
		protected override void InitializeDesignerActionList()
		{
            NumericEditArray array = Control as NumericEditArray;
			NumericEditArrayDesignerActionList<NumericEditArrayDesigner> listDefault = 
							   new NumericEditArrayDesignerActionList<NumericEditArrayDesigner>(array,this);
			_actionList = new System.ComponentModel.Design.DesignerActionList[] {listDefault};
		}

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
		{
			return _actionList;
		}
		#endregion		

		protected override bool GetHitTest(Control control)
		{
			// Returns false for any NumericEdit child and true for every other control.
			return !(control is NumericEdit);
		}

        protected override object GetService(Type serviceType)
        {
            NumericEditArray array = Control as NumericEditArray;
            // Any service type the item template implements is answered with the template itself,
            // so such requests reach the template instead of the base designer's services. All
            // other types fall back to the base lookup.
            if (serviceType.IsInstanceOfType(array.ItemTemplate))
            {
                return array.ItemTemplate;
            }
            return base.GetService(serviceType);
        }
	}
}
