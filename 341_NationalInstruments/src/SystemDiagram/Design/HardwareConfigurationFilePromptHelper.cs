/*
 * Supplies the save-file prompt settings for a hardware configuration file: the dialog title, the
 * ".nihwcfg" filter, the suggested file name and the settings key under which the last save folder
 * is kept. The CreateFilePromptHelper base class reads these overrides. The optional target only
 * affects the title and the default name.
 */
#nullable enable
using System.Globalization;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Handles the file prompt behavior for saving hardware configuration files.
    /// </summary>
    internal sealed class HardwareConfigurationFilePromptHelper : CreateFilePromptHelper
    {
        public HardwareConfigurationFilePromptHelper(Project project, ISystemModelContent? target)
            : base(project)
        {
            _target = target;
        }

        protected override string DialogTitle
        {
            get
            {
                // With no target, the title format argument is empty rather than null.
                string aliasName = _target?.AliasName ?? string.Empty;
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CreateHardwareConfigurationFile_FilePromptDialogTitle, aliasName);
            }
        }

        protected override string FileNameFilterDescription => StringUtilities.MakeFileNameFilter(LocalizedStrings.DeployableConfigurationFileConstants_FileFilterDescription, ".nihwcfg");

        protected override bool ShouldOpenStream => false;

        protected override string DefaultFileName
        {
            get
            {
                string projectName = LongPath.GetFileNameWithoutExtension(Project.ProjectFileName);
                // Example: for project file "Rig.lvproj" and target alias "cRIO1", this gives "Rig
                // - cRIO1", and the next line makes it "Rig - cRIO1.nihwcfg". With no target it
                // gives "Rig.nihwcfg". If projectName is null while a target exists, string
                // concatenation treats null as empty and yields " - cRIO1".
                string configurationFileName = _target == null ? projectName ?? string.Empty : projectName + " - " + _target.AliasName;
                return LongPath.ChangeExtension(configurationFileName, ".nihwcfg");
            }
        }

        /// <summary>
        /// The base class stores and restores the last chosen folder under this fixed key, so every
        /// hardware configuration prompt shares one remembered folder.
        /// </summary>
        protected override string? LastSaveDirectoryPersistenceKey => HardwareConfigurationLastSaveDirectorySetting;

        private const string HardwareConfigurationLastSaveDirectorySetting = "HardwareConfigurationLastSaveDirectory";

        private readonly ISystemModelContent? _target;
    }
}
