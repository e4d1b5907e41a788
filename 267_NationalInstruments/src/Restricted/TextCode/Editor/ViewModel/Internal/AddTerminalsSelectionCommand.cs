/*
 * Adds input or output terminals to the selected text-code nodes as one undoable "Add Terminals"
 * step. The constructor fixes the terminal direction and sets the command's label, images and id.
 * Execute reads the command parameter string to decide between three things: adding a terminal for
 * every available variable, adding one unnamed terminal, or adding one terminal named by the
 * parameter. GetAvailableVariables supplies the variable names for the command's direction. Every
 * terminal added here has the Double type.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
	/// <summary>
	/// Represents a command that gets executed through Shell
	/// </summary>
	internal class AddTerminalsSelectionCommand : ShellSelectionCommand
	{
        /// <summary>
        /// Constructs a <see cref="AddTerminalsSelectionCommand"/>
        /// </summary>
        /// <param name="id">The action's ID</param>
        /// <param name="label">The specified string is desired label.</param>
        /// <param name="largeImageName">The file name to the button's large image - should be 32x32.</param>
        /// <param name="smallImageName">The file name to the button's small image - should be 16x16.</param>
        public AddTerminalsSelectionCommand(string id, string label, string largeImageName, string smallImageName, 
                                            Direction direction)
        {
            // Only Input or Output passes verification, so the command never holds any other
            // direction.
            Verifier.Verify(direction, direction == Direction.Input || direction == Direction.Output, ExceptionGenerator.Argument, nameof(direction));

            LabelTitle = label;
            LargeImageSource = ResourceHelpers.LoadBitmapImage(this, largeImageName) as ImageSource;
            SmallImageSource = ResourceHelpers.LoadBitmapImage(this, smallImageName) as ImageSource;
            UniqueId = id;
            Direction = direction;
        }

		/// <summary>
		/// Gets the direction of terminal which needs to be added
		/// </summary>
		internal Direction Direction { get; private set; }

        /// <summary>
        /// Gets the list of available vairables in the model
        /// </summary>
        private IList<string> GetAvailableVariables(IEnumerable<ITextCodeNode> models)
        {
            IEnumerable<string> availableVariableNames = null;
            // The direction picks which list each node contributes, so an Output command only sees
            // output variable names.
            Func<ITextCodeNode, IEnumerable<string>> selector = Direction == Direction.Input ? e => e.AvailableInputVariables : e => e.AvailableOutputVariables;
            
            var modelAvailableVariables = models.Select(selector);
            foreach (var modelAvailableVariable in modelAvailableVariables)
            {
                // The first node's list seeds a set, and each later list narrows it by
                // intersection. For example, {a,b,c} then {b,c,d} leaves {b,c}. Repeated names
                // collapse to one.
                if (availableVariableNames == null)
                {
                    // Set initial set of variables
                    availableVariableNames = new HashSet<string>(modelAvailableVariable);
                }
                else
                {
                    // Only keep the variables that are available in all selected elements
                    ((HashSet<string>)availableVariableNames).IntersectWith(modelAvailableVariable);
                }
            }
            // With no nodes the set is never created, so an empty list is returned rather than
            // null.
            return availableVariableNames != null ? availableVariableNames.ToList() : new List<string>();
        }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
                                     ICompositionHost host, DocumentEditSite site)
        {
            bool addAllTerminals;
            var selectedNodes = selection.OfType<TextNodeViewModel>().ToList();

            // First() needs at least one text node in the selection. That node's transaction
            // manager wraps the changes to all selected nodes in a single transaction.
            using (var transaction = selectedNodes.First().TransactionManager.BeginTransaction("Add Terminals"))
            {
                foreach (var viewModel in selectedNodes)
                {
                    string parameterString = parameter.Parameter as string;
                    // The AddAllTerminals resource string means "add every available variable".
                    // The string is compared with the current culture.
                    addAllTerminals = parameterString.Equals(TextCodeStrings.AddAllTerminals, System.StringComparison.CurrentCulture);
                    if (addAllTerminals)
                    {
                        // Each node is passed alone, so the intersection is just that node's own
                        // variable list for this direction.
                        var terminalsAvailableForAdding = GetAvailableVariables(new[] { (ITextCodeNode)viewModel.Model })
                            .Select(name => new AddTerminalInfo(name, Direction, PFTypes.Double));
                        viewModel.AddTerminals(terminalsAvailableForAdding);
                    }
                    else if (parameterString.Equals(TextCodeStrings.AddInputTerminal, System.StringComparison.CurrentCulture) ||
                             parameterString.Equals(TextCodeStrings.AddOutputTerminal, System.StringComparison.CurrentCulture))
                    {
                        // The generic Add Input or Add Output label adds one terminal with an
                        // empty name.
                        viewModel.AddTerminal(string.Empty, Direction, PFTypes.Double);
                    }
                    else
                    {
                        // Any other parameter string is taken as the name of the variable for the
                        // new terminal.
                        viewModel.AddTerminal(parameterString, Direction, PFTypes.Double);
                    }
                }
                // Commit runs once, after all selected nodes have been updated.
                transaction.Commit();
            }
        }
	}
}
