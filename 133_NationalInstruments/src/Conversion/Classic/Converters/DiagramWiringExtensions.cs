using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// The wiring call the converters make with the terminals a node's terminal lists give (405's Terminal): the
    /// wire is made between the same terminals as the wireable terminals they are.
    /// </summary>
    public static class DiagramWiringExtensions
    {
        public static Wire WireWithin(this Diagram diagram, Terminal source, Terminal destination)
        {
            return diagram.WireWithin((WireableTerminal)source, (WireableTerminal)destination);
        }
    }
}

namespace NationalInstruments.Conversion.Classic.Converters
{
    using System.Linq;
    using NationalInstruments.CommonModel;

    /// <summary>
    /// Written new (the connector pane converter calls it, 405's pane has no such member): gives a connector pane the
    /// shape of a pattern pane, its size and as many terminals on each side as the pattern has there.
    /// </summary>
    internal static class ConnectorPanePatternExtensions
    {
        public static void ApplyPattern(this ConnectorPane connectorPane, ConnectorPane pattern)
        {
            connectorPane.Width = pattern.Width;
            connectorPane.Height = pattern.Height;
            foreach (var side in new[] { TerminalSide.Left, TerminalSide.Right, TerminalSide.Top, TerminalSide.Bottom })
            {
                int missing = pattern.GetTerminalsForSide(side).Count() - connectorPane.GetTerminalsForSide(side).Count();
                for (int i = 0; i < missing; i++)
                {
                    connectorPane.AddTerminal(side);
                }
            }
        }
    }
}

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Written new: the terminal identifiers of a reference-typed parameter of a method call, as the invoke node's
    /// converter asks 405's MethodCallTerminalLayout for them: the input under the parameter's name, the output under
    /// the name with the in/out output suffix (the form the VI inliner matches terminals by).
    /// </summary>
    internal static class MethodCallTerminalLayoutExtensions
    {
        extension(MethodCallTerminalLayout)
        {
            public static string MakeInputTerminalIdentifierForReferenceType(string name) => name;

            public static string MakeOutputTerminalIdentifierForReferenceType(string name) => name + MethodCall.InOutOutputTerminalSuffix;
        }
    }
}

namespace NationalInstruments.Conversion.Classic.Converters
{
    using System.Linq;

    /// <summary>
    /// Written new: joins two wire pieces at their loose joints (the temporary conversion node's reconnect): the
    /// terminals the sink piece fed are wired from the source piece's joint, and the sink piece goes.
    /// </summary>
    internal static class WireJointWiringExtensions
    {
        public static void WireWithin(this Diagram diagram, WireJoint source, WireJoint sink)
        {
            var destinations = sink.Wire.Joints
                .Select(joint => joint.Terminal?.ConnectedWireableTerminal)
                .Where(terminal => terminal != null)
                .ToList();
            sink.Wire.Delete();
            foreach (var destination in destinations)
            {
                diagram.WireBetween(source, destination);
            }
        }
    }
}

namespace NationalInstruments.Conversion.Classic.Converters
{
    using NationalInstruments.Core;

    /// <summary>
    /// Written new: mirrors a path shape (the cosmetic converter's triangles) about a point of its bounds, through its
    /// geometry's own flip (the geometry is in the shape's coordinates, so the point is taken relative to its corner).
    /// </summary>
    internal static class PathModelFlipExtensions
    {
        public static void FlipShape(this PathModel path, bool horizontalFlip, bool verticalFlip, SMPoint center)
        {
            if (path.Data != null)
            {
                path.Data = path.Data.Flip(horizontalFlip, verticalFlip, new SMPoint(center.X - path.Left, center.Y - path.Top));
            }
        }
    }
}
