using System.Collections.Generic;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for a FormatIntoFile node
    /// </summary>
    public class FormatIntoFileViewModel :
        GrowableNodeGlyphsViewModel<SourceModel.FormatIntoFile>
    {
        /// <summary>
        /// Constructs the ViewModel
        /// </summary>
        /// <param name="element"> The model to back the ViewModel </param>
        public FormatIntoFileViewModel(SourceModel.FormatIntoFile element) :
            base(element)
        { }

        /// <summary>
        /// Gets the foreground
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/FormatIntoFile");

        /// <summary>
        /// Gets the terminals that are commonly wired to constants.
        /// </summary>
        public override IEnumerable<NodeTerminal> CommonlyConstantTerminals
        {
            get
            {
                // Only the format string terminal is reported as commonly wired to a constant; any
                // other terminal of this node must be added here to be treated that way.
                yield return Model.FormatStringTerminal;
            }
        }
    }
}
