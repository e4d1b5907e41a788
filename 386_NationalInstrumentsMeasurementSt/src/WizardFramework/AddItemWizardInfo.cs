using System;
using NationalInstruments.MeasurementStudio;
using EnvDTE;

namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    /// <summary>
    /// Contains the context information provided to an <see cref="DTWizard" />.
    /// </summary>
    public class AddItemWizardInfo
    {
        #region Constants

        private const int NumContextParams = 7;
        private const int WizardTypeIndex = 0;
        private const int ProjectNameIndex = 1;
        private const int ProjectItemsIndex = 2;
        private const int LocalDirectoryIndex = 3;
        private const int ItemNameIndex = 4;
        private const int InstallationDirectoryIndex = 5;
        private const int SilentIndex = 6;
        /// <summary>
        /// Only six entries are required, and the seventh (silent) is optional. NumContextParams
        /// holds the full count of seven.
        /// </summary>
        private const int ContextParametersLength = 6;

        #endregion Constants
        
        #region Fields & Properties
        private Guid _wizardType;
        private string _projectName;
        private ProjectItems _projectItems;
        private string _localDirectory;
        private string _itemName;
        private string _installationDirectory;
        private bool _silent;

        #endregion Fields & Properties

        /// <summary>
        /// Instantiates a new AddItemWizardInfo using the specified context parameters.
        /// @cnstrct
        /// </summary>
        /// <param name="contextParams">The context parameters from which to instantiate this object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="contextParams" /> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="contextParams" /> has a length less than 6.</exception>
        public AddItemWizardInfo(Object[] contextParams)
        {
            // A null array throws ArgumentNullException, and fewer than six entries throws
            // ArgumentException.
            ParameterCheck.ValidateLengthAtLeast(contextParams, ContextParametersLength, "contextParams");

            // Entry 0 must be a GUID string. A non-string value becomes null, and the Guid
            // constructor then throws.
            _wizardType = new Guid(contextParams[WizardTypeIndex] as string);
            // The "as" casts yield null for wrong types instead of throwing, so these fields are
            // not validated here, unlike in the other constructor.
            _projectName = contextParams[ProjectNameIndex] as string;
            _projectItems = contextParams[ProjectItemsIndex] as ProjectItems;
            _localDirectory = contextParams[LocalDirectoryIndex] as string;
            _itemName = contextParams[ItemNameIndex] as string;
            _installationDirectory = contextParams[InstallationDirectoryIndex] as string;

            // Silent stays false when the seventh entry is absent. When it is present, it must be
            // a boxed bool, or the cast throws InvalidCastException.
            if (contextParams.Length > ContextParametersLength)
            {
                _silent = (bool)contextParams[SilentIndex];
            }
        }

        /// <summary>
        /// Instantiates a new AddItemWizardInfo using the specified parameters.
        /// @cnstrct
        /// </summary>
        /// <param name="wizardType">The GUID that identifes the wizard.</param>
        /// <param name="projectName">The name of the project to which to add the item.</param>
        /// <param name="projectItems">The project items collection to which to add the item.</param>
        /// <param name="localDirectory">The directory in which to create the item, if applicable.</param>
        /// <param name="itemName">The name of the item.</param>
        /// <param name="installationDirectory">The installation directory of Measurement Studio.</param>
        /// <param name="silent">Specifies whether a UI is shown for the wizard.</param>
        /// <exception cref="System.ArgumentException"><paramref name="wizardType" />, <paramref name="projectName" />, <paramref name="localDirectory" />, <paramref name="itemName" />, or <paramref name="installationDirectory" /> are empty strings.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="projectItems" /> are null.</exception>
        public AddItemWizardInfo(Guid wizardType, string projectName, ProjectItems projectItems, string localDirectory, string itemName, string installationDirectory, bool silent)
        {
            ParameterCheck.ValidateNotEmpty(wizardType, "wizardType");
            ParameterCheck.ValidateNotEmpty(projectName, "projectName");
            ParameterCheck.ValidateNotNull(projectItems, "projectItems");
            // Here localDirectory must be non-empty, although the array constructor accepts any
            // value.
            ParameterCheck.ValidateNotEmpty(localDirectory, "localDirectory");
            ParameterCheck.ValidateNotEmpty(itemName, "itemName");
            ParameterCheck.ValidateNotEmpty(installationDirectory, "installationDirectory");
            ParameterCheck.ValidateBool(silent, "silent");

            _wizardType = wizardType;
            _projectName = projectName;
            _projectItems = projectItems;
            _localDirectory = localDirectory;
            _itemName = itemName;
            _installationDirectory = installationDirectory;
            _silent = silent;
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
        /// Gets the project items collection to which to add the item.
        /// @prop
        /// </summary>
        public ProjectItems ProjectItems
        {
            get
            {
                return _projectItems;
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
        /// Gets and sets the name of the item.
        /// </summary>
        /// <exception cref="System.ArgumentException">Gets set to empty string.</exception>
        public string ItemName
        {
            get
            {
                return _itemName;
            }
            set
            {
                // Only the item name can change after construction. It stays non-empty when set
                // through this property.
                ParameterCheck.ValidateNotEmpty(value, "value");
                _itemName = value;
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
        /// Converts the AddItemWizardInfo into an array.
        /// </summary>
        /// <returns>An array containing the context parameters represented by the AddItemWizardInfo.</returns>
        public object[] ToArray()
        {
            // The GUID is wrapped in braces to match the form the array constructor parses. The
            // array always has seven entries, so a round trip keeps Silent.
            return new object[] { "{" + _wizardType.ToString() + "}",
                                  _projectName,                
                                  _projectItems,               
                                  _localDirectory,             
                                  _itemName,                   
                                  _installationDirectory,      
                                  _silent };
        }

        /*
        *   Visual Studio will call AddItemWizard with the following parameters:
        *   contextParam[0] = wizard type GUID
        *   contextParam[1] = project name
        *   contextParam[2] = ProjectItems (where the item will be created)
        *   contextParam[3] = local directory (the project directory + subdirectory if applicable)
        *   contextParam[4] = user entered item name
        *   contextParam[5] = installation directory for Measurement Studio, it will be empty if wizard does not run silently
        *   contextParam[6] = value to set wizard to silent mode, if omitted, silent will be set to false
        */
    }
}
