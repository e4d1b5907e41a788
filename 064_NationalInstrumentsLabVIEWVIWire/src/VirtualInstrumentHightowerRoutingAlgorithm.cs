using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.WireRouting.HighTowerRouting;
using System.Windows;

namespace NationalInstruments.LabVIEW.VI.WireRouting.HighTowerRouting
{
    /// <summary>
    /// HighTower implementation of a VI router.
    /// Wii and Diagram structures are handled with HighTower rules using obstacle weights and tunnels. This
    /// means diagrams and structures are treated like obstacles in the routing algorithm that can be passed
    /// through at a cost value.
    /// </summary>
    [Export(typeof(IWireRoutingAlgorithm))]
    [WiringMetadata("VirtualInstrumentManhattanRoutingAlgorithm", 1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class VirtualInstrumentHightowerRoutingAlgorithm : HightowerRoutingAlgorithm, IWireRoutingAlgorithm
    {
        /// <summary>
        /// Return the bounds for the obstacle(s) for structures.
        /// </summary>
        /// <param name="structure">Structure to retrieve the bounds for</param>
        /// <param name="bounds">List of bounds, the active bound needs to be the last entry (important for routing inside the structure)</param>
        /// <param name="diagram">The active diagram</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override void EvaluateStructBounds(Structure structure, List<Rect> bounds, Diagram diagram)
        {
            if (structure is CaseStructure)
            {
                var caseStruct = structure as CaseStructure;
                var nodeRect = caseStruct.Bounds;
                var selectors = caseStruct.UserSelectorRect;
                // The selector rect is relative to the structure, so the structure origin is added
                // before it joins the list of bounds.
                selectors.X += nodeRect.X;
                selectors.Y += nodeRect.Y;

                bounds.Add(selectors);
                // The node rect is added after the selectors so the whole structure is the last
                // entry.
                bounds.Add(nodeRect);
            }
            else if (structure is FlatSequence)
            {
                var flatSeqStruct = structure as FlatSequence;
                var diagrams = flatSeqStruct.NestedDiagrams;
                Rect? rectToAdd = new Rect();
                foreach (var nestedDiagram in diagrams)
                {
                    var rect = nestedDiagram.Bounds;

                    // update the bounds with the border thickness
                    rect.X += flatSeqStruct.Bounds.X - structure.InnerBorderThickness;
                    // Each frame is widened by the inner border on both sides and by the bottom
                    // outer border on top and bottom, then moved into the same space as the
                    // structure bounds.
                    rect.Y += flatSeqStruct.Bounds.Y - structure.OuterBorderThickness.Bottom;
                    rect.Width += 2 * structure.InnerBorderThickness;
                    rect.Height += 2 * structure.OuterBorderThickness.Bottom;

                    if (!Object.ReferenceEquals(nestedDiagram, diagram))
                    {
                        bounds.Add(rect);
                    }
                    else
                    {
                        rectToAdd = rect;
                    }
                }
                // Only the nested diagram that is the active one is held back and added here, so
                // it is always the last entry, which routing inside the structure relies on. If no
                // nested diagram is the active one, an empty Rect from the initial value is added
                // last instead.
                bounds.Add(rectToAdd.Value); // add the active rect last
            }
            else
            {
                base.EvaluateStructBounds(structure, bounds, diagram);
            }
        }

        /// <summary>
        /// Pre routing changes for a flat sequence structure.
        /// </summary>
        /// <param name="structure">Structure</param>
        /// <param name="pathOfDiagrams">List of specific diagrams to evaluate</param>
        /// <param name="i">Current diagram index</param>
        /// <param name="offset">Node offset from the known wire</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.List`1<NationalInstruments.SourceModel.Modeling.Diagram>", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override void InsertSequentialStructureBounds(Structure structure, List<Diagram> pathOfDiagrams, int i, Point offset)
        {
            Diagram activeDiagram = pathOfDiagrams[i];

            if (structure is FlatSequence)
            {
                var sequence = structure as FlatSequence;

                // The extremes start inverted, so the first matching frame sets all four edges.
                double right = Double.MinValue;
                double bottom = Double.MinValue;
                double left = Double.MaxValue;
                double top = Double.MaxValue;

                // monitor all of the diagrams within this structure
                var diagrams = sequence.NestedDiagrams;
                // The offset is made relative to the active frame, so adding it to a frame's local
                // bounds gives that frame's position in the routing space. For example, an offset
                // of (300, 120) with the active frame at (40, 10) becomes (260, 110).
                offset.X -= activeDiagram.Bounds.X;
                offset.Y -= activeDiagram.Bounds.Y;
                // Only frames on the path of diagrams are merged into one rect, so frames the path
                // does not pass through stay outside the obstacle.
                foreach (var d in diagrams)
                {
                    bool found = false;
                    foreach (var e in pathOfDiagrams)
                    {
                        if (Object.ReferenceEquals(e, d))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (found)
                    {
                        var rect = d.Bounds;
                        left = Math.Min(left, rect.X);
                        top = Math.Min(top, rect.Y);
                        right = Math.Max(right, rect.X + rect.Width);
                        bottom = Math.Max(bottom, rect.Y + rect.Height);
                    }
                }

                // If no frame is on the path, the extremes stay inverted and this rect is built
                // from them unchanged.
                var rectOfDiagrams = new Rect(left + offset.X, top + offset.Y, right - left, bottom - top);

                // The merged frames go in reversed as walls no wire crosses, with the block
                // cushions, so a route between frames stays inside the frames it needs.
                Obstacles.Insert(rectOfDiagrams, AutoRouter.Options.BlockHorizontalCushion, AutoRouter.Options.BlockVerticalCushion, TunnelableWeight.Opaque, true);
                // The diagram bounds are then computed from the same merged rect, so the obstacle
                // and the bounds agree.
                CalculateDiagramBounds(rectOfDiagrams, false);
            }
        }

        /// <summary>
        /// Adjust the offset due to the flat sequence having a structure diagram offset
        /// </summary>
        /// <param name="offset">Offset from the known point</param>
        /// <param name="structure">Structure</param>
        /// <param name="diagram">Diagram of the point</param>
        /// <returns>A valid offset to be used to offset the endpoints of the search</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public override Point GetAdjustedOffsetforStructure(Point offset, Structure structure, Diagram diagram)
        {
            if (structure is FlatSequence)
            {
                // This is the same shift as in InsertSequentialStructureBounds, so search
                // endpoints and frame obstacles share one space.
                offset.X -= diagram.Bounds.X;
                offset.Y -= diagram.Bounds.Y;

                return offset;
            }

            // Structures other than a flat sequence keep the base offset rule.
            return base.GetAdjustedOffsetforStructure(offset, structure, diagram);
        }
    }
}
