/*
 * Keeps the system diagram's hardware nodes sized to the edit control and keeps the canvas
 * scrolled into a valid, centred position. Whenever the root diagram raises
 * `DiagramLayoutRefreshed`, `RefreshNodeWidths` computes one shared right edge for all hardware
 * nodes and resizes them in a single state-only transaction. `RefreshCanvas` then recomputes the
 * canvas extents and translates the view back into range. Widths depend on the edit control's
 * actual size, so results change with the window width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Handles updating Programmatic Layout and the width of nodes.
/// </summary>
internal sealed class StackedTreeLayoutUpdater
{
    public StackedTreeLayoutUpdater(SystemDiagramRootDiagramViewModel rootDiagramViewModel)
    {
        RootDiagramViewModel = rootDiagramViewModel;
        // The handler is attached through `WeakEventManager`, so the diagram's event holds it
        // weakly instead of keeping this updater alive.
        WeakEventManager<SystemDiagramRootDiagram, EventArgs>.AddHandler(
            RootDiagram,
            nameof(SystemDiagramRootDiagram.DiagramLayoutRefreshed),
            (sender, _) => RefreshNodeWidths());
    }

    /// <summary>
    /// Recompiles and gets layout from the compiler and updates the model with the new diagram layout.
    /// </summary>
    /// <returns>
    /// A task indicating that the layout has been updated.
    /// </returns>
    public async Task RefreshDiagramLayoutAsync() => await RootDiagram.RefreshDiagramLayoutAsync();

    /// <summary>
    /// Does nothing when the diagram has no hardware nodes, and in that case it also skips the
    /// canvas refresh. Nodes that have terminals become square, with width equal to height. All
    /// other nodes stretch so that their right sides line up on the edge found by
    /// `FindRightEdgeOfNodes`.
    /// </summary>
    public void RefreshNodeWidths()
    {
        List<NationalInstruments.SystemDiagram.SourceModel.SystemHardware> hardwareNodes = RootDiagram.Nodes.OfType<NationalInstruments.SystemDiagram.SourceModel.SystemHardware>().ToList();
        if (!hardwareNodes.Any())
        {
            return;
        }

        float rightPosition = FindRightEdgeOfNodes(hardwareNodes);

        // All width changes go into one transaction, so they commit together before the canvas
        // extents are recomputed.
        using (IActiveTransaction transaction = RootDiagram.TransactionManager.BeginTransaction("resize SystemHardware nodes to fit EditControl", TransactionPurpose.StateOnly))
        {
            foreach (NationalInstruments.SystemDiagram.SourceModel.SystemHardware hardwareNode in hardwareNodes)
            {
                hardwareNode.Width = hardwareNode.Terminals.Any() ? hardwareNode.Height : rightPosition - hardwareNode.Left;
            }

            transaction.Commit();
        }

        RefreshCanvas();
    }

    /// <summary>
    /// Each node's width is clamped to between 560 and 1200, and the function returns the furthest
    /// right side reached, floored. For example, with an edit control 1000 wide and no offset, the
    /// margin is 8+0+8+19+1 = 36 and the usable width is 964. A node at left 100 gets 864, reaching
    /// 964. A node at left 500 would get only 464, so it is raised to 560 and reaches 1060; the
    /// result is the larger value, 1060.
    /// </summary>
    private float FindRightEdgeOfNodes(IReadOnlyList<NationalInstruments.SystemDiagram.SourceModel.SystemHardware> hardwareNodes)
    {
        IEnumerable<float> hardwareNodesLeftEdges = hardwareNodes.Select(node => node.Bounds.Left);
        IEnumerable<float> wiresLeftEdges = RootDiagram.Wires.Select(wire => wire.Bounds.Left);
        // The offset is how far the leftmost node sits to the right of the leftmost wire. It is 0
        // for either side that has no items.
        float deviceTreeLeftEdgeOffset = hardwareNodesLeftEdges.MinOrDefault(0) - wiresLeftEdges.MinOrDefault(0);

        // "Magic" numbers required to account for spacing added by the canvas
        float canvasMargin = InflateAmount
                           + deviceTreeLeftEdgeOffset
                           + InflateAmount
                           + 19
                           + 1;

        float maxWidthInPixels = (float)DesignerEditControl.ActualWidth - canvasMargin;

        float rightMostExtentForNodes = 0;
        foreach (NationalInstruments.SystemDiagram.SourceModel.SystemHardware hardwareNode in hardwareNodes)
        {
            float maxAvailableSpace = maxWidthInPixels - hardwareNode.Left;

            float clampedWidth = Clamp(maxAvailableSpace, MinNodeWidth, MaxNodeWidth);

            rightMostExtentForNodes = Math.Max(rightMostExtentForNodes, hardwareNode.Left + clampedWidth);
        }

        return (float)Math.Floor(rightMostExtentForNodes);
    }

    /// <summary>
    /// Returns early on an empty extent, so an empty diagram is never scrolled.
    /// </summary>
    private void RefreshCanvas()
    {
        Canvas.RecomputeExtents();
        if (Canvas.ChildrenExtent.IsEmpty)
        {
            return;
        }

        SMRect inflatedExtent = Canvas.ChildrenExtent.Inflated(InflateAmount, InflateAmount);

        // Desired, viewport, and diagram coordinates are all in the same coordinate system for movement.
        float desiredWidth = Math.Max(0, inflatedExtent.Width - (float)DesignerEditControl.ActualWidth);
        float desiredHeight = Math.Max(0, inflatedExtent.Height - (float)DesignerEditControl.ActualHeight);

        float currentHorizontalOffset = (float)Canvas.ModelOffset.X;
        float currentVerticalOffset = (float)Canvas.ModelOffset.Y;

        float autoCustomMinOffset = -inflatedExtent.Left;
        float autoCustomMaxOffset = -inflatedExtent.Top;

        float updateMinOffset = autoCustomMinOffset - desiredWidth;
        float updateMaxOffset = autoCustomMaxOffset - desiredHeight;

        // Only the distance by which the current offset lies outside its allowed range is applied;
        // an offset already in range is left alone.
        float horizontalTranslation = GetTranslation(currentHorizontalOffset, updateMinOffset, autoCustomMinOffset);
        float verticalTranslation = GetTranslation(currentVerticalOffset, updateMaxOffset, autoCustomMaxOffset);

        // When the padded content is narrower than the control, the view is shifted by half the
        // spare width to centre it. For example, a width of 1000 and content of 581 give
        // (1000-581-19)/2 = 200.
        float horizontalDifference = (float)Math.Floor(((float)DesignerEditControl.ActualWidth - inflatedExtent.Width - 19) / 2);
        if (horizontalDifference > 0)
        {
            horizontalTranslation -= horizontalDifference;
        }

        Canvas.OffsetTranslate(new Point(horizontalTranslation, verticalTranslation));
    }

    /// <summary>
    /// Returns the signed distance to the nearest bound. For example, a current offset of -50 with
    /// a range of -30 to 10 returns -20; any offset within the range returns 0.
    /// </summary>
    private static float GetTranslation(float currentOffset, float minOffset, float maxOffset)
    {
        if (currentOffset < minOffset)
        {
            return currentOffset - minOffset;
        }
        else if (currentOffset > maxOffset)
        {
            return currentOffset - maxOffset;
        }
        else
        {
            return 0;
        }
    }

    private SystemDiagramRootDiagramViewModel RootDiagramViewModel { get; }

    private SystemDiagramRootDiagram RootDiagram => (SystemDiagramRootDiagram)RootDiagramViewModel.Model;

    /// <summary>
    /// This is null when the view model has no edit control.
    /// </summary>
    private DesignerEditControl DesignerEditControl => RootDiagramViewModel.EditControl.EditControl?.Designer;

    private SystemDiagramCanvas Canvas => (SystemDiagramCanvas)RootDiagramViewModel.View;

    private const float MinNodeWidth = 560;
    private const float MaxNodeWidth = 1200;

    // net48 has no Math.Clamp: the value kept between min and max.
    private static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    /// <summary>
    /// The same padding is used both in the width margin and when inflating the canvas extent, so
    /// changing it affects both sizing and scrolling.
    /// </summary>
    public const float InflateAmount = 8;
}
