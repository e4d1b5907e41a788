/*
 * Provides the editing view model for a flat sequence structure: it adds commands that insert a
 * frame before or after the selected frame and that delete the selected frame. Those commands
 * appear in the configuration pane, the context menu and the Delete/Backspace keys. The static
 * shell commands pick each FlatSequenceEditor out of the current selection and call
 * AddFrameBefore, AddFrameAfter or DeleteFrame with that editor's SelectedDiagram. Each model
 * change runs inside its own transaction on the FlatSequence. When the selected frame is removed,
 * ComponentRemoved chooses a replacement selection and sets a flag that AtomicAnimationComplete
 * checks before refreshing selection adorners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    public class FlatSequenceEditor : SequenceStructureViewModel
    {
        public FlatSequenceEditor(FlatSequence model)
            : base(model)
        {
        }

        public FlatSequence FlatSequence
        {
            // Exposes Element with the FlatSequence type, since the constructor only accepts a
            // FlatSequence model.
            get { return (FlatSequence)Element; }
        }

        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // Backspace and Delete are appended to the inherited bindings and share one
                // handler, so either key deletes the selected frame once CanDeleteFrame allows it.
                return base.CommandBindings.Concat( new[]
                {
                    new CommandBinding(DocumentCommands.Backspace, OnDeleteFrameCommand, CanDeleteFrame),
                    new CommandBinding(DocumentCommands.Delete, OnDeleteFrameCommand, CanDeleteFrame)
                });
            }
        }

        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield return new ViewModelImageData(this) 
                { 
                    VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Design/Resources/FlatSequence_40x40.xml")
                };
            }
        }

        public FlatSequenceDiagram SelectedDiagram
        {
            get
            {
                // The as-cast yields null when the base selection is not a FlatSequenceDiagram, so
                // callers may receive null here.
                return base.SelectedDiagram as FlatSequenceDiagram;
            }
            set
            {
                base.SelectedDiagram = value;
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The three frame commands are grouped under the frames header command inside the
            // configuration pane content.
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

        public void DeleteFrame(FlatSequenceDiagram diagram)
        {
            // The Contains guard turns a null diagram, or a diagram from another structure, into a
            // no-op, and no transaction is opened. This method does not stop the last frame being
            // deleted; the can-execute checks do that.
            if (FlatSequence.NestedDiagrams.Contains(diagram))
            {
                using (var transaction = TransactionManager.BeginTransaction("Delete Sequence Frame"))
                {
                    FlatSequence.RemoveFrame(diagram);
                    transaction.Commit();
                }
            }
        }

        public void AddFrameAfter(FlatSequenceDiagram diagram)
        {
            if (null == diagram)
            {
                // With no frame selected, the new frame is appended; for example, with 3 frames it
                // is inserted at index 3.
                AddFrame(FlatSequence.NestedDiagrams.Count());
            }
            else
            { 
                if (FlatSequence.NestedDiagrams.Contains(diagram))
                {
                    var index = ListHelper.IndexOf(FlatSequence.NestedDiagrams, diagram);
                    // Inserts right after the given frame; for a frame at index 1 of 3, the new
                    // frame goes to index 2.
                    AddFrame(index + 1);
                }
            }
        }

        public void AddFrameBefore(FlatSequenceDiagram diagram)
        {
            if (null == diagram)
            {
                // A null diagram inserts at the front through AddFrame, which leaves the structure
                // bounds unchanged, unlike the branch below.
                AddFrame(0);
            }
            else
            {
                if (FlatSequence.NestedDiagrams.Contains(diagram))
                {
                    using (var transaction = TransactionManager.BeginTransaction("Add Sequence Frame before"))
                    {                   
                        var index = ListHelper.IndexOf(FlatSequence.NestedDiagrams, diagram);               
                        var newDiagram = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);

                        FlatSequence.InsertFrame(index, newDiagram);

                        // The structure grows to the left by the new frame's width plus the inner
                        // border, so the existing frames keep their position. For example, with
                        // Left 100, Width 200, a new frame width of 50 and a border of 5, width
                        // becomes 45 (the new left edge) and height becomes 255 (the new overall
                        // width).
                        var width = FlatSequence.Left - newDiagram.Width - FlatSequence.InnerBorderThickness;
                        var height = FlatSequence.Width + newDiagram.Width + FlatSequence.InnerBorderThickness;

                        // The bounds change is made inside the same transaction as the insertion,
                        // so both are committed together.
                        FlatSequence.Bounds = new SMRect(width, FlatSequence.Top, height, FlatSequence.Height);
                        transaction.Commit();
                    }
                }
            }
        }

        private void AddFrame(int index)
        {
            // Every insertion path except the non-null AddFrameBefore case goes through here, with
            // one transaction per new frame.
            using (var transaction = TransactionManager.BeginTransaction("Add Sequence Frame"))
            {
                var newDiagram = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);
                FlatSequence.InsertFrame(index, newDiagram);
                transaction.Commit();
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // if the removed frame is the SelectedDiagram, make the next frame the current One
            if (oldComponent == SelectedDiagram)
            {
                var ownerComponentTransactionItem = transactionItem as OwnerComponentTransactionItem;
                if (ownerComponentTransactionItem != null)
                {
                    FlatSequenceDiagram newSelectedDiagram = null;
                    // The loop keeps going while i is below the removed index, or until a frame
                    // has been found, and it overwrites the choice on each pass. This selects the
                    // frame just before the removed one, or the new first frame if index 0 was
                    // removed. For frames A, B, C: removing B picks A, and removing A picks B. If
                    // no components remain, it breaks with null.
                    for (var i = 0; (i < ownerComponentTransactionItem.OldComponentIndex) || (newSelectedDiagram == null); i++)
                    {
                        if (i < FlatSequence.Components.Count())
                        {
                            newSelectedDiagram = FlatSequence.Components.ElementAt(i) as FlatSequenceDiagram;
                        }
                        else
                        {
                            break;
                        }
                    }

                    SelectedDiagram = newSelectedDiagram;
                    // Adorners are refreshed later, in AtomicAnimationComplete, rather than here.
                    _refreshAdorners = true;
                }
            }
        }

        /// <summary>
        /// Set by ComponentRemoved when the selected frame was replaced; read after each atomic
        /// animation completes.
        /// </summary>
        private bool _refreshAdorners;

        protected override void AtomicAnimationComplete(object sender, EventArgs e)
        {
            base.AtomicAnimationComplete(sender, e);
            // Adorners are refreshed only after the flag is set and a view exists.
            if (_refreshAdorners && View != null)
            {
                SelectionToolViewModel.RefreshAdorners(View as DependencyObject as PlatformVisual);
            }
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // The parent is not used; a new SequenceStructureControl is created every time.
            return new SequenceStructureControl() as DependencyObject as PlatformVisual;
        }

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Sadly, everything in the LabVIEW world is built as 'structures' with an editor as a child of something in the model. If we
            // refactor the model we can probably get rid of that - but for the time being, things like the Find in Hierarchy function and
            // CreateContextMenuRoutedEventArgs don't go "down" to add items, they always stop at the top. Which makes it hard to work out
            // when the command should really be added.

            // So it's manual implementation time.
            if (!DesignerContextMenuSupport.GetBindingKeywords(args).Contains(BindingKeyword.Editing))
                return;

            // Skips menus raised for other view models, so only the structure the menu was opened
            // on adds its frame commands.
            if (args.ViewModelSource != this)
                return;
            
            args.Add(new ShellCommandInstance(AddFrameBeforeCommand));
            args.Add(new ShellCommandInstance(AddFrameAfterCommand));
            args.Add(new ShellCommandInstance(DeleteFrameCommand));
        }

        private void OnDeleteFrameCommand(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteFrame(SelectedDiagram);
            // Marked handled even when DeleteFrame made no change, for example when no frame is
            // selected.
            e.Handled = true;
        }

        private void CanDeleteFrame(object sender, CanExecuteRoutedEventArgs e)
        {
            // Requires a selected frame and at least two frames, so the keyboard path can never
            // delete the last frame.
            e.CanExecute = (null != SelectedDiagram) && NestedDiagrams.HasMoreThan(1);
        }

        #region Commands

        /// <summary>
        /// Shared prefix for the UniqueId of each command below.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.LabVIEW.VI:FlatSequence.";

        /// <summary>
        /// Acts as the PopupMenuParent of the three frame commands, and as the group passed to
        /// AddGroup in CreateCommandContent.
        /// </summary>
        public static readonly ICommandEx FlatSequenceFramesHeaderCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.FlatSequenceEditor_FlatSequenceFramesHeaderCommandName,
            UniqueId = FlatSequenceEditor._uniqueIdPrefix + "FramesHeader",
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1
        };

        public static readonly ICommandEx AddFrameAfterCommand = new ShellSelectionRelayCommand(HandleAddFrameAfter, HandleCanAddFrame)
        {
            UniqueId = _uniqueIdPrefix + "AddFrameAfterCommand",

            LabelTitle = LocalizedStrings.FlatSequenceEditor_AddFrameAfterCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_After_16x16.png") as ImageSource,
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_After_32x32.png") as ImageSource,

            PopupMenuParent = FlatSequenceFramesHeaderCommand,
            Weight = 0.1
        };

        private static void HandleAddFrameAfter(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Each selected editor acts on its own selected frame; an editor with no selected
            // frame appends at the end.
            selection.OfType<FlatSequenceEditor>().ForEach(
                vm => vm.AddFrameAfter(vm.SelectedDiagram));
        }

        private static bool HandleCanAddFrame(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Adding is enabled as soon as any flat sequence editor is in the selection, whether
            // or not a frame is selected.
            return selection.OfType<FlatSequenceEditor>().Any();
        }

        public static readonly ICommandEx AddFrameBeforeCommand = new ShellSelectionRelayCommand(HandleAddFrameBefore, HandleCanAddFrame)
        {
            UniqueId = _uniqueIdPrefix + "AddFrameBeforeCommand",

            LabelTitle = LocalizedStrings.FlatSequenceEditor_AddFrameBeforeCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_Before_16x16.png") as System.Windows.Media.ImageSource,
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Frame_Before_32x32.png") as System.Windows.Media.ImageSource,

            PopupMenuParent = FlatSequenceFramesHeaderCommand,
            Weight = 0.2
        };

        private static void HandleAddFrameBefore(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // An editor with no selected frame gets its new frame inserted at index 0.
            selection.OfType<FlatSequenceEditor>().ForEach(
                vm => vm.AddFrameBefore(vm.SelectedDiagram));
        }

        public static readonly ICommandEx DeleteFrameCommand = new ShellSelectionRelayCommand(HandleDeleteFrame, HandleCanDeleteFrame)
        {
            UniqueId = _uniqueIdPrefix + "DeleteFrameCommand",

            LabelTitle = LocalizedStrings.FlatSequenceEditor_DeleteFrameCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_Frame_16x16.png") as System.Windows.Media.ImageSource,
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_Frame_32x32.png") as System.Windows.Media.ImageSource,

            PopupMenuParent = FlatSequenceFramesHeaderCommand,
            Weight = 0.3
        };

        private static void HandleDeleteFrame(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Each selected editor deletes its own selected frame, subject to the Contains guard
            // in DeleteFrame.
            selection.OfType<FlatSequenceEditor>().ForEach(
                vm => vm.DeleteFrame(vm.SelectedDiagram));
        }

        private static bool HandleCanDeleteFrame(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Every selected editor must have a selected frame and more than one frame. With no
            // FlatSequenceEditor in the selection, All returns true and the handler then iterates
            // over nothing.
            return selection.OfType<FlatSequenceEditor>().All(vm => vm.SelectedDiagram != null && vm.FlatSequence.NestedDiagrams.HasMoreThan(1));
        }

        #endregion 
    }
}
