using System;
using System.ComponentModel.Design;
using System.ComponentModel;

using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms;
using NationalInstruments.Design;

namespace NationalInstruments.Design.UI.WebForms
{
   /// <summary>
    /// NumericEditDesigner for NationalInstruments.UI.WebForms.NumericEdit
    /// </summary>
    internal class NumericEditDesigner : AbstractControlDesigner, IDesignerActionServiceProvider
    {
        #region Initialization & Setup
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.Design.UI.WebForms.NumericEditDesigner"/> class.
        /// </summary>
        public NumericEditDesigner() : base()
        {
        }

        
        /// <summary>
        /// Gets the <see cref="DesignerActionListCollection"/> for the control.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The control-specific lists come first, followed by those of the base designer.
                DesignerActionListCollection baseActions = base.ActionLists;
                DesignerActionListCollection returnActions = new DesignerActionListCollection();

                returnActions.AddRange(GetDesignerActionList());
                returnActions.AddRange(baseActions);

                foreach (DesignerActionList item in returnActions)
                {
                    // AutoShow is turned off for every list, including the base ones, so the
                    // smart-tag panel never opens by itself when the control is dropped.
                    item.AutoShow = false;
                }

                return returnActions;
            }
        }

        #endregion

        /// <summary>
        /// Gets the action list for the control.
        /// </summary>
        /// <returns></returns>
        protected virtual DesignerActionList[] GetDesignerActionList()
        {
            // Uses Component rather than Control; if it is not a web NumericEdit, the list gets a
            // null target.
            NationalInstruments.UI.WebForms.NumericEdit c = this.Component as NationalInstruments.UI.WebForms.NumericEdit;

            NumericEditDesignerActionList<NationalInstruments.UI.WebForms.NumericEdit, NumericEditDesigner> list = 
                new NumericEditDesignerActionList<NationalInstruments.UI.WebForms.NumericEdit, NumericEditDesigner>(c, this);

            return new DesignerActionList[] { list };
        }

        #region IDesignerActionServiceProvider Interface
        /// <summary>
        /// Used by consumers querying for services the control may provide.
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        protected override object GetService(Type serviceType)
        {
            // service object to return from this function.
            object service = null;

            if (serviceType != null)
            {
                // first the ControlDesigner are checked.
                // if the control designer provides a service of this type, then
                // that type is used.

                if (serviceType.IsInstanceOfType(this))
                {
                    // Unlike the Windows Forms designer, neither the component nor its site is
                    // asked; anything else falls to the base lookup.
                    service = this;
                }
            }

            if (service == null)
            {
                // Also reached with a null service type, which is passed on to the base unchanged.
                service = base.GetService(serviceType);
            }

            // return the service object if one was found.
            return service;
        }

        /// <summary>
        /// Used by consumers querying for services the control may provide.
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        object IServiceProvider.GetService(Type serviceType)
        {
            return this.GetService(serviceType);
        }


        #endregion
    
    }
}
