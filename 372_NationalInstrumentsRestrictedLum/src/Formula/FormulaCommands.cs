/*
 * Defines shell commands for the formula editor. A generic text command writes edited text through
 * a pair of delegates, and it refreshes the text box from the backing value each time it checks
 * whether it can run. A selection command prompts for a channel rename and remaps the alias in the
 * selected formula, and a link command opens the formula help topic. The static constructor builds
 * the shared commands once. The text and remap commands cast their parameter straight to
 * TextChanger or RemapperViewModel, so any other parameter type throws InvalidCastException.
 */
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.HelpManual;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Couples a getter and a setter for one backing string, so a single shared text command can
    /// edit any such property.
    /// </summary>
    internal class TextChanger
    {
        public Func<string> ReadText { get; }
        public Action<string> WriteText { get; }

        public TextChanger(Func<string> read, Action<string> write)
        {
            ReadText = read;
            WriteText = write;
        }
    }

    internal static class FormulaCommands
    {
        public static ShellRelayCommand GenericTextCommand;
        public static readonly ICommandEx RemapPopupCommand;
        public static readonly ICommandEx FormulaMoreInformationCommand;

        public static ICommandEx SetFormulaFullNameCommand { get; }

        /// <summary>
        /// Pushes the text currently held by the command parameter into the backing property
        /// through the write delegate.
        /// </summary>
        private static void OnTextChanged(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((TextChanger)parameter.Parameter).WriteText(TextCommandParameter.GetText(parameter));
        }

        private static bool CanSetTextAndUpdateFromBackingProperty(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // validate property read/write works as expected
            var updater = (TextChanger)parameter.Parameter;
            // The can-run check doubles as a refresh. If the parameter shows "a+b" while the
            // property holds "a+c", the parameter is reset to "a+c". The check then reports true
            // in every case.
            var currentState = TextCommandParameter.GetText(parameter);
            var realValue = updater.ReadText();
            if (currentState != realValue)
            {
                TextCommandParameter.SetText(parameter, realValue);
            }

            return true;
        }

        private static void OpenRenamePopup(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Have a unique place to store the state for Formula
            var model = (RemapperViewModel) parameter.Parameter;
            // First throws InvalidOperationException when no selected item is an
            // IFormulaViewModel; when several are selected, only the first is remapped.
            var formulaProducer = selection.OfType<IFormulaViewModel>().First();
            model.PromptRename(site);

            // PromptRename shows the popup, and the alias is remapped only when the model then
            // reports that the rename should go ahead; otherwise the formula text is left
            // unchanged.
            if (model.ShouldPerformRename)
            {
                formulaProducer.RemapAlias(model.OldName, model.NewName);
            }
        }

        private static bool CanOpenRenamePopup(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The remap command is enabled only while the remapper model reports data to rename.
            return ((RemapperViewModel) parameter.Parameter).HaveDataToRename();
        }

        static FormulaCommands()
        {
            SetFormulaFullNameCommand = new SetFullNameCommand("FormulaViewModel.LabelAxis") { LabelTitle = LocalizedStrings.Formula_Label_Alias };
            GenericTextCommand = new ShellRelayCommand(
                OnTextChanged,
                CanSetTextAndUpdateFromBackingProperty) {UniqueId = "NI.FormulaCommands:TextChange"};
            
            RemapPopupCommand = new ShellSelectionRelayCommand(
                OpenRenamePopup,
                CanOpenRenamePopup)
            {
                UniqueId = "NI.FormulaCommands.RemapPopupCommand",
                LabelTitle = LocalizedStrings.Formula_Label_Remap_Channels,
            };

            FormulaMoreInformationCommand = new ShellRelayCommand
            {
                UniqueId = "NI.FormulaCommands.FormulaMoreInformationCommand"
            };
        }
    }

    public sealed class FormulaMoreInformationLinkTextCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FormulaCommands.FormulaMoreInformationLinkTextCommand";

        // This topic needs to be updated whenever the formula help topic is changed
        private static readonly string _helpTopic = "calculation-formula-options";

        public FormulaMoreInformationLinkTextCommand()
        {
            Command = new ShellRelayCommand(Execute);
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.Formula_MoreInformation_LinkText;
            Weight = 3.0;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Execute ignores its parameter and edit site and uses only the host to open the fixed
            // help topic.
            HelpManualHelpers.LaunchHelpForTopic(host, _helpTopic);
        }
    }
}
