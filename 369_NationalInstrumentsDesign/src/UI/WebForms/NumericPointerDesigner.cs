using System;
using System.ComponentModel.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.ComponentModel;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Designer class for numeric pointers.
    /// </summary>
    internal class NumericPointerDesigner : ControlBaseDesigner
    {
        #region Constant member variables

        /// <summary>
        /// Name of RangeFills Property.
        /// </summary>
        private const string PropertyNameRangeFills = "RangeFills";

        /// <summary>
        /// Name of CustomDivisions Property.
        /// </summary>
        private const string PropertyNameCustomDivisions = "CustomDivisions";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericPointerDesigner"/> class.
        /// </summary>
        public NumericPointerDesigner()
        {
            // Always add a custom verb to edit the range fills items.
            Verbs.Insert(0, new DesignerVerb("Edit Range Fills ...", OnEditRangeFillsClicked));

            // Always add a custom verb to edit the custom divisions items.
            Verbs.Insert(0, new DesignerVerb("Edit Custom Divisions ...", OnEditCustomDivisionsClicked));
        }

        /// <summary>
        /// Gets the properties excluded from reset.
        /// </summary>
        /// <returns>The properties excluded from reset.</returns>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            // The base collection is extended with these two properties so a reset leaves the
            // range fills and custom divisions alone.
            PropertyDescriptorCollection badList = base.GetExcludedResetProperties();
            PropertyDescriptorCollection list = TypeDescriptor.GetProperties(Control);
            PropertyDescriptor prop;

            // The indexer returns null if the control has no property of this name, and that null
            // is then added to the list.
            prop = list[PropertyNameRangeFills];
            badList.Add(prop);
            prop = list[PropertyNameCustomDivisions];
            badList.Add(prop);

            return badList;
        }

        /// <summary>
        /// Handle the Click handler for the CustomDivisions custom verb.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Supplied EventArgs.</param>
        private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCustomDivisions);
        }

        /// <summary>
        /// Handle the Click handler for the RangeFills custom verb.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Supplied EventArgs.</param>
        private void OnEditRangeFillsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameRangeFills);
        }
    }
}
