using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.WireRouting;
using NationalInstruments.WireRouting.HighTowerRouting;
using NationalInstruments.SourceModel.Modeling;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.X3.Model.Wiring
{
/// ************************************************************************************************
/// ************************************************************************************************

public class X3HighTowerRoutingAlgorithm : HightowerRoutingAlgorithm, IWireRoutingAlgorithm
{
   /// ************************************************************************************************

   int _numberOfEscapePointsFromInitialLine = 5;

   /// ************************************************************************************************

   private X3HighTowerRouter X3Router
   {
      get
      {
         // This is null if the router is not an X3HighTowerRouter, and then the TopBottomWiring
         // checks would throw.
         return AutoRouter as X3HighTowerRouter;
      }
   }

   /// ************************************************************************************************

   public override void GenerateEscapePointsOnInitialLine(SeedPoint seedPoint, LineListType direction,
                                                          SeedPointInfo goals, int penalty,
                                                          RoutingLineSegment line, int lineIndex, bool source)
   {
      // the standard where wires enter and exit a bd/diagram from the sides looks like shite but it suits many
      // multi-conn node types (wires from the same src are close/overlapping when they have the same number of turns)

      // but for multi-conn nodes we've sortof broken this so we have to fix it

      // since this is in this class and used by a few diagram classes (derived from BlockDiagram and Diagram),
      // I can't tell BlockDiagramModel and DiagramModel to use X3HighTowerRoutingAlgorithm but
      // X3WireBase to use HighTowerRoutingAlgorithm, so I'm going with putting in a hack to switch between the two

      if (X3Router.TopBottomWiring == false)
      {
         // standard wire routing for block diagram
         // just in block diagrams wires always enter and leave on the left and right sides of block diagram and gateway terminals
         // (especially for block diagram terminals and the current border width
         //  and frame widths and the way we draw bd wires)

         // unfortunately because I'm using this class for both bd and diagram wire routing this method is always called
         base.GenerateEscapePointsOnInitialLine(seedPoint, direction, goals, penalty, line, lineIndex, source);      
      }
      else
      {         
         // a lot of the code is from the base class here

         bool escapePointAdjusted = false;
         Point escapePoint = line.GenerationPoint;
         Wire originalWire = AutoRouter.StartWire.OriginalWire;

         // East and west boxes are handled here. The other directions are handled in the else
         // branch.
         if ((direction == LineListType.EastBox) || (direction == LineListType.WestBox))
         {
            // Each pass moves the point further down from where the last adjusted point ended up,
            // so up to five candidates are tried down the side. Example: with a vertical cushion
            // of 4, the raw step is 8 units each time.
            for (int escapePointCount = 0; escapePointCount < _numberOfEscapePointsFromInitialLine; escapePointCount++)
            {
               // from the top/bottom sides of boxes exit 2 * wire vert cushion away before we go around
               escapePoint.Y += AutoRouter.Options.WireVerticalCushion * 2;

               // A point is only inserted when AdjustEscapePoint reports that it changed the
               // point.
               escapePoint = AdjustEscapePoint(line, escapePoint, false, false, ref escapePointAdjusted);

               if (escapePointAdjusted)
               {
                  // When the route is only used to compute a layout obstacle, escape points are
                  // still adjusted but none are inserted.
                  if (AutoRouter.Purpose != WireRoutingPurpose.ComputeLayoutObstacle)
                  {
                     // add the adjusted escape point to the short list of escape points
                     InsertInitialEscapePoint(escapePoint, goals, lineIndex, direction, seedPoint.Point, 0, penalty, 0);
                  }
               }
            }

            // we could be routing inside or outside the diagram border because we always now start at connected terminal
            // but sometimes we enter the bd and sometimes we don't
            if ((AutoRouter.StartDiagram != AutoRouter.EndDiagram))
            {
               // fix the bd wires the standard way
               base.GenerateEscapePointsOnInitialLine(seedPoint, direction, goals, penalty, line, lineIndex, source);
            }
         }
         else
         {            
            // we are routing only in the same diagram on diagram or node side terminals
            // so we just need to make sure the wires go straight up and down initially
            // we currently don't have good wire routing in this situation

            // standard wire routing - wire will overlap here
            base.GenerateEscapePointsOnInitialLine(seedPoint, direction, goals, penalty, line, lineIndex, source);

            // left site
            escapePoint.X -= 25.0;
            escapePoint = AdjustEscapePoint(line, escapePoint, false, false, ref escapePointAdjusted);

            if (escapePointAdjusted)
            {
               if (AutoRouter.Purpose != WireRoutingPurpose.ComputeLayoutObstacle)
               {
                  // add the adjusted escape point to the short list of escape points
                  InsertInitialEscapePoint(escapePoint, goals, lineIndex, direction, seedPoint.Point, 0, penalty, -2);
               }
            }

            // right site
            escapePoint.X += 50.0;
            escapePoint = AdjustEscapePoint(line, escapePoint, false, false, ref escapePointAdjusted);
            
            if (escapePointAdjusted)
            {
               if (AutoRouter.Purpose != WireRoutingPurpose.ComputeLayoutObstacle)
               {
                  // add the adjusted escape point to the short list of escape points
                  InsertInitialEscapePoint(escapePoint, goals, lineIndex, direction, seedPoint.Point, 0, penalty, -2);
               }
            }
         }
      }
   }

   /// ************************************************************************************************

   protected override void InsertWireObstacles(Wire wire, Point offset)
   {
      if (X3Router.TopBottomWiring == false)
      {
         // standard wire routing for block diagram
         // just in block diagrams wires always enter and leave on the left and right sides of block diagram and gateway terminals
         // (especially for block diagram terminals and the current border width
         //  and frame widths and the way we draw bd wires)

         // unfortunately because I'm using this class sometimes for block diagram and diagram code can't use the two different
         // HightowerRoutingAlgorithm classes
         base.InsertWireObstacles(wire, offset);
      }
      else
      {
         // Only the wire being rerouted is inserted by this class's own rules. All other wires use
         // the base behaviour.
         bool originalLine = (wire == AutoRouter.StartWire.OriginalWire);

         if (originalLine)
         {
            // orthogonal straightening information
            WireJoint joint = wire.SourceTerminal != null ? wire.SourceTerminal.Joint : null;
            // Segments at the source joint are passed in so the wire can be straightened around
            // that joint. When the wire has no source terminal or joint, null is passed.
            var wireSegmentsForJoint = joint != null ? joint.GetSegments() : null;

            // The original wire goes in twice, once for each of the two boolean flag settings.
            Obstacles.Insert(wire, offset, true, false, false, wireSegmentsForJoint);
            Obstacles.Insert(wire, offset, false, true, false, wireSegmentsForJoint);
         }
         else
         {       
            // standard wire routing for block diagram
            // just in block diagrams wires always enter and leave on the left and right sides of block diagram and gateway terminals
            // (especially for block diagram terminals and the current border width
            //  and frame widths and the way we draw bd wires)

            // unfortunately because I'm using this class sometimes for block diagram and diagram code can't use the two different
            // HightowerRoutingAlgorithm classes
            base.InsertWireObstacles(wire, offset);
         }
      }
   }    

   /// ************************************************************************************************

   protected override void InsertStructureObstacles(Structure structure, Diagram structureDiagram,
                                                    Point offset)
   {
      Rect bounds = structure.Bounds;
      bounds.X += offset.X;
      bounds.Y += offset.Y;

      int hc = AutoRouter.Options.BlockHorizontalCushion;
      int vc = AutoRouter.Options.BlockVerticalCushion;
      // Each wall is a thin band along one side of the structure. The left, right and bottom walls
      // reach 40 units further down, so the space just below the structure is blocked as well.
      Rect topWall = new Rect(bounds.Left, bounds.Top, bounds.Width, structure.OuterBorderThickness.Top +    structure.InnerBorderThickness);
      Rect leftWall = new Rect(bounds.Left, bounds.Top, structure.OuterBorderThickness.Left + structure.InnerBorderThickness, bounds.Height + 40);
      Rect rightWall = new Rect(bounds.Right, bounds.Top, structure.OuterBorderThickness.Right + structure.InnerBorderThickness, bounds.Height + 40);
      Rect bottomWall = new Rect(bounds.Left, bounds.Bottom, bounds.Width, structure.OuterBorderThickness.Bottom + structure.InnerBorderThickness + 40);

      Obstacles.Insert(topWall, hc, vc, TunnelableWeight.Opaque, false);
      Obstacles.Insert(leftWall, hc, vc, TunnelableWeight.Opaque, false);
      Obstacles.Insert(rightWall, hc, vc, TunnelableWeight.Opaque, false);
      // The bottom wall is the only wall with zero cushion that wires can tunnel through. The
      // other three walls keep the block cushions and cannot be crossed.
      Obstacles.Insert(bottomWall, 0, 0, TunnelableWeight.Transparent, false);

      // The diagram bounds are computed from the extended bottom wall, so they include the extra
      // 40 units below the structure.
      CalculateDiagramBounds(bottomWall, false);
   }

   /// ************************************************************************************************
      
   public override Point AdjustSeedPointOverlapWithObstacle(Point mainSeedPoint)
   {
      int adjusted = 0;
      Point newMainSeedPoint = mainSeedPoint;

      List<FaceList> faceList = new List<FaceList>();
      faceList.Add(FaceList.Left);
      faceList.Add(FaceList.Top);
      faceList.Add(FaceList.Right);
      faceList.Add(FaceList.Bottom);

      // The faces are tried in the order west, north, east, south. The first face that moves the
      // point wins, and later faces are never tried. If no face moves the point, the caller gets
      // back the original point.
      for (int numAdjusts = 0; numAdjusts < 4; numAdjusts++)
      {
         bool allowOverlappingInLowwSide = true;

         // North and south are indexes 1 and 3. For these, overlap on the low side is not allowed,
         // which matches how Top and Bottom terminals are handled in the overload that takes a
         // terminal.
         if (numAdjusts == 1 || numAdjusts == 3)
         {
            allowOverlappingInLowwSide = false;
         }

         Point tmpSeedPoint = this.Obstacles.AdjustPointIfOverlapWithObstacle(newMainSeedPoint, faceList[numAdjusts], allowOverlappingInLowwSide, true);
         // Only a change in position counts as an adjustment. If a face returns the same point,
         // the loop goes on to the next face.
         if (tmpSeedPoint != newMainSeedPoint)
         {
            adjusted++;
            mainSeedPoint = tmpSeedPoint;
            break;
         }
      }
      return mainSeedPoint;
   }
   
   /// ************************************************************************************************

   protected override Point AdjustSeedPointOverlapWithObstacle (Point mainSeedPoint, Terminal terminal)
   {
      WireableTerminal wireableTerminal = null;

      if (terminal is WireableTerminal)
      {
         wireableTerminal = (WireableTerminal)terminal;
      }
      else if (terminal is WireTerminal)
      {
         WireTerminal wireTerminal = terminal as WireTerminal;
         // A WireTerminal is routed from the terminal its wire connects to, because that
         // terminal's side decides which face is used.
         DebugLog.Assert(wireTerminal.ConnectedWireableTerminal != null, "Warning: wireTerminal.ConnectedWireableTerminal == null in AdjustSeedPointOverlapWithObstacle");
         wireableTerminal = wireTerminal.ConnectedWireableTerminal;
      }
      
      FaceList faceList = FaceList.Left;
      bool allowOverlappingInLowwSide = true;

      // If the terminal is neither kind, wireableTerminal stays null and reading Side throws. If
      // the side is none of the four listed, the defaults stay in place: the west face with
      // low-side overlap allowed.
      switch (wireableTerminal.Side)
      {
         case TerminalSide.Left:      faceList = FaceList.Left;  break;
         case TerminalSide.Top:       faceList = FaceList.Top; allowOverlappingInLowwSide = false; break;
         case TerminalSide.Right:     faceList = FaceList.Right;  break;
         case TerminalSide.Bottom:    faceList = FaceList.Bottom; allowOverlappingInLowwSide = false; break;
      }

      mainSeedPoint = this.Obstacles.AdjustPointIfOverlapWithObstacle (mainSeedPoint, faceList, allowOverlappingInLowwSide, true);
      
      return mainSeedPoint;
   }
}

/// ************************************************************************************************
/// ************************************************************************************************
}
