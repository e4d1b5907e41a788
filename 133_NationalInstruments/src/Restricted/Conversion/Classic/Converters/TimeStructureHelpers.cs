using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using Structure = NationalInstruments.SourceModel.Structure;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using PlaceholderBorderNode = NationalInstruments.SourceModel.PlaceholderBorderNode;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Class with structure agnostic helpers for Timed Loop and Timed Sequence Conversion.
    /// </summary>
    static class TimeStructureHelpers
    {
        /// <summary>
        /// Map left side input and output terminals.
        /// </summary>
        /// <returns>Returns true if terminals were mapped</returns>
        public static async Task<bool> MapTerminalsAsync(BasicObjectConversionContext context, Structure newLoop, IEnumerable<TimedLoopBuiltInTerminalInfo> baseTerminals,
            BorderNode borderNode, bool leftSide, XNode inputXNode, XNode outputXNode)
        {
            return await MapTerminalsAsync(context, newLoop, baseTerminals, borderNode, leftSide ? -1 : newLoop.NestedDiagrams.Count() -1, inputXNode, outputXNode);
        }

        /// <summary>
        /// Map input and output terminals.
        /// </summary>
        /// <returns>Returns true if terminals were mapped</returns>
        public static async Task<bool> MapTerminalsAsync(BasicObjectConversionContext context, Structure newLoop, IEnumerable<TimedLoopBuiltInTerminalInfo> baseTerminals,
            BorderNode borderNode, int leftDiagramIndex, XNode inputXNode, XNode outputXNode)
        {
            if (leftDiagramIndex >= newLoop.NestedDiagrams.Count())
            {
                throw new ArgumentOutOfRangeException("leftDiagramIndex", "target nested diagram index should be within bounds");
            }
            bool anyMapped = false;
            // Input is the lhs and Output is the rhs

            var baseTerminalList = baseTerminals.ToList();
            for (int i = 0; i < baseTerminalList.Count; i++)
            {
                WireableTerminal newTerminal;
                // Map the input terminal.
                newTerminal = (WireableTerminal)borderNode.InputTerminals.FirstOrDefault(term => term.TerminalIdentifier == TimedLoopPassThroughBuiltInHelpers.FormatInputTerminalName(baseTerminalList[i].Name));
                NationalInstruments.Conversion.Classic.Heap.Terminal inputTerm = inputXNode.InputTerminals.FirstOrDefault(term => term.TerminalName == baseTerminalList[i].CurrentGenTerminalName);
                // Input could have multiple terminals (one of them should be connected to the input terminal with a signal)
                if (newTerminal != null && inputTerm != null && inputTerm.OwnerSignal != null)
                {
                    context.TerminalMapping.CreateTerminalMapping(inputTerm, newTerminal);
                    anyMapped = true;
                }
                else if (newTerminal != null && baseTerminalList[i].Name != TimingSourceTerminals.Source)
                {
                    // Create a constant.
                    object newValue = ((ICluster)((ICluster)inputXNode.StateData)[0]).GetValueFromName(baseTerminalList[i].CurrentGenStateDataName);
                    object defValue = leftDiagramIndex == -1 ? baseTerminalList[i].OuterDefaultValue : baseTerminalList[i].InnerDefaultValue;

                    if (!newValue.Equals(defValue))
                    {
                        anyMapped = true;
                        bool innerDiagram = (leftDiagramIndex >= 0);
                        if (innerDiagram)
                        {
                            context.VirtualInstrument.PushDiagram(newLoop.NestedDiagrams.ElementAt(leftDiagramIndex));
                        }
                        Literal literalNode = await context.VirtualInstrument.CreateLiteralAsync(baseTerminalList[i].DataType, newValue);

                        // Place left side inputs to the left of borderNode
                        System.Drawing.Rectangle literalNewBounds = new System.Drawing.Rectangle(
                            (int)literalNode.Bounds.X,
                            (int)literalNode.Bounds.Y,
                            (int)literalNode.Bounds.Width,
                            (int)literalNode.Bounds.Height);
                        literalNewBounds.X = (int)((innerDiagram ? 0 : newLoop.Bounds.X) + borderNode.Bounds.X - (innerDiagram ? newLoop.NestedDiagrams.ElementAt(leftDiagramIndex).Bounds.X : 0) - literalNode.Bounds.Width - 30);
                        literalNewBounds.Y = (int)((innerDiagram ? 0 : newLoop.Bounds.Y) + borderNode.Bounds.Y - (innerDiagram ? newLoop.NestedDiagrams.ElementAt(leftDiagramIndex).Bounds.Y : 0) + newTerminal.Hotspot.Y + 5);

                        context.VirtualInstrument.AddNode(literalNode, literalNewBounds);

                        context.VirtualInstrument.WireTerminals(
                            literalNode.OutputTerminal,
                            new List<WireableTerminal>() { newTerminal });
                        if (innerDiagram)
                        {
                            context.VirtualInstrument.PopDiagram();
                        }
                    }
                }
                // Map the output terminal.
                newTerminal = (WireableTerminal)borderNode.OutputTerminals.FirstOrDefault(term => term.TerminalIdentifier == TimedLoopPassThroughBuiltInHelpers.FormatOutputTerminalName(baseTerminalList[i].Name));
                inputTerm = outputXNode.OutputTerminals.FirstOrDefault(term => term.TerminalName == baseTerminalList[i].CurrentGenTerminalName);
                if (newTerminal != null && inputTerm != null && inputTerm.OwnerSignal != null)
                {
                    context.TerminalMapping.CreateTerminalMapping(inputTerm, newTerminal);
                    anyMapped = true;
                }
            }
            return anyMapped;
        }

        /// <summary>
        /// Given terminals, create placeholder border nodes in the new structure, wiring them to the newly created source model structure.
        /// </summary>
        public static void PutTerminalsOnBorderNode(
            Structure newLoop,
            IEnumerable<BorderNodeTerminal> totalTerminals,
            PlaceholderBorderNode placeholder)
        {
            PutTerminalsOnBorderNode(newLoop, 0, totalTerminals, placeholder);
        }

        /// <summary>
        /// Given terminals, create placeholder border nodes in the new structure diagram given by the index, wiring them to the newly created source model structure.
        /// This version is used for Parallel structures
        /// </summary>
        public static void PutTerminalsOnBorderNode(
            Structure newLoop,
            int leftDiagramIndex,
            IEnumerable<BorderNodeTerminal> totalTerminals,
            PlaceholderBorderNode placeholder)
        {
            // The left and right side are reversed if we have a parallel structure
            if (placeholder.Docking != BorderNodeDocking.BottomLeft)
            {
                bool isRight = placeholder.Docking == BorderNodeDocking.BottomRight;

                // Input
                foreach (BorderNodeTerminal term in totalTerminals.Where(term => term.Direction == (isRight ? Direction.Output : Direction.Input)))
                {
                    term.ReparentUnder(placeholder);
                    term.Role = BorderNodeTerminalRole.Destination;
                    newLoop.AddTerminalAlias(term);
                }

                NestedDiagram outputNestedDiagram = (isRight ? newLoop.NestedDiagrams.Last() : newLoop.NestedDiagrams.First());
                // Output
                foreach (BorderNodeTerminal term in totalTerminals.Where(term => term.Direction == (isRight ? Direction.Input : Direction.Output)))
                {
                    term.ReparentUnder(placeholder);
                    term.Role = BorderNodeTerminalRole.Source;
                    outputNestedDiagram.AddTerminalAlias(term);
                }

                // Set up PlaceholderTunnel tunnel values.
                placeholder.InnerTerminalsPerDiagramCount = isRight ? placeholder.InputTerminals.Count() : placeholder.OutputTerminals.Count();
                placeholder.OuterTerminalsCount = isRight ? placeholder.OutputTerminals.Count() : placeholder.InputTerminals.Count();
            }
            else
            {
                foreach (BorderNodeTerminal term in totalTerminals.Where(term => term.Direction == Direction.Input))
                {
                    term.ReparentUnder(placeholder);
                    term.Role = BorderNodeTerminalRole.ParallelSource;
                    newLoop.NestedDiagrams.ElementAt(leftDiagramIndex).AddTerminalAlias(term);
                }

                foreach (BorderNodeTerminal term in totalTerminals.Where(term => term.Direction == Direction.Output))
                {
                    term.ReparentUnder(placeholder);
                    term.Role = BorderNodeTerminalRole.ParallelSource;
                    newLoop.NestedDiagrams.ElementAt(leftDiagramIndex + 1).AddTerminalAlias(term);
                }

                placeholder.InnerTerminalsPerDiagramCount = placeholder.InputTerminals.Count();
                placeholder.OuterTerminalsCount = placeholder.OutputTerminals.Count();
            }
        }

        /// <summary>
        /// Given a list of info from Dfir, create a list of ordered source model terminals.
        /// </summary>
        /// <param name="baseInfos">A list of TimedLoopBuiltInTerminalInfo for both sides of the structure.</param>
        /// <returns>A IList with the terminals in the proper order</returns>
        public static IList<BorderNodeTerminal> CreateTerminals(
            IEnumerable<TimedLoopBuiltInTerminalInfo> baseInfos,
            IEnumerable<TerminalPositions> terminalPositions)
        {
            List<BorderNodeTerminal> newTerminals = new List<BorderNodeTerminal>();
            List<TimedLoopBuiltInTerminalInfo> baseInfoList = baseInfos.ToList();
            foreach (TerminalPositions position in terminalPositions)
            {
                foreach (TimedLoopBuiltInTerminalInfo info in baseInfoList.Where(term => (term.TerminalPosition & position) != TerminalPositions.None))
                {
                    Direction newDirection = (position & (TerminalPositions.LeftInput | TerminalPositions.RightInput)) != TerminalPositions.None ? Direction.Input : Direction.Output;
                    string newIdentifier = (position & (TerminalPositions.LeftInput | TerminalPositions.RightInput)) != TerminalPositions.None ? TimedLoopPassThroughBuiltInHelpers.FormatInputTerminalName(info.Name) : TimedLoopPassThroughBuiltInHelpers.FormatOutputTerminalName(info.Name);

                    BorderNodeTerminal newTerminal = new BorderNodeTerminal();
                    newTerminal.Direction = newDirection;
                    newTerminal.DataType = info.DataType;
                    newTerminal.TerminalIdentifier = newIdentifier;

                    newTerminals.Add(newTerminal);
                }
            }
            return newTerminals;
        }

        /// <summary>
        /// Create a placeholder, add it to a syncronous structure, and add it to a given parent structure.
        /// </summary>
        public static PlaceholderBorderNode CreatePlaceholderBorderNode(
            BasicObjectConversionContext context,
            Structure parent,
            BorderNodeDocking docking,
            Direction direction)
        {
            PlaceholderBorderNode placeholderBN = context.VirtualInstrument.CreateBorderNode<PlaceholderBorderNode>();
            placeholderBN.NestedDiagramCount = 1;
            placeholderBN.Docking = docking;
            placeholderBN.Direction = direction;
            parent.AddBorderNode(placeholderBN);
            return placeholderBN;
        }
    }
}
