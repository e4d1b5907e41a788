/*
 * Supplies label values for accessory elements. The diagram label defaults to the live model name
 * and the general label defaults to the live alias name. The only label option offered is the
 * model name under the localized model caption.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Label service for "Accessory" elements.
    /// </summary>
    internal sealed class AccessoryLabelService : AliasLabelService
    {
        /// <inheritdoc />
        protected override string GetDefaultDiagramLabelValueCore(ISystemModelContent content)
        {
            return LiveModelName;
        }

        /// <inheritdoc />
        protected override string GetDefaultLabelValueCore(ISystemModelContent content)
        {
            return LiveAliasName;
        }

        /// <inheritdoc />
        protected override IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions)
        {
            // currentOptions is never read, so the result always holds exactly this one option,
            // whatever options were passed in.
            yield return new LabelOption(LiveModelName, LocalizedStrings.SystemDiagramCommands_Model);
        }
    }
}
