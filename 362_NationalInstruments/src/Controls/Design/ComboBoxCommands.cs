/*
 * Builds one shared data-type command for combo and list box controls: the static constructor
 * wraps two selection handlers in a relay command and sets its label, 32 and 16 pixel icons,
 * drop-down UI type and unique identifier.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Contains ComboBox and ListBox-specific commands.
    /// </summary>
    public static class ComboBoxCommands
    {
        /// <summary>
        /// Displays the data type dropdown for the selected control.
        /// </summary>
        public static readonly ICommandEx DataTypeCommand;

        private static bool HandleCanUseDataTypeCommand(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return false;
        }

        private static void HandleDataTypeCommand(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
        }

        /// <summary>
        /// Runs once, before the class is first used, so DataTypeCommand is assigned before any
        /// caller reads it; a static readonly field can only be set here or in its initializer.
        /// </summary>
        static ComboBoxCommands()
        {
            // The execute handler goes first and the availability check second.
            DataTypeCommand = new ShellSelectionRelayCommand(
                HandleDataTypeCommand,
                HandleCanUseDataTypeCommand)
            {
                LabelTitle = LocalizedStrings.ComboBoxCommands_DataTypeCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComboBoxCommands),
                    "Resources/DataType_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComboBoxCommands),
                    "Resources/DataType_16x16.png"),
                UIType = "dropDown",
                UniqueId = "NI.ComboBoxCommands:DataTypeCommand"
            };
        }
    }
}
