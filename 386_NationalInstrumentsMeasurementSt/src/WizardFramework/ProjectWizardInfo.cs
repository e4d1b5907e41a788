using System;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    /// <summary>
    /// Contains the context information provided to an <see cref="DTWizard" />.
    /// </summary>
    public class ProjectWizardInfo
    {
        #region Constants

        private const int NumContextParams = 8;
        private const int WizardTypeIndex = 0;
        private const int ProjectNameIndex  = 1;
        private const int LocalDirectoryIndex = 2;
        private const int InstallationDirectoryIndex = 3;
        private const int FExclusiveIndex = 4;
        private const int SolutionNameIndex = 5;
        private const int SilentIndex = 6;
        private const int FrameworkVersionIndex = 7;

        #endregion Constants

        #region Fields & Properties

        private Guid _wizardType;
        private string _projectName;
        private string _localDirectory;
        private string _installationDirectory;
        private bool _fExclusive;
        private string _solutionName;
        private bool _silent;
        private string _frameworkVersion;

        #endregion Fields & Properties

        /// <summary>
        /// Instantiates a new ProjectWizardInfo using the specified context parameters.
        /// @cnstrct
        /// </summary>
        /// <param name="contextParams">The context parameters from which to instantiate this object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="contextParams" /> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="contextParams" /> does not have a length of 8.</exception>
        public ProjectWizardInfo(Object[] contextParams)
        {
            // Exactly eight entries are required. Unlike AddItemWizardInfo, no entry is optional.
            ParameterCheck.ValidateLength(contextParams, NumContextParams, "contextParams");

            // Entry 0 must be a GUID string, or the Guid constructor throws.
            _wizardType = new Guid(contextParams[WizardTypeIndex] as string);
            _projectName = contextParams[ProjectNameIndex] as string;
            _localDirectory = contextParams[LocalDirectoryIndex] as string;
            _installationDirectory = contextParams[InstallationDirectoryIndex] as string;
            // Entries 4 and 6 are unboxed directly, so a null or non-bool value throws.
            _fExclusive = (bool)contextParams[FExclusiveIndex];
            _solutionName = contextParams[SolutionNameIndex] as string;
            _silent = (bool)contextParams[SilentIndex];
            _frameworkVersion = contextParams[FrameworkVersionIndex] as string;
        }

        /// <summary>
        /// Instantiates a new ProjectWizardInfo using the specified parameters.
        /// @cnstrct
        /// </summary>
        /// <param name="wizardType">The GUID that identifes the wizard.</param>
        /// <param name="projectName">The name of the project to which to add the item.</param>
        /// <param name="localDirectory">The directory in which to create the item, if applicable.</param>
        /// <param name="installationDirectory">The installation directory of Measurement Studio.</param>
        /// <param name="fExclusive">Specifies whether to exept conflicting files.</param>
        /// <param name="solutionName">The name of the solution.</param>
        /// <param name="silent">Specifies whether a UI is shown for the wizard.</param>
        /// <param name="frameworkVersion">Specifies the framework version.</param>
        /// <exception cref="System.ArgumentException"><paramref name="projectName" />, <paramref name="installationDirectory" />, <paramref name="solutionName" />, or <paramref name="frameworkVersion" /> are empty strings.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="localDirectory" /> is null.</exception>
        public ProjectWizardInfo(Guid wizardType, string projectName, string localDirectory, string installationDirectory, bool fExclusive, string solutionName, bool silent, string frameworkVersion)
        {
            ParameterCheck.ValidateNotEmpty(wizardType, "wizardType");
            ParameterCheck.ValidateNotEmpty(projectName, "projectName");
            // localDirectory may be empty here. Only null is rejected.
            ParameterCheck.ValidateNotNull(localDirectory, "localDirectory");
            ParameterCheck.ValidateNotEmpty(installationDirectory, "installationDirectory");
            ParameterCheck.ValidateBool(fExclusive, "fExclusive");
            ParameterCheck.ValidateNotEmpty(solutionName, "solutionName");
            ParameterCheck.ValidateBool(silent, "silent");
            ParameterCheck.ValidateNotEmpty(frameworkVersion, "frameworkVersion");

            _wizardType = wizardType;
            _projectName = projectName;
            _localDirectory = localDirectory;
            _installationDirectory = installationDirectory;
            _fExclusive = fExclusive;
            _solutionName = solutionName;
            _silent = silent;
            _frameworkVersion = frameworkVersion;
        }

        /// <summary>
        /// Gets the GUID the identifes the wizard.
        /// @prop
        /// </summary>
        public Guid WizardType
        {
            get
            {
                return _wizardType;
            }
        }

        /// <summary>
        /// Gets the name of the project to which to add the item.
        /// @prop
        /// </summary>
        public string ProjectName
        {
            get
            {
                return _projectName;
            }
        }

        /// <summary>
        /// Gets the directory in which to create the item, if applicable.
        /// @prop
        /// </summary>
        public string LocalDirectory
        {
            get
            {
                return _localDirectory;
            }
        }

        /// <summary>
        /// Gets the installation directory of Measurement Studio.
        /// @prop
        /// </summary>
        public string InstallationDirectory
        {
            get
            {
                return _installationDirectory;
            }
        }

        /// <summary>
        /// Gets whether to exept conflicting files.
        /// @prop
        /// </summary>
        public bool FExclusive
        {
            get
            {
                return _fExclusive;
            }
        }

        /// <summary>
        /// Gets and sets the name of the solution.
        /// </summary>
        /// <exception cref="System.ArgumentException">Gets set to empty string.</exception>
        public string SolutionName
        {
            get
            {
                return _solutionName;
            }
            set
            {
                // Keeps the solution name non-empty after construction.
                ParameterCheck.ValidateNotEmpty(value, "value");
                _solutionName = value;
            }
        }

        /// <summary>
        /// Gets whether a UI is shown for the wizard.
        /// @prop
        /// </summary>
        public bool Silent
        {
            get
            {
                return _silent;
            }
        }

        /// <summary>
        /// Gets the framework version.
        /// @prop
        /// </summary>
        public string FrameworkVersion
        {
            get
            {
                return _frameworkVersion;
            }
        }

        /// <summary>
        /// Converts the ProjectWizardInfo into an array.
        /// </summary>
        /// <returns>An array containing the context parameters represented by the ProjectWizardInfo.</returns>
        public object[] ToArray()
        {
            // The entry order matches the indexes above, so passing the result back to the array
            // constructor reproduces this object.
            return new object[] { "{" + _wizardType.ToString() + "}",
                                  _projectName,                
                                  _localDirectory,             
                                  _installationDirectory,
                                  _fExclusive,
                                  _solutionName,
                                  _silent,
                                  _frameworkVersion };
        }

        /*
        *   Visual Studio will call ProjectWizard with the following parameters:
        *   contextParam[0] = wizard type GUID
        *   contextParam[1] = project name
        *   contextParam[2] = local directory (the project directory + subdirectory if applicable)
        *   contextParam[3] = installation directory for Measurement Studio, it will be empty if wizard does not run silently
        *   contextParam[4] = fExclusive - specifies whether to exept conflicting files.
        *   contextParam[5] = solution name
        *   contextParam[6] = value to set wizard to silent mode
        *   contextParam[7] = framework version
        */
    }
}
