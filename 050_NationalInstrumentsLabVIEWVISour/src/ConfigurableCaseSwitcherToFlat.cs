/*
 * Builds a flat case structure that stacks every case diagram vertically at one shared height.
 * That height is the tallest clone, but at least 35. The structure's height is the top and bottom
 * borders plus every diagram plus one inner border between each neighbouring pair, and Shift
 * narrows the diagrams by 8. Diagram contents are not moved.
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
    public class ConfigurableCaseSwitcherToFlat : ConfigurableCaseSwitcher
    {
        protected override double Shift { get { return -8; } }

        public ConfigurableCaseSwitcherToFlat(PairedConfigurableMethodCall oldPairedMethodCall) : base(oldPairedMethodCall)
        {
        }

        protected override ConfigurableCaseStructure InstantiateNewCaseStructure()
        {
            return new ConfigurableFlatCaseStructure();
        }

        protected override void ComputeVerticalSizingInformation()
		{
            // Max throws when there are no diagrams.
            NewDiagramHeight = NewDiagrams.Select(t => t.Height).Max();
            // Enforces a floor of 35; a tallest clone of 20 becomes 35.
            NewDiagramHeight = Math.Max(NewDiagramHeight, 35);
            NewDiagramHeight = Math.Max(NewDiagramHeight, 35);
        }

        protected override double ComputeDesiredNewCaseStructureHeight()
        {
            var flatSelectorPadding = NewCaseStructure.OuterBorderThickness.Top + NewCaseStructure.OuterBorderThickness.Bottom;
            // Example: three diagrams 40 tall, borders of 5 top and bottom, inner border 2 give 10
            // + 120 + 4 = 134.
            return flatSelectorPadding +
                NewDiagramHeight * NewDiagrams.Count() +
                NewCaseStructure.InnerBorderThickness * (NewDiagrams.Count() - 1);
        }

        protected override void ShiftDiagramContentsVerticallyIfNecessary(ConfigurableCaseDiagram newDiagram)
        {
           // no need to shift the diagram contents
        }

        protected override void PositionNewCaseStructureVertically()
        {
        	// Space from the structure's top to the sequence line: one diagram height, the top
        	// border, and half the inner border using integer division, so an inner border of 5
        	// contributes 2.
        	var maxSpaceAboveSequenceHotspot = NewDiagramHeight + NewCaseStructure.OuterBorderThickness.Top + Convert.ToInt32(NewCaseStructure.InnerBorderThickness) / 2;
            // Places the structure so that line meets the call's SequenceIn hotspot in
            // containing-diagram coordinates.
            NewCaseStructure.Top = NewPairedMethodCall.SequenceInTerminal.TransformActualHotspot(ContainingDiagram).Y - maxSpaceAboveSequenceHotspot;
        }
    }
}
