using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Loop = NationalInstruments.VI.SourceModel.Loop;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for a LoopCondition control.
    /// </summary>
    public class LoopConditionViewModel : LoopBuiltInViewModel
    {
        /// <summary>
        /// Initializes a new instance of the LoopConditionViewModel class.
        /// </summary>
        /// <param name="model">model</param>
        public LoopConditionViewModel(LoopCondition model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the command bindings supported by the instance.
        /// </summary>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                foreach (var b in base.CommandBindings)
                {
                    yield return b;
                }

                yield return new CommandBinding(VIDiagramControl.CreateInputTerminalCommand, HandleCreateInput);
                yield return new CommandBinding(VIDiagramControl.CreateOutputTerminalCommand, HandleCreateInput);
            }
        }

        /// <summary>
        /// Gets the render data associated with the instance.
        /// </summary>
        [SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "IL isn't compiled to machine code.")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return StockAssets.GetLightPrimitiveRectangle(this);
                string assetName = GetNameOfAsset();
                var assetPath =
                    new NationalInstruments.SourceModel.ResourceUri(
                        typeof(MocCommon.MocCommonResource),
                        "Resources/Diagram/StructureTerminals/" + assetName);
                yield return new ViewModelImageData(this)
                {
                    ImageUri = assetPath
                };
            }
        }

        private string GetNameOfAsset()
        {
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

        /// <summary>
        /// Gets the Loop element containing the instance.
        /// </summary>
        public override Loop Loop
        {
            get
            {
                return LoopCondition.Loop;
            }
        }

        /// <summary>
        /// Gets the associated model element.
        /// </summary>
        public LoopCondition LoopCondition
        {
            get
            {
                return (LoopCondition)Element;
            }
        }

        /// <summary>
        /// Creates the command content for this element view model.
        /// </summary>
        /// <param name="context">context</param>
        [SuppressMessage("Microsoft.VisualStudio.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "codereview")]
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Add our behaviors to the configuration pane
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            using (context.AddGroup(LoopEditor.StopTerminalGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
            {
                foreach (ICommandEx command in Loop != null ? CreateAllowedLoopConditionModeCommands() : Enumerable.Empty<ICommandEx>())
                {
                    context.Add(command);
                }
            }
        }

        /// <summary>
        /// Called when the context menu should be created.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            if (args.CurrentKeywords.Contains("Editing")
                && ReferenceEquals(args.ViewModelSource, this)
                && Loop != null)
            {
                args.AddCommands(CreateAllowedLoopConditionModeCommands());
            }
        }

        private IEnumerable<ICommandEx> CreateAllowedLoopConditionModeCommands()
        {
            var result = new List<ICommandEx>();

            bool dataTypeIsError = LoopCondition.InputTerminal.DataType.IsError();

            if (Loop.AllowedLoopConditionModes.Contains(LoopConditionMode.StopIfTrue))
            {
                var stopIfInstance = new ShellCommandInstance(dataTypeIsError ? LoopEditor.LoopStopOnErrorCommand : LoopEditor.LoopStopIfTrueCommand);
                stopIfInstance.SmallImageSource = null;
                result.Add(stopIfInstance);
            }

            if (Loop.AllowedLoopConditionModes.Contains(LoopConditionMode.ContinueIfTrue))
            {
                var continueIfInstance = new ShellCommandInstance(dataTypeIsError ? LoopEditor.LoopContinueOnErrorCommand : LoopEditor.LoopContinueIfTrueCommand);
                continueIfInstance.SmallImageSource = null;
                result.Add(continueIfInstance);
            }

            if (Loop.AllowedLoopConditionModes.Contains(LoopConditionMode.Infinite))
            {
                result.Add(LoopEditor.LoopRunInfinitelyCommand);
            }

            return result;
        }

        /// <summary>
        /// Called to notify that a model property has changed.
        /// </summary>
        /// <param name="modelElement">The model element that was modified.</param>
        /// <param name="propertyName">The name of the model property that has changed.</param>
        /// <param name="transactionItem">
        ///      An element to describe the property change in undo and redo.
        ///      May be null if there is no such description.
        ///  </param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "LoopConditionMode" || propertyName == "DataType")
            {
                InvalidateRender();
                Reselect();
            }
        }

        /// <summary>
        /// Creates an input on the Terminal.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        [SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "Does not compile to machine code")]
        private void HandleCreateInput(object sender, ExecutedRoutedEventArgs e)
        {
            CreateFromWiringStartCommandParameter data = CreateFromWiringStartCommandParameter.GetParameterFromEventArgs(e, EditSite);
            var sourceTerminal = data.Terminal;
            if (sourceTerminal == null)
            {
                return;
            }

            var placementTool = PlacementViewModel.GetPlacementTool(EditControl);
            if (placementTool != null)
            {
                var directionality = e.Command == VIDiagramControl.CreateInputTerminalCommand ? Directionality.Input : Directionality.Output;
                var mergeResult = new CreateMergeScriptAndMergeResult(
                    sourceTerminal.CreateControlMergeScriptAsync(
                        null,
                        directionality),
                    controlMergeScript =>
                    DataAccessor.CreateElementsFromTerminal(sourceTerminal, directionality == Directionality.Input, LoopCondition, controlMergeScript));

                AsyncHelpers.IgnoreAwait(placementTool.PlaceAndWireAsync(mergeResult, sourceTerminal, !data.PassToPlacement));
            }
        }
    }
}
