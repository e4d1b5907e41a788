using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a configurable case diagram.
    /// </summary>
    /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
    public class ConfigurableCaseDiagram : CaseDiagram
    {
        /// <summary>
        /// The augment to aid in correct positioning of the structure.
        /// </summary>
        public const double RightPaddingFlatCase = 1;

        /// <summary>
        /// The augment to aid in correct positioning of the structure with respect to tabs
        /// </summary>
        public const double RightPaddingTabCase = 9;

        /// <summary>
        /// The distance from the left border to consider a node snapped.
        /// <remarks>This should always be zero.  Any other value would be an unexpected.</remarks>
        /// </summary>
        private const double LeftPadding = 0;

        /// <summary>
        /// The buffer to stay within the bounds of the defined caseframe.
        /// </summary>
        private const double BuiltInBufferFromTop = 65;

        /// <summary>
        /// The buffer to stay within the bounds of the defined caseframe.
        /// </summary>
        private const double BuiltInBufferFromBottom = 65;

        /// <summary>
        /// Constructs a ConfigurableCaseDiagram.
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        public ConfigurableCaseDiagram()
            : base()
        {
            // Set the minimum 
            MinimumSize = new Size(100.0, 160.0);
            // A new case starts at its minimum size: 100 by 160.
            Width = MinimumSize.Width;
            Height = MinimumSize.Height;
        }

        /// <summary>
        /// Creates the left and right sequence nodes of this case.
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        public void CreateSequenceNodes()
        {
            if (LeftSequenceNode != null || RightSequenceNode != null)
            {
                // Each case holds at most one sequence node per side. A second call would add
                // duplicates that the Left and Right lookups would never return.
                throw new InvalidOperationException();
            }

            Children.Add(new SequenceNode(Direction.Input));
            Children.Add(new SequenceNode(Direction.Output));
        }

        /// <summary>
        /// Gets the left sequence node in this structure.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public SequenceNode LeftSequenceNode
        {
            get
            {
                // Returns null until CreateSequenceNodes has run.
                return (SequenceNode)Children.Where(t => t is SequenceNode && ((SequenceNode)t).Direction == Direction.Input).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the right sequence node in this structure.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public SequenceNode RightSequenceNode
        {
            get
            {
                return (SequenceNode)Children.Where(t => t is SequenceNode && ((SequenceNode)t).Direction == Direction.Output).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets a sequence node on the specifed side.
        /// </summary>
        /// <param name="direction">The side of the sequence node.</param>
        public SequenceNode GetSequenceNode(Direction direction)
        {
            if (direction == Direction.Output)
            {
                return RightSequenceNode;
            }
            return LeftSequenceNode;
        }

        /// <summary>
        /// Snaps the vertical center of each sequence node to the vertical center of the structure.
        /// </summary>
        public void SnapSequenceNodesToCenter()
        {
            if (LeftSequenceNode != null)
            {
                // Center * Rounding to Pixel * Vertical Height of Case containing Nodes
                LeftSequenceNode.Top += Math.Round((this.Height / 2) - LeftSequenceNode.SequenceTerminal.HotspotDiagramPoint.Point.Y);
            }
            if (RightSequenceNode != null)
            {
                RightSequenceNode.Top += Math.Round((this.Height / 2) - RightSequenceNode.SequenceTerminal.HotspotDiagramPoint.Point.Y);
            }
        }

        /// <summary>
        /// Gets the width of the diagram based on the loop width.
        /// </summary>
        public double DiagramWidthBasedOnLoopWidth
        {
            get
            {
                // The inner width is the structure width minus the left and right outer borders.
                return this.Structure.Width - this.Structure.OuterBorderThickness.Left - this.Structure.OuterBorderThickness.Right;
            }
        }

        /// <summary>
        /// Gets the right padding needed to account for structure type.
        /// </summary>
        public double RightPadding
        {
            get
            {
                if (this.Structure is ConfigurableFlatCaseStructure)
                {
                    return RightPaddingFlatCase;
                }
                return RightPaddingTabCase;
            }
        }

        /// <summary>
        /// Normalize the position of the attached nodes of the configurable case diagram In-Lined with the connected structure.
        /// </summary>
        public void SnapBuiltInsToSides()
        {
            if (RightSequenceNode != null)
            {
                // The right node is pinned to the inner right edge, less its width and the padding
                // for the structure type: 1 for a flat case, 9 for a tabbed case.
                RightSequenceNode.Left = DiagramWidthBasedOnLoopWidth - RightSequenceNode.Width - RightPadding;
                KeepAwayFromTopAndBottom(RightSequenceNode);
            }
            if (LeftSequenceNode != null)
            {
                LeftSequenceNode.Left = LeftPadding;
                KeepAwayFromTopAndBottom(LeftSequenceNode);
            }
        }

        private void KeepAwayFromTopAndBottom(SequenceNode sequenceNode)
        {
            SetTopKeepingAwayFromTopAndBottom(sequenceNode, sequenceNode.Top);
        }

        private void SetTopKeepingAwayFromTopAndBottom(SequenceNode sequenceNode, double newTop)
        {
            newTop = Math.Max(newTop, BuiltInBufferFromTop);
            // The maximum is applied before the minimum, so on a diagram too short for both
            // 65-unit buffers, the bottom limit wins. For example, with Height 160 and node height
            // 40, Top is clamped to at most 55.
            newTop = Math.Min(newTop, this.Height - sequenceNode.Height - BuiltInBufferFromBottom);
            sequenceNode.Top = newTop;
        }

        /// <summary>
        /// Normalize the position of the built ins to the sides of configurable case diagram.
        /// </summary>
        public void SnapSidesToBuiltIns()
        {
            // Throws if either sequence node is missing.
            var left = LeftSequenceNode.Left - LeftPadding;

            var right = RightSequenceNode.Bounds.Right - DiagramWidthBasedOnLoopWidth + RightPadding;

            Structure.Left += left;
            // The structure is moved by the left node's offset and narrowed by the gap between the
            // nodes. The shrink is capped so the case never goes below MinimumSize.Width.
            Structure.Width -= Math.Min(left - right, this.Width - this.MinimumSize.Width);

            // Re-pins both nodes to the resized edges.
            SnapBuiltInsToSides();
        }

        /// <summary>
        /// Gets the structure of this case as a configurable case structure.
        /// </summary>
        public ConfigurableCaseStructure ConfigurableCaseStructure
        {
            get
            {
                return Structure as ConfigurableCaseStructure;
            }
        }

        /// <summary>
        /// Keeps the sequence terminals (if possible) in line with each other.  This action is constrained by each one's top and bottom bounds and moves all other sequence nodes attached to the same case.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InLine", Justification = "TODO")]
        public void KeepSequenceTerminalsInLine()
        {
            if (LeftSequenceNode != null && RightSequenceNode != null)
            {
                // The master terminal's height is the target line for both side terminals.
                NodeTerminal ourTerminal = ConfigurableCaseStructure.GetMasterSequenceTerminal(LeftSequenceNode);

                if (ourTerminal != null)
                {

                    double ourTerminalY;

                    // The hotspot is converted into this diagram's coordinates, so it compares
                    // with the Top values of the local nodes.
                    var actualHotspotInRankingCaseStructureTree = IViewElementHelper.TransformPoint(ourTerminal.Node, ourTerminal.ActualHotspot, this);
                    ourTerminalY = actualHotspotInRankingCaseStructureTree.Y;

                    // Each node is moved so its terminal sits at that height, then clamped by the
                    // same top and bottom buffers. A clamped node may end up out of line.
                    SetTopKeepingAwayFromTopAndBottom(LeftSequenceNode, LeftSequenceNode.Top + ourTerminalY - LeftSequenceNode.SequenceTerminal.HotspotDiagramPoint.Point.Y);
                    SetTopKeepingAwayFromTopAndBottom(RightSequenceNode, RightSequenceNode.Top + ourTerminalY - RightSequenceNode.SequenceTerminal.HotspotDiagramPoint.Point.Y);
                }
            }
        }
    }
}
