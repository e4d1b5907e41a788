using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// The CreateDefaultConstant command
	/// </summary>
	internal sealed class CreateConstantsCommand : ShellSelectionCommand
	{
		private readonly CreateConstantsType _type;

		/// <summary>
		/// DIA specific SelectionCommands Domain Label that gets appended with the CommandName
		/// </summary>
		internal static string CommandDomain => "NI.NodeCommands";

		/// <summary>
		/// Constructor
		/// </summary>
		private CreateConstantsCommand()
		{
			UniqueId = CommandDomain + ":CreateConstantsCommand";
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">An enum used to reference the required, recommended or all types of nodes</param>
		public CreateConstantsCommand(CreateConstantsType type)
		{
			_type = type;
			switch (type)
			{
				case CreateConstantsType.Required:
					LabelTitle = LocalizedStrings.CreateRequiredConstants;
					UniqueId = CommandDomain + ":CreateRequiredConstantsCommand";
					break;
				case CreateConstantsType.All:
					LabelTitle = LocalizedStrings.CreateAllConstants;
					UniqueId = CommandDomain + ":CreateAllConstantsCommand";
					break;
				case CreateConstantsType.Recommended:
					LabelTitle = LocalizedStrings.CreateRecommendedConstants;
					UniqueId = CommandDomain + ":CreateRecommendedConstantsCommand";
					break;
			}
		}

		/// <summary>
		/// Executes the command with the given parameter and selection.
		/// </summary>
		/// <param name="parameter">The parameter of the command.</param>
		/// <param name="selection">The currently available selection</param>
		/// <param name="host">The current host.</param>
		/// <param name="site">The current document nav site.</param>
		public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Execute must return synchronously, so the async work runs fire-and-forget;
			// exceptions thrown after the first await surface through IgnoreAwait, not to the
			// caller.
			AsyncHelpers.IgnoreAwait(ExecuteAsync(parameter, selection, host, site), nameof(Execute));
		}

		internal async Task ExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Only TerminalOwnerViewModel items are handled; with none selected the method does
			// nothing, and the busy state and transactions are never opened.
			var elementViewModels = selection.OfType<TerminalOwnerViewModel>().ToList();
			var firstElementViewModel = elementViewModels.FirstOrDefault();
			List<WireableTerminal> terms = new List<WireableTerminal>();
			if (firstElementViewModel != null)
			{
				IDisposable busyDisposable = null;
				try
				{
					// The busy state is released in the outer finally, so it clears even when
					// script building or placement throws.
					busyDisposable = site.SetBusy();
					// Get the scripts
					var constantMergeScripts =
						await CreateAllConstantMergeScriptsAsync(elementViewModels);
					// Create the constants
					var interactiveTransactionOwner = new InteractiveTransactionHelper();

					var transactionManager = firstElementViewModel.TransactionManager;
					try
					{
						// One interactive transaction spans every selected node, so the whole
						// operation undoes as a single step.
						var interactiveTransaction = transactionManager.BeginInteractiveTransaction("Create Constants", interactiveTransactionOwner);
						foreach (var parentViewModel in elementViewModels)
						{
							// Nodes are processed one at a time because each call awaits UI
							// loading of its own constants before wiring them.
							var createConstantsTask = await HandleCreateAllConstantsAsync(parentViewModel, constantMergeScripts);
							terms.AddRange(createConstantsTask);
						}
						// Checks that the interactive transaction survived the awaits in the loop;
						// other edits during those awaits could end it.
						Log.AssertAreEqual(0x9259F6C4, TransactionState.Active, interactiveTransaction.State, "The ongoing interactive transaction is no long active after await");
						using (var wiringCleanupTransaction = transactionManager.BeginTransaction("Wire Cleanup", TransactionPurpose.System))
						{
							// When adding ports there will be FauxTunnels created which will break any wires that stretches
							//  from inside the node encapsulation to outside the node encapsulation. Clean up should fix this.
							foreach (var wire in terms.Select(terminal => terminal.ConnectedWireTerminal?.Wire))
							{
								// A terminal that ended up unwired yields a null wire, which is
								// skipped here.
								wire?.GetWiringBehavior().CleanUpWire(wire);
							}
							wiringCleanupTransaction.Commit();
						}
					}
					finally
					{
						// Transaction MUST be ended AFTER the transaction is committed.
						transactionManager.EndInteractiveTransaction(interactiveTransactionOwner, false);
					}
				}
				finally
				{
					busyDisposable?.Dispose();
				}
			}
		}

		/// <summary>
		/// Determines if the command can execute
		/// </summary>
		/// <param name="parameter">Command parameter</param>
		/// <param name="selection">The current selection</param>
		/// <param name="host">The composition host</param>
		/// <param name="site">Current document site</param>
		/// <returns>true if the command can execute</returns>
		public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Availability is decided only from the selection and the constant type, not from
			// whether merge scripts can actually be built.
			return CreateConstantsCommands.HandleCanCreateConstants(parameter, selection, host, site, _type);
		}

		/// <summary>
		/// Given group of vi view models, create a mergescript for each terminal
		/// </summary>
		/// <param name="viewModels"></param>
		/// <returns>the grouping of terminal to mergescripts</returns>
		private async Task<Dictionary<WireableTerminal, MergeScriptBuildResult>> CreateAllConstantMergeScriptsAsync(IEnumerable<TerminalOwnerViewModel> viewModels)
		{
			// Keyed by terminal, so HandleCreateAllConstantsAsync can look up each terminal's
			// script as it enumerates the same terminals again.
			Dictionary<WireableTerminal, MergeScriptBuildResult> constantMergeScripts = new Dictionary<WireableTerminal, MergeScriptBuildResult>();
			foreach (var viewModel in viewModels)
			{
				// Falls back to the active designer when the view model has no edit control of its
				// own.
				var designer = viewModel.EditControl?.EditControl ??
							   DesignerEditControl.GetActiveDesignerControl(viewModel.Host);

				foreach (var wireableTerminal in CreateConstantHelpers.ConstantCreatableTerminals(viewModel, true))
				{
					// Terminals that are already wired are skipped; the command never replaces an
					// existing connection.
					if (!wireableTerminal.Connected)
					{
						// For All, every unwired terminal qualifies whatever its usage; Required
						// and Recommended match only that exact usage.
						if (_type == CreateConstantsType.All
							|| wireableTerminal.Usage == TerminalUsage.Required && _type == CreateConstantsType.Required
							|| wireableTerminal.Usage == TerminalUsage.Recommended && _type == CreateConstantsType.Recommended)
						{
							var build = await CreateConstantHelpers.CreateConstantForTerminalAsync(designer, wireableTerminal, wireableTerminal.CurrentValue);
							// A terminal for which no constant can be built is left out, so it
							// gets no constant and no wiring.
							if (build != null)
							{
								constantMergeScripts.Add(wireableTerminal, build);
							}
						}
					}
				}
			}
			return constantMergeScripts;
		}

		/// <summary>
		/// Returns the terminals that received a constant, in placement order; the caller cleans up
		/// their wires afterwards.
		/// </summary>
		private async Task<IEnumerable<WireableTerminal>> HandleCreateAllConstantsAsync(TerminalOwnerViewModel viewModel, Dictionary<WireableTerminal, MergeScriptBuildResult> constantMergeScripts)
		{
			List<NodeTerminalToWirePair> pairs = new List<NodeTerminalToWirePair>();
			var editControlViewModel = viewModel.EditControl;
			var designer = editControlViewModel?.EditControl ??
						   DesignerEditControl.GetActiveDesignerControl(viewModel.Host);

			// Move the parent node if too close to the edge so the constants we add will fit inside the diagram
			NodeConfigurationHelper.MoveNodeUIPositionIfTooCloseToEdge(viewModel);

			// First create the constants and plop them in place
			using (viewModel.TransactionManager.BeginAtomicAction())
			{
				// The terminals are enumerated again; any without a script from the first pass are
				// skipped by the lookup.
				foreach (var wireableTerminal in CreateConstantHelpers.ConstantCreatableTerminals(viewModel, true))
				{
					if (constantMergeScripts.TryGetValue(wireableTerminal, out MergeScriptBuildResult build))
					{
						Node node;
						using (var placeConstantsTransaction = viewModel.TransactionManager.BeginTransaction("Place constant", TransactionPurpose.System))
						{
							// Merged into the terminal's diagram, so the constant lives beside the
							// node rather than inside it.
							node = build.MergeInto<Node>(wireableTerminal.Diagram);
							placeConstantsTransaction.Commit();
						}

						pairs.Add(new NodeTerminalToWirePair(node, wireableTerminal));

						using (var moveConstantTransaction = viewModel.TransactionManager.BeginTransaction("Temporarily Move Constant", TransactionPurpose.System))
						{
							// Move it to the root diagram so we don't hit internal structure issues
							node.ReparentUnder(wireableTerminal.Diagram);
							// Create the associated label on the root diagram if it has a visible parent node.
							LiteralHelpers.CreateLabelFromTerminal(node as Literal, wireableTerminal);
							// Every constant starts at the node's top-left corner;
							// WireAndAlignNodes sets the final positions later.
							node.Bounds = new SMRect(viewModel.Bounds.TopLeft(), node.Bounds.Size());
							moveConstantTransaction.Commit();
						}
					}
				}
			}

			// Now that we've placed the constants, flush the UI updates. This is necessary because in the next step we will wait
			// for the constants' UI components to load, but we need to make sure that we flushed the UI updates to make that
			// possible, otherwise we actually lock up the UI thread forever waiting for the constants to load!
			designer.ViewModel.FlushUIUpdates(true, true);

			// Stays empty when there is no edit control or no visuals, so the WhenAll below
			// completes at once.
			List<TaskCompletionSource<bool>> loadCompleted = new List<TaskCompletionSource<bool>>();

			if (editControlViewModel != null)
			{
				foreach (var pair in pairs)
				{
					// Try to get the visual for the node. This might not always be possible if this node type is not visually rendered, such as
					// a block diagram constant.
					PlatformVisual modelVisual = editControlViewModel.TryGetVisualForModel(pair.Node);
					// Nodes without a visual are not waited for, so they may be wired before any
					// sizing happens.
					if (!modelVisual.IsEmpty)
					{
						// Set a task completion source to wait until the constant has been control. This will lose precision once the constant is moved
						// as part of the wire and align procedure, but we only really need it to wait for the constant to be fully loaded so that we can
						// possibly size it for proper alignment before wiring the constant up.
						TaskCompletionSource<bool> task = new TaskCompletionSource<bool>();
						loadCompleted.Add(task);

						RoutedEventHandler? onLoaded = null;
						// The handler needs a reference to itself so it can unsubscribe; that is
						// why it is declared before it is assigned.
						onLoaded = (sender, e) => OnConstantLoaded(sender, task, onLoaded!);
						modelVisual.AsFrameworkElement.Loaded += onLoaded;
					}
				}
			}

			// Waits until every rendered constant has loaded, so its size is known before
			// alignment. Nothing times out, so a visual that never raises Loaded stalls here.
			await Task.WhenAll(loadCompleted.Select(source => source.Task));
			loadCompleted.Clear();

			// Now that the constants have been moved, move them back to their original location
			foreach (var pair in pairs)
			{
				using var moveConstantTransaction = viewModel.TransactionManager.BeginTransaction("Temporarily Move Constant", TransactionPurpose.System);
				// Resets each constant to the node's top-left corner so WireAndAlignNodes starts
				// every constant from the same point.
				pair.Node.Bounds = new SMRect(viewModel.Bounds.TopLeft(), pair.Node.Bounds.Size());
				moveConstantTransaction.Commit();
			}

			// Now wire and align them all
			using (var wireAndPositionConstantTransaction = viewModel.TransactionManager.BeginTransaction("Wire And Position Constants", TransactionPurpose.System))
			{
				// Other view model kinds fall through without wiring, yet their terminals are
				// still returned.
				switch (viewModel)
				{
					case NodeViewModel nodeViewModel:
					{
						NodeConfigurationHelper.WireAndAlignNodes(nodeViewModel.Model.OwningDiagram, pairs);
						break;
					}
					case BorderNodeViewModel borderViewModel:
					{
						// A border node is wired within the diagram that owns its structure.
						NodeConfigurationHelper.WireAndAlignNodes(borderViewModel.StructureViewModel.Structure.OwningDiagram, pairs);
						break;
					}
				}
				wireAndPositionConstantTransaction.Commit();
			}

			// Grab all the wireable terminals passed in
			var result = pairs.Select(pair => pair.Terminal).ToList();
			return result;
		}

		private static void OnConstantLoaded(object sender, TaskCompletionSource<bool> task, RoutedEventHandler onLoaded)
		{
			// SetResult throws if called twice; unsubscribing below keeps a later Loaded event
			// from reaching it again.
			task.SetResult(true);
			if (sender is FrameworkElement frameworkElement)
			{
				frameworkElement.Loaded -= onLoaded;
			}
		}
	}
}
