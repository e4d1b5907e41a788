/*
 * View model for a loop's condition terminal node. It draws a light primitive rectangle with an
 * image chosen from the condition mode. It offers only the modes the owning loop allows, both in
 * the configuration pane and in the editing context menu, and it redraws and reselects when the
 * mode or data type changes. The create-input and create-output terminal commands are both bound
 * to one handler, which asks the placement tool to place and wire a new element from the terminal
 * being wired.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>A view model for the <see cref="LoopCondition"/> element.</summary>
    /// <PublicAPI Messaging="IAmSure" />
    public class LoopConditionViewModel : LoopBuiltInViewModel
    {
        /// <summary>Constructs a <see cref="LoopConditionViewModel"/>.</summary>
        /// <param name="model">Underlying element.</param>
        public LoopConditionViewModel(LoopCondition model) : base(model)
        {
            // Nothing needed yet.
        }

        /// <summary>The CommandBindings for this element.</summary>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // Base bindings are yielded first. Both create-terminal commands then go to
                // HandleCreateInput, which reads the direction from the command that fired.
                foreach (var binding in base.CommandBindings)
                {
                    yield return binding;
                }

                yield return new CommandBinding(VIDiagramControl.CreateInputTerminalCommand, HandleCreateInput);
                yield return new CommandBinding(VIDiagramControl.CreateOutputTerminalCommand, HandleCreateInput);
            }
        }

        /// <summary>Get the set of RenderData for this view.</summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The rectangle is yielded first and the mode image second.
                yield return StockAssets.GetLightPrimitiveRectangle(this);

                // The image path is the structure-terminals folder joined with the asset name, for
                // example Resources/Diagram/StructureTerminals/StopNode for a stop mode.
                var nameOfAsset = GetNameOfAsset();
                var uri = new ResourceUri(
                    typeof(MocCommon.MocCommonResource),
                    LocalizationHelpers.NotLocalized("Resources/Diagram/StructureTerminals/") + nameOfAsset);

                yield return new ViewModelImageData(this) { ImageUri = uri };
            }
        }

        private string GetNameOfAsset()
        {
            // ContinueIfTrue and Infinite have their own assets. Every other mode, StopIfTrue
            // included, uses StopNode.
            switch (LoopCondition.LoopConditionMode)
            {
                case LoopConditionMode.ContinueIfTrue:
                    return "ContinueIfTrueTerminal";
                case LoopConditionMode.Infinite:
                    return "InfiniteNode";
                default:
                    return "StopNode";
            }
        }

        /// <inheritdoc />
        public override Loop Loop
        {
            // Loop comes from the model and is checked for null before the mode commands are
            // built.
            get { return LoopCondition.Loop; }
        }

        /// <summary>Gets the model associated with this view model.</summary>
        public new LoopCondition LoopCondition
        {
            get { return (LoopCondition)Element; }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    using (context.AddGroup(
                        LoopEditor.StopTerminalGroupCommand,
                        RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        // Without a loop, the radio group is still created but left empty.
                        foreach (var modeCommand in Loop != null ? CreateAllowedLoopConditionModeCommands() : Enumerable.Empty<ICommandEx>())
                        {
                            context.Add(modeCommand);
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Mode commands appear only in an editing context menu raised on this terminal, and
            // only when it belongs to a loop.
            if (args.GetBindingKeywords().Contains(BindingKeywords.Editing) &&
                args.ViewModelSource == this &&
                Loop != null)
            {
                args.AddCommands(CreateAllowedLoopConditionModeCommands());
            }
        }

        private IEnumerable<ICommandEx> CreateAllowedLoopConditionModeCommands()
        {
            var commands = new List<ICommandEx>();

            // An error-typed terminal swaps the stop and continue commands for their on-error
            // forms. The Infinite command is the same in both cases.
            bool isErrorTerminal = LoopCondition.NodeTerminal.DataType.IsError();

            // Create commands for each allowed LoopConditionMode
            if (Loop.AllowedLoopConditionModes.Contains(LoopConditionMode.StopIfTrue))
            {
                // The static LoopEditor command is wrapped in a new ShellCommandInstance, and
                // SmallImageSource is cleared on that wrapper.
                var stopOrContinueCommand = new ShellCommandInstance(isErrorTerminal ? LoopEditor.LoopStopOnErrorCommand : LoopEditor.LoopStopIfTrueCommand);
                stopOrContinueCommand.SmallImageSource = null;
                commands.Add(stopOrContinueCommand);
            }
            if (Loop.AllowedLoopConditionModes.Contains(LoopConditionMode.ContinueIfTrue))
            {
                var stopOrContinueCommand = new ShellCommandInstance(isErrorTerminal ? LoopEditor.LoopContinueOnErrorCommand : LoopEditor.LoopContinueIfTrueCommand);
                stopOrContinueCommand.SmallImageSource = null;
                commands.Add(stopOrContinueCommand);
            }
            // Commands are always listed as StopIfTrue, ContinueIfTrue, Infinite, whatever order
            // AllowedLoopConditionModes uses, and a mode the loop does not allow adds nothing.
            if (Loop.AllowedLoopConditionModes.Contains(LoopConditionMode.Infinite))
            {
                commands.Add(LoopEditor.LoopRunInfinitelyCommand);
            }

            return commands;
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Both the mode and the data type decide the image and the offered commands. A change
            // to either redraws the node and reselects it.
            if (propertyName == "LoopConditionMode"
                || propertyName == "DataType")
            {
                InvalidateRender();
                Reselect();
            }
        }
        
        private void HandleCreateInput(object sender, ExecutedRoutedEventArgs e)
        {
            // Returns early when the wiring start gives no source terminal.
            var createFromWireStartArgs = CreateFromWiringStartCommandParameter.GetParameterFromEventArgs(e, EditSite);
            var sourceTerminal = createFromWireStartArgs.Terminal;
            if (sourceTerminal == null)
            {
                return;
            }

            var placementViewModel = PlacementViewModel.GetPlacementTool(EditControl);
            // Nothing is created when the edit control has no placement tool.
            if (placementViewModel != null)
            {
                // Determine the directionality for the create.
                var directionality = (e.Command == VIDiagramControl.CreateInputTerminalCommand) ?
                    Directionality.Input :
                    Directionality.Output;

                // Create the mergescript to create the input.
                var createMergeScriptAndGetResult = new CreateMergeScriptAndMergeResult(
                    sourceTerminal.CreateControlMergeScriptAsync(directionality: directionality),
                    controlMergeScript =>
                        DataAccessor.CreateElementsFromTerminal(
                            sourceTerminal,
                            directionality == Directionality.Input,
                            target: LoopCondition,
                            controlMergeScript: controlMergeScript));

                // dragged is the inverse of PassToPlacement. The returned task is not awaited, so
                // the handler returns before placement finishes.
                placementViewModel.PlaceAndWireAsync(
                    createMergeScriptAndGetResult,
                    sourceTerminal,
                    extraAlgorithmTargets: null,
                    dragged: !createFromWireStartArgs.PassToPlacement)
                    .IgnoreAwait();
            }
        }
    }
}
