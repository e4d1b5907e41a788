/*
 * Designer for numeric pointer controls that adds verbs opening the modal editors for RangeFills
 * and CustomDivisions, and adds those two properties to the excluded reset properties. Because
 * each verb is inserted at index 0, Edit Custom Divisions appears above Edit Range Fills, ahead of
 * any base verbs.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class NumericPointerDesigner : ControlBaseDesigner
    {
        private const string PropertyNameRangeFills =      "RangeFills";
        private const string PropertyNameCustomDivisions = "CustomDivisions";

        public NumericPointerDesigner()
        {
            Verbs.Insert(0, new DesignerVerb("Edit Range Fills ...", new EventHandler(OnEditRangeFillsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Custom Divisions ...", new EventHandler(OnEditCustomDivisionsClicked)));
        }

        /// <summary>
        /// Starts from the collection returned by the base and appends the two properties, each
        /// looked up by name among the control's property descriptors.
        /// </summary>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection properties = base.GetExcludedResetProperties();

            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(Control);
            PropertyDescriptor propertyDescriptor = propertyDescriptors[PropertyNameRangeFills];
            properties.Add(propertyDescriptor);
            propertyDescriptor = propertyDescriptors[PropertyNameCustomDivisions];
            properties.Add(propertyDescriptor);

            return properties;
        }

        private void OnEditCustomDivisionsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCustomDivisions);
        }

        private void OnEditRangeFillsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameRangeFills);
        }
    }
}
