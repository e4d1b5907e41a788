using System;
using System.ComponentModel.Design;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using N = NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Defines a custom designer for the <see cref="N.Legend"/> 
    /// Web Forms control, will provide a context menu option 
    /// that will allow the user to edit the legend items
    /// </summary>
    internal class LegendDesigner : ControlBaseDesigner
    {
        #region Private Constants

        /// <summary>
        /// This must match the legend's items property name, because the modal editor is looked up
        /// by this name.
        /// </summary>
        private const string PropertyNameItems = "Items";
        
        #endregion Private Constants

        #region Private Methods

        private void OnEditItemsClicked(object sender, EventArgs e)
        {
            // This opens the same editor the property grid uses for the Items property.
            LaunchModalPropertyEditor(PropertyNameItems);
        }

        #endregion Private Methods

        #region Public Instance Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LegendDesigner"/> class.
        /// </summary>
        public LegendDesigner()
        {
            // Inserting at index 0 puts the verb first in the context menu.
            Verbs.Insert(0, new DesignerVerb("Edit Items ...", new EventHandler(OnEditItemsClicked)));
        }

        #endregion Public Instance Constructors
        #region Public Instance Methods

        /// <summary>
        /// Gets the <see cref="DesignerActionListCollection"/> used to create the 
        /// smart tag panel for this designer.
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // Control is cast with "as", so a non-Legend control gives a null target.
            N.Legend legend = Control as N.Legend;
            return new DesignerActionList[]{new LegendDesignerActionList<N.Legend, LegendDesigner>(legend, this)};
        }

        #endregion Public Instance Methods
    }
}
