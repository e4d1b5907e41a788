/*
 * Geometry and ancestry helpers for system hardware arrows and the nodes they anchor to. Each
 * helper walks from an element up its Owner chain until it reaches the SystemDiagramRootDiagram.
 * GetSelfAndNodeAncestors is the shared walk that yields the nodes along the way, and the
 * parts-view, nesting and relatedness checks are built on it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Effects;
using NationalInstruments.Core;
using NationalInstruments.DeviceDrivers;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  internal static class SystemHardwareArrowHelper
  {

    /// <summary>
    /// Sums Left/Top offsets while walking up the owner chain. A nested diagram or a node in parts
    /// view adds its offset, while any other node overwrites the running total with its own
    /// position. For example, a parts-view node at (10,5) inside a nested diagram at (100,50) owned
    /// by the root gives (110,55).
    /// </summary>
    internal static SMPoint ComputeAnchoredNodeAbsoluteCoordinates(Node node)
    {
      Verifier.VerifyArgumentIsNotNull(node, "node");
      var absoluteCoordinates = new SMPoint();

      Element ancestor = node;
      while (!(ancestor is SystemDiagramRootDiagram))
      {
        if (ancestor is NestedDiagram)
        {
          absoluteCoordinates.X += ((Diagram)ancestor).Left;
          absoluteCoordinates.Y += ((Diagram)ancestor).Top;
        }
        else if (IsNodeInPartsView((Node)ancestor))
        {
          absoluteCoordinates.X += ((Node)ancestor).Left;
          absoluteCoordinates.Y += ((Node)ancestor).Top;
        }
        else
        {
          absoluteCoordinates.X = ((Node)ancestor).Left;
          absoluteCoordinates.Y = ((Node)ancestor).Top;
        }

        ancestor = ancestor.Owner;
      }

      return absoluteCoordinates;
    }


    /// <summary>
    /// Returns true only when the node is SystemHardware and every SystemHardware in its
    /// self-and-ancestor chain has InPartsView set. A single hardware ancestor outside parts view
    /// makes the result false.
    /// </summary>
    internal static bool IsNodeInPartsView(Node node)
    {
      Verifier.VerifyArgumentIsNotNull(node, "node");

      if (node as SystemHardware == null)
        return false;

      foreach (var ancestor in GetSelfAndNodeAncestors(node))
      {
        if (ancestor as SystemHardware != null && !((SystemHardware)ancestor).InPartsView)
          return false;
      }

      return true;
    }

    // checks if this node is nested inside another system node
    private static bool IsNodeNested(Node node)
    {
      // True when a SystemHardware other than the node itself appears among its node ancestors.
      // The n != node test excludes the node's own entry, which GetSelfAndNodeAncestors yields
      // first.
      return (node as SystemHardware != null &&
        GetSelfAndNodeAncestors(node).OfType<SystemHardware>().Any(n => n != node));
    }

    internal static bool IsArrowMovementInhibitedByAnyOf(SystemHardwareArrow arrow, IEnumerable<Node> nodes)
    {
      // Movement is inhibited only if at least one given node anchors the arrow and every
      // anchoring node is nested. The Any check keeps an empty list false, because All by itself
      // is true on an empty list.
      var anchoredNodes = nodes.Where(arrow.IsAnchoredTo).ToList();
      return anchoredNodes.Any() && anchoredNodes.All(IsNodeNested);
    }

    internal static bool IsDocumentContentRelated(ISystemDocumentContent content, ISystemDocumentContent relative)
    {
      Verifier.VerifyArgumentIsNotNull(relative, "relative");

      // Both values must be Elements. The contents are then related when their outermost node
      // ancestors, the last node yielded before the root, are the same. If neither has a node,
      // both LastOrDefault results are null and compare equal.
      var element = content as Element;
      var element2 = relative as Element;
      return element != null &&
        element2 != null &&
        GetSelfAndNodeAncestors(element).LastOrDefault() == GetSelfAndNodeAncestors(element2).LastOrDefault();
    }

    /// <summary>
    /// Lazily yields the element and each owner that is a Node. It stops at the root diagram, or
    /// right after yielding from an element that is detached or detaching. Because this is an
    /// iterator, the null check runs only when enumeration begins.
    /// </summary>
    internal static IEnumerable<Node> GetSelfAndNodeAncestors(Element element)
    {
      Verifier.VerifyArgumentIsNotNull(element, "element");
      while (!(element is SystemDiagramRootDiagram))
      {
        if (element is Node)
          yield return element as Node;

        if (element.IsDetachedOrDetaching())
          break;

        element = element.Owner;
      }
    }
    internal static SMPoint GetDeltaPercent(SMSize size, SMPoint delta)
    {
      // Expresses the delta as a fraction of the size on each axis. For example, delta (20,10) on
      // size (200,40) gives (0.1,0.25).
      return new SMPoint(delta.X / size.Width, delta.Y / size.Height);
    }
  }
}
