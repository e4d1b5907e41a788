/*
 * Attaches a semantic error to each data accessor on the block diagram whose data item has no
 * binding information. Execute walks every node of the diagram, keeps only the DataAccessor nodes
 * and checks each one's bindings. UnsupportedControl builds the error-severity message and sets it
 * on the accessor.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlVI.Compiler
{
    /// <summary>
    /// Enables detection of any controls that are not supported by the code of the HTML Front Panel.
    /// </summary>
    internal class HtmlVIUnsupportedControlsTransform : IDfirTransform
    {
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Every DataAccessor on the diagram is collected here, supported or not; the loop
            // below does the filtering.
            IEnumerable<DataAccessor> unsupportedControls = dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>();

            foreach (DataAccessor dataAccessor in unsupportedControls)
            {
                // An accessor counts as unsupported only when its data item has no binding entries
                // at all.
                if (!dataAccessor.DataItem.BindingInfo.Any())
                {
                    UnsupportedControl(dataAccessor);
                }
            }
        }

        private void UnsupportedControl(DataAccessor dataAccessor)
        {
            // The text comes from the UnsupportedControlType descriptor in the HtmlVIErrors
            // resource dictionary.
            var message = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, HtmlVIErrorMessages.UnsupportedControlType);
            DfirMessageHelper.SetDfirMessage(dataAccessor, message);
        }
    }
}
