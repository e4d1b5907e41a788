using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
namespace NationalInstruments.VI.Design
{
   ///<summary>
   ///Provides an editor for the Loop model.
   ///</summary>
   /// <remarks>
   /// You may not extend this class.
   /// </remarks>
   public class LoopEditor : StructureEditor
   {
      /// <summary>
      /// Represents the Loop Add Shift Register Command.
      /// </summary>
      public static readonly ICommandEx LoopAddShiftRegisterCommand = new ShellSelectionRelayCommand(HandleAddShiftRegister, HandleCanAddShiftRegister)
      {
         UniqueId = "NI.VIDiagramNodeCommands:AddShiftRegisterCommand",
         LabelTitle = LocalizedStrings.LoopEditor_CreateShiftRegister,
         UIType = "button",
         PopupMenuParent = MenuPathCommands.RootMenu,
         Weight = .1
      };

      /// <summary>
      /// Represents the group for the Loop Stop or Continue If True
      /// </summary>
      public static readonly ICommandEx LoopStopOrContinueIfTrue = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, HandleCanStopOrContinue)
      {
         UniqueId = "NI.VIDiagramNodeCommands:LoopStopOrContinueIfTrue",
         UIType = "choice",
         LabelTitle = LocalizedStrings.LoopEditor_LoopStopOrContinueTrue,
         SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/placeholder_16x16.PNG"),
         LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Stop_If_True_32x32.PNG"),
      };

      /// <summary>
      /// Represents the Stop Terminal Group Command.
      /// </summary>
      public static readonly ICommandEx StopTerminalGroupCommand = new ShellRelayCommand
      {
         LabelTitle = LocalizedStrings.LoopEditor_StopCondition,
         UniqueId = "NI.VIDiagramNodeCommands:LoopStopOrContinueOrInfinite",
      };

      /// <summary>
      /// Represents the Loop Stop If True Command.
      /// </summary>
      public static readonly ICommandEx LoopStopIfTrueCommand = new ShellSelectionRelayCommand(HandleStopIfTrue, HandleCanStopIfTrue)
      {
         UniqueId = "NI.VIDiagramNodeCommands:LoopStopIfTrueCommand",
         LabelTitle = LocalizedStrings.LoopEditor_StopIfTrue,
         SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Stop_If_True_16x16.PNG"),
         LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Stop_If_True_32x32.PNG"),
         UIType = "radioButton"
      };

      /// <summary>
      /// Represents the Loop Stop On Error Command.
      /// </summary>
      public static readonly ICommandEx LoopStopOnErrorCommand = new ShellSelectionRelayCommand(HandleStopIfTrue, HandleCanStopIfTrue)
      {
         UniqueId = "NI.VIDiagramNodeCommands:LoopStopIfTrueCommand",
         LabelTitle = LocalizedStrings.LoopEditor_StopOnError,
         SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Stop_If_True_16x16.PNG"),
         LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Stop_If_True_32x32.PNG"),
         UIType = "radioButton"
      };

      /// <summary>
      /// Represents the Loop Continue If True Command.
      /// </summary>
      public static readonly ICommandEx LoopContinueIfTrueCommand = new ShellSelectionRelayCommand(HandleContinueIfTrue, HandleCanContinueIfTrue)
      {
         UniqueId = "NI.VIDiagramNodeCommands:LoopContinueIfTrueCommand",
         LabelTitle = LocalizedStrings.LoopEditor_ContinueIfTrue,
         SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Continue_If_True_16x16.PNG"),
         LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Continue_If_True_32x32.PNG"),
         UIType = "radioButton"
      };

      /// <summary>
      /// Represents the Loop Continue On Error Command.
      /// </summary>
      public static readonly ICommandEx LoopContinueOnErrorCommand = new ShellSelectionRelayCommand(HandleContinueIfTrue, HandleCanContinueIfTrue)
      {
         UniqueId = "NI.VIDiagramNodeCommands:LoopContinueIfTrueCommand",
         LabelTitle = LocalizedStrings.LoopEditor_ContinueOnError,
         SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Continue_If_True_16x16.PNG"),
         LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Continue_If_True_32x32.PNG"),
         UIType = "radioButton"
      };


