using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel;

/// <summary>
/// A task visitor for performing diagram tasks of the SourceModel.
/// </summary>
public class LayoutGraphToVIModelVisitor : VIModelBaseVisitorForAutoLayout
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LayoutGraphToVIModelVisitor"/> class.
    /// </summary>
    /// <param name="layoutVisitor">The layout visitor which is initializing this visitor.</param>
    public LayoutGraphToVIModelVisitor(ISourceModelAutoLayoutBaseVisitor layoutVisitor)
        : base(layoutVisitor)
    {
    }

    /// <inheritdoc />
    public override void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
    {
        // These are handled as part of VisitUnbundleBundleReadPoser()
    }

    /// <inheritdoc />
    public override void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
    {
        // These are handled as part of VisitUnbundleBundleWritePoser()
    }

    /// <inheritdoc />
    public override void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
    {
        VisitNode(unbundleBundleReadPoser);
        var terminalNode = GetLayoutNode(unbundleBundleReadPoser);
        var pairedTunnel = unbundleBundleReadPoser.PairedReadPoserOuterTunnel;
        // The outer tunnel is only realigned when its owner is an in-place element structure;
        // otherwise it keeps its bounds.
        var owner = pairedTunnel.Owner as InPlaceElementStructure;
        if (owner != null)
        {
            // The tunnel keeps its X and size and takes the node's laid-out Y shifted by the top
            // border thickness, so both halves line up on one row.
            var newBounds = new SMRect(
                pairedTunnel.Bounds.X,
                terminalNode.Bounds.Y + owner.OuterBorderThickness.Top,
                pairedTunnel.Bounds.Width,
                pairedTunnel.Bounds.Height);
            pairedTunnel.Bounds = newBounds;
        }
    }

    /// <inheritdoc />
    public override void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
    {
        VisitNode(unbundleBundleWritePoser);
        var terminalNode = GetLayoutNode(unbundleBundleWritePoser);
        var pairedTunnel = unbundleBundleWritePoser.PairedWritePoserOuterTunnel;
        var owner = pairedTunnel.Owner as InPlaceElementStructure;
        if (owner != null)
        {
            // this ensures that the write poser node is aligned to the inner right border of the structure
            EnsureWritePoserNodeBounds(unbundleBundleWritePoser, owner);

            // The tunnel's X is pinned to the start of the right border; for example a width of
            // 200 and right border of 6 gives X = 194.
            var newBounds = new SMRect(
                owner.Width - owner.OuterBorderThickness.Right,
                terminalNode.Bounds.Y + owner.OuterBorderThickness.Top,
                pairedTunnel.Bounds.Width,
                pairedTunnel.Bounds.Height);
            pairedTunnel.Bounds = newBounds;
        }
    }

    /// <inheritdoc />
    public override void VisitEventDataNode(EventDataNode node)
    {
        VisitNode(node);
    }

    private static void EnsureWritePoserNodeBounds(UnbundleBundleWritePoser unbundleBundleWritePoser, InPlaceElementStructure inplace)
    {
        // This width is the inner width between borders; the node's Left is set so that Left plus
        // Width equals it. For example 200 - 6 - 6 = 188, and a width-40 node gets Left = 148.
        float width = (inplace.Width - inplace.OuterBorderThickness.Left) - inplace.OuterBorderThickness.Right;

        if (unbundleBundleWritePoser.Left + unbundleBundleWritePoser.Width != width)
        {
            unbundleBundleWritePoser.Left = width - unbundleBundleWritePoser.Width;
        }
    }
}
