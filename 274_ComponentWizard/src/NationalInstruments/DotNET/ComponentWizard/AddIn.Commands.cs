using System;
using System.Windows.Forms;

using VSLangProj;

using NationalInstruments.VSDesigner.VS;
using NationalInstruments.VSDesigner.AddInFramework;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.DotNET.ComponentWizard
{
    // The add-in's commands and its handlers of the active project's reference events (written new: this half of the
    // class is not in the tree).
    public partial class AddIn
    {
        private const string ComponentWizardCommand = "ComponentWizard";
        private const string RefreshLicxFileCommand = "RefreshLicxFile";

        /// <summary>
        /// The wizard's command, enabled for Visual Basic, C# and Visual C++ projects, and the command that rewrites the
        /// active project's license file.
        /// </summary>
        protected override void AddCommandBarItems()
        {
            m_commandBarButton = new MStudioCommandBarItem(ComponentWizardCommand, ResourceStrings.Text2.Messages.WizardMessages.GetWizardText(), this.OnComponentWizard);
            CommandBarItems.Add(m_commandBarButton);
            CommandBarItems.Add(new MStudioCommandBarItem(RefreshLicxFileCommand, "Update License File", this.OnRefreshLicxFile));
        }

        /// <summary>
        /// Runs the component wizard on the active project.
        /// </summary>
        public void OnComponentWizard(object commandBarControl, ref bool handled, ref bool cancelDefault)
        {
            try
            {
                new DotNETComponentWizard().Execute();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Hooks the reference events of the active project.
        /// </summary>
        private void InstallEventHandlers()
        {
            DeInstallEventHandlers();
            if (VsDTE.ActiveProject != null)
            {
                VSProject project = new VsProject(VsDTE.ActiveProject).VSProject;
                if (project != null)
                {
                    m_referencesEvents = project.Events.ReferencesEvents;
                    m_referencesEvents.ReferenceAdded += this.OnAddReference;
                    m_referencesEvents.ReferenceRemoved += this.OnRemoveReference;
                }
            }
        }

        /// <summary>
        /// Unhooks the reference events.
        /// </summary>
        private void DeInstallEventHandlers()
        {
            if (m_referencesEvents != null)
            {
                m_referencesEvents.ReferenceAdded -= this.OnAddReference;
                m_referencesEvents.ReferenceRemoved -= this.OnRemoveReference;
                m_referencesEvents = null;
            }
        }
    }
}
