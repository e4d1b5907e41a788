/*
 * Creates a Visual C++ project in two stages through Visual Studio services, then adds a VISA task
 * item to the new project. Execute first resolves the project wizard file and launches it. The
 * context array that wizard fills in then feeds a second, add-item wizard. Each stage puts a flag
 * key into the shared global dictionary while it runs and removes it in a finally block, so the
 * flag never outlives its stage.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using NationalInstruments.MeasurementStudio.WizardFramework;
using NationalInstruments.MeasurementStudio;
using NationalInstruments.MeasurementStudio.Interfaces80;
using NationalInstruments.MeasurementStudio.Interfaces86;
using EnvDTE;
using Interfaces80 = NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.Tools.VC.IIOAssistant
{
	/// <summary>
	/// Wizard to Create an IIO Visual C++ Project.
	/// </summary>
	[ComVisible(true)]
	[Guid("788B94BD-C0F8-49d7-B16E-42F31BA464DB")]
	[ProgId("NationalInstruments.MeasurementStudio.Tools.VC.IIOAssistant.ProjectWizard.2008")]
	public class ProjectWizard : DTWizard, IDTWizard
	{
		#region Private Variables
		/// <summary>
		/// Indexes into customParameters. Slot 0 names the project wizard file and slot 1 the
		/// add-item wizard file, each relative to a directory chosen in Execute.
		/// </summary>
		private const int PROJECT_WIZARD_INDEX = 0;
		private const int ADDITEM_WIZARD_INDEX = 1;
		/// <summary>
		/// File name handed to the add-item wizard for the item placed in the new project.
		/// </summary>
		private const string VISA_TASK_FILE_NAME = "VisaTask.mxb";

		/// <summary>
		/// Only the key's presence acts as the flag, since the stored value is always empty. It is
		/// present only while the project wizard runs.
		/// </summary>
		private const string DONT_SHOW_CLASS_LIBRARY_DIALOG_KEY =
			@"VC_PROJECT_WIZARD_DONT_SHOW_CLASSLIBRARY_DIALOG";

		/// <summary>
		/// Flag key that is present only while the add-item wizard runs.
		/// </summary>
		private const string AUTO_SET_MULTIBYTE_CHARACTER_SUPPORT =
			@"VC_DAQMX_PROJECT_WIZARD_AUTO_SET_MULTIBYTE_CHARACTER_SUPPORT";

		/// <summary>
		/// Joined to a directory path by plain string concatenation, so the trailing backslash is
		/// required.
		/// </summary>
		private const string VC_PROJECT_ITEMS = @"vcprojectitems\";
		private const string VC_PROJECTS = @"vcprojects\";

		/// <summary>
		/// Fetched again at the start of each Execute call and kept as fields only to share them
		/// within that call.
		/// </summary>
		private IMsVCDirectories _vcDirectoryService;
		private IMsDirectories _directoryService;
		private IMsShell _shell;
	    private IMsGlobalDictionary _globalDictionary;
		#endregion

		#region Public Wizard Members
		/// <summary>
		/// Performs the execute step of the wizard.
		/// </summary>
		protected override wizardResult Execute(object [] contextParameters, object[] customParameters)
		{
			ParameterCheck.ValidateLength(contextParameters, 8, "contextParameters");
		    ParameterCheck.ValidateNotNull(customParameters, "customParameters");

            wizardResult result = wizardResult.wizardResultFailure;
			_vcDirectoryService = GetService<IMsVCDirectories>();
			_directoryService = GetService<IMsDirectories>();
			_shell = GetService<IMsShell>();
		    _globalDictionary = GetService<IMsGlobalDictionary>();

		    string wizardFilePath;
            try
            {
                // Adding inside the try means the Remove in finally also runs if the path lookup
                // throws.
                _globalDictionary.Add(DONT_SHOW_CLASS_LIBRARY_DIALOG_KEY, string.Empty);

                // The common directory is tried first, then the vcprojects folder under the VC
                // product directory.
                wizardFilePath = _directoryService.CommonDirectory + customParameters[PROJECT_WIZARD_INDEX];
                if (!File.Exists(wizardFilePath))
                {
                    wizardFilePath = _vcDirectoryService.VCProductDirectory + VC_PROJECTS +
                                     customParameters[PROJECT_WIZARD_INDEX];
                }
                if (!File.Exists(wizardFilePath))
                {
                    // Neither location holds the file, so the user is told to repair or reinstall.
                    throw new MStudioException(Resources.WizardResourceNotFound,
                                               PublicResources.RepareOrReInstallMeasurementStudio, ErrorType.Default);
                }

                //Launch wizard
                result = _shell.LaunchWizard(wizardFilePath, ref contextParameters);
                // only proceed if we are successful
                if (result != wizardResult.wizardResultSuccess)
                {
                    // A non-success result skips the add-item stage, and the finally still clears
                    // the flag.
                    return result;
                }
            }
            finally
            {
                _globalDictionary.Remove(DONT_SHOW_CLASS_LIBRARY_DIALOG_KEY);
            }
            
            // Give user the option set their charachter set to multibyte if needed for the IIO this be called and 
		    // only proceed if we are successful
            try
            {
                _globalDictionary.Add(AUTO_SET_MULTIBYTE_CHARACTER_SUPPORT, string.Empty);

                // Unlike the project wizard, this file has a single candidate location.
                string launchFile = _vcDirectoryService.VCProductDirectory + VC_PROJECT_ITEMS +
                                    customParameters[ADDITEM_WIZARD_INDEX];

                ProjectWizardInfo projectWizardInfo = new ProjectWizardInfo(contextParameters);

                //add the visa task
                AddItemWizardInfo insertMxwWizardInfo = new AddItemWizardInfo(ADD_ITEM_GUID,
                                                                              projectWizardInfo.ProjectName,
                                                                              _shell.ActiveProject.ProjectItems,
                                                                              projectWizardInfo.LocalDirectory,
                                                                              VISA_TASK_FILE_NAME,
                                                                              _directoryService.
                                                                                  VisualStudioEnvironmentDirectory, true);
                // Converts the info into the positional array form that LaunchWizard expects.
                object[] addItemContextParameter = insertMxwWizardInfo.ToArray();

                //Launch wizard.
                result = _shell.LaunchWizard(launchFile, ref addItemContextParameter);
                // only proceed if we are successful
                if (result != wizardResult.wizardResultSuccess)
                {
                    return result;
                }
            }
            finally
            {
                _globalDictionary.Remove(AUTO_SET_MULTIBYTE_CHARACTER_SUPPORT);
            }

		    // Reached only when both wizards succeeded, so this is the second launch's success
		    // result.
		    return result;
		}
		#endregion

		#region Private Members

		/// <summary>
		/// Passed as the first argument to AddItemWizardInfo for the VISA task item.
		/// </summary>
		private static readonly Guid ADD_ITEM_GUID = new Guid("{0F90E1D1-4999-11D1-B6D1-00A0C90F2744}");
		#endregion Private Members
	}
}
