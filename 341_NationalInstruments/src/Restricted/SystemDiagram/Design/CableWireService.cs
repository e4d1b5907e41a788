using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal class CableWireService : ISystemDiagramWireService
  {
    /// <summary>
    /// The static pens are built once per type, when first drawn, and shared by every service instance, so the
    /// brushes they hold must not be changed after creation.
    /// </summary>
    private static readonly Lazy<WireRenderInfoEnumerable> _highlightInnerPen = new Lazy<WireRenderInfoEnumerable>(CreateHighlightInnerPen);
    private static readonly Lazy<WireRenderInfoEnumerable> _defaultOuterPen = new Lazy<WireRenderInfoEnumerable>(CreateDefaultOuterPen);
    private static readonly Lazy<WireRenderInfoEnumerable> _highlightOuterPen = new Lazy<WireRenderInfoEnumerable>(CreateHighlightOuterPen);
    private static readonly Lazy<WireRenderInfoEnumerable> _selectedOuterPen = new Lazy<WireRenderInfoEnumerable>(CreateSelectedOuterPen);

    /// <summary>
    /// This is a struct-like field whose Items is null until first use, and the inner pen is then
    /// built lazily on the first non-highlighted request.
    /// </summary>
    private WireRenderInfoEnumerable _defaultInnerPen;

    private WireRenderInfoEnumerable CreateDefaultInnerPen()
    {
      var brush = SystemDiagramBrushes.SDNIBlack;
      // Freezing makes the brush read-only, so the shared pen can be used across threads and
      // renders.
      brush.Freeze();
      return WireRenderInfoEnumerable.FromBrush(brush, 2);
    }

    private static WireRenderInfoEnumerable CreateHighlightInnerPen()
    {
      // Without a running application, for example in tests, the fixed colour stands in for the
      // "NIHighlightBrush" resource.
      var brush = Application.Current == null
        ? (Brush)new BrushConverter().ConvertFromString("#FF4386B9")
        : (Brush)Application.Current.Resources["NIHighlightBrush"];
      return WireRenderInfoEnumerable.FromBrush((PlatformBrush)brush, 2);
    }

    private static WireRenderInfoEnumerable CreateDefaultOuterPen()
    {
      return WireRenderInfoEnumerable.FromBrush((PlatformBrush)Brushes.White, 4);
    }

    private static WireRenderInfoEnumerable CreateHighlightOuterPen()
    {
      var brush = (Brush)new BrushConverter().ConvertFromString("#FFCC9600");
      brush.Freeze();
      return WireRenderInfoEnumerable.FromBrush((PlatformBrush)brush, 4);
    }

    private static WireRenderInfoEnumerable CreateSelectedOuterPen()
    {
      var brush = new SolidColorBrush(Color.FromArgb(255, 70, 70, 70));
      brush.Freeze();
      return WireRenderInfoEnumerable.FromBrush((PlatformBrush)brush, 4);
    }

    /// <summary>
    /// Algorithm to get the wire render info for the normal wire based on the highlight status
    /// </summary>
    /// <param name="highlight">If the wire is highlighted or not.</param>
    /// <param name="wireViewModel">The view model for the wire.</param>
    /// <returns>The wire render info to use when drawing the normal part of the wire.</returns>
    public virtual WireRenderInfoEnumerable GetWireRenderCollection(bool highlight, IViewModel wireViewModel)
    {
      if (highlight)
      {
        return _highlightInnerPen.Value;
      }

      // An unset render info has null Items, so this check means the default pen is created only
      // once per instance.
      if (_defaultInnerPen.Items == null)
      {
        _defaultInnerPen = CreateDefaultInnerPen();
      }

      return _defaultInnerPen;
    }

    /// <summary>
    /// Algorithm to get the wire render info for the outer wire.
    /// </summary>
    /// <param name="highlight">If the outer wire should be highlighted or not.</param>
    /// <param name="selected">If the outer wire should be selected or not.</param>
    /// <returns>The wire render info to that should be used when drawing the outer of a wire.</returns>
    public virtual WireRenderInfoEnumerable GetOuterWireRenderCollection(bool highlight, bool selected)
    {
      // Highlight takes priority over selection, and a highlighted and selected wire gets the
      // highlight pen.
      if (highlight)
      {
        return _highlightOuterPen.Value;
      }

      if (selected)
      {
        return _selectedOuterPen.Value;
      }

      return _defaultOuterPen.Value;
    }

    /// <summary>
    /// Attempts to create the content for a wire that represents the supplied system channel.
    /// </summary>
    /// <param name="channel">The system channel the wire should represent.</param>
    /// <returns>The content for the wire that has been drawn if successful. Empty list if no content was created.</returns>
    public virtual IEnumerable<ISystemDiagramContent> TryCreateWireContent(IChannel channel)
    {
      var systemContentManager = channel.FindSystemDocumentContentManager();
      // Without a content manager the endpoints cannot be mapped to terminals, so nothing is
      // drawn.
      if (systemContentManager == null)
      {
        return Enumerable.Empty<ISystemDiagramContent>();
      }

      RootDiagram rootDiagram = null;
      var wireableTerminals = new List<WireableTerminal>();
      foreach (var port in channel.Endpoints)
      {
        IEnumerable<ISystemDocumentContent> systemDocumentContent;
        if (systemContentManager.TryGetSystemDocumentContent(port, out systemDocumentContent))
        {
          // Only the first wireable terminal of each endpoint is used, and endpoints with none are
          // skipped, which leaves the list shorter than Endpoints.
          var terminal = systemDocumentContent.OfType<WireableTerminal>().FirstOrDefault();
          if (terminal != null)
          {
            if (rootDiagram == null)
            {
              rootDiagram = terminal.GetFirstAncestorOfType<RootDiagram>();
            }

            wireableTerminals.Add(terminal);
          }
        }
      }

      // For an empty list, All returns true, so a channel with no wireable terminals also returns
      // here.
      if (wireableTerminals.All(terminal => terminal.Connected))
      {
        // There's nothing to do here.  All of the wireableTerminals are already connected and we shouldn't change stuff on the diagram
        return Enumerable.Empty<ISystemDiagramContent>();
      }

      if (wireableTerminals.Count == 2 && !wireableTerminals[0].Connected && wireableTerminals[1].Connected)
      {
        // If only one terminal is connected we always want to place the wire such that the connected terminal
        // is on the left side.  This is because when a cable is added we collapse the view of excess wires.
        // This has the unintended side-effect of also collapsing the view of pre-loaded wires as the existing
        // tunnels are deleted and brand new tunnels are placed on the diagram.  The pre-loaded wire will not
        // have a unique view that needs to be kept, so we can simplify the algorithm by ensuring it's on the left side.
        var temp = wireableTerminals[0];
        wireableTerminals[0] = wireableTerminals[1];
        wireableTerminals[1] = temp;
      }

      var existingWire = wireableTerminals.Select(t => t.ConnectedWire).FirstOrDefault(w => w != null) as CableWire;
      // An existing cable that also reaches terminals outside this channel is torn down, and its
      // linked wires lose their channel before deletion, so the channel is rewired from scratch.
      if (existingWire != null && WireContainsTerminalsNotLinkedByChannel(existingWire, wireableTerminals))
      {
        foreach (var wire in existingWire.WiresConnectedByInvisibleTunnels)
        {
          wire.Channel = null;
        }
        existingWire.DeleteWire();
      }

      // This check comes after the deletion, so a stale wire is removed even when the channel
      // cannot be fully rewired yet, for example when an endpoint has no terminal.
      if (rootDiagram == null || wireableTerminals.Count != channel.Endpoints.Count())
      {
        return Enumerable.Empty<ISystemDiagramContent>();
      }

      // Create new wires between the first tunnel and all other tunnels
      var wires = new HashSet<ISystemDiagramContent>();
      // This gives a star layout from terminal 0. For 3 terminals it makes two calls, 0–1 and 0–2,
      // and only the wires the call actually creates are returned.
      for (int i = 1; i < wireableTerminals.Count; i++)
      {
        foreach (var wire in rootDiagram.WireBetween((IWiringStart)wireableTerminals[0], wireableTerminals[i]).SingleResults.Where(s => s.Action == SingleWireResultAction.Create).Select(s => s.Wire).Cast<CableWire>())
        {
          wire.Channel = channel;
          wires.Add(wire);
        }
      }

      return wires;
    }


    private static bool WireContainsTerminalsNotLinkedByChannel(CableWire existingWire, IEnumerable<WireableTerminal> terminalsToWire)
    {
      // True when any terminal reached through the invisible tunnels connects to a terminal
      // outside the given set. Unconnected terminals are ignored.
      return existingWire.WiresConnectedByInvisibleTunnels.SelectMany(wire => wire.Terminals).Any(existingTerminal => existingTerminal.ConnectedTerminal != null && !terminalsToWire.Contains(existingTerminal.ConnectedTerminal));
    }
  }
}