      /// <summary>
      /// Represents the Loop Run Infinitely Command.
      /// </summary>
      public static readonly ICommandEx LoopRunInfinitelyCommand = new ShellSelectionRelayCommand(HandleRunInfinitely, HandleCanRunInfinitely)
      {
         UniqueId = "NI.VIDiagramNodeCommands:LoopRunInfinitelyCommand",
         LabelTitle = LocalizedStrings.LoopEditor_RunInfinitely,
         SmallImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Infinite_Node_16x16.PNG"),
         LargeImageSource = (ImageSource)VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Infinite_Node_32x32.PNG"),
         UIType = "radioButton"
      };

      /// <summary>
      /// Initializes a new instance of the <see cref="LoopEditor"/> class.
      /// </summary>
      /// <param name="loop">The loop.</param>
      public LoopEditor(Loop loop) : base(loop) { }

      /// <summary>
      /// Gets the model.
      /// </summary>
      /// <value>The model.</value>
      public Loop Model
      {
         get { return (Loop) base.Model; }
      }

      /// <summary>
      /// Removes the element.
      /// </summary>
      /// <param name="element">The element.</param>
      protected override void RemoveElement(Element element)
      {
         base.RemoveElement(element);

         // The element passed in is the loop being detached, which may no longer be Model.
         // Observers are therefore removed from the condition of that specific loop.
         var existingLoop = (Loop) element;
         if (existingLoop.LoopCondition != null)
         {
            // Both the condition and its input terminal are observed, so both must be removed.
            // Without this, a detached loop's condition would keep notifying this editor.
            NotificationManager.RemoveObserver(existingLoop.LoopCondition, this);
            NotificationManager.RemoveObserver(existingLoop.LoopCondition.InputTerminal, this);
         }
      }

      /// <summary>
      /// Adds the element.
      /// </summary>
      /// <param name="element">The element.</param>
      protected override void AddElement(Element element)
      {
         base.AddElement(element);

         if (Model.LoopCondition != null)
         {
            // Observing the input terminal is what delivers DataType changes to
            // ModelPropertyChanged. Those changes switch the stop commands between the boolean and
            // error variants.
            NotificationManager.AddObserver(Model.LoopCondition, this);
            NotificationManager.AddObserver(Model.LoopCondition.InputTerminal, this);
         }
      }

      /// <summary>
      /// Override this method to add commands to the content of the Command shell palette.
      /// </summary>
      /// <param name="context">The context.</param>
      public override void CreateCommandContent(ICommandPresentationContext context)
      {
         base.CreateCommandContent(context);

         using (context.AddConfigurationPaneContent())
         {
            using(context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
               // The separator weight is just below the command's weight, so the separator is
               // placed directly before it in the Behavior group.
               context.Add(CommandHelpers.SeparatorItem.SetWeight(0.59));
               context.Add(LoopAddShiftRegisterCommand.SetWeight(0.6));
            }
         }
      }

      /// <summary>
      /// <see cref="ViewModelBase.OnCreateContextMenu"/>
      /// </summary>
      /// <param name="args"></param>
      protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
      {
         base.OnCreateContextMenu(args);

         // The menu item is added only while editing and only when this loop is the source of the
         // request. A loop that contains the clicked element therefore does not add a second
         // entry.
         if (args.CurrentKeywords.Contains("Editing")
            && args.ViewModelSource == this)
         {
            args.Add(LoopAddShiftRegisterCommand);
         }
      }

      /// <summary>
      /// Hepler method for <c>LoopAddShiftRegisterCommand</c> CanExecute.
      /// </summary>
      private static bool HandleCanAddShiftRegister(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         // Enabled whenever at least one loop editor is selected. Loops found only through
         // built-in view models do not count here.
         return selection.OfType<LoopEditor>().Any();
      }

