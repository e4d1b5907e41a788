/*
 * Restricts a shell selection relay command to a single eligible item. FilterSelection keeps only
 * DataAccessorEditor, LiteralViewModel and PanelControlViewModel entries. CanExecute and Execute
 * both hand the filtered list to the base class only when exactly one such item remains, so
 * handlers can take First() of it. FilterSelection is public and static so that other commands,
 * such as the data type picker, can apply the same filter.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands
{
    /// <summary>
    /// A shell selection relay command for data comms command handlers.
    /// </summary>
    internal class DataCommsShellSelectionRelayCommand : ShellSelectionRelayCommand
    {
        #region Constructors
        
        /// <inheritDoc/>
        public DataCommsShellSelectionRelayCommand(
            ExecuteHandler execute)
            : base(execute)
        {
        }

        /// <inheritDoc/>
        public DataCommsShellSelectionRelayCommand(
            ExecuteHandler execute,
            CanExecuteHandler canExecute)
            : base(execute, canExecute)
        {
        }

        /// <inheritDoc/>
        public DataCommsShellSelectionRelayCommand(
            ExecuteHandler execute,
            CanExecuteHandler canExecute,
            AttachToVisualHandler attachToVisual)
            : base(execute, canExecute, attachToVisual)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Filter the selection to only DataAccessors, IONameControls and IONameConstants.
        /// </summary>
        /// <param name="selection">Selection to filter.</param>
        /// <returns>The filtered selection.</returns>
        public static List<IViewModel> FilterSelection(IEnumerable<IViewModel> selection)
        {
            // Input order is preserved, and ToList materializes the result once so that HasExactly
            // and the base call work on the same list.
            return selection.Where(
                c => (c is DataAccessorEditor ||
                    c is LiteralViewModel ||
                    c is PanelControlViewModel)).ToList();
        }

        /// <inheritDoc/>
        public override bool CanExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var filteredSelection = FilterSelection(selection);
            // Because && short-circuits, the base check and its handler never run unless exactly
            // one item passed the filter. For example, two data accessors, or one accessor and one
            // literal, give two items and return false.
            return filteredSelection.HasExactly(1) && base.CanExecute(parameter, filteredSelection, host, site);
        }

        /// <inheritDoc/>
        public override void Execute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var filteredSelection = FilterSelection(selection);
            // Execute repeats the count check itself, so a call made without CanExecute does
            // nothing instead of acting on zero or several items.
            if (filteredSelection.HasExactly(1))
            {
                base.Execute(parameter, filteredSelection, host, site);
            }
        }

        #endregion

    }
}
