using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using VSLangProj;
using EnvDTE;
using Microsoft.VisualStudio.VCProjectEngine;

using NationalInstruments.DotNET.Common;
using NationalInstruments.VSDesigner.VS;
using NationalInstruments.VSDesigner.UI;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.AddInFramework;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.DotNET.ComponentWizard
{
    [CLSCompliant(false)]
    public partial class AddIn : MStudioAddIn
    {
        //********************************************************
        #region Constructor

        public AddIn()
        {

        }

        #endregion

        //********************************************************
        #region Methods

        /// <summary>
        /// Checks if selected project is VB, C# or VC.
        /// </summary>
        /// <returns>True or False</returns>
        private bool _AddInCanExecute
        {
            get
            {
                try
                {
                    VsProject vsProject = new VsProject(VsDTE.ActiveProject);
                    if (vsProject.IsCSharp || vsProject.IsVB || vsProject.IsVc)
                    {
                        return true;
                    }
                }
                catch { }
                return false;
            }     
        }

        /// <summary>
        /// Creates the UI controls
        /// </summary>
        public override void SetupUI()
        {
            AddInManager.SelectionChanged += new EventHandler(this.OnSelectionChanged);

            AddInManager.NewProjectCreated += new EventHandler(this.OnAfterNewProject);

            AddInManager.RecentProjectOpened += new EventHandler(this.OnAfterRecentProject);

            AddInManager.ProjectOpened += new EventHandler(this.OnAfterOpenProject); 
            
            AddInManager.SolutionOpened += new EventHandler(this.OnAfterOpenSolution);

            AddInManager.Opened += new EventHandler(this.OnOpened);

            AddInManager.ProjectAdded += new EventHandler(this.OnProjectAdded);

            AddInManager.AddNewProject += new EventHandler(this.OnAddNewProject);

            AddInManager.AddExistingProject += new EventHandler(this.OnAddExistingProject);

        }

        /// <summary>
        /// Force an update of the licx file.
        /// </summary>
        /// <param name="commandBarControl"></param>
        /// <param name="handled"></param>
        /// <param name="cancelDefault"></param>
        public void OnRefreshLicxFile(object commandBarControl, ref bool handled, ref bool cancelDefault)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.HandleProjectReferences(VsDTE.ActiveProject);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item availability based on the currently executing project.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item after a new project is created.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAfterNewProject(object sender, EventArgs e)
        {
            try
            {
                this.UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item after a recent project is opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAfterRecentProject(object sender, EventArgs e)
        {
            try
            {
                this.UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item after a project is opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAfterOpenProject(object sender, EventArgs e)
        {
            try
            {
                this.UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item after the solution is open
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAfterOpenSolution(object sender, EventArgs e)
        {
            try
            {
                UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }
       
        /// <summary>
        /// Check the licensing of each project in the solution.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnOpened(object sender, EventArgs e)
        {
            try
            {
                 DeInstallEventHandlers();

                // Make sure VsDTE is initialized and there is a solution.
                if (VsDTE.IsInitialized && VsDTE.Instance.Solution != null)
                {
                    foreach (Project project in VsDTE.Instance.Solution.Projects)
                    {
                        // If the project can support licensing (VC, VB, or C#), then do a licensing integrity check.
                        LicensingIntegrityCheck(project);
                    }
                }

                InstallEventHandlers();
                UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// A project was added to an existing solution.  Check it for licensing integrity.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnProjectAdded(object sender, EventArgs e)
        {
            try
            {
                DeInstallEventHandlers();

                // Do a licensing integrity check on added project.
                LicensingIntegrityCheck(VsDTE.ActiveProject);

                InstallEventHandlers();
                UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item after a new project is added.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddNewProject(object sender, EventArgs e)
        {
            try
            {
                UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Update the MStudio commandBar item after an existing project is added.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddExistingProject(object sender, EventArgs e)
        {
            try
            {
                UpdateMStudioCommandBarItem();
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// The references events.  This will be called anytime a reference is added.
        /// </summary>
        /// <param name="pReference"></param>
        public void OnAddReference(Reference pReference)
        {
            try
            {
                if (pReference != null)
                {
                    HandleReferenceChanged(true, pReference);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception); 
            }
        }

        /// <summary>
        /// The references events.  This will be called anytime a reference is removed.
        /// </summary>
        /// <param name="pReference"></param>
        public void OnRemoveReference(Reference pReference)
        {
            try
            {
                if (pReference != null)
                {
                    HandleReferenceChanged(false, pReference);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }
       
        /// <summary>
        /// Updated the MStudio commandBar item
        /// </summary>
        private void UpdateMStudioCommandBarItem()
        {
            if (m_commandBarButton != null)
            {
                // The MStudio CommandBar item should only be enabled if this is a VB, C# or VC project.
                m_commandBarButton.Button.Enabled = _AddInCanExecute;
            }
        }

        /// <summary>
        /// Check if the license file is valid for the project
        /// </summary>        
        private void LicensingIntegrityCheck(Project project)
        {
            if (Preferences.AutomaticallyUpdateProjects == true && project != null)
                {
                    VsProject vsProject = new VsProject(project);

                    // Only do the project update for code projects.
                    if (vsProject.IsVB || vsProject.IsCSharp || vsProject.IsVc)
                    {
                        if (vsProject.VSProject != null)
                        {
                            DotNETLicxUpdater dotNETLicxUpdater = new DotNETLicxUpdater(project);

                            DotNETComponentList dotNETComponentList = new DotNETComponentList();
                            if (vsProject.IsCSharp || vsProject.IsVB)
                            {
                                dotNETComponentList.AddRange(LoadManagedLicensedReferences(vsProject));
                            }
                            else if (vsProject.IsVc && VsDTE.VCProjectEngineInstalled == true)
                            {
                                dotNETComponentList.AddRange(LoadUnManagedLicensedReferences(vsProject));
                            }

                            // Check to see that this project is valid.
                            if (dotNETLicxUpdater.IsOutOfDate(dotNETComponentList) == true)
                            {
                                if (dotNETLicxUpdater.IsReadOnly == true)
                                {
                                    MStudioMessageBox.Show(ResourceStrings.Text2.Messages.WarningMessages.GetWarning());
                                    return;
                                }

                                // Remove and add the components so the license files will be re created with the correct
                                // permission and formatting.
                                this.UpdateSelectedComponents(false, dotNETComponentList, dotNETLicxUpdater);
                                this.UpdateSelectedComponents(true, dotNETComponentList, dotNETLicxUpdater);
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Update the handle references for the project.  Remove all of the components and add
        /// back the components that have been referenced.
        /// </summary>
        /// <param name="project"></param>
        private void HandleProjectReferences(Project project)
        {
            // If the project can support licensing (VC, VB, or C#), then do a licensing integrity check.
            if (project != null)
            {
                VsProject vsProject = new VsProject(project);

                // Only do the project update for code projects.
                if (vsProject.IsVB || vsProject.IsCSharp || vsProject.IsVc)
                {
                    if (vsProject.VSProject != null)
                    {
                        DotNETLicxUpdater dotNETLicxUpdater = new DotNETLicxUpdater(project);

                        // Get the list of references that are managed and licensable.
                        DotNETComponentList dotNETComponentList = new DotNETComponentList();
                        if (vsProject.IsCSharp || vsProject.IsVB)
                        {
                            dotNETComponentList.AddRange(LoadManagedLicensedReferences(vsProject));
                        }
                        else if (vsProject.IsVc && VsDTE.VCProjectEngineInstalled == true)
                        {
                            dotNETComponentList.AddRange(LoadUnManagedLicensedReferences(vsProject));
                        }

                        // Process all of the  references.
                        if (dotNETLicxUpdater.IsReadOnly == true)
                        {
                            MStudioMessageBox.Show(ResourceStrings.Text2.Messages.WarningMessages.GetWarning());
                            return;
                        }

                        // Remove the components.
                        dotNETLicxUpdater.RemoveAll();

                        // Add the selected components.
                        this.UpdateSelectedComponents(true, dotNETComponentList, dotNETLicxUpdater);
                    }
                }
            }
        }

        /// <summary>
        /// Update the management and licensing information for the references.
        /// </summary>
        /// <param name="added"></param>
        /// <param name="pReference"></param>
        private void HandleReferenceChanged(bool added, Reference pReference)
        {
            // Get the active project
            if (VsDTE.ActiveProject != null)
            {
                // Create a VsProject from the ActiveProject.
                VsProject vsProject = new VsProject(VsDTE.ActiveProject);

                // If the project is a code project, then do the license check.
                if (vsProject.IsVB || vsProject.IsCSharp || vsProject.IsVc)
                {
                    // Do reference management.
                    if (added == true && Preferences.AddDependentReferences == true)
                    {
                        // Go and search the known list of projects to see if we should
                        // add its dependencies.
                        HandleManagedReferenceDependencies(pReference.Path);
                    }

                    // Do license file updating.
                    if (Preferences.AutomaticallyUpdateProjects == true)
                    {
                        if (System.IO.File.Exists(pReference.Path) == true)
                        {
                            this.AddRemoveReference(added, pReference);
                        }
                        else if (added == false)
                        {
                            // We'll remove the component if it was removed from the project
                            // and the name matches the regular expression.
                            Regex regex = new Regex(StringCodec.DecodeString("\u0014;.354;6\u00134).(/7?4.)"), RegexOptions.IgnoreCase);

                            if (regex.IsMatch(pReference.Name) == true)
                            {
                                // Remove licx file.
                                DotNETLicxUpdater dotNETLicxUpdater = new DotNETLicxUpdater(VsDTE.ActiveProject);

                                if (dotNETLicxUpdater.IsInFile(pReference.Name) == true)
                                {
                                    if (MStudioMessageBox.Show(ResourceStrings.Text2.Messages.PromptMessages.GetMessage(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        dotNETLicxUpdater.Remove(pReference.Name);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to find a dependency reference for a given file.
        /// </summary>
        /// <param name="file"></param>
        private void HandleManagedReferenceDependencies(string file)
        {
            // Load a list of all of the managed reference componenets.
            DotNETComponentList dotNETComponentList = DotNETComponentLoader.LoadComponents(true);

            // search for reference dependencies
            foreach (DotNETComponent dotNETComponent in dotNETComponentList)
            {
                // See if the component matches what we are looking for and if there
                // are some dependencies.
                if (StringUtil.CompareNoCase(file, dotNETComponent.Path) == true)
                {
                    //Update all of the dependencies
                    foreach (DotNETComponent dotNETDependecyComponent in dotNETComponent.DependencyComponentList)
                    {
                        dotNETDependecyComponent.Selected = true;
                    }

                    // Add all of the dependecies to the project.
                    DotNETProjectUpdater dotNETProjectUpdater = new DotNETProjectUpdater();
                    dotNETProjectUpdater.Update(dotNETComponent.DependencyComponentList);
                }
            }
        }

        /// <summary>
        /// Update the licx file for a managed assembly.
        /// </summary>
        /// <param name="pReference"></param>
        private void AddRemoveReference(bool add, Reference pReference)
        {
            if (pReference.Type == VSLangProj.prjReferenceType.prjReferenceTypeAssembly)
            {
                // Create an updater based on the active project.  The active project is the project
                // containing the current reference.
                DotNETLicxUpdater dotNETLicxUpdater = new DotNETLicxUpdater(VsDTE.ActiveProject);

                if (dotNETLicxUpdater.IsReadOnly == true)
                {
                    MStudioMessageBox.Show(ResourceStrings.Text2.Messages.WarningMessages.GetWarning());
                    return;
                }

                // Add or remove this selected component.
                AddRemoveManagedComponent(add, pReference.Path, dotNETLicxUpdater);
            }
        }

        /// <summary>
        /// Add or remove this managed component to the current project.
        /// </summary>
        /// <param name="add"></param>
        /// <param name="file"></param>
        /// <param name="dotNETLicxUpdater"></param>
        private void AddRemoveManagedComponent(bool add, string file, DotNETLicxUpdater dotNETLicxUpdater)
        {
                DotNETComponent dotNETComponent = DotNETComponentLoader.LoadComponent(file);

                if (dotNETComponent != null)
                {
                    // Add or remove the components.
                    UpdateSelectedComponents(add, new DotNETComponentList(new DotNETComponent[] { dotNETComponent }), dotNETLicxUpdater);
                }
        }

        /// <summary>
        /// Update the selected components into the license file.
        /// </summary>
        /// <param name="add"></param>
        /// <param name="dotNETComponentList"></param>
        /// <param name="dotNETLicxUpdater"></param>
        private void UpdateSelectedComponents(bool add, DotNETComponentList dotNETComponentList, DotNETLicxUpdater dotNETLicxUpdater)
        {
            foreach (DotNETComponent dotNETComponent in dotNETComponentList)
            {
                dotNETComponent.Selected = add;
            }

            // Add back or remove the components.
            dotNETLicxUpdater.Update(dotNETComponentList);
        }

        /// <summary>
        /// Get a list of all of the licensed managed references in the VsProject
        /// </summary>
        /// <param name="VsProject"></param>
        /// <returns></returns>
        private DotNETComponentList LoadManagedLicensedReferences(VsProject vsProject)
        {
            DotNETComponentList dotNETComponentList = new DotNETComponentList();

            // foreach reference, check license key
            foreach (Reference reference in vsProject.VSProject.References)
            {
                // All of the references that are licenses should exist in the licx files.
                DotNETComponent dotNETComponent = DotNETComponentLoader.LoadComponent(reference.Path);

                // Make sure component was found and this has a license.
                if (dotNETComponent != null && dotNETComponent.Licensed == true)
                {
                    dotNETComponentList.Add(dotNETComponent);
                }
            }

            return dotNETComponentList;
        }

        /// <summary>
        /// Get a list of all of the licensed unmanaged references in the VsProject
        /// </summary>
        /// <param name="VsProject"></param>
        /// <returns></returns>
        private DotNETComponentList LoadUnManagedLicensedReferences(VsProject vsProject)
        {
            DotNETComponentList dotNETComponentList = new DotNETComponentList();

            if (vsProject.Project.Object is VCProject)
            {
                VCProject vcProject = (VCProject)vsProject.Project.Object;

                if (vcProject.VCReferences is VCReferences)
                {
                    for (int i = 1; i <= ((VCReferences)vcProject.VCReferences).Count; i++)
                    {
                        if (((VCReferences)vcProject.VCReferences).Item(i) is VCReference)
                        {
                            VCReference reference = (VCReference)((VCReferences)vcProject.VCReferences).Item(i);

                            // All of the references that are licenses should exist in the licx files.
                            DotNETComponent dotNETComponent = DotNETComponentLoader.LoadComponent(reference.FullPath);

                            // Make sure component was found and this has a license.
                            if (dotNETComponent != null && dotNETComponent.Licensed == true)
                            {
                                dotNETComponentList.Add(dotNETComponent);
                            }
                        }
                    }
                }
            }

            return dotNETComponentList;
        }
        #endregion

        //********************************************************
        #region Member Data

        /// <summary>
        /// Install the References events that will help build a managed code license file.
        /// </summary>
        private static ReferencesEvents m_referencesEvents = null;  
        private static MStudioCommandBarItem m_commandBarButton = null;
        #endregion
    }
}
