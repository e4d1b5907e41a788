using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a section in the panel that allows a user to select a specific target to display in the document window.
    /// </summary>
    [ExportTargetSelectorSection]
    internal sealed class SystemDesignTargetSelectorSection : SystemDiagramTargetSelectorSection
    {
        /// <summary>
        /// Target filter section; used to breakdown the single large list into sections.
        /// </summary>
        public override double ExportWeight
        {
            // The export weight and the display weight below are separate values, so order among
            // exports and order on screen can differ.
            get { return 0.3; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            get { return LocalizedStrings.DesignView_TargetSelectorSection_DisplayName; }
        }

        /// <summary>
        /// Target filter section; used to breakdown the single large list into sections.
        /// </summary>
        public override double DisplayWeight
        {
            get { return 0.20; }
        }
    }
}
