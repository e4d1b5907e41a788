/*
 * Ribbon group of project commands: once its components are built, each of its four buttons is
 * bound to a shared shell command (save all, save project as, close project, export project).
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    public partial class ProjectContextualGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {     
        public ProjectContextualGroup()
        {
            InitializeComponent();
            _saveAllButton.Command = ShellCommands.SaveAll;
            _saveProjectAsButton.Command = ShellCommands.SaveProjectAs;
            _closeProjectButton.Command = ShellCommands.CloseProject;
            _exportProjectButton.Command = ShellCommands.ExportProject;
        }        
    }
}
