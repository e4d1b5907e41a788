/*
 * Turns case structures and flat sequences into wire-routing obstacles and passes every other
 * structure kind to the Hightower base class. The class is exported through MEF, with a new
 * instance for each import. For a case structure, the selector rectangle is stored relative to the
 * structure, so it is moved by the structure's origin before it is added along with the border.
 * For a flat sequence, each frame becomes its own widened obstacle, and a bounding rectangle is
 * built from the frames that lie on the routing path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides routing algorithm specialized for virtual instrument.
    /// </summary>
    [Export(typeof(IWireRoutingAlgorithm))]
    [WiringMetadata("VirtualInstrumentManhattanRoutingAlgorithm", 1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class VirtualInstrumentHightowerRoutingAlgorithm : HightowerRoutingAlgorithm
    {
        /// <inheritdoc/>
        public override List<ObstacleInfo> EvaluateStructBounds(Structure structure, Diagram diagram)
        {
            List<ObstacleInfo> bounds = new List<ObstacleInfo>();

            if (structure is CaseStructure)
            {
                CaseStructure caseStructure = structure as CaseStructure;
                SMRect borderZone = caseStructure.Bounds;
                SMRect selectorZone = caseStructure.UserSelectorRect;
                // UserSelectorRect is relative to the case structure, so adding its Bounds origin
                // places it in the enclosing diagram's space. For example, a selector at (5,2) in
                // a case at (100,40) becomes (105,42).
                selectorZone.X += borderZone.X;
                selectorZone.Y += borderZone.Y;
                bounds.Add(new ObstacleInfo(selectorZone, ObstacleType.Selector));
                bounds.Add(new ObstacleInfo(borderZone, ObstacleType.NestedSeparator, structure.OuterBorderThickness));

            }
            else if (structure is FlatSequence)
            {
                // Grouping the diagrams in a flat sequence together .
                FlatSequence flatSequence = structure as FlatSequence;

                foreach (NestedDiagram diagramObj in flatSequence.NestedDiagrams)
                {
                    Diagram currentDiagram = (Diagram)diagramObj;

                    SMRect diagramBounds = currentDiagram.Bounds;

                    // Update Location
                    diagramBounds.X = diagramBounds.X + (flatSequence.Bounds.X - structure.InnerBorderThickness);
                    // Frame bounds are relative to the sequence. The origin is shifted back by one
                    // border thickness, and the size grows by twice that thickness below, so the
                    // rectangle grows equally on both sides. With X=10, sequence X=100 and inner
                    // thickness 4, X becomes 106 and the width grows by 8.
                    diagramBounds.Y = diagramBounds.Y + (flatSequence.Bounds.Y - structure.OuterBorderThickness.Bottom);

                    /* Because our flat sequences supporting the AutoSizing feature, the upper and lower bounds
                     * are always coincide with the flat sequence, we will manually shift them to make more space
                     * for the wire routing */
                    diagramBounds.Width += 2.0f * structure.InnerBorderThickness;
                    diagramBounds.Height += 2.0f * structure.OuterBorderThickness.Bottom;

                    // Only the frame that is the diagram being evaluated is marked
                    // NestedSeparator. Every other frame is marked Selector.
                    if (currentDiagram != diagram)
                    {
                        bounds.Add(new ObstacleInfo(diagramBounds, ObstacleType.Selector, structure.OuterBorderThickness));
                    }
                    else
                    {
                        bounds.Add(new ObstacleInfo(diagramBounds, ObstacleType.NestedSeparator, structure.OuterBorderThickness));
                    }
                }
            }
            else
            {
                // All structures other than case structures and flat sequences are handled
                // entirely by the base implementation.
                return base.EvaluateStructBounds(structure, diagram);
            }

            return bounds;
        }

        /// <inheritdoc/>
        public override void InsertSequentialStructureBounds(Structure structure, List<Diagram> pathOfDiagrams, int i, SMPoint offset)
        {
            Diagram diagramOwner = pathOfDiagrams[i];

            FlatSequence flatSequence = structure as FlatSequence;
            if (flatSequence != null)
            {
                IEnumerable<NestedDiagram> nestedDiagrams = flatSequence.NestedDiagrams;

                // Makes the offset relative to the origin of the diagram at position i in the
                // path.
                offset.X = offset.X - diagramOwner.Bounds.X;
                offset.Y = offset.Y - diagramOwner.Bounds.Y;



                // These start as sentinels so the first frame on the path sets all four extremes.
                // At least one frame must be on the path for the rectangle to have real extents.
                float maxX = float.MinValue, maxY = float.MinValue;
                float minX = float.MaxValue, minY = float.MaxValue;

                foreach (NestedDiagram currentNestedDiagramRaw in nestedDiagrams)
                {
                    // Only frames on the path count, so the rectangle spans them as one block. For
                    // example, frames covering X 0–50 and 60–120 give X=0 and width 120, before
                    // the offset is added.
                    if (pathOfDiagrams.Contains(currentNestedDiagramRaw))
                    {
                        Diagram currentNestedDiagram = currentNestedDiagramRaw;
                        SMRect currentNestedDiagramBounds = currentNestedDiagram.Bounds;

                        minX = Math.Min(minX, currentNestedDiagramBounds.X);
                        minY = Math.Min(minY, currentNestedDiagramBounds.Y);
                        maxX = Math.Max(maxX, currentNestedDiagramBounds.X + currentNestedDiagramBounds.Width);
                        maxY = Math.Max(maxY, currentNestedDiagramBounds.Y + currentNestedDiagramBounds.Height);
                    }
                }

                SMRect flatSequenceRectangle = new SMRect(minX + offset.X, minY + offset.Y, maxX - minX, maxY - minY);

                // Uses the router's block cushions and a weight that lets wires cross the
                // rectangle only through tunnels.
                Obstacles.Insert(
                    flatSequenceRectangle,
                    this.AutoRouter.Options.BlockHorizontalCushion,
                    this.AutoRouter.Options.BlockVerticalCushion,
                    TunnelableWeight.WireThroughTunnelOnly,
                    true);

                // The diagram bounds are then recalculated from the same rectangle.
                CalculateDiagramBounds(flatSequenceRectangle, false);
            }
        }

        /// <inheritdoc />
        public override SMPoint GetAdjustedOffsetForStructure(SMPoint offset, Structure owner, Diagram diagram)
        {
            if (owner is FlatSequence)
            {
                // A flat sequence's offset is measured from the diagram's origin. Other owners use
                // the base rule.
                offset.X = offset.X - diagram.Bounds.X;
                offset.Y = offset.Y - diagram.Bounds.Y;

                return offset;
            }

            return base.GetAdjustedOffsetForStructure(offset, owner, diagram);
        }

        /// <inheritdoc/>
        protected override List<ObstacleInfo> EvaluateOwnerSpecificObstacles(Structure owner)
        {
            if (owner is CaseStructure)
            {
                var casel = owner as CaseStructure;

                SMRect selectorZone = casel.UserSelectorRect;
                selectorZone.X = selectorZone.X + casel.Bounds.X;
                selectorZone.Y = selectorZone.Y + casel.Bounds.Y;

                // Besides the selector, the case interior is returned as an enterable area with a
                // uniform thickness of 1.
                return new List<ObstacleInfo> { new ObstacleInfo(selectorZone, ObstacleType.Selector), new ObstacleInfo(this.GetInnerStructureBounds(owner), ObstacleType.EnterableArea, new SMThickness(1.0f)) };
            }

            return base.EvaluateOwnerSpecificObstacles(owner);
        }
    }
}
