/*
 * Designer for SwitchArray that supplies a switch-specific smart-tag action list. Service requests
 * that the array's item template satisfies are answered with the template itself, and every other
 * request goes to the base designer.
 */
using System;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class SwitchArrayDesigner : BooleanArrayDesigner<SwitchArray,Switch>
	{
        #region Fields

        private DesignerActionList[] _actionList;

        #endregion

        #region Methods

        /// <summary>
        /// The action list is built for the array with this designer as its service provider and
        /// stored for GetDesignerActionList.
        /// </summary>
        protected override void InitializeDesignerActionList()
        {
            SwitchArray switchArray = Control as SwitchArray;

            SwitchArrayDesignerActionList<SwitchArrayDesigner> actionList = new SwitchArrayDesignerActionList<SwitchArrayDesigner>(switchArray, this);
            _actionList = new DesignerActionList[1] { actionList };
        }
        
		protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        /// <summary>
        /// The template is checked first, so a request for any type it is an instance of, such as
        /// Switch or one of its interfaces, returns the template and not a service from the host.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            SwitchArray switchArray = Control as SwitchArray;

            if (serviceType.IsInstanceOfType(switchArray.ItemTemplate))
            {
                return switchArray.ItemTemplate;
            }
            
            return base.GetService(serviceType);
        }
        #endregion
        
    }
}
