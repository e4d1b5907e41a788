using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Text.RegularExpressions;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.TemplateWizard;
using NationalInstruments.DAQmx.ComponentModel.Design;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx
{
    internal static class WizardUtility
    {
        private const string PropertyCustomTool = "CustomTool";
        private const string CloseAllDocumentsCommand = "Window.CloseAllDocuments";
        private const string SaveAllCommand = "File.SaveAll";
        private const string DaqComponentTemplateName = "DaqComponent.zip";
        private const string FormTemplateName = "Form.zip";

        private const string CSharpExtension = "cs";
        private const string VisualBasicExtension = "vb";

        /// <summary>
        /// Matches names ending in ".User.cs" or ".User.vb", in any case, and captures the part
        /// before it as BaseName; for example "Acq1.User.cs" gives BaseName "Acq1".
        /// </summary>
        private static readonly Regex DaqComponentUserFileMatcher = new Regex(@"^(?<BaseName>.*?)\.User(\.cs|\.vb)$", RegexOptions.IgnoreCase);
        /// <summary>
        /// Key under which the creation info is shared between this utility and the wizard; writer
        /// and readers must use the same key.
        /// </summary>
        private const string ComponentWizardGlobalDictionaryKey = "{B8599CFC-A115-4893-A014-EC26B9E915FC}";
        /// <summary>
        /// Turns a matched component file name into its MXB name, so "Acq1.User.vb" becomes
        /// "Acq1.mxb".
        /// </summary>
        private const string DaqComponentMxbFileReplacement = "${BaseName}.mxb";

        #region Wizard Cancellation Utilites

        /// <summary>
        /// This throws a back-out exception and CancelWizard throws a cancel exception, so callers
        /// can tell a back-out from a cancel by the exception type.
        /// </summary>
        public static void BackOutWizard()
        {
            throw new WizardBackoutException();
        }

        public static void CancelWizard()
        {
            throw new WizardCancelledException();
        }

        #endregion

        #region Service Utilities

        public static TService GetService<TService>(IServiceProvider provider) where TService : class
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            return provider.GetService(typeof(TService)) as TService;
        }

        /// <summary>
        /// Opens the form in design view and wraps its designer host; it never returns null, since
        /// every failure throws.
        /// </summary>
        public static DesignerHost GetDesignerHostForForm(Project project, string formFile)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            ParameterCheck.ValidateNotEmpty(formFile, "formFile");

            // Get the Form-derived source file, open it in design mode, and retrieve a reference to the designer host. 
            ProjectItem formItem = project.ProjectItems.Item(formFile);

            if (formItem == null)
            {
                throw ExceptionBuilder.FailedToRetrieveFormProjectItem();
            }

            Window formWindow = formItem.Open(Constants.vsViewKindDesigner);

            if (formWindow == null)
            {
                throw ExceptionBuilder.FailedToOpenWindowForProjectItem();
            }

            // The window is shown and activated before its Object is read as a designer host.
            formWindow.Visible = true;
            formWindow.Activate();

            IDesignerHost baseHost = formWindow.Object as IDesignerHost;

            if (baseHost == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignerHostFromWindow();
            }

            return new DesignerHost(baseHost);
        }

        /// <summary>
        /// Closes all open source files in the project.
        /// </summary>
        /// <param name="project">
        /// The associated DAQmx Designer project.
        /// </param>
        /// <param name="saveAll">
        /// When true the files are saved before closing them.
        /// </param>
        public static void CloseAllDocuments(Project project, bool saveAll)
        {
            ParameterCheck.ValidateNotNull(project, "project");

            CloseAllDocuments(project.DTE, saveAll);
        }

        /// <summary>
        /// Closes all open source files in the solution.
        /// </summary>
        /// <param name="dte">
        /// The Visual Studio automation object.
        /// </param>
        /// <param name="saveAll">
        /// When true the files are saved before closing them.
        /// </param>
        public static void CloseAllDocuments(DTE dte, bool saveAll)
        {
            ParameterCheck.ValidateNotNull(dte, "dte");

            // Saving runs before closing, so pending edits are written to disk rather than dropped
            // or prompted for.
            if (saveAll)
            {
                dte.ExecuteCommand(SaveAllCommand, string.Empty);
            }

            dte.ExecuteCommand(CloseAllDocumentsCommand, string.Empty);
        }

        #endregion

        #region Component Wizard Utilities

        /// <summary>
        /// The form is opened in the designer first, because the component is created through that
        /// form's designer host and its designer must implement IDaqComponentDesigner.
        /// </summary>
        public static void RunComponentDesignerWizard(Project project, string componentType, string formName, DesignerWizardMode wizardMode)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            ParameterCheck.ValidateNotEmpty(componentType, "componentType");
            ParameterCheck.ValidateNotEmpty(formName, "formName");

            DesignerHost baseHost = GetDesignerHostForForm(project, formName);

            if (baseHost != null)
            {
                IComponent daqComp = baseHost.CreateComponent(componentType);

                if (daqComp == null)
                {
                    throw ExceptionBuilder.FailedToRetrieveDaqComponentType();
                }

                IDaqComponentDesigner designer = baseHost.GetDesigner(daqComp) as IDaqComponentDesigner;

                if (designer == null)
                {
                    throw ExceptionBuilder.FailedToRetrieveDaqComponentDesigner();
                }

                designer.RunDesignerWizard(wizardMode);
            }
        }

        /// <summary>
        /// Setting the custom tool and then saving makes the code generator run for the MXB file.
        /// Nothing happens if the item is not found.
        /// </summary>
        public static void GenerateMxbCode(Project project, string mxbName)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            ParameterCheck.ValidateNotEmpty(mxbName, "mxbName");

            ProjectItem mxbItem = project.ProjectItems.Item(mxbName);

            if (mxbItem != null)
            {
                SetMxbCustomToolProperty(mxbItem);
                SaveMxbItem(mxbItem);
            }
        }
        #endregion

        #region Add Item Utility Methods

        /// <summary>
        /// Returns whether or not the specified <paramref name="item"/> is a DAQ
        /// designer component.
        /// </summary>
        /// <param name="item">
        /// An instance of a Visual Studio ProjectItem.
        /// </param>
        /// <returns>
        /// Returns true if the specified <paramref name="item"/> is a DAQ
        /// designer component or false otherwise.
        /// </returns>
        public static bool IsDaqComponentFile(ProjectItem item)
        {
            ParameterCheck.ValidateNotNull(item, "item");

            return DaqComponentUserFileMatcher.IsMatch(item.Name);
        }

        /// <summary>
        /// Relocates the specified <paramref name="componentItem"/> to become dependent
        /// upon the MXB file with which it is associated.
        /// </summary>
        /// <param name="componentItem">
        /// A ProjectItem which contains a DAQmx component.
        /// </param>
        public static void MakeDaqComponentFileDependentUponMxb(ProjectItem componentItem)
        {
            ParameterCheck.ValidateNotNull(componentItem, "componentItem");

            // Get the item collection that contains this item.
            ProjectItems itemCollection = componentItem.Collection;

            if (itemCollection != null)
            {
                // Get the name of the MXB file. Try to find the MXB file in the item collection.
                string mxbName = GetDaqComponentMxbName(componentItem);
                ProjectItem mxbItem = GetDaqComponentMxbItem(itemCollection, mxbName);

                // If found, make this item a dependent item of the MXB file.
                if (mxbItem != null)
                {
                    // FileNames is indexed from 1 in the automation model.
                    string fileName = componentItem.FileNames[1];

                    if (fileName != null)
                    {
                        // The item is removed and then added again under the MXB item, so the file
                        // is nested beneath it; the project is saved afterwards to keep the new
                        // nesting.
                        componentItem.Remove();
                        mxbItem.ProjectItems.AddFromFile(fileName);

                        if (mxbItem.ContainingProject != null)
                        {
                            mxbItem.ContainingProject.Save();
                        }
                    }
                }
            }
        }
        #endregion Add Item Utility Methods

        #region Add Item Wizard

        public static void RunAddDaqComponentWizard(IServiceProvider provider, Project project, string mxbName, MxbCreationInfo creationInfo)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(project, "project");
            ParameterCheck.ValidateNotEmpty(mxbName, "mxbName");
            ParameterCheck.ValidateNotNull(creationInfo, "creationInfo");

            RunAddDaqComponentWizard(provider, project.ProjectItems, mxbName, creationInfo);
        }

        public static void RunAddDaqComponentWizard(IServiceProvider provider, ProjectItem projectItem, string mxbName, MxbCreationInfo creationInfo)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(projectItem, "projectItem");
            ParameterCheck.ValidateNotEmpty(mxbName, "mxbName");
            ParameterCheck.ValidateNotNull(creationInfo, "creationInfo");

            RunAddDaqComponentWizard(provider, projectItem.ProjectItems, mxbName, creationInfo);
        }

        /// <summary>
        /// The creation info must be in the shared dictionary before the template is added, because
        /// the template's wizard reads it from there during AddFromTemplate.
        /// </summary>
        public static void RunAddDaqComponentWizard(IServiceProvider provider, ProjectItems projectItems, string mxbName, MxbCreationInfo creationInfo)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(projectItems, "projectItems");
            ParameterCheck.ValidateNotEmpty(mxbName, "mxbName");
            ParameterCheck.ValidateNotNull(creationInfo, "creationInfo");

            // Pass the component wizard properties to the wizard.
            AddComponentWizardInfoToGlobalDictionary(provider, creationInfo);

            // Run the item wizard.
            _DTE dte = provider.GetService(typeof(_DTE)) as _DTE;

            if (dte == null)
            {
                throw ExceptionBuilder.MissingService<_DTE>();
            }

            Solution2 solution = dte.Solution as Solution2;

            if (solution == null)
            {
                throw new InvalidOperationException(Resources.FailedToRetrieveSolution2Interface);
            }

            string mxbTemplate = solution.GetProjectItemTemplate(DaqComponentTemplateName, projectItems.ContainingProject.Kind);

            if (!mxbName.EndsWith(".mxb", StringComparison.OrdinalIgnoreCase))
            {
                mxbName += ".mxb";
            }

            projectItems.AddFromTemplate(mxbTemplate, mxbName);
        }

        public static void RunAddFormWizard(Project project, string formName)
        {
            ParameterCheck.ValidateNotNull(project, "project");
            ParameterCheck.ValidateNotEmpty(formName, "formName");

            DTE dte = project.DTE;

            Solution2 solution = dte.Solution as Solution2;

            if (solution == null)
            {
                throw new InvalidOperationException(Resources.FailedToRetrieveSolution2Interface);
            }

            string formTemplateName = solution.GetProjectItemTemplate(FormTemplateName, project.Kind);
            project.ProjectItems.AddFromTemplate(formTemplateName, formName);
        }

        #endregion

        #region Dictionary Access

        public static void AddComponentWizardInfoToGlobalDictionary(IServiceProvider provider, MxbCreationInfo creationInfo)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");
            ParameterCheck.ValidateNotNull(creationInfo, "creationInfo");

            // The wizard properties are passed with a dictionary.
            IMsGlobalDictionary dictionary = provider.GetService(typeof(IMsGlobalDictionary)) as IMsGlobalDictionary;

            if (dictionary == null)
            {
                throw ExceptionBuilder.MissingService<IMsGlobalDictionary>();
            }

            // Overwrites any earlier entry, so only the latest creation info is seen by the
            // wizard.
            dictionary[ComponentWizardGlobalDictionaryKey] = creationInfo;
        }

        /// <summary>
        /// Returns true if the broadcast data object is in the dictionary.
        /// </summary>
        public static bool IsComponentWizardInfoInGlobalDictionary(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            // The wizard properties are passed with a dictionary.
            IMsGlobalDictionary dictionary = provider.GetService(typeof(IMsGlobalDictionary)) as IMsGlobalDictionary;

            if (dictionary == null)
            {
                throw ExceptionBuilder.MissingService<IMsGlobalDictionary>();
            }

            return dictionary.Contains(ComponentWizardGlobalDictionaryKey);
        }

        public static MxbCreationInfo GetComponentWizardInfoFromGlobalDictionary(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            MxbCreationInfo creationInfo = null;

            // The wizard properties are passed with a dictionary.
            IMsGlobalDictionary dictionary = provider.GetService(typeof(IMsGlobalDictionary)) as IMsGlobalDictionary;

            if (dictionary == null)
            {
                throw ExceptionBuilder.MissingService<IMsGlobalDictionary>();
            }

            if (dictionary.Contains(ComponentWizardGlobalDictionaryKey))
            {
                // Returns null if the stored value is not an MxbCreationInfo.
                creationInfo = dictionary[ComponentWizardGlobalDictionaryKey] as MxbCreationInfo;
            }

            return creationInfo;
        }

        public static void RemoveComponentWizardInfoFromGlobalDictionary(IServiceProvider provider)
        {
            ParameterCheck.ValidateNotNull(provider, "provider");

            // The wizard properties are passed with a dictionary.
            IMsGlobalDictionary dictionary = provider.GetService(typeof(IMsGlobalDictionary)) as IMsGlobalDictionary;

            if (dictionary == null)
            {
                throw ExceptionBuilder.MissingService<IMsGlobalDictionary>();
            }

            // Removing when absent is a no-op, so this may be called more than once.
            if (dictionary.Contains(ComponentWizardGlobalDictionaryKey))
            {
                dictionary.Remove(ComponentWizardGlobalDictionaryKey);
            }
        }
        #endregion

        #region Language Utilities

        public static string GetFullFileName(ProjectLanguage language, string baseName)
        {
            ParameterCheck.ValidateEnum(language, "language");
            ParameterCheck.ValidateNotEmpty(baseName, "baseName");

            // Get the language extension.
            string extension = GetLanguageExtension(language);

            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", baseName, extension);
        }

        /// <summary>
        /// Returns an empty string for Unknown, so GetFullFileName would then produce "name." with
        /// a trailing dot.
        /// </summary>
        public static string GetLanguageExtension(ProjectLanguage language)
        {
            ParameterCheck.ValidateEnum(language, "language");

            string extension = string.Empty;

            switch (language)
            {
                case ProjectLanguage.CSharp:
                    extension = CSharpExtension;
                    break;

                case ProjectLanguage.VisualBasic:
                    extension = VisualBasicExtension;
                    break;
            }

            return extension;
        }
        #endregion

        #region Mxb Code Generation Helper Methods

        private static void SetMxbCustomToolProperty(ProjectItem mxbItem)
        {
            ParameterCheck.ValidateNotNull(mxbItem, "mxbItem");

            // Set the custom tool property.
            if (mxbItem.Properties != null)
            {
                Property property = mxbItem.Properties.Item(PropertyCustomTool);

                if (property != null)
                {
                    // The value names the registered code generator that Visual Studio runs when
                    // the MXB file is saved.
                    property.Value = "NationalInstruments.MeasurementStudio.Tools.DotNET.MxbCodeGenerator.2013";
                }
            }
        }

        private static void SaveMxbItem(ProjectItem mxbItem)
        {
            ParameterCheck.ValidateNotNull(mxbItem, "mxbItem");

            // Save the MXB file, causing the custom tool to be invoked.
            string fileName = mxbItem.FileNames[1];

            if (fileName != null)
            {
                // The primary view is opened so that SaveAs has a document to save, which triggers
                // the custom tool; the view is then closed without saving again.
                Window mxbWindow = mxbItem.Open(Constants.vsViewKindPrimary);
                mxbItem.SaveAs(fileName);

                if (mxbWindow != null)
                {
                    // Close the non design mode view.  This allows the user to open a new
                    // design mode view later, that will be in sync with whatever the item
                    // looks like at the time it is opened.
                    mxbWindow.Close(vsSaveChanges.vsSaveChangesNo);
                }
            }
        }

        #endregion Mxb Code Generation Helper Methods

        #region Add Item Helper Methods

        /// <summary>
        /// Returns the MXB file in the specified <paramref name="itemCollection"/> with
        /// the specified <paramref name="mxbName"/>.
        /// </summary>
        /// <param name="itemCollection">
        /// A ProjectItems instance.
        /// </param>
        /// <param name="mxbName">
        /// A string value.
        /// </param>
        /// <returns>
        /// Returns the MXB file in the specified collection with
        /// the specified name.
        /// </returns>
        private static ProjectItem GetDaqComponentMxbItem(ProjectItems itemCollection, string mxbName)
        {
            ParameterCheck.ValidateNotNull(itemCollection, "itemCollection");
            ParameterCheck.ValidateNotEmpty(mxbName, "mxbName");

            ProjectItem item = null;

            // A missing item is reported as null rather than as an exception, so callers can test
            // for null.
            try
            {
                // This will throw an exception if the item could not be found.
                item = itemCollection.Item(mxbName);
            }
            catch (ArgumentException)
            {
            }

            return item;
        }

        private static string GetDaqComponentMxbName(ProjectItem componentItem)
        {
            ParameterCheck.ValidateNotNull(componentItem, "componentItem");

            // If the name does not match the pattern, Replace returns it unchanged, and the lookup
            // then searches for the component file's own name.
            return DaqComponentUserFileMatcher.Replace(componentItem.Name, DaqComponentMxbFileReplacement);
        }
        #endregion Add Item Helper Methods
    }
}
