/*
 * Supplies wire-routing obstacles for the VI diagram by extending the Hightower router with extra
 * handling for case structures and flat sequences; all other structures fall back to the base
 * router. A case structure adds its selector rectangle, moved from structure-relative to diagram
 * coordinates, as an obstacle. A flat sequence is handled frame by frame: frames other than the
 * given diagram become Structure obstacles, and frames on the routing path are merged into one
 * combined obstacle. Offsets through a flat sequence drop the inner diagram's origin.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
    [Export(typeof(IWireRoutingAlgorithm))]
    [WiringMetadata("VirtualInstrumentManhattanRoutingAlgorithm", 1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class VirtualInstrumentHightowerRoutingAlgorithm : HightowerRoutingAlgorithm
    {
        public override List<ObstacleInfo> EvaluateStructBounds(Structure structure, Diagram diagram)
        {
            List<ObstacleInfo> obstacles = new List<ObstacleInfo>();
            if (structure is CaseStructure)
            {
                var caseStruct = structure as CaseStructure;
                var structBounds = caseStruct.Bounds;
                var rect = caseStruct.UserSelectorRect;
                // UserSelectorRect is relative to the structure, so the structure's origin is
                // added: a selector at (5,3) in a structure at (100,40) becomes (105,43).
                rect.X += structBounds.X;
                rect.Y += structBounds.Y;

                // The selector gets zero thickness, while the whole structure is only a horizontal
                // cushion sized by its outer border.
                obstacles.Add(new ObstacleInfo(rect, ObstacleType.Structure, new SMThickness()));
                obstacles.Add(new ObstacleInfo(structBounds, ObstacleType.HorizontalCushion, structure.OuterBorderThickness));
            }
            else if (structure is FlatSequence)
            {
                var flatSequence = structure as FlatSequence;

                foreach (var nestedDiagram in flatSequence.NestedDiagrams)
                {
                    SMRect tempBounds = nestedDiagram.Bounds;

                    // Each frame grows by the inner border on the left and right and by the outer
                    // bottom border on the top and bottom. For example, frame (0,0,50,40) in a
                    // sequence at (100,20) with inner 4 and bottom 6 becomes (96,14,58,52).
                    tempBounds.X += flatSequence.Bounds.X - structure.InnerBorderThickness;
                    tempBounds.Y += flatSequence.Bounds.Y - structure.OuterBorderThickness.Bottom;
                    tempBounds.Width += 2 * structure.InnerBorderThickness;
                    tempBounds.Height += 2 * structure.OuterBorderThickness.Bottom;

                    // Only the frame matching the diagram argument is a cushion; sibling frames
                    // are Structure obstacles.
                    if (nestedDiagram != diagram)
                    {
                        obstacles.Add(new ObstacleInfo(tempBounds, ObstacleType.Structure, structure.OuterBorderThickness));
                    }
                    else
                    {
                        obstacles.Add(new ObstacleInfo(tempBounds, ObstacleType.HorizontalCushion, structure.OuterBorderThickness));
                    }
                }
            }
            else
            {
                // Other structures skip the local list and use the base router's obstacles.
                return base.EvaluateStructBounds(structure, diagram);
            }
            return obstacles;
        }
        public override void InsertSequentialStructureBounds(Structure structure, List<Diagram> pathOfDiagrams, int i, SMPoint offset)
        {
            var diagram = pathOfDiagrams[i];
            var flatSequence = structure as FlatSequence;
            // Only flat sequences insert anything; other structures leave the obstacles unchanged.
            if (flatSequence != null)
            {
                var nestedDiagrams = flatSequence.NestedDiagrams;

                // Remove the offset of the inner diagram
                offset.X -= diagram.Bounds.X;
                offset.Y -= diagram.Bounds.Y;

                float maxX = float.MinValue, maxY = float.MinValue;
                // Sentinel extremes let the first frame on the path set the box. Frames not in
                // pathOfDiagrams are skipped.
                float minX = float.MaxValue, minY = float.MaxValue; 
                foreach (var childDiagram in nestedDiagrams)
                {
                    if (!pathOfDiagrams.Contains(childDiagram))
                        continue;

                    var diagramBounds = childDiagram.Bounds;

                    minX = System.Math.Min(minX, diagramBounds.X);
                    minY = System.Math.Min(minY, diagramBounds.Y);
                    maxX = System.Math.Max(maxX, diagramBounds.X + diagramBounds.Width);
                    maxY = System.Math.Max(maxY, diagramBounds.Y + diagramBounds.Height);
                }

                // For frames (10,0,50,40) and (70,0,50,40), min X is 10 and max X is 120, so the
                // combined box is 110 wide, shifted by the adjusted offset.
                var combinedDiagramBounds = new SMRect(minX + offset.X, minY + offset.Y, maxX - minX, maxY - minY);

                // Insert a combined diagram obstacle
                this.Obstacles.Insert(combinedDiagramBounds, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Impassable, true);
                this.CalculateDiagramBounds(combinedDiagramBounds, false);
            }
        }
        public override SMPoint GetAdjustedOffsetForStructure(SMPoint offset, Structure owner, Diagram diagram)
        {
            // Matches the offset adjustment in InsertSequentialStructureBounds, so flat-sequence
            // frames share one coordinate origin.
            if (owner is FlatSequence)
            {
                // Remove the offset of the inner diagram
                offset.X -= diagram.Bounds.X;
                offset.Y -= diagram.Bounds.Y;
                return offset;
            }

            return base.GetAdjustedOffsetForStructure(offset, owner, diagram);
        }
        protected override List<ObstacleInfo> EvaluateOwnerSpecificObstacles(Structure owner)
        {
            var caseStruct = owner as CaseStructure;
            if (caseStruct != null)
            {
                var rect = caseStruct.UserSelectorRect;
                rect.X += caseStruct.Bounds.X;
                rect.Y += caseStruct.Bounds.Y;

                // The selector is an obstacle with zero thickness, and the inner bounds act as a
                // diagram border one unit thick.
                return new List<ObstacleInfo>
                    {
                        new ObstacleInfo(rect, ObstacleType.Structure, new SMThickness()),
                        new ObstacleInfo(GetInnerStructureBounds(owner), ObstacleType.DiagramBorder, new SMThickness(1))
                    };
            }
            return base.EvaluateOwnerSpecificObstacles(owner);
        }
    }
}
