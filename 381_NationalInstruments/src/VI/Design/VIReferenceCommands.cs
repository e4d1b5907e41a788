/*
 * Adds a wrapped, italic help note to the configuration pane's behavior group when the selected
 * items are VI reference items. The entry point checks the selection first, then pairs a styled
 * text command with a static text factory that holds the localized note. An item qualifies either
 * as an opaque refnum model whose refnum type is a VI refnum, or as a data accessor that has
 * output terminals and whose data item type is a VI refnum.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Commands for the VI Refnum Control
    /// </summary>
    public static class VIReferenceCommands
    {
        /// <summary>
        /// Add notes on the configuration pane about drag/drop functionality on VI Refnums
        /// </summary>
        /// <param name="context"></param>
        public static void AddConfigurationPaneContentForVIReferenceControl(ICommandPresentationContext context)
        {
            if (ShouldAddVIReferenceControlContent(context.Selection))
            {
                // The nested usings open the pane content and then the group; they dispose in
                // reverse order, so the group is closed before the pane content.
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    var helpTextCommand = GetHelpTextCommand();
                    var HelpTextNote = GetHelpTextNote();
                    // The command carries the formatting (italic, medium weight, black brush) and
                    // the factory carries the wrapped text, with label creation turned off.
                    context.Add(helpTextCommand, HelpTextNote);
                }
            }
        }

        private static StaticTextFactory GetHelpTextNote()
        {
            return new StaticTextFactory
            {
                Text = LocalizedStrings.VIReferenceControlDragDropNote,
                CreateLabel = false,
                TextWrapping = System.Windows.TextWrapping.Wrap
            };
        }

        private static ShellRelayCommand GetHelpTextCommand()
        {
            var helpTextCommand = new ShellRelayCommand()
            {
                UniqueId = "NI.LabVIEW.VI:VIReferenceControl.HelpTextCommand",
            };
            helpTextCommand.SetParameter(new TextCommandParameter
            {
                Italicize = true,
                Brush = PlatformBrushes.NIBlackBrush,
                FontWeight = System.Windows.FontWeights.Medium
            });
            return helpTextCommand;
        }

        private static bool ShouldAddVIReferenceControlContent(IEnumerable<IViewModel> selection)
        {
            return selection.AllAndNotEmpty(selectedItem => IsVIReferenceControl(selectedItem));
        }

        private static bool IsVIReferenceControl(IViewModel viewModel)
        {
            // Both tests use the is check before casting, so any other model type yields false
            // without a cast exception; an accessor with no output terminals is rejected before
            // its data type is read.
            var model = viewModel.Model;

            // Is it a control reference control
            var isControlReferenceControl = model is OpaqueRefnumModel
                && ((OpaqueRefnumModel)model).RefnumType.IsVIRefnum();

            // Is it a data accessor which uses a control reference as its this input
            var isControlReferenceDataAccessor = model is DataAccessor
                && ((DataAccessor)model).OutputTerminals.Any()
                && ((DataAccessor)model).DataItem.DataType.IsVIRefnum();

            return isControlReferenceControl || isControlReferenceDataAccessor;
        }
    }
}
