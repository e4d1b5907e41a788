using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    // Written new (no part declares it; 381's ForLoopEditor shows the for loop's count with it in the configuration pane): the
    // command behind a terminal's value box. 309's TerminalCommandParameter keeps the box in step with the terminal; a value
    // entered goes into the constant wired to the terminal, or into a new constant when nothing is wired.

    /// <summary>
    /// A command that shows and sets the value a terminal receives.
    /// </summary>
    public class TerminalCommand : ShellSelectionCommand
    {
        private readonly WireableTerminal _terminal;
        private readonly bool _syncValueFromConstant;

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalCommand"/> class.
        /// </summary>
        /// <param name="terminal">The terminal whose value the command shows and sets.</param>
        /// <param name="syncValueFromConstant">Whether the command's parameter shows the terminal's value (else whether it is wired).</param>
        public TerminalCommand(WireableTerminal terminal, bool syncValueFromConstant)
        {
            _terminal = terminal;
            _syncValueFromConstant = syncValueFromConstant;
        }

        /// <inheritdoc />
        public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            base.AttachToVisual(visual, parameter, selection, host, site);
            parameter.AttachService(new TerminalCommandParameter(parameter, _terminal, _syncValueFromConstant));
        }

        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = (parameter as IValueCommandParameter)?.Value;
            if (value == null)
            {
                return;
            }

            if (_terminal.GetConnectedValueProvider() is Literal constant)
            {
                using (var transaction = _terminal.TransactionManager.BeginTransaction("Set terminal value", TransactionPurpose.User))
                {
                    constant.Value = value;
                    transaction.Commit();
                }
            }
            else if (!_terminal.Connected)
            {
                DataflowDiagramControl.CreateConstantForTerminalAsync(_terminal, value).IgnoreAwait();
            }
        }
    }
}
