/*
 * An editor for an in-place element structure that places paired read/write border nodes
 * ("posers") of three kinds, exposed in the configuration pane's behavior group and in the editing
 * context menu. Each static handler takes the Y of the context-menu click in the first selected
 * item's view, or 0 without one, and passes it to every selected editor. Each instance method
 * hands AddPosers a transaction description and a creation lambda. AddPosers snaps and clamps the
 * Y, moves it below overlapping border nodes, grows the structure if needed, and runs the lambda,
 * all inside one atomic transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    public class InPlaceElementStructureEditor : StructureEditor
    {
        #region Commands

        /// <summary>
        /// Header entry with no handler of its own; the three add commands below name it as
        /// PopupMenuParent, so they appear beneath it ordered by their Weight values 1, 2 and 3.
        /// </summary>
        public static readonly ICommandEx InPlaceElementStructureCreateHeaderCommand = new ShellRelayCommand
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure_CreateHeaderCommand",
            LabelTitle = LocalizedStrings.InPlaceElementStructure_Create,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1,
        };

        public static readonly ICommandEx AddDataValueReferenceReadWritePosersCommand = new ShellSelectionRelayCommand(HandleDataValueReferenceAddReadWritePosers)
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure.AddDataValueReferenceReadPoserCommand",
            LabelTitle = LocalizedStrings.InPlaceElementStructure_AddDataValueReference,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Create_Read_Write_Posers_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Create_Read_Write_Posers_32x32.png"),
            UIType = "button",
            PopupMenuParent = InPlaceElementStructureCreateHeaderCommand,
            Weight = 1,
        };

        public static readonly ICommandEx AddArrayIndexReplaceReadWritePosersCommand = new ShellSelectionRelayCommand(HandleArrayIndexReplaceAddReadWritePosers)
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure.AddArrayIndexReplaceReadPoserCommand",
            LabelTitle = LocalizedStrings.InPlaceElementStructure_AddArrayIndexReplace,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Create_Read_Write_Posers_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Create_Read_Write_Posers_32x32.png"),
            UIType = "button",
            PopupMenuParent = InPlaceElementStructureCreateHeaderCommand,
            Weight = 2,
        };

        public static readonly ICommandEx AddUnbundleBundleReadWritePosersCommand = new ShellSelectionRelayCommand(HandleUnbundleBundleAddReadWritePosers)
        {
            UniqueId = "NI.LabVIEW.VI:InPlaceElementStructure.AddUnbundleBundleReadPoserCommand",
            LabelTitle = LocalizedStrings.InPlaceElementStructure_AddUnbundleBundle,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Create_Read_Write_Posers_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource(@"Designer/Resources/BlockDiagram/Create_Read_Write_Posers_32x32.png"),
            UIType = "button",
            PopupMenuParent = InPlaceElementStructureCreateHeaderCommand,
            Weight = 3,
        };

        #endregion

        /// <summary>
        /// Size of each poser's footprint used for the overlap test and the bottom clamp; the
        /// height also sets how much room is added when the structure grows.
        /// </summary>
        private const int PoserWidth = 40;
        private const int PoserHeight = 40;

        public InPlaceElementStructureEditor(InPlaceElementStructure model) : base(model) { }

        public override NineGridData ForegroundImageData
        {
            get
            {
                NineGridData data = base.ForegroundImageData;
                // Slicing of 74 left and right and 24 top and bottom keeps those border bands of
                // the foreground image unscaled while the middle stretches to the structure's
                // size.
                data.Slicing = new Thickness(74, 24, 74, 24);
                data.HorizontalAlignment = HorizontalAlignment.Stretch;
                data.VerticalAlignment = VerticalAlignment.Stretch;
                return data;
            }
        }

        public InPlaceElementStructure InPlaceElementStructure => (InPlaceElementStructure)Element;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(AddDataValueReferenceReadWritePosersCommand);
                    context.Add(AddArrayIndexReplaceReadWritePosersCommand);
                    context.Add(AddUnbundleBundleReadWritePosersCommand);
                }
            }
        }

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Entries are added only while the menu is built in editing mode and only when this
            // editor itself is the view model source, not when a child raised the event.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && args.ViewModelSource == this)
            {
                args.Add(new ShellCommandInstance(AddDataValueReferenceReadWritePosersCommand));
                args.Add(new ShellCommandInstance(AddArrayIndexReplaceReadWritePosersCommand));
                args.Add(new ShellCommandInstance(AddUnbundleBundleReadWritePosersCommand));
            }
        }

        public void AddDataValueReferenceReadWritePosers()
        {
            // Passing the top border thickness gives the highest allowed Y: the snap step
            // subtracts (top - top) % 5 = 0, and the clamp keeps it.
            AddDataValueReferenceReadWritePosers(InPlaceElementStructure.OuterBorderThickness.Top);
        }

        /// <summary>
        /// The atomic action and transaction group the height change and the poser creation into
        /// one undoable step; if the callback throws, the transaction is disposed without Commit.
        /// </summary>
        private void AddPosers(string transactionDescription, double top, Action<InPlaceElementStructure, float> addAction)
        {
            const float posersHeight = PoserHeight;

            using (TransactionManager.BeginAtomicAction())
            using (IActiveTransaction tx = TransactionManager.BeginTransaction(transactionDescription))
            {
                // Worked example with a top border of 24 and a click at Y 63: the snap subtracts
                // (63 - 24) % 5 = 4, giving 59, which is 35 below the border. With height 200 and
                // bottom border 24, the clamp caps the Y at 200 - 24 - 40 = 136.
                Execute<InPlaceElementStructure>(model =>
                {
                    // snap the chosen Y to 5 pixel raster
                    top -= (top - model.OuterBorderThickness.Top) % 5;

                    // clamp: Y should not be above the header
                    top = Math.Max(top, model.OuterBorderThickness.Top);

                    // clamp: Y should not be too close to the bottom border, so that posers fit
                    top = Math.Min(top, model.Height - model.OuterBorderThickness.Bottom - posersHeight);

                    // check if there are other border nodes in the way, adjust the Y if so
                    SMRect leftRect = new SMRect(-4, top, PoserWidth, posersHeight);
                    // The left rectangle starts 4 pixels outside the left edge and the right one
                    // extends 4 past the right edge, so both straddle the borders where border
                    // nodes sit.
                    SMRect rightRect = new SMRect(model.Width - PoserWidth + 4, top, PoserWidth, posersHeight);
                    // Both rectangles move down together in 5-pixel steps, keeping the raster,
                    // until neither overlaps any border node. This can push the Y past the earlier
                    // bottom clamp.
                    while (model.BorderNodes.Any(node => node.Bounds.Overlaps(leftRect) || node.Bounds.Overlaps(rightRect)))
                    {
                        leftRect.Y += 5;
                        rightRect.Y += 5;
                    }

                    // if our Y is now lower than any header size, grow the node
                    if (leftRect.Bottom > model.Height - model.OuterBorderThickness.Bottom)
                    {
                        // Example: with the poser bottom at 190, height 200 and bottom border 24,
                        // 190 > 176, so the height becomes 190 + 40 = 230, leaving one poser
                        // height below the pair.
                        model.Height = leftRect.Bottom + posersHeight;
                    }

                    // The lambda receives the final Y after snapping, clamping and overlap
                    // shifting, and runs inside the Execute callback, so its model changes belong
                    // to the same transaction.
                    addAction(model, leftRect.Y);
                });
                tx.Commit();
            }
        }

        public void AddDataValueReferenceReadWritePosers(float top) => AddPosers(
            "Add data value reference read/write posers", 
            top,
            (model, nodeTop) =>
            {
                // The read poser copies the write poser's Top so the pair sits on one row across
                // both borders.
                DataValueReferenceWritePoser posers = model.MakeDataValueReferenceReadWritePosers();
                posers.Top = nodeTop;
                posers.ReadPoser.Top = posers.Top;
            });

        public void AddArrayIndexReplaceReadWritePosers(float top) => AddPosers(
            "Add array index/replace read/write posers", 
            top,
            (model, nodeTop) =>
            {
                // As with the data value reference pair, the read poser is aligned to the write
                // poser's Top.
                ArrayIndexReplaceWritePoser posers = model.MakeArrayIndexReplaceReadWritePosers();
                posers.Top = nodeTop;
                posers.ReadPoser.Top = posers.Top;
            });

        public void AddUnbundleBundleReadWritePosers(float top) => AddPosers(
            "Add bundle/unbundle read/write posers",
            top,
            (model, nodeTop) =>
            {
                UnbundleBundleWritePoser posers = model.MakeUnbundleBundleReadWritePosers();
                // Unlike the other two kinds, the posers' own Top is the Y minus the top border
                // thickness, while both paired outer tunnels take the unadjusted Y; the read poser
                // copies the write poser's adjusted Top.
                posers.Top = nodeTop - model.OuterBorderThickness.Top;
                posers.PairedWritePoserOuterTunnel.Top = nodeTop;
                posers.ReadPoser.Top = posers.Top;
                posers.ReadPoser.PairedReadPoserOuterTunnel.Top = nodeTop;
            });

        /// <summary>
        /// The click Y is measured in the first selected item's view. Without context-menu info, as
        /// when run from the configuration pane, top stays 0 and AddPosers clamps it up to the top
        /// border. The same Y is applied to every selected editor.
        /// </summary>
        private static void HandleDataValueReferenceAddReadWritePosers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            PlatformVisual blockDiagramView = selection.Select(item => item.View).FirstOrDefault();
            ContextMenuInfo ctxInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();

            float top = 0;
            if (ctxInfo != null && !blockDiagramView.IsEmpty)
            {
                top = ctxInfo.ClickPosition.GetPosition(blockDiagramView).Y;
            }

            selection.OfType<InPlaceElementStructureEditor>().ForEach(vm => vm.AddDataValueReferenceReadWritePosers(top));
        }

        /// <summary>
        /// Same flow as the data value reference handler, creating array index/replace pairs.
        /// </summary>
        private static void HandleArrayIndexReplaceAddReadWritePosers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            PlatformVisual blockDiagramView = selection.Select(item => item.View).FirstOrDefault();
            ContextMenuInfo ctxInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();

            float top = 0;
            if (ctxInfo != null && !blockDiagramView.IsEmpty)
            {
                top = ctxInfo.ClickPosition.GetPosition(blockDiagramView).Y;
            }

            selection.OfType<InPlaceElementStructureEditor>().ForEach(vm => vm.AddArrayIndexReplaceReadWritePosers(top));
        }

        /// <summary>
        /// Same flow as the data value reference handler, creating unbundle/bundle pairs.
        /// </summary>
        private static void HandleUnbundleBundleAddReadWritePosers(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            PlatformVisual blockDiagramView = selection.Select(item => item.View).FirstOrDefault();
            ContextMenuInfo ctxInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();

            float top = 0;
            if (ctxInfo != null && !blockDiagramView.IsEmpty)
            {
                top = ctxInfo.ClickPosition.GetPosition(blockDiagramView).Y;
            }

            selection.OfType<InPlaceElementStructureEditor>().ForEach(vm => vm.AddUnbundleBundleReadWritePosers(top));
        }
    }
}
