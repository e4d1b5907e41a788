/*
 * Designer for DataSocketSource. It puts an "Edit Bindings ..." verb first, and that verb opens
 * the modal editor for the Bindings property.
 */
using System;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.Net.Internal.Design
{
    internal class DataSocketSourceDesigner : DataSocketComponentDesigner
    {
        public DataSocketSourceDesigner()
        {
            Verbs.Insert(0, new DesignerVerb("Edit Bindings ...", OnEditBindings));
        }

        private void OnEditBindings(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor("Bindings");
        }
    }
}
