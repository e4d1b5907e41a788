using System.Collections.Generic;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Label service for BuiltIn targets.
    /// Disables custom naming and has a fixed uneditable sublabel.
    /// </summary>
    public class BuiltInTargetLabelService : AliasLabelService
    {
        /// <inheritdoc/>
        protected override IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions)
        {
            // Ignores the current options and offers only the live hardware name, so a custom name
            // cannot be chosen.
            return new LabelOption(LiveHardwareName, LocalizedStrings.SystemDiagramCommands_DeviceName).ToEnumerable();
        }

        /// <inheritdoc/>
        protected override string GetDefaultSubLabelValueCore(ISystemModelContent content)
        {
            // The sub-label always shows the live hardware name, matching the single option
            // offered.
            return LiveHardwareName;
        }

        /// <summary>
        /// Disable sub-label selection 
        /// </summary>
        internal override bool DisableSubLabelSelection => true;
    }
}
