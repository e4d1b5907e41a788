/*
 * Shows one wiring terminal on a hardware icon node while the wiring tool hovers near its edge.
 * Each mouse update tests the pointer, in model coordinates, against bands around the node bounds
 * and creates or clears the single terminal visual to match. The terminal visual picks the
 * boundary side closest to the last mouse position, and arrangement places it against that side,
 * scaled by the designer zoom. The terminal is removed when the adorner unloads.
 */
using System;
using System.Drawing;
using System.Windows;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
  //*****************************************************************************
  /// <summary>
  /// Adorner to display and manage input/output wiring terminals to a SystemHardwareIconViewModel.
  /// </summary>
  internal sealed class SystemHardwareIconViewTerminalAdorner : WiringTerminalAdorner
  {
    /// <summary>
    /// Last accepted hover position; the terminal is created at it and arranged against it.
    /// </summary>
    private UIPosition _lastMouseMovePosition;

    //*****************************************************************************
    internal PlatformVisual TerminalVisual { get; private set; }

    //*****************************************************************************
    public SystemHardwareIconViewTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition) : base(adornedElement, tool, mousePosition)
    {
      // Seeds the position so a terminal created before any mouse move still has a place to
      // attach.
      _lastMouseMovePosition = mousePosition;
      Unloaded += SystemHardwareIconViewTerminalAdorner_Unloaded;
    }

    private void SystemHardwareIconViewTerminalAdorner_Unloaded(object sender, RoutedEventArgs e)
    {
      // Detaches the terminal visual when the adorner leaves the tree, so it does not linger.
      ClearAdorners();
    }

    public override void UpdateLastMousePosition(UIPosition position)
    {
      var ourViewModel = WiringTool.Designer.TryGetViewModelForView(AdornedElement) as SystemHardwareIconViewModel;
      var nodeBounds = ourViewModel.Bounds;
      var modelPoint = DesignerSurfaceProperties.GetAsModelPosition(position, Designer.EditPanel).Point;

      // Shrunk copy of the node bounds; outside a wire operation, a pointer inside it is too deep
      // in the node to show a terminal.
      var innerRect = nodeBounds.Inflated(-4, -4);
      innerRect.OffsetBy(2, 2);

      // Grown copy of the bounds, giving a hover band a few units outside the node edge.
      var innerAdornerRect = nodeBounds.Inflated(10, 10);
      innerAdornerRect.OffsetBy(-5, -5);

      // True within 5 units of either centre line, e.g. Top 100, Height 60 puts the centre at Y
      // 130, so a pointer at Y 133 clears the terminal.
      bool inMiddle = Math.Abs(nodeBounds.Height * 0.5f + nodeBounds.Top - modelPoint.Y) <= 5 ||
                      Math.Abs(nodeBounds.Width * 0.5f + nodeBounds.Left - modelPoint.X) <= 5;

      // While a wire is being dragged, anywhere in the grown rectangle counts; otherwise only the
      // ring between the two rectangles does.
      bool showAdorner = WiringTool.WiringToolViewModel.InWireOperation ?
                  innerAdornerRect.Contains(modelPoint) :
                  innerAdornerRect.Contains(modelPoint) && !innerRect.Contains(modelPoint);

      // Outside the middle, a terminal is shown wherever showAdorner allows it; otherwise it is cleared.
      if (!inMiddle && showAdorner)
      {
        // Stored before arranging, since GetTerminalVisualRect places the terminal from this
        // position.
        _lastMouseMovePosition = position;
        CheckAndCreateAdorners();
        // The following is critical to set/calculate the terminal side before we calculate the allowable cursor region.
        (TerminalVisual.AsFrameworkElement as SystemHardwareIconViewTerminalVisual).UpdatePosition(position);

        TerminalVisual.AsFrameworkElement.InvalidateVisual();
        // Re-runs placement at once so the terminal follows the pointer along the edge.
        ArrangeNodeTerminals();
      }
      else
      {
        ClearAdorners();
      }
    }

    //*****************************************************************************
    private void CheckAndCreateAdorners()
    {
      // Creates only when none exists, keeping at most one terminal child.
      if (TerminalVisual == PlatformVisual.NullVisual)
      {
        // The invalid position makes CreateTerminal use the stored last mouse position.
        CreateTerminal(UIPosition.InvalidPosition);
      }
    }

    //*****************************************************************************
    private void ClearAdorners()
    {
      if (TerminalVisual != PlatformVisual.NullVisual)
      {
        // Removes the visual child and resets to the null visual, so the next hover in the band
        // creates a fresh terminal.
        VisualChildren.Remove(TerminalVisual);
        TerminalVisual = PlatformVisual.NullVisual;
      }

      InvalidateVisual();
    }

    //*****************************************************************************
    protected override void CreateTerminals(UIPosition hackMousePosition)
    {
      // The base class's request for terminals creates the same single terminal.
      CreateTerminal(hackMousePosition);
    }

    private void CreateTerminal(UIPosition hackMousePosition)
    {
      var ourViewModel = WiringTool.Designer.TryGetViewModelForView(AdornedElement) as SystemHardwareIconViewModel;
      // A valid explicit position wins; otherwise the last hover position is used.
      TerminalVisual = new SystemHardwareIconViewTerminalVisual(ourViewModel, hackMousePosition != UIPosition.InvalidPosition ? hackMousePosition : _lastMouseMovePosition, WiringTool);
      VisualChildren.Add(TerminalVisual);

    }

    //*****************************************************************************
    protected override SMRect ArrangeNodeTerminals()
    {
      // Computed even without a terminal; the fallback then gives the adorned element's own rect.
      Rect terminalVisualRect = GetTerminalVisualRect();
      if (TerminalVisual != PlatformVisual.NullVisual)
      {
        TerminalVisual.AsFrameworkElement.Arrange(terminalVisualRect);
      }

      // Reports a rect 2 units larger than the terminal's as the region the terminals cover.
      return (SMRect)terminalVisualRect.Inflated(2, 2);
    }

    private Rect GetTerminalVisualRect()
    {
      var visualRect = PlatformSupport.GetVisualRect(this.AdornedElement, this);
      var transform = this.GetAdornerTransform(AdornedElement);
      var hwTerminalVisual = TerminalVisual.AsFrameworkElement as SystemHardwareIconViewTerminalVisual;
      if (hwTerminalVisual != null)
      {
        var zoom = WiringTool.Designer.WindowZoom;
        var nodeBounds = (AdornedElement as SystemHardwareControl).HardwareViewModel.Hardware.Bounds;
        // AFTER we have calculated our line GeometryPoint & the line terminal side, figure out our Adorner bounds.
        TerminalSide termSide;
        // The boundary point is made node-relative and then mapped into adorner coordinates;
        // termSide, set here, selects the placement below.
        var lineGeometryPoint = hwTerminalVisual.GetClosestPointOnBoundary(_lastMouseMovePosition, out termSide).OffsetBy(-nodeBounds.Left, -nodeBounds.Top);
        lineGeometryPoint = (SMPoint)transform.Transform(lineGeometryPoint);
        var visualSize = hwTerminalVisual.GetDesiredSize(termSide);
        // Width and height are scaled by the zoom so the terminal keeps its on-screen size.
        var width = visualSize.Width * zoom;
        var height = visualSize.Height * zoom;
        SMPoint arrangePoint = new SMPoint();
        switch (termSide)
        {
          case TerminalSide.Right:
            {
              // Right side, zoom 1, point X 200, width 20, height 10: X = 200 - 20 + 2 = 182 and Y
              // is the point minus 5, centring it vertically.
              arrangePoint.X = lineGeometryPoint.X - visualSize.Width * (float)zoom;
              arrangePoint.Y = lineGeometryPoint.Y - visualSize.Height / 2f * (float)zoom;
              arrangePoint.X += 2f * (float)zoom;
            }
            break;
          case TerminalSide.Left:
            {
              arrangePoint.Y = lineGeometryPoint.Y - visualSize.Height / 2f * (float)zoom;
              // Left side: starts 2 zoomed units left of the boundary point and is centred
              // vertically.
              arrangePoint.X = lineGeometryPoint.X - 2f * (float)zoom;
            }
            break;
          case TerminalSide.Bottom:
            {
              arrangePoint.X = lineGeometryPoint.X - visualSize.Width / 2f * (float)zoom;
              // Bottom side: centred horizontally and offset 2 zoomed units below the point.
              arrangePoint.Y = lineGeometryPoint.Y + 2f * (float)zoom;
            }
            break;
          case TerminalSide.Top:
            {
              arrangePoint.X = lineGeometryPoint.X - visualSize.Width / 2f * (float)zoom;
              // Top side: Y is the point plus the full zoomed height minus 2 units; e.g. zoom 1,
              // height 10, point Y 50 gives 58.
              arrangePoint.Y = lineGeometryPoint.Y + visualSize.Height * (float)zoom;
              arrangePoint.Y -= 2f * (float)zoom;
            }
            break;
        }
        // This is how we figure out the 'terminal rect'.
        return new Rect(arrangePoint.X, arrangePoint.Y, width, height);
      }

      // Without a terminal visual, the adorned element's rect is used unchanged.
      return visualRect;
    }

    protected override SizeF MeasureNodeTerminals(SizeF availableSize)
    {
      var ourViewModel = WiringTool.Designer.TryGetViewModelForView(AdornedElement) as SystemHardwareIconViewModel;
      // Asks for the node's size plus 2 units in each dimension.
      return new SizeF(ourViewModel.Bounds.Width + 2f, ourViewModel.Bounds.Height + 2f);
    }
  }
}
