/*
 * Defines shell commands that show the input, A, B, Z or reset terminal of selected counter
 * channels as a mapped text label. Each command's can-execute callback does the real work: it
 * reads the terminal value and alias from every selected model of one counter type, resolves a
 * user alias from them, and writes either the shared alias or a mixed-values watermark into the
 * command's text parameter. The label is refreshed every time the shell asks whether the command
 * can run.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using LocalizedStrings = NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings;
using DAQmxLocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class MappedInputTerminalCommands
    {
        /// <summary>
        /// This command and SetInputTerminalACommand share CanExecuteInputTerminal, so both show
        /// InputTerminal of CounterInputModel and differ only in unique id and label.
        /// </summary>
        public static ICommandEx SetInputTerminalCommand { get; } = new ShellSelectionRelayCommandWithErrors(Execute, CanExecuteInputTerminal, new ErrorMessageByCommandIdBehavior())
            {
                UniqueId = @"NI.FlexLogger.DAQmxCommands:SetInputTerminalMappedCommand",
                LabelTitle = DAQmxLocalizedStrings.InputTerminal,
            };

        public static ICommandEx SetInputTerminalACommand { get; } = new ShellSelectionRelayCommandWithErrors(Execute, CanExecuteInputTerminal, new ErrorMessageByCommandIdBehavior())
            {
                UniqueId = @"NI.FlexLogger.DAQmxCommands:SetInputTerminalAMappedCommand",
                LabelTitle = DAQmxLocalizedStrings.InputTerminalA,
            };

        /// <summary>
        /// Uses EncoderInputModel, so only encoder selections contribute to the B terminal label.
        /// </summary>
        public static ICommandEx SetInputTerminalBCommand { get; } = new ShellSelectionRelayCommandWithErrors(Execute, CanExecuteInputBTerminal, new ErrorMessageByCommandIdBehavior())
            {
                UniqueId = @"NI.FlexLogger.DAQmxCommands:SetInputTerminalBMappedCommand",
                LabelTitle = DAQmxLocalizedStrings.InputTerminalB,
            };
        
        public static ICommandEx SetInputTerminalZCommand { get; } = new ShellSelectionRelayCommandWithErrors(Execute, CanExecuteZTerminal, new ErrorMessageByCommandIdBehavior())
            {
                UniqueId = @"NI.FlexLogger.DAQmxCommands:SetInputTerminalZMappedCommand",
                LabelTitle = DAQmxLocalizedStrings.InputTerminalZ,
            };

        /// <summary>
        /// Unlike the other commands, this initializer sits at the property's own indentation.
        /// </summary>
        public static ICommandEx SetResetTerminalCommand { get; } = new ShellSelectionRelayCommandWithErrors(Execute, CanExecuteResetTerminal, new ErrorMessageByCommandIdBehavior())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetResetTerminalMappedCommand",
            LabelTitle = DAQmxLocalizedStrings.ResetTerminal,
        };

        /// <summary>
        /// The direct cast throws InvalidCastException if the shell passes a parameter that is not
        /// a TextCommandParameter.
        /// </summary>
        private static bool CanExecuteInputTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteTerminal<CounterInputModel>(
                (TextCommandParameter)parameter,
                selection,
                model => model.InputTerminal,
                model => model.InputTerminalAlias);
        }

        private static bool CanExecuteInputBTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteTerminal<EncoderInputModel>(
                (TextCommandParameter)parameter,
                selection,
                model => model.InputTerminalB,
                model => model.InputTerminalBAlias);
        }

        private static bool CanExecuteZTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteTerminal<PositionEncoderInputModel>(
                (TextCommandParameter)parameter,
                selection,
                model => model.InputTerminalZ,
                model => model.InputTerminalZAlias);
        }

        private static bool CanExecuteResetTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteTerminal<EdgeCounterInputModel>(
                (TextCommandParameter)parameter,
                selection,
                model => model.ResetInputTerminal,
                model => model.ResetInputTerminalAlias);
        }

        /// <summary>
        /// TModel must derive from CounterInputModel, which provides
        /// GetUserAliasFromPfiLineOrCache. The getters choose which terminal and alias fields each
        /// command reads.
        /// </summary>
        private static bool CanExecuteTerminal<TModel>(TextCommandParameter parameter, IEnumerable<IViewModel> selection, System.Func<TModel, string> terminalValueGetter, System.Func<TModel, string> terminalAliasGetter) where TModel : CounterInputModel
        {
            var models = selection.GetSelectedModels<TModel>();
            // Each model turns its raw terminal value and stored alias into one display alias.
            // hasCommonAlias then decides whether the label is that alias or the mixed-values
            // watermark.
            var hasCommonAlias = models.Select(m => m.GetUserAliasFromPfiLineOrCache(terminalValueGetter(m), terminalAliasGetter(m))).TryGetCommonValue(out var commonAlias);
            var mixedValueLabel = hasCommonAlias
                ? commonAlias
                : LocalizedStrings.ControlWatermark_MixedValues;

            // Italics mark the watermark, so users can tell it apart from a real alias.
            parameter.Italicize = !hasCommonAlias; // mixed labels are italicized
            SetMappedText(mixedValueLabel, parameter);
            // The label is written before this check, so a multi-selection still shows the common
            // alias or the watermark. The command is only enabled when HasExactly(1) holds for the
            // filtered models.
            return models.HasExactly(1);
        }

        private static void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
        }

        private static void SetMappedText(string text, ICommandParameter parameter)
        {
            // A null or empty alias leaves the parameter's existing text unchanged. For example, a
            // single model with no alias keeps whatever label was set before.
            if (string.IsNullOrEmpty(text))
                return;

            // string.Equals here is ordinal and case-sensitive, so only the exact text "None" is
            // swapped for the localized word. "none" is shown as it is.
            if (text.Equals("None"))
            {
                text = DAQmxLocalizedStrings.None;
            }
            TextCommandParameter.SetText(parameter, text);
        }
    }
}
