using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new (declared in no part): what ControlDefinitionHelper hands a control definition's changed exports to
    // (a control brought up to date with its control definition, or its linked copies signalled to do so).

    /// <summary>
    /// Helpers of panel control models.
    /// </summary>
    public static class PanelControlModelHelper
    {
        /// <summary>
        /// Brings a control up to date with a change of the exports of its control definition: a rename gives the
        /// control the definition's new type name; a resolve or a change of properties updates the control from the
        /// definition (replacing it when its visual changed); an unresolve leaves it as it is.
        /// </summary>
        /// <param name="control">The control whose type definition dependency the change concerns.</param>
        /// <param name="controlDefinitionEnvoy">The envoy of the control definition.</param>
        /// <param name="changedData">What changed.</param>
        /// <param name="notifyLinkedControls">Whether the control's copies in linked contexts are signalled too.</param>
        public static void ProcessControlDefinitionExportsChanged(UIModel control, Envoy controlDefinitionEnvoy, ExportsChangedData changedData, bool notifyLinkedControls)
        {
            if (control == null || controlDefinitionEnvoy == null || changedData == null)
            {
                return;
            }

            if (changedData.IsForRename)
            {
                ControlDefinitionHelper.UpdateForRename(control, controlDefinitionEnvoy);
            }
            else if (changedData.IsForResolve || changedData.IsForPropertyChange)
            {
                control.UpdateFromControlDefinition(controlDefinitionEnvoy, notifyLinkedControls);
            }
        }
    }
}
