/*
 * Labels accessory content with the live model name. It uses that name as the default main label.
 * It also offers that name as the only label option, with a localized model caption.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Label service for the accessory.
    /// </summary>
    internal class AccessoryLabelService : LabelService
    {

        #region Overrides

        /// <inheritdoc />
        protected override string GetDefaultMainLabelValueCore(ISystemModelContent content)
        {
            // The content argument is not used; the value comes from the inherited LiveModelName.
            return LiveModelName;
        }

        /// <inheritdoc />
        protected override IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions)
        {
            // The incoming currentOptions are not merged, so this iterator yields exactly one
            // option.
            yield return new LabelOption(LiveModelName, SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_Model);
        }

        #endregion
    }
}
