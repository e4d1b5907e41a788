// Written for this tree: no part holds the type. It is the visual of a data item in the Edit Terminals dialog, with
// the members that TerminalDisplayGrid and ITerminalPlacer use.
using System.Windows.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Visual of a <see cref="DataItem"/> (its data context) placed or dragged in the Edit Terminals dialog.
    /// </summary>
    public class TerminalDisplayToolItem : UserControl
    {
        /// <summary>
        /// Gets or sets the call direction the item is shown with.
        /// </summary>
        public ParameterCallDirection TerminalDisplayItemType { get; set; }

        /// <summary>
        /// Gets the data item shown.
        /// </summary>
        public DataItem Model
        {
            get { return DataContext as DataItem; }
        }
    }
}