      /// <summary>
      /// Hepler method for <c>LoopAddShiftRegisterCommand</c> Execute.
      /// </summary>
      private static void HandleAddShiftRegister(object parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var loopEditors = selection.OfType<LoopEditor>().WhereNotNull();

         if (loopEditors.Any())
         {
            // Uses one transaction for every selected loop, so adding shift registers to several
            // loops at once is undone as a single user action. The transaction manager of the
            // first editor stands in for all of them.
            using (var transaction = loopEditors.First().TransactionManager.BeginTransaction(
               "Add Shift Registers", TransactionPurpose.User))
            {
               foreach (var editor in loopEditors)
               {
                  var visual = editor.View;
                  // When there is no context menu info, the command came from the ribbon or the
                  // configuration pane rather than a right-click. The top then stays 0, which the
                  // clamping in AddShiftRegister raises to the outer top border.
                  var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
                  double top = 0;

                  // Mapping a click position into an empty visual would give a meaningless Y
                  // value, so that case also falls back to 0.
                  if (contextMenuInfo != null && !visual.IsEmpty)
                  {
                     // This Y is relative to the loop's own visual, which is the coordinate space
                     // AddShiftRegister snaps and clamps against.
                     top = contextMenuInfo.ClickPosition.GetPosition(visual).Y;
                  }

                  editor.AddShiftRegister(top);
               }

               transaction.Commit();
            }
         }
      }

      /// <summary>
      /// Add a shift register to this loop editor.
      /// </summary>
      public void AddShiftRegister()
      {
         // Starts at the outer top border, so the pair goes into the first free slot found
         // scanning downward from the top.
         AddShiftRegister(Model.OuterBorderThickness.Top);
      }

      /// <summary>
      /// Add a shift register to this loop editor.
      /// </summary>
      public void AddShiftRegister(double top)
      {
         // The atomic action groups the clamping, the possible resize and the creation of the pair
         // into one step. A single undo then reverses all of them together.
         using(TransactionManager.BeginAtomicAction())
         using (var transaction = TransactionManager.BeginTransaction("Add shift register", TransactionPurpose.User))
         {
            Execute<Loop>(model =>
            {
               // Snaps top down onto the grip grid measured from the outer top border. If the
               // frequency were 10 and the top border 5, a click at 37 gives (37 - 5) % 10 = 2, so
               // top becomes 35. A click above the border, such as 2, gives a negative C#
               // remainder ((2 - 5) % 10 = -3), so top rises to 5 and lands on the border anyway.
               top -= (top - model.OuterBorderThickness.Top) % ShiftRegisterEditor.ShiftRegisterGripCreateFrequency;
               // Ensure top is greater than or equal to loop outer top border.
               top = Math.Max(top, (double) model.OuterBorderThickness.Top);
               // Ensure top plus height of grip is less than inner plus outer bottom border.
               top = Math.Min(top, (double) (model.Height - model.OuterBorderThickness.Bottom -
                                             ShiftRegisterEditor.ShiftRegisterGripCreateHeight));

               var leftRect = new SMRect(-ShiftRegisterEditor.ShiftRegisterGripCreateShortThickness,
                  top,
                  ShiftRegisterEditor.ShiftRegisterGripCreateFullThickness,
                  ShiftRegisterEditor.ShiftRegisterGripCreateHeight);

               var rightRect = new SMRect(model.Width + ShiftRegisterEditor.ShiftRegisterGripCreateShortThickness -
                                          ShiftRegisterEditor.ShiftRegisterGripCreateFullThickness,
                  top,
                  ShiftRegisterEditor.ShiftRegisterGripCreateFullThickness,
                  ShiftRegisterEditor.ShiftRegisterGripCreateHeight);

               // Walks both probe rectangles down one grid step at a time until neither overlaps
               // an existing border node. Because left and right move together, the pair always
               // keeps one shared top. The loop ends once the rectangles pass below every border
               // node, since none can overlap after that.
               while (
                  model.BorderNodes.Any(
                     node => node.Bounds.Overlaps(leftRect) || node.Bounds.Overlaps(rightRect)))
               {
                  leftRect.Y += ShiftRegisterEditor.ShiftRegisterGripCreateFrequency;
                  rightRect.Y += ShiftRegisterEditor.ShiftRegisterGripCreateFrequency;
               }

               // If no open space exists in the middle of the structure, expand the structure down to
               // open some!
               if (leftRect.Bottom > model.Height - model.OuterBorderThickness.Bottom)
               {
                  // The walk may have pushed the slot past the usable height. Growing the loop so
                  // the new bottom sits one grip height below the slot keeps the pair off the
                  // bottom border. This has to happen before MakeShiftRegisters so the new nodes
                  // are placed within the loop's bounds.
                  model.Height = (float) leftRect.Bottom + ShiftRegisterEditor.ShiftRegisterGripCreateHeight;
               }

               // Now we know that both ends of the structure have open space for a new shift register
               // pair.
               var newRightShiftRegister = model.MakeShiftRegisters();

               // Set the new tops to agree.
               // The tops of left/right shift register halves must agree.
               // We use the newLeftRect as our anchor and set the tops of
               // the new shift register to the top of the hole:
               // Note that the rightRect and newRightShiftRegister are held in agreement in the 
               // Loop.MakeShiftRegisters() method so we don't bother copying height here:
               newRightShiftRegister.Top = (float) leftRect.Y;
               // Copies the top from the right half rather than from leftRect, so both halves hold
               // exactly the same float value.
               newRightShiftRegister.LeftShiftRegister.Top = newRightShiftRegister.Top;
            });
            transaction.Commit();
         }
      }
      /// <summary>
      /// The active Loop stop conditional behavior: Stop if True, and stop after N iterations.
      /// </summary>
      /// <param name="loopConditionMode"></param>
      public void ChangeStopBehavior(LoopConditionMode loopConditionMode)
      {
         using (var transaction = TransactionManager.BeginTransaction(
            "Change stop behavior", TransactionPurpose.User))
         {
            Execute<Loop>(model =>
            {
               // A loop without a condition has no stop behavior, so the request is ignored
               // without error.
               if (model.LoopCondition != null)
               {
                  model.LoopCondition.LoopConditionMode = loopConditionMode;
               }
            });
            transaction.Commit();
         }
      }
      /// <summary>
      /// Indicate whether this Loop is a For-Loop or a While-Loop. 
      /// Can be used to contrast UI behaviors of these inter-related types.
      /// </summary>
      public bool HasCondition
      {
         // A loop without a condition reports false. Such a loop also reports Unset from
         // LoopConditionMode.
         get { return Model.LoopCondition != null; }
      }
      /// <summary>
      /// The Model's LoopCondition's property.
      /// </summary>
      public LoopConditionMode LoopConditionMode
      {
         get
         {
            if (Model.LoopCondition == null)
            {
               // Unset is what the CanExecute handlers treat as "disable the mode commands".
               return LoopConditionMode.Unset;
            }
            // ReSharper disable once PossibleNullReferenceException - This is checked above, but the inspections don't seem to notice.
            return Model.LoopCondition.LoopConditionMode;
         }
         set
         {
            // Every assignment opens its own user transaction.
            ChangeStopBehavior(value);
         }
      }
      /// <summary>
      /// Handles changes to this <see cref="LoopEditor"/> Model.
      /// </summary>
      /// <param name="modelElement"></param>
      /// <param name="propertyName"></param>
      /// <param name="transactionItem"></param>
      public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

