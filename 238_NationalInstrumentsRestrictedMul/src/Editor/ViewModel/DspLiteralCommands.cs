using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Static class that offers the DSP Literal commands.
    /// </summary>
    public static class DspLiteralCommands
    {
        /// <summary>
        /// Change to Input Port command.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx ChangeToInputPortCommand = new ShellRoutedCommand()
        {
            LabelTitle = "Change to Input Port",
            SmallImageSource =
                (ImageSource)
                MocCommonResource.LoadResource("Resources/Diagram/DataAccessors/ChangeToRead_16x16.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.2
        };

        /// <summary>
        /// Change to Output Port command.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx ChangeToOutputPortCommand = new ShellRoutedCommand()
        {
            LabelTitle = "Change to Output Port",
            SmallImageSource =
                (ImageSource)
                MocCommonResource.LoadResource("Resources/Diagram/DataAccessors/ChangeToWrite_16x16.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.30
        };

        /// <summary>
        /// Change to Constant Port command.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx ChangeToConstantCommand = new ShellRoutedCommand()
        {
            LabelTitle = "Change to Constant",
            SmallImageSource =
                (ImageSource)
                MocCommonResource.LoadResource("Designer/Resources/BlockDiagram/change_to_constant16.png"),
            LargeImageSource =
                (ImageSource)
                MocCommonResource.LoadResource("Designer/Resources/BlockDiagram/change_to_constant32.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.2d
        };

        /// <summary>
        /// Change to Stream Constant Port command.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx ChangeToStreamConstantCommand = new ShellRoutedCommand()
        {
            LabelTitle = "Change to Stream Constant",
            SmallImageSource =
                (ImageSource)
                MocCommonResource.LoadResource("Designer/Resources/BlockDiagram/change_to_constant16.png"),
            LargeImageSource =
                (ImageSource)
                MocCommonResource.LoadResource("Designer/Resources/BlockDiagram/change_to_constant32.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.3d
        };
    }
}
