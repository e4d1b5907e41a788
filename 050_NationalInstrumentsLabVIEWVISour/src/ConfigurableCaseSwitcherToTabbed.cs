/*
 * Builds a tabbed case structure whose cases share one height, chosen so that the left sequence
 * terminal of every case sits at the same depth. ComputeVerticalSizingInformation records the
 * largest space needed above and below that terminal across the new call and all clones.
 * ShiftDiagramContentsVerticallyIfNecessary moves each diagram's contents down onto that line.
 * PositionNewCaseStructureVertically then aligns the line with the call's SequenceIn hotspot.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public class ConfigurableCaseSwitcherToTabbed : ConfigurableCaseSwitcher
    {
        protected override double Shift { get { return 8; } }

    	/// <summary>
    	/// Largest distance from a diagram's top to its sequence hotspot; height, content shifting
    	/// and placement all use this value.
    	/// </summary>
    	private double MaxSpaceAboveSequenceHotspot {get;set;}

    	private double MaxSpaceBelowSequenceHotspot {get;set;}
    	
    	public ConfigurableCaseSwitcherToTabbed(PairedConfigurableMethodCall oldPairedMethodCall) : base(oldPairedMethodCall)
        {
        }

        protected override ConfigurableCaseStructure InstantiateNewCaseStructure()
        {
            return new ConfigurableCaseStructure();
        }

        protected override void RemoveBorderNodesFromOldCaseStructure()
        {
            OldCaseStructure.BorderNodes.Any();
        }

        protected override void ComputeVerticalSizingInformation()
		{
        	// Starting value taken from the call: hotspot Y plus 35 minus the top border, so a
        	// hotspot at 20 with a border of 5 gives 50.
        	MaxSpaceAboveSequenceHotspot = NewPairedMethodCall.SequenceInTerminal.ActualHotspot.Y + 35 - NewCaseStructure.OuterBorderThickness.Top;
            // For example, a call 40 tall with its hotspot at 20 and a bottom border of 5 also
            // starts at 50.
            MaxSpaceBelowSequenceHotspot = NewPairedMethodCall.Height - NewPairedMethodCall.SequenceInTerminal.ActualHotspot.Y + 35 - NewCaseStructure.OuterBorderThickness.Bottom;
        	foreach (var newDiagram in NewDiagrams)
            {
                // Hotspot of the left sequence node's terminal, measured in the diagram's own
                // coordinates.
                var sequenceHotspotY = newDiagram.LeftSequenceNode.SequenceTerminal.TransformActualHotspot(newDiagram).Y;
                MaxSpaceAboveSequenceHotspot = Math.Max(MaxSpaceAboveSequenceHotspot, sequenceHotspotY);
                MaxSpaceBelowSequenceHotspot = Math.Max(MaxSpaceBelowSequenceHotspot, newDiagram.Height - sequenceHotspotY);
            }
            // The sum makes every diagram tall enough for the worst case both above and below the
            // line.
            NewDiagramHeight = MaxSpaceAboveSequenceHotspot + MaxSpaceBelowSequenceHotspot;
        }

        protected override double ComputeDesiredNewCaseStructureHeight()
        {
            return NewDiagramHeight + NewCaseStructure.OuterBorderThickness.Top + NewCaseStructure.OuterBorderThickness.Bottom;
        }

        protected override void ShiftDiagramContentsVerticallyIfNecessary(ConfigurableCaseDiagram newDiagram)
        {
            var caseDiagramSequenceHotspotY = newDiagram.LeftSequenceNode.SequenceTerminal.TransformActualHotspot(newDiagram).Y;
            // Never negative, because MaxSpaceAboveSequenceHotspot is the maximum over every
            // clone; a maximum of 50 and a hotspot at 30 move the contents down by 20.
            var shiftAmount = MaxSpaceAboveSequenceHotspot - caseDiagramSequenceHotspotY;
            foreach (var node in newDiagram.Nodes)
            {
                node.Top += shiftAmount;
            }
            foreach (var wire in newDiagram.Wires)
            {
                // Wire joints move by the same vertical amount so that wires stay attached to the
                // moved nodes.
                wire.OffsetJoints(0, shiftAmount);
            }
        }

        protected override void PositionNewCaseStructureVertically()
        {
            // Subtracts the top border as well, because the hotspot space is measured inside the
            // diagram.
            NewCaseStructure.Top = NewPairedMethodCall.SequenceInTerminal.TransformActualHotspot(ContainingDiagram).Y - MaxSpaceAboveSequenceHotspot - NewCaseStructure.OuterBorderThickness.Top;
        }

    }
}
