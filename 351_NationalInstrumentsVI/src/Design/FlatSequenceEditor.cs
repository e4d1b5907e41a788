using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Composition;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a Flat Sequence in the block diagram.
    /// </summary>
    public class FlatSequenceEditor : SequenceStructureViewModel
    {
        /// <summary>
        /// This prefix is shared by all UniqueIds of this editor's commands, so changing it changes
        /// every command's id.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.LabVIEW.VI:FlatSequence.";

        /// <summary>
        /// Initializes a new instance of the FlatSequenceEditor class.
        /// </summary>
        /// <param name="model">The model.</param>
        public FlatSequenceEditor(FlatSequence model) : base(model)
        {
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        public FlatSequence FlatSequence
        {
            get
            {
                return (FlatSequence)Element;
            }
        }

        /// <summary>
        /// Gets the command bindings.
        /// </summary>
        /// <value>The command bindings.</value>
        protected override System.Collections.Generic.IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // The base bindings stay in place; the frame deletion bindings are added after
                // them.
                return base.CommandBindings.Concat(new[]
                    {
                        new CommandBinding(
                            DocumentCommands.Backspace,
                            OnDeleteFrameCommand,
                            CanDeleteFrame),
                        new CommandBinding(
                            DocumentCommands.Delete,
                            OnDeleteFrameCommand,
                            CanDeleteFrame)
                    });
            }
        }

        /// <summary>
        /// Gets the icon data.
        /// Generated vector image data with best versions for different sizes.
        /// </summary>
        /// <value>The icon data.</value>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                var imageSource = new ViewModelImageData(this);
                imageSource.VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Design/Resources/FlatSequence_40x40.xml");
                yield return imageSource;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedDiagram.
        /// </summary>
        public new FlatSequenceDiagram SelectedDiagram
        {
            get
            {
                // This returns null when nothing is selected or the base selection is not a
                // FlatSequenceDiagram. The add methods treat null as the end or the start.
                return base.SelectedDiagram as FlatSequenceDiagram;
            }
            set
            {
                base.SelectedDiagram = value;
            }
        }

        /// <summary>
        /// Create the CommandInstances for this ViewModel
        /// </summary>
        /// <param name="context"></param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // These are the same three commands the context menu gets, grouped under the frames
            // header in the configuration pane.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(FlatSequenceFramesHeaderCommand))
                {
                    context.Add(new ShellCommandInstance(AddFrameBeforeCommand));
                    context.Add(new ShellCommandInstance(AddFrameAfterCommand));
                    context.Add(new ShellCommandInstance(DeleteFrameCommand));
                }
            }
        }

        /// <summary>
        /// Deletes the respected diagram (frame) from the flat sequence
        /// </summary>
        /// <param name="diagram">The diagram to be deleted</param>
        public void DeleteFrame(FlatSequenceDiagram diagram)
        {
            // the diagram is in the flat sequence, let's delete it
            if (FlatSequence.NestedDiagrams.Contains(diagram))
            {
                using (var transaction = TransactionManager.BeginTransaction("Delete Sequence Frame"))
                {
                    // CanDeleteFrame and HandleCanDeleteFrame only enable deletion when more than
                    // one frame exists. This call itself does not check the count, so callers must
                    // keep at least one frame.
                    FlatSequence.RemoveFrame(diagram);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Adds a new frame to the sequence structure after the respected diagram (frame).
        /// </summary>
        /// <param name="diagram">The diagram after which the new frame will be added.</param>
        public void AddFrameAfter(FlatSequenceDiagram diagram)
        {
            // this function is called from context menu when user adds after the last frame
            if (diagram == null)
            {
                // A null diagram appends at the end, since Count() is one past the last index.
                AddFrame(FlatSequence.NestedDiagrams.Count());
                return;
            }
            // We only allow the diagram to be selected if it's a diagram in the flat sequence
            if (FlatSequence.NestedDiagrams.Contains(diagram))
            {
                // Get the index of the selected nested diagram
                var index = FlatSequence.NestedDiagrams.ToList().IndexOf(diagram);

                // We insert the new diagram 1 position after the selected diagram found in the flat sequence.
                AddFrame(index + 1);
            }
        }

        /// <summary>
        /// Adds a new frame to the sequence before the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram before the new frame is appended. Null for the first frame.</param>
        public void AddFrameBefore(FlatSequenceDiagram diagram)
        {
            // this function is called from context menu when user adds before the first frame
            if (diagram == null)
            {
                // A null diagram inserts at index 0, which puts the new frame first.
                AddFrame(0);
                return;
            }

            // We only allow the diagram to be selected if it's a diagram in the flat sequence
            if (FlatSequence.NestedDiagrams.Contains(diagram))
            {
                // The insertion and the bounds change share one transaction, so they commit and
                // undo as a single step.
                using (var transaction = TransactionManager.BeginTransaction("Add Sequence Frame before"))
                {
                    // Get the index of the selected nested diagram and add a diagram 1 slot to the right
                    // which makes the selected diagram the new one before it.
                    var diagramIndex = FlatSequence.NestedDiagrams.ToList().IndexOf(diagram);
                    var newFrame = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);
                    // Inserting at the selected frame's own index pushes that frame one slot
                    // right, which puts the new frame before it.
                    FlatSequence.InsertFrame(diagramIndex, newFrame);

                    // the box is supposed to change its boundaries in the negative x-direction by the width of the diagram + the border size
                    // e.g. if left border was left = 456 then the new left border is left = left-width-borderoffset and thicknetss =  width+2*borderoffset
                    // in addition to the width of the diagram, to the length of the sequence and the inner border width
                    var recLeft = FlatSequence.Left - newFrame.Width - FlatSequence.InnerBorderThickness;
                    var recWidth = FlatSequence.Width + newFrame.Width + FlatSequence.InnerBorderThickness;
                    FlatSequence.Bounds = new SMRect(recLeft, FlatSequence.Top, recWidth, FlatSequence.Height);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Adds a new frame to the sequence
        /// </summary>
        /// <param name="index">The index to insert the new frame at</param>
        private void AddFrame(int index)
        {
            // Plain insertion does not change the structure's bounds, unlike AddFrameBefore.
            using (var transaction = TransactionManager.BeginTransaction("Add Sequence Frame"))
            {
                var newFrame = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);
                FlatSequence.InsertFrame(index, newFrame);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Called when the model tree is modified. Allows for additional actions
        /// based on the transaction item.
        /// </summary>
        /// <param name="owner">Owner</param>
        /// <param name="oldComponent">Component removed</param>
        /// <param name="transactionItem">Transaction item associated with the event</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // Reselection only happens when the removed component was the selected frame and the
            // transaction item carries the old index. Removals of other frames leave the selection
            // alone.
            if (oldComponent == SelectedDiagram && transactionItem is OwnerComponentTransactionItem itemInfo)
            {
                FlatSequenceDiagram firstNestedDiagram = null;
                // Finds the frame that takes the selection after the selected frame is removed.
                // The loop keeps walking up to the removed frame's old index, so it settles on the
                // frame that now sits at that position. If that index is past the end, the loop
                // stops at the new last frame. Example: with frames A, B, C and B selected and
                // removed, OldComponentIndex is 1 and C is selected. The "|| firstNestedDiagram ==
                // null" term lets the loop run past components that are not FlatSequenceDiagram
                // until it finds a frame.
                for (int i = 0; i <= itemInfo.OldComponentIndex || firstNestedDiagram == null; i++)
                {
                    // This check guards ElementAt against running past the end. That happens when
                    // the removed frame was last, or when no component is a frame; in the second
                    // case SelectedDiagram becomes null.
                    if (i == FlatSequence.Components.Count())
                    {
                        break;
                    }
                    firstNestedDiagram = FlatSequence.Components.ElementAt(i) as FlatSequenceDiagram;
                }
                SelectedDiagram = firstNestedDiagram;
            }
        }

        /// <summary>
        /// Creates the visual control for the structure.
        /// </summary>
        /// <param name="parent">Parent</param>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new SequenceStructureControl();
        }

        /// <summary>
        /// Called to prepopulate the context menu for this element.
        /// </summary>
        /// <param name="args">Additional arguments</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Frame commands are added only in editing menus raised on this structure itself.
            // Menus raised on nested elements do not get them.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && args.ViewModelSource == this)
            {
                args.Add(new ShellCommandInstance(AddFrameBeforeCommand));
                args.Add(new ShellCommandInstance(AddFrameAfterCommand));
                args.Add(new ShellCommandInstance(DeleteFrameCommand));
            }
        }

        private void OnDeleteFrameCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteFrame(SelectedDiagram);
            // Marking the event handled stops Delete or Backspace from also reaching the base
            // bindings, which could delete the whole structure.
            e.Handled = true;
        }

        private void CanDeleteFrame(object sender, CanExecuteRoutedEventArgs e)
        {
            // Deletion is allowed only with a selected frame and at least two frames, so the
            // sequence always keeps one frame. The same rule is repeated in HandleCanDeleteFrame
            // for the shell commands.
            e.CanExecute = SelectedDiagram != null && NestedDiagrams.HasMoreThan(1);
        }

        private static void HandleAddFrameAfter(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection
                .OfType<FlatSequenceEditor>()
                .ForEach(vm => vm.AddFrameAfter(vm.SelectedDiagram));
        }

        private static bool HandleCanAddFrame(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Adding a frame needs no selected frame, because a null SelectedDiagram makes
            // AddFrameAfter append and AddFrameBefore prepend.
            return selection.OfType<FlatSequenceEditor>().Any();
        }

        private static void HandleAddFrameBefore(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection
                .OfType<FlatSequenceEditor>()
                .ForEach(vm => vm.AddFrameBefore(vm.SelectedDiagram));
        }

        private static void HandleDeleteFrame(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection
                .OfType<FlatSequenceEditor>()
                .ForEach(vm => vm.DeleteFrame(vm.SelectedDiagram));
        }

        private static bool HandleCanDeleteFrame(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // With several sequences selected, the command is enabled only when every one of them
            // can lose a frame. An empty selection gives true from All.
            return selection
                .OfType<FlatSequenceEditor>()
                .All(vm => vm.SelectedDiagram != null && vm.FlatSequence.NestedDiagrams.HasMoreThan(1));
        }


        ///<summary>Command for the flat sequence frames header command.</summary>
        public static readonly ICommandEx FlatSequenceFramesHeaderCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.FlatSequenceEditor_FlatSequenceFramesHeaderCommandName,
            UniqueId = _uniqueIdPrefix + "FramesHeader",
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1
        };

        ///<summary>Command for the add frame after command.</summary>
        public static readonly ICommandEx AddFrameAfterCommand = new ShellSelectionRelayCommand(
            HandleAddFrameAfter,
            HandleCanAddFrame)
        {
            UniqueId = _uniqueIdPrefix + "AddFrameAfterCommand",
            LabelTitle = LocalizedStrings.FlatSequenceEditor_AddFrameAfterCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_After_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_After_32x32.png"),
            PopupMenuParent = FlatSequenceFramesHeaderCommand,
            Weight = 0.1
        };

        ///<summary>Command for the add frame before command.</summary>
        public static readonly ICommandEx AddFrameBeforeCommand = new ShellSelectionRelayCommand(
            HandleAddFrameBefore,
            HandleCanAddFrame)
        {
            UniqueId = _uniqueIdPrefix + "AddFrameBeforeCommand",
            LabelTitle = LocalizedStrings.FlatSequenceEditor_AddFrameBeforeCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_Before_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_Before_32x32.png"),
            PopupMenuParent = FlatSequenceFramesHeaderCommand,
            Weight = 0.2
        };

        ///<summary>Command for the delete frame command.</summary>
        public static readonly ICommandEx DeleteFrameCommand = new ShellSelectionRelayCommand(
            HandleDeleteFrame,
            HandleCanDeleteFrame)
        {
            UniqueId = _uniqueIdPrefix + "DeleteFrameCommand",
            LabelTitle = LocalizedStrings.FlatSequenceEditor_DeleteFrameCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_Frame_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_Frame_32x32.png"),
            PopupMenuParent = FlatSequenceFramesHeaderCommand,
            Weight = 0.3
        };
    }
}
