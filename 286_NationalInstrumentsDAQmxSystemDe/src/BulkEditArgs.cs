/*
 * Bundles one bulk edit's data grid column, its selected rows and the edited item into one
 * settable object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    internal class BulkEditArgs
    {
        public DataGridBoundColumn Column { get; set; }

        public IList<object> SelectedItems { get; set; }

        public object EditedItem { get; set; }
    }
}
