/*
 * Keeps the selector text of a placeholder multi-diagram structure in step with the selected
 * diagram. On each update it replaces all selector inlines with a single run holding the selected
 * diagram's pattern.
 */
using NationalInstruments.CompilerTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Network.Design;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design.Properties;
using NationalInstruments.Core.Design;
using System.Windows.Automation.Peers;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Design.Validation;
using System.Windows.Documents;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for PlaceholderMultiDiagramStructure
    /// </summary>
    public class PlaceholderMultiDiagramStructureControl : StackedStructureControl
    {
        public PlaceholderMultiDiagramStructure Model
        {
            get { return (PlaceholderMultiDiagramStructure)base.Model; }
        }

        /// <summary>
        /// Nothing is refreshed when there is no transaction manager or selector text. It also
        /// skips while the text is being edited, so text being typed is not overwritten.
        /// </summary>
        protected override void UpdatePattern()
        {
            if (Model.TransactionManager == null || SelectorText == null)
                return;

            if (InTextEdit)
                return;

            //Clear inline
            SelectorText.Inlines.Clear();
            InTextEdit = false;

            // The cast assumes the selected diagram is a PlaceholderDiagram. Any other diagram
            // type throws InvalidCastException.
            string pattern = ((PlaceholderDiagram)Model.SelectedDiagram).Pattern;

            //Add new run
            Run selectorRun = new Run { Text = pattern };
            SelectorText.Inlines.Add(selectorRun);
        }
    }
}
