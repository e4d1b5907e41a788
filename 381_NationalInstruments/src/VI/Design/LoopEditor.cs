using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.Design
{    
    /// <summary>
    /// View model for the Loop
    /// </summary>
    public class LoopEditor : StructureEditor
    {
        #region Static Constructor

        /// <summary>
        /// Load command for adding a shift register
        /// </summary>
        public static readonly ICommandEx LoopAddShiftRegisterCommand = new ShellSelectionRelayCommand(HandleAddShiftRegister, HandleCanAddShiftRegister)
        {
            UniqueId = "NI.VIDiagramNodeCommands:AddShiftRegisterCommand",
            LabelTitle = LocalizedStrings.LoopEditor_CreateShiftRegister,
            UIType = "button",
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1
        };

        /// <summary>
        /// Change the behavior to either keep running on error or true
        /// </summary>
        public static readonly ICommandEx LoopStopOrContinueIfTrue = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, HandleCanStopOrContinue)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopStopOrContinueIfTrue",
            UIType = "choice",
            LabelTitle = LocalizedStrings.LoopEditor_LoopStopOrContinueTrue,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/placeholder_16x16.PNG"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Stop_If_True_32x32.PNG"),
        };

        /// <summary>
        /// Change the behavior to either keep running on error or true
        /// </summary>
        public static readonly ICommandEx StopTerminalGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.LoopEditor_StopCondition,
            UniqueId = "NI.VIDiagramNodeCommands:LoopStopOrContinueOrInfinite"
        };

        /// <summary>
        /// Change the behavior to stop only when the condition is true
        /// </summary>
        public static readonly ICommandEx LoopStopIfTrueCommand = new ShellSelectionRelayCommand(HandleStopIfTrue, HandleCanStopIfTrue)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopStopIfTrueCommand",
            LabelTitle = LocalizedStrings.LoopEditor_StopIfTrue,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Stop_If_True_16x16.PNG"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Stop_If_True_32x32.PNG"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Change the behavior to stop only when the condition is true
        /// </summary>
        public static readonly ICommandEx LoopStopOnErrorCommand = new ShellSelectionRelayCommand(HandleStopIfTrue, HandleCanStopIfTrue)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopStopIfTrueCommand",
            LabelTitle = LocalizedStrings.LoopEditor_StopOnError,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Stop_If_True_16x16.PNG"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Stop_If_True_32x32.PNG"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Change the behavior to continue only when the condition is true
        /// </summary>
        public static readonly ICommandEx LoopContinueIfTrueCommand = new ShellSelectionRelayCommand(HandleContinueIfTrue, HandleCanContinueIfTrue)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopContinueIfTrueCommand",
            LabelTitle = LocalizedStrings.LoopEditor_ContinueIfTrue,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Continue_If_True_16x16.PNG"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Continue_If_True_32x32.PNG"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Change the behavior to continue only when the condition is true
        /// </summary>
        public static readonly ICommandEx LoopContinueOnErrorCommand = new ShellSelectionRelayCommand(HandleContinueIfTrue, HandleCanContinueIfTrue)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopContinueIfTrueCommand",
            LabelTitle = LocalizedStrings.LoopEditor_ContinueOnError,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Continue_If_True_16x16.PNG"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Continue_If_True_32x32.PNG"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Change the behavior to run infinitely
        /// </summary>
        public static readonly ICommandEx LoopRunInfinitelyCommand = new ShellSelectionRelayCommand(HandleRunInfinitely, HandleCanRunInfinitely)
        {
            UniqueId = "NI.VIDiagramNodeCommands:LoopRunInfinitelyCommand",
            LabelTitle = LocalizedStrings.LoopEditor_RunInfinitely,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Infinite_Node_16x16.PNG"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Infinite_Node_32x32.PNG"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Determines whether shift registers can be added to the selection.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static bool HandleCanAddShiftRegister(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return selection.OfType<LoopEditor>().Any();
        }

        /// <summary>
        /// Adds a shift register to each selected loop.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static void HandleAddShiftRegister(
            object parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The click position determines where the shift register is added.
            // If no position is known then the default position (Y=0) is used.
            IEnumerable<LoopEditor> loopEditors = selection.OfType<LoopEditor>().WhereNotNull();
            if (loopEditors.Any())
            {
                // One transaction covers every selected loop, so a single undo removes all the
                // registers added by this command. It is opened on the first editor's transaction
                // manager.
                using (var tm = loopEditors.First().TransactionManager.BeginTransaction("Add Shift Registers"))
                {
                    foreach (LoopEditor editor in loopEditors)
                    {
                        var view = editor.View;
                        // The click position comes from the command parameter's context-menu info.
                        // With no context menu, for example when the command is invoked from the
                        // configuration pane, the position stays 0.
                        var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
                        var position = 0.0;
                        // GetPosition is only called with a non-empty view. Otherwise the default
                        // of 0 is kept, which the clamping in AddShiftRegister then moves to the
                        // border top.
                        if (contextMenuInfo != null && !view.IsEmpty)
                        {
                            position = contextMenuInfo.ClickPosition.GetPosition(view).Y;
                        }
                        editor.AddShiftRegister(position);
                    }
                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the relevant loops from the selection.
        /// </summary>
        /// <param name="selection">The selected items.</param>
        private static IEnumerable<Loop> GetLoops(IEnumerable<IViewModel> selection)
        {
            //look for childen structures
            var loops = selection.Select(item => item.Model).OfType<Loop>();
            // Selecting a loop's built-in element, such as its condition terminal, gives view
            // models that are not loops. Falling back to the built-ins lets the stop commands work
            // in that case as well.
            if (!loops.Any())
            {
                // if we did not get any loops from the selection, then look at the builtin items
                loops = selection.OfType<LoopBuiltInViewModel>().Select(builtIn => builtIn.Loop);
            }

            // The result is a lazy query and is re-evaluated on each enumeration by the callers.
            return loops;
        }

        /// <summary>
        /// Looks only at the first loop. First throws when the selection yields no loops, so
        /// callers must have at least one.
        /// </summary>
        private static LoopConditionMode GetMode(IEnumerable<IViewModel> selection)
        {
            var loop = GetLoops(selection).First();
            if (loop == null || loop.Condition == null)
            {
                return LoopConditionMode.Unset;
            }

            return loop.Condition.LoopConditionMode;
        }

        private static LoopConditionMode GetMode(Loop loop)
        {
            if (loop == null || loop.Condition == null)
            {
                return LoopConditionMode.Unset;
            }

            return loop.Condition.LoopConditionMode;
        }

        private static LoopCondition GetCondition(IEnumerable<IViewModel> selection)
        {
            // An empty result gives a null loop, which yields a null condition.
            // The null check covers both an empty result and a null element.
            var loop = GetLoops(selection).FirstOrDefault();
            return loop != null ? loop.Condition : null;
        }

        #region Handlers

        /// <summary>
        /// Determine if we should update the label of the parent stop command.
        /// </summary>
        private static bool HandleCanStopOrContinue(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The parent choice button takes its label and icons from whichever child command
            // matches the current mode. Error-typed condition terminals use the "on error" wording
            // instead of "if true".
            var condition = GetCondition(selection);
            var loopMode = LoopConditionMode.Unset;
            // With no condition, the button falls back to the continue-if-true face.
            ICommandEx command = LoopContinueIfTrueCommand;
            if (condition != null)
            {
                loopMode = condition.LoopConditionMode;
                // Any mode other than StopIfTrue, including Infinite, shows the continue face.
                var isStopMode = loopMode == LoopConditionMode.StopIfTrue;
                if (condition.NodeTerminal.DataType.IsError())
                {
                    command = isStopMode
                        ? LoopStopOnErrorCommand
                        : LoopContinueOnErrorCommand;
                }
                else
                {
                    command = isStopMode
                        ? LoopStopIfTrueCommand
                        : LoopContinueIfTrueCommand;
                }
            }
            // The parent command's face is changed as a side effect of the query. It always
            // returns true, so the choice stays enabled.
            parameter.SmallImageSource = command.SmallImageSource;
            parameter.LargeImageSource = command.LargeImageSource;
            parameter.LabelTitle = command.LabelTitle;

            return true;
        }

        /// <summary>
        /// Updates the edit flags for the Loop command.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static bool HandleCanStopIfTrue(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var loops = GetLoops(selection);
            // Any loop without a condition disables the command for the whole selection.
            var hasUnsetMode = loops.Any(loop => GetMode(loop) == LoopConditionMode.Unset);
            var loopMode = GetMode(loops.FirstOrDefault());
            // The item is shown as checked only when every selected loop has this mode. With mixed
            // modes it stays enabled but unchecked.
            var hasMixedModes = loops.Any(loop => loopMode != GetMode(loop));
            var isChecked = !hasUnsetMode && !hasMixedModes && loopMode == LoopConditionMode.StopIfTrue;

            ((ICheckableCommandParameter)parameter).IsChecked = isChecked;

            // An empty selection yields no unset loops, so it enables the command.
            return !hasUnsetMode;
        }

        /// <summary>
        /// Does the stop behavior changes.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static void HandleStopIfTrue(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // New editors are made around the models so that selections of built-ins, which have
            // no LoopEditor, can still be changed through ChangeStopBehavior.
            var loopEditors = GetLoops(selection).Select(loop => new LoopEditor(loop)).WhereNotNull();
            if (loopEditors.Any())
            {
                // One transaction covers all loops, so the mode change undoes as a single step.
                using (var tm = loopEditors.First().TransactionManager.BeginTransaction("Set LoopConditioinMode StopIfTrue"))
                {
                    // Each assignment goes through ChangeStopBehavior, which opens its own nested
                    // transaction and skips loops without a condition.
                    loopEditors.ForEach(editor => editor.LoopConditionMode = LoopConditionMode.StopIfTrue);
                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Updates the edit flags for the Loop command.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static bool HandleCanContinueIfTrue(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var loops = GetLoops(selection);
            var hasUnsetMode = loops.Any(loop => GetMode(loop) == LoopConditionMode.Unset);
            var loopMode = GetMode(loops.FirstOrDefault());
            var hasMixedModes = loops.Any(loop => loopMode != GetMode(loop));
            var isChecked = !hasUnsetMode && !hasMixedModes && loopMode == LoopConditionMode.ContinueIfTrue;

            ((ICheckableCommandParameter)parameter).IsChecked = isChecked;

            return !hasUnsetMode;
        }

        /// <summary>
        /// Does the stop behavior changes.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static void HandleContinueIfTrue(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Same approach as the stop handler: editors are created for each model loop so
            // built-in selections work too.
            var loopEditors = GetLoops(selection).Select(loop => new LoopEditor(loop)).WhereNotNull();
            if (loopEditors.Any())
            {
                using (var tm = loopEditors.First().TransactionManager.BeginTransaction("Set LoopConditioinMode ContinueIfTrue"))
                {
                    loopEditors.ForEach(editor => editor.LoopConditionMode = LoopConditionMode.ContinueIfTrue);
                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Updates the edit flags for the Loop command.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static bool HandleCanRunInfinitely(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var loops = GetLoops(selection);
            var hasUnsetMode = loops.Any(loop => GetMode(loop) == LoopConditionMode.Unset);
            var loopMode = GetMode(loops.FirstOrDefault());
            var hasMixedModes = loops.Any(loop => loopMode != GetMode(loop));
            var isChecked = !hasUnsetMode && !hasMixedModes && loopMode == LoopConditionMode.Infinite;

            ((ICheckableCommandParameter)parameter).IsChecked = isChecked;

            return !hasUnsetMode;
        }

        /// <summary>
        /// Does the stop behavior changes.
        /// </summary>
        /// <param name="parameter">The command parameter associated with the command</param>
        /// <param name="selection">The list of current selected View models</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The shell's document edit site. This is guaranteed to be non null</param>
        private static void HandleRunInfinitely(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Same approach as the stop handler: editors are created for each model loop so
            // built-in selections work too.
            var loopEditors = GetLoops(selection).Select(loop => new LoopEditor(loop)).WhereNotNull();
            if (loopEditors.Any())
            {
                using (var tm = loopEditors.First().TransactionManager.BeginTransaction("Set LoopConditioinMode Infinite"))
                {
                    loopEditors.ForEach(editor => editor.LoopConditionMode = LoopConditionMode.Infinite);
                    tm.Commit();
                }
            }
        }

        #endregion

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the LoopEditor class.
        /// </summary>
        /// <param name="loop"></param>
        public LoopEditor(Loop loop)
            : base(loop)
        {
        }

        #endregion

        #region Model

        /// <summary>
        /// Observed Loop that this editor displays
        /// </summary>
        public new Loop Model
        {
            get { return (Loop)base.Model; }
        }

        ///<summary>
        /// Stop observing the condition and its termination terminal.
        ///</summary>
        protected override void RemoveElement(Element element)
        {
            // The element is cast to Loop without a check, so this editor must only be given Loop
            // elements.
            base.RemoveElement(element);

            var loop = (Loop)element;
            if (loop.Condition != null)
            {
                // Removes both observers added in AddElement. The terminal observer is what
                // delivers the DataType changes handled in ModelPropertyChanged.
                NotificationManager.RemoveObserver(loop.Condition, this);
                NotificationManager.RemoveObserver(loop.Condition.NodeTerminal, this);
            }
        }

        /// <summary>
        /// Make sure we are observing the termination terminal.
        /// </summary>
        protected override void AddElement(Element element)
        {
            base.AddElement(element);

            // This uses Model rather than the element argument, so it relies on the base call
            // having already made the element the model.
            if (Model.Condition != null)
            {
                // Observes the condition so mode changes reach ModelPropertyChanged. Observes the
                // terminal so data type changes update the error or true labels.
                NotificationManager.AddObserver(Model.Condition, this);
                NotificationManager.AddObserver(Model.Condition.NodeTerminal, this);
            }
        }

        /// <summary>
        /// Adds the shift register command to the configuration pane.
        /// </summary>
        /// <param name="context"></param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The separator weight sits just below the command's weight, so the separator
                    // always sorts directly before it in the behavior group.
                    context.Add(CommandHelpers.SeparatorItem.SetWeight(0.59));
                    context.Add(LoopAddShiftRegisterCommand.SetWeight(0.6));
                }
            }
        }

        /// <summary>
        /// Called when the context menu is being created.
        /// </summary>
        /// <param name="args">Command presentation context arguments.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Add ShiftRegister commands if appropriate.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains((BindingKeyword)"Editing") &&
                args.ViewModelSource == this)
            {
                args.Add(LoopAddShiftRegisterCommand);
            }
        }

        /// <summary>
        /// Command wrapper for AddShiftRegister, uses the the top as the position
        /// </summary>
        public void AddShiftRegister()
        {
            // Passing the border top puts the register at the highest allowed slot before the
            // overlap search moves it down.
            AddShiftRegister(Model.OuterBorderThickness.Top);
        }

        /// <summary>
        /// Adds a shift register on the structures edge.
        /// </summary>
        /// <param name="top">The topmost edge; the function computes
        /// the minimum height of the borderNode based on this argument.</param>
        public void AddShiftRegister(double top)
        {
            // The atomic action wraps the transaction so the height change and the register
            // creation act as one edit.
            using (TransactionManager.BeginAtomicAction())
            {
                using (var tm = TransactionManager.BeginTransaction("Add shift register"))
                {
                    Execute<Loop>(delegate(Loop model)
                    {
                        // Compute the minimum height of the border node
                        int snapGrid = 5;
                        Int32 shiftRegisterHeight = 10;
                        Int32 shiftRegisterWidth = 13;
                        Int32 shiftRegisterOffset = 4;

                        // Snaps the requested top down onto a 5-unit grid measured from the inner
                        // border edge, e.g. border top 8 and click at 24 gives 24 - (16 % 5) = 23.
                        // A position above the border gives a negative remainder, so the next line
                        // clamps it.
                        top = top - ((top - model.OuterBorderThickness.Top) % snapGrid);
                        top = Math.Max(top, model.OuterBorderThickness.Top);
                        // Keeps the register fully inside the loop's interior. If the loop is
                        // shorter than one register plus its borders, this can push top above the
                        // border top.
                        top = Math.Min(top, model.Height - model.OuterBorderThickness.Bottom - shiftRegisterHeight);

                        // The left register sticks out past the left edge by the offset, so it
                        // straddles the border. With a width of 10 and the defaults, it spans x =
                        // -4 to 9.
                        SMRect leftRect = new SMRect(-shiftRegisterOffset, top, shiftRegisterWidth, shiftRegisterHeight);
                        // The right rectangle mirrors the left one at the far edge, with the
                        // same width as the left rectangle.
                        SMRect rightRect = new SMRect(
                            model.Width - shiftRegisterWidth + shiftRegisterOffset,
                            top,
                            shiftRegisterWidth,
                            shiftRegisterHeight);

                        // Walks both rectangles down one grid step at a time until neither
                        // overlaps an existing border node. Both move together, so the left and
                        // right registers always stay on the same row.
                        while (model.BorderNodes.Any(
                            node => node.Bounds.Overlaps(leftRect) || node.Bounds.Overlaps(rightRect)))
                        {
                            leftRect.Y += snapGrid;
                            rightRect.Y += snapGrid;
                        }

                        // If the search pushed the register past the inner bottom edge, the loop
                        // grows to fit. The new height is the register bottom plus one more
                        // register height, as margin for the bottom border.
                        if (leftRect.Bottom > model.Height - model.OuterBorderThickness.Bottom)
                        {
                            model.Height = (float)leftRect.Bottom + shiftRegisterHeight;
                        }

                        RightShiftRegister sr = model.MakeShiftRegisters();

                        // Only the vertical position is set here. The left register copies the
                        // right one's Top so the pair stays aligned.
                        sr.Top = (float)leftRect.Y;
                        sr.LeftShiftRegister.Top = sr.Top;
                    });
                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Change the loop condition mode to continue or stop.
        /// </summary>
        /// <param name="loopConditionMode">Either continue if true or stop if true.</param>
        public void ChangeStopBehavior(LoopConditionMode loopConditionMode)
        {
            using (var tm = TransactionManager.BeginTransaction("Change stop behavior"))
            {
                Execute<Loop>(
                    delegate(Loop model)
                    {
                        // Loops without a condition terminal, such as ones with no stop condition,
                        // are left unchanged without any error.
                        if (model.Condition != null)
                        {
                            model.Condition.LoopConditionMode = loopConditionMode;
                        }
                    });
                tm.Commit();
            }
        }

        ///<summary>
        /// Does the model have a condition terminal.
        ///</summary>
        public bool HasCondition
        {
            get { return Model.Condition != null; }
        }

        /// <summary>
        /// The current stopping behavior.
        /// </summary>
        public LoopConditionMode LoopConditionMode
        {
            get
            {
                return Model.Condition != null
                          ? Model.Condition.LoopConditionMode
                          : LoopConditionMode.Unset;
            }
            set
            {
                // Every set goes through a transaction, so it is recorded for undo.
                ChangeStopBehavior(value);
            }
        }

        /// <summary>
        /// Gets called when a model property changes.
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "LoopConditionMode")
            {
                NotifyPropertyChanged("LoopConditionMode");
                InvalidateRender();
                // Reselecting makes the command bar query the handlers again, so the labels, icons
                // and checked states reflect the new mode or type.
                Reselect();
            }

            // if we have a new data type, we need to redraw and reselect
            if (propertyName == "DataType")
            {
                // A change between error and Boolean types alters both the rendering and the label
                // wording.
                InvalidateRender();
                Reselect();
            }
        }

        /// <summary>
        /// The command that controls the button face of the stop/continue toggle button.
        /// </summary>
        protected ICommandEx LoopStopCommand
        {
            get
            {
                return Model.Condition != null && Model.Condition.NodeTerminal.DataType.IsError()
                    ? LoopStopOnErrorCommand
                    : LoopStopIfTrueCommand;
            }
        }

        /// <summary>
        /// The command that controls the button face of the stop/continue toggle button.
        /// </summary>
        protected ICommandEx LoopContinueCommand
        {
            get
            {
                return Model.Condition != null && Model.Condition.NodeTerminal.DataType.IsError()
                    ? LoopContinueOnErrorCommand
                    : LoopContinueIfTrueCommand;
            }
        }
        #endregion
    }
}