         // Raises the change notification, redraws and reselects so that the radio commands re-run
         // their CanExecute and show the new checked state.
         if (propertyName == nameof(LoopEditor.LoopConditionMode))
         {
            NotifyPropertyChanged(nameof(LoopConditionMode));
            InvalidateRender();
            Reselect();
         }

         // Changing the type of a Loop condition to an Error from Boolean 
         // necessitates changes to the commands which set the loop behavior 
         // type. We changes the Command in-place if selected, and redo the 
         // selection replacing the appriopriate Command with its deselected
         // state.
         if (propertyName == nameof(NodeTerminal.DataType))
         {
            // A DataType change flips boolean commands to error commands and back. Reselecting
            // rebuilds the command set so the new variant appears.
            InvalidateRender();
            Reselect();
         }
      }

      /// <summary>
      /// Command used for the single LoopStop/LoopContinue radio choice.
      /// </summary>
      protected ICommandEx LoopStopCommand
      {
         // A loop with no condition falls back to the boolean commands, so this getter never
         // dereferences a null condition.
         get { return (Model.LoopCondition == null || !Model.LoopCondition.InputTerminal.DataType.IsError())
            ? LoopStopIfTrueCommand : LoopStopOnErrorCommand; }
      }

      /// <summary>
      /// Command used for the single LoopStop/LoopContinue radio choice.
      /// </summary>
      protected ICommandEx LoopContinueCommand
      {
         get
         {
            return (Model.LoopCondition == null || !Model.LoopCondition.InputTerminal.DataType.IsError())
            ? LoopContinueIfTrueCommand : LoopContinueOnErrorCommand;
         }
      }

      /// <summary>
      /// Gets the <see cref="LoopCondition"/> of the <see cref="LoopEditor"/>.
      /// </summary>
      /// <param name="selection"></param>
      /// <returns></returns>
      private static LoopCondition GetCondition(IEnumerable<IViewModel> selection)
      {
         var loop = GetLoops(selection).FirstOrDefault();
         return loop?.LoopCondition;
      }

      /// <summary>
      /// Gets the <see cref="Loop"/> of the <see cref="LoopEditor"/>.
      /// </summary>
      /// <param name="selection"></param>
      /// <returns></returns>
      private static IEnumerable<Loop> GetLoops(IEnumerable<IViewModel> selection)
      {
         var loops = selection.Select(item => item.Model).OfType<Loop>();
         // A selection whose view models expose no Loop model may be built-in loop view models.
         // Those are resolved through their Loop property instead. If both routes find nothing,
         // the result is empty and callers treat the mode as Unset.
         if(!loops.Any())
         {
            loops = selection.OfType<LoopBuiltInViewModel>().Select(builtIn => builtIn.Loop);
         }
         return loops;
      }

      /// <summary>
      /// Gets the <see cref="LoopConditionMode"/> of the first <see cref="Loop"/> in the selection.
      /// </summary>
      /// <param name="selection"></param>
      /// <returns></returns>
      private static LoopConditionMode GetMode(IEnumerable<IViewModel> selection)
      {
         var loop = GetLoops(selection).FirstOrDefault();
         if (loop?.LoopCondition == null)
         {
            return LoopConditionMode.Unset;
         }
         return loop.LoopCondition.LoopConditionMode;
      }
      /// <summary>
      /// Gets the <see cref="LoopConditionMode"/> of the <see cref="Loop"/>.
      /// </summary>
      /// <param name="loop"></param>
      /// <returns></returns>
      private static LoopConditionMode GetMode(Loop loop)
      {
         if (loop?.LoopCondition == null)
         {
            return LoopConditionMode.Unset;
         }
         return loop.LoopCondition.LoopConditionMode;
      }

      #region "Stop and Continue"
      /// <summary>
      /// Helper method for <see cref="LoopStopOrContinueIfTrue"/> CanExecute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      /// <returns></returns>
      private static bool HandleCanStopOrContinue(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var condition = GetCondition(selection);
         // This is the label and image shown when the selection has no condition. For example, a
         // loop without a condition, or an empty selection, displays as Continue If True.
         ICommandEx commandEx = LoopContinueIfTrueCommand;
         if (condition != null)
         {
            // Any mode other than StopIfTrue, including Infinite, is shown with the continue
            // variant here.
            bool isLoopStopMode = condition.LoopConditionMode == LoopConditionMode.StopIfTrue;
            if (condition.InputTerminal.DataType.IsError())
            {
               commandEx = (isLoopStopMode) ? LoopStopOnErrorCommand : LoopContinueOnErrorCommand;
            }
            else
            {
               commandEx = (isLoopStopMode) ? LoopStopIfTrueCommand : LoopContinueIfTrueCommand;
            }
         }

         // The choice group takes on the appearance of the command that matches the current mode.
         // It always returns true, so the group stays enabled even when no loop has a condition.
         parameter.SmallImageSource = commandEx.SmallImageSource;
         parameter.LargeImageSource = commandEx.LargeImageSource;
         parameter.LabelTitle = commandEx.LabelTitle;

         return true;
      }

      /// <summary>
      /// Helper method for <see cref="LoopStopIfTrueCommand"/> CanExecute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      /// <returns></returns>
      private static bool HandleCanStopIfTrue(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var loops = GetLoops(selection);
         // A single loop without a condition disables the command for the whole mixed selection.
         bool hasUnset = loops.Any(loop => GetMode(loop) == LoopConditionMode.Unset);
         // On an empty selection, FirstOrDefault gives null and GetMode returns Unset. Any() is
         // false for both checks, so the command is unchecked and enabled.
         var firstMode = GetMode(loops.FirstOrDefault());
         bool haveDifferentMode = loops.Any(loop => firstMode != GetMode(loop));
         // The radio button is checked only when every selected loop is already StopIfTrue. A
         // mixed selection shows no radio button checked.
         bool isChecked = !hasUnset && !haveDifferentMode && firstMode == LoopConditionMode.StopIfTrue;

         ((ICheckableCommandParameter) parameter).IsChecked = isChecked;

         // Enabled or disabled depends only on whether every loop has a condition, not on its
         // current mode.
         return !hasUnset;
      }

      /// <summary>
      /// Helper method for <see cref="LoopStopIfTrueCommand"/> Execute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      private static void HandleStopIfTrue(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         // A new LoopEditor is created around each loop so that the setter goes through
         // ChangeStopBehavior and its transaction. The projection is lazy, so Any, First and
         // ForEach each construct their own editors.
         var editors = GetLoops(selection).Select(loop => new LoopEditor(loop)).WhereNotNull();
         if (editors.Any())
         {
            using (var transaction = editors.First().TransactionManager.BeginTransaction(
               "Set LoopConditioinMode StopIfTrue", TransactionPurpose.User))
            {
               // Each editor opens its own nested transaction inside this outer one. Committing
               // the outer one makes the whole change a single undo step.
               editors.ForEach(editor => editor.LoopConditionMode = LoopConditionMode.StopIfTrue);
               transaction.Commit();
            }
         }
      }

      /// <summary>
      /// Helper method for <see cref="LoopContinueIfTrueCommand"/> CanExecute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      /// <returns></returns>
      private static bool HandleCanContinueIfTrue(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var loops = GetLoops(selection);
         bool hasUnset = loops.Any(loop => GetMode(loop) == LoopConditionMode.Unset);
         var firstMode = GetMode(loops.FirstOrDefault());
         bool haveDifferentMode = loops.Any(loop => firstMode != GetMode(loop));
         // Uses the same rules as the Stop If True check, but the radio button is checked only
         // when every loop is ContinueIfTrue.
         bool isChecked = !hasUnset && !haveDifferentMode && firstMode == LoopConditionMode.ContinueIfTrue;

         ((ICheckableCommandParameter) parameter).IsChecked = isChecked;

         return !hasUnset;
      }

      /// <summary>
      /// Helper method for <see cref="LoopContinueIfTrueCommand"/> Execute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      private static void HandleContinueIfTrue(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var editors = GetLoops(selection).Select(loop => new LoopEditor(loop)).WhereNotNull();
         if (editors.Any())
         {
            using (var transaction = editors.First().TransactionManager.BeginTransaction(
               "Set LoopConditioinMode ContinueIfTrue", TransactionPurpose.User))
            {
               // Loops without a condition are left unchanged by ChangeStopBehavior.
               // HandleCanContinueIfTrue already disables the command when any such loop is
               // selected.
               editors.ForEach(editor => editor.LoopConditionMode = LoopConditionMode.ContinueIfTrue);
               transaction.Commit();
            }
         }
      }
      #endregion

      #region "Infinite"
      /// <summary>
      /// Helper method for <see cref="LoopRunInfinitelyCommand"/> CanExecute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      /// <returns></returns>
      private static bool HandleCanRunInfinitely(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var loops = GetLoops(selection);
         bool hasUnset = loops.Any(loop => GetMode(loop) == LoopConditionMode.Unset);
         var firstMode = GetMode(loops.FirstOrDefault());
         bool haveDifferentMode = loops.Any(loop => firstMode != GetMode(loop));
         // Uses the same rules as the other mode checks, with the radio button checked only when
         // every loop is Infinite.
         bool isChecked = !hasUnset && !haveDifferentMode && firstMode == LoopConditionMode.Infinite;

         ((ICheckableCommandParameter) parameter).IsChecked = isChecked;

         return !hasUnset;
      }

      /// <summary>
      /// Helper method for <see cref="LoopRunInfinitelyCommand"/> Execute.
      /// </summary>
      /// <param name="parameter"></param>
      /// <param name="selection"></param>
      /// <param name="host"></param>
      /// <param name="site"></param>
      private static void HandleRunInfinitely(ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         Composition.ICompositionHost host,
         DocumentEditSite site)
      {
         var editors = GetLoops(selection).Select(loop => new LoopEditor(loop)).WhereNotNull();
         if (editors.Any())
         {
            using (var transaction = editors.First().TransactionManager.BeginTransaction(
               "Set LoopConditioinMode Infinite", TransactionPurpose.User))
            {
               // Infinite is stored as a LoopConditionMode on the condition. It therefore needs a
               // condition to be present, just like the other modes.
               editors.ForEach(editor => editor.LoopConditionMode = LoopConditionMode.Infinite);
               transaction.Commit();
            }
         }
      }
      #endregion
   }
}
