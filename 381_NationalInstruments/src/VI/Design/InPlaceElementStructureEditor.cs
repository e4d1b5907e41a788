/*
 * Adds a "create" header and three commands, each placing a pair of read/write posers, to the In
 * Place Element Structure's configuration pane and context menu. Each command handler takes the
 * vertical click position relative to the first selected item's view and calls the matching
 * Add…Posers method on every selected editor of this type. Those methods all go through AddPosers,
 * which opens one atomic transaction, snaps and clamps the requested top, and moves down in 5-unit
 * steps until neither side collides with an existing border node. It then grows the structure if
 * the spot falls below the inner bottom edge, and finally runs a per-kind action that creates the
 * posers and sets their tops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DiagramInput;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the In Place Element Structure editor.
    /// </summary>
    public class InPlaceElementStructureEditor : StructureEditor
    {
        #region Commands
        /// <summary>
        /// Command for creating the In Place Element Structure
        /// </summary>
        public static readonly ICommandEx InPlaceElementStructureCreateHeaderCommand = new ShellRelayCommand
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure_CreateHeaderCommand",
            LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.InPlaceElementStructure_Create,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1,
        };

        /// <summary>
        /// Command for creating read/write posers
        /// </summary>
        public static readonly ICommandEx AddDataValueReferenceReadWritePosersCommand = new ShellSelectionRelayCommand(HandleDataValueReferenceAddReadWritePosers)
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure.AddDataValueReferenceReadPoserCommand",
            LabelTitle = "Create DVR Read / Write Elements",
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Read_Write_Posers_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Read_Write_Posers_32x32.png"),
            UIType = "button",
            PopupMenuParent = InPlaceElementStructureCreateHeaderCommand,
            Weight = 1
        };

        /// <summary>
        /// Command for creating read/write posers
        /// </summary>
        public static readonly ICommandEx AddArrayIndexReplaceReadWritePosersCommand = new ShellSelectionRelayCommand(HandleArrayIndexReplaceAddReadWritePosers)
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure.AddArrayIndexReplaceReadPoserCommand",
            LabelTitle = "Create Array Index / Replace Elements",
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Read_Write_Posers_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Read_Write_Posers_32x32.png"),
            UIType = "button",
            PopupMenuParent = InPlaceElementStructureCreateHeaderCommand,
            Weight = 2
        };

        /// <summary>
        /// Command for creating read/write posers
        /// </summary>
        public static readonly ICommandEx AddUnbundleBundleReadWritePosersCommand = new ShellSelectionRelayCommand(HandleUnbundleBundleAddReadWritePosers)
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure.AddUnbundleBundleReadPoserCommand",
            LabelTitle = "Create Bundle / Unbundle Elements",
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Read_Write_Posers_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Create_Read_Write_Posers_32x32.png"),
            UIType = "button",
            PopupMenuParent = InPlaceElementStructureCreateHeaderCommand,
            Weight = 3
        };
        #endregion Commands

        /// <summary>
        /// Every poser is assumed to fill this 40 by 40 box, both when searching for a free spot
        /// and when clamping or growing the structure.
        /// </summary>
        private const int PoserWidth = 40;
        private const int PoserHeight = 40;

        /// <summary>
        /// Initializes a new instance of the InPlaceElementStructureEditor class
        /// </summary>
        public InPlaceElementStructureEditor(InPlaceElementStructure model)
            : base(model)
        {
        }

        /// <summary>
        /// Returns this editor's foreground image
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                // The 74-unit left/right and 24-unit top/bottom edges of the image keep their size
                // while the middle stretches to fill the structure's bounds.
                var data = base.ForegroundImageData;
                data.Slicing = new Thickness(74, 24, 74, 24);
                data.HorizontalAlignment = HorizontalAlignment.Stretch;
                data.VerticalAlignment = VerticalAlignment.Stretch;
                return data;
            }
        }

        /// <summary>
        /// Gets the model associated with this ViewModel.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get { return (InPlaceElementStructure)Element; }
        }

        /// <summary>
        /// Creates In Place Element Structure Diagram element commands
        /// </summary>
        /// <param name="context">Information about the command content to create under the structure.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            //Format menus so that the Style config panel and model commands are in the same group.
            using (context.AddConfigurationPaneContent())
            {
                // The three poser commands sit in the behavior group of the configuration pane, so
                // they appear next to the structure's other model commands.
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(AddDataValueReferenceReadWritePosersCommand);
                    context.Add(AddArrayIndexReplaceReadWritePosersCommand);
                    context.Add(AddUnbundleBundleReadWritePosersCommand);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Adding this here since standard editor commands have the Editing BindingKeyword.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains(BindingKeyword.Editing) &&
                args.ViewModelSource == this)
            {
                // This runs only for menus built with the Editing keyword whose source is this
                // editor, so menus raised on child elements do not get these commands.
                args.Add(new ShellCommandInstance(AddDataValueReferenceReadWritePosersCommand));
                args.Add(new ShellCommandInstance(AddArrayIndexReplaceReadWritePosersCommand));
                args.Add(new ShellCommandInstance(AddUnbundleBundleReadWritePosersCommand));
            }
        }

        /// <summary>
        /// Adds DataValueReference read/write posers to the structure
        /// </summary>
        public void AddDataValueReferenceReadWritePosers()
        {
            // Passing the top border thickness makes AddPosers use the first slot just below the
            // top border, then search downward from there.
            AddDataValueReferenceReadWritePosers(InPlaceElementStructure.OuterBorderThickness.Top);
        }

        /// <summary>
        /// The atomic action and user-change transaction make the poser creation and any resize of
        /// the structure a single undoable change. addAction receives the model and the chosen Y of
        /// the left search box.
        /// </summary>
        private void AddPosers(String transactionDescription, double top, Action<InPlaceElementStructure, float> addAction)
        {
            using (TransactionManager.BeginAtomicAction())
            {
                using (var txn = TransactionManager.BeginTransaction(transactionDescription, TransactionPurpose.UserModelChange))
                {
                    Execute<InPlaceElementStructure>(model =>
                    {
                        // Snap the top to the nearest multiple 5, with the lower bound being below the top border
                        top -= (top - model.OuterBorderThickness.Top) % 5;
                        // Snapping rounds down to a multiple of 5 counted from the top border;
                        // with border 10 and top 37, (37-10)%5 is 2, so top becomes 35. A top
                        // above the border gives a negative remainder, e.g. top 3 becomes 5, and
                        // Max then raises it to 10.
                        top = Math.Max(top, model.OuterBorderThickness.Top);

                        // Keep the top up in the view
                        top = Math.Min(top, model.Height - model.OuterBorderThickness.Bottom - PoserHeight);

                        // Find the first open spot for the posers
                        SMRect leftRect = new SMRect(PoserWidth * -0.1, top, PoserWidth, PoserHeight);
                        // Both boxes straddle the structure's edges by 10% of the poser width: the
                        // left one starts at x = -4 and the right one at Width - 36, so each
                        // extends 4 units past its edge.
                        SMRect rightRect = new SMRect(model.Width - PoserWidth + PoserWidth * 0.1, top, PoserWidth, PoserHeight);
                        // Both boxes move down together so the pair stays level; the loop stops at
                        // the first Y where neither box overlaps any border node on the structure.
                        while (model.BorderNodes.Any(node => node.Bounds.Overlaps(leftRect) || node.Bounds.Overlaps(rightRect)))
                        {
                            leftRect.Y += 5F;
                            rightRect.Y += 5F;
                        }

                        // Grow the structure so the poser fits
                        if (leftRect.Bottom > model.Height - model.OuterBorderThickness.Bottom)
                        {
                            // Because the Min clamp runs before the search, the search can push
                            // the boxes past the inner bottom edge. The new height leaves an extra
                            // poser height below the box: Height 100, bottom border 10 and a box
                            // bottom of 95 give a height of 135.
                            model.Height = (float)leftRect.Bottom + PoserHeight;
                        }

                        // Adds the read/write posers.
                        addAction.Invoke(model, (float)leftRect.Y);
                    });

                    // The transaction is committed only after the whole placement has run; if
                    // Execute throws, Commit is never reached.
                    txn.Commit();
                }
            }
        }

        /// <summary>
        /// Adds DataValueReference read/write posers to the structure
        /// </summary>
        public void AddDataValueReferenceReadWritePosers(Single top)
        {
            AddPosers("Add data value reference read/write posers", top, (model, nodeTop) =>
            {
                // Both posers of the pair take the same Y, so they line up across the structure.
                var writePoser = model.MakeDataValueReferenceReadWritePosers();
                writePoser.Top = nodeTop;
                writePoser.ReadPoser.Top = writePoser.Top;
            });
        }

        /// <summary>
        /// Adds array index/replace read/write posers to the structure
        /// </summary>
        public void AddArrayIndexReplaceReadWritePosers(Single top)
        {
            AddPosers("Add array index/replace read/write posers", top, (model, nodeTop) =>
            {
                // As with the data value reference pair, the read poser takes the write poser's
                // Top so both sides sit at the found Y.
                var writePoser = model.MakeArrayIndexReplaceReadWritePosers();
                writePoser.Top = nodeTop;
                writePoser.ReadPoser.Top = writePoser.Top;
            });
        }

        /// <summary>
        /// Adds bundle/unbundle read/write posers to the structure
        /// </summary>
        public void AddUnbundleBundleReadWritePosers(Single top)
        {
            AddPosers("Add bundle/unbundle read/write posers", top, (model, nodeTop) =>
            {
                var writePoser = model.MakeUnbundleBundleReadWritePosers();
                // Unlike the other two kinds, the posers here take the found Y minus the top
                // border thickness, while their paired outer tunnels take the found Y unchanged.
                writePoser.Top = nodeTop - model.OuterBorderThickness.Top;
                writePoser.PairedWritePoserOuterTunnel.Top = nodeTop;
                writePoser.ReadPoser.Top = writePoser.Top;
                // The read side mirrors the write side: the poser copies the write poser's offset
                // Top and its outer tunnel takes the found Y.
                writePoser.ReadPoser.PairedReadPoserOuterTunnel.Top = nodeTop;
            });
        }

        #region Command Handlers
        /// <summary>
        /// The click position comes from the ContextMenuInfo service on the parameter. When that
        /// service is absent, or the first view is empty, top stays 0, and AddPosers then raises it
        /// to the top border.
        /// </summary>
        static private void HandleDataValueReferenceAddReadWritePosers(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var parentView = selection.Select(item => item.View).FirstOrDefault();

            var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            Single top = 0;
            if (contextMenuInfo != null && !parentView.IsEmpty)
            {
                // The Y is taken relative to the first selected item's view, and that same value
                // is passed to every selected editor.
                top = contextMenuInfo.ClickPosition.GetPosition(parentView).Y;
            }

            // Selected items that are not InPlaceElementStructureEditor instances are ignored.
            selection.OfType<InPlaceElementStructureEditor>().ForEach(vm => vm.AddDataValueReferenceReadWritePosers(top));
        }

        /// <summary>
        /// This handler works like the data value reference handler and differs only in the Add
        /// method it calls on each selected editor.
        /// </summary>
        static private void HandleArrayIndexReplaceAddReadWritePosers(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var parentView = selection.Select(item => item.View).FirstOrDefault();

            var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            Single top = 0;
            if (contextMenuInfo != null && !parentView.IsEmpty)
            {
                top = contextMenuInfo.ClickPosition.GetPosition(parentView).Y;
            }

            // Each selected editor runs its own AddPosers transaction.
            selection.OfType<InPlaceElementStructureEditor>().ForEach(vm => vm.AddArrayIndexReplaceReadWritePosers(top));
        }

        /// <summary>
        /// This handler also differs from the others only in the method it calls, which applies the
        /// border-offset placement used for bundle/unbundle posers.
        /// </summary>
        static private void HandleUnbundleBundleAddReadWritePosers(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var parentView = selection.Select(item => item.View).FirstOrDefault();

            var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            Single top = 0;
            if (contextMenuInfo != null && !parentView.IsEmpty)
            {
                top = contextMenuInfo.ClickPosition.GetPosition(parentView).Y;
            }

            // Selected items of other types are skipped, so a mixed selection adds posers only to
            // the In Place Element Structures in it.
            selection.OfType<InPlaceElementStructureEditor>().ForEach(vm => vm.AddUnbundleBundleReadWritePosers(top));
        }
        #endregion
    }
}
