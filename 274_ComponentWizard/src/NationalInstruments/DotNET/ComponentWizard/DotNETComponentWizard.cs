/*
 * Runs the component wizard as a single-step dialog and then adds the chosen components to the
 * project. The selection window stores its dirty component list under ComponentWizardSettings, and
 * that list is read back here.
 */
using System.Windows.Forms;

using NationalInstruments.DotNET.Common;
using NationalInstruments.VSDesigner.UI;
using NationalInstruments.VSDesigner.GUIDs;

namespace NationalInstruments.DotNET.ComponentWizard
{
    public class DotNETComponentWizard
    {
        public DotNETComponentWizard()
        {
        }
  
        public void Execute()
        {
            using (WizardDialog wizardDialog = new WizardDialog())
            {
                wizardDialog.Text = ResourceStrings.Text2.Messages.WizardMessages.GetWizardText();
                wizardDialog.AddWizardStepWindow(new ComponentSelectionWindow(WizardGUIDs.ComponentWizardStepWindow));

                // The list is read and passed on only when the dialog result, cast to int, is -1,
                // and it is read before the using block disposes the dialog.
                if ((int)wizardDialog.ShowDialog() == -1)
                {
                    DotNETProjectUpdater dotNETProjectUpdater = new DotNETProjectUpdater();
                    dotNETProjectUpdater.Update((DotNETComponentList)wizardDialog.WizardSettings[WizardGUIDs.ComponentWizardSettings]);
                }
            }
        }
    }
}
