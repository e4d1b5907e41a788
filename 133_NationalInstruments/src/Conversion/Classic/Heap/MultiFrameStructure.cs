/*
 * Converts a classic multi-frame structure and handles its tunnels after traversal. If the
 * structure cannot be converted, ReplaceWithPlaceholderNode builds a case structure with one empty
 * case per classic frame and selects the case at DiagramIndex. It then rebuilds each tunnel
 * through SetupCaseTunnel. After traversal, structures with more than one frame get coerce-to-type
 * nodes on output cluster or array tunnels whose inner wires differ in cluster names.
 * Indicator-only conditional tunnels are then linked to their partner tunnels through TunnelMap.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Corresponds to the type heapPeek
    /// </summary>
    public abstract class MultiFrameStructure : Structure
    {
        /// <summary>
        /// Replaces this element with a placeholder node
        /// </summary>
        public override SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            // The message is checked before anything is logged or created, so a null message fails
            // without leaving a half-built case structure.
            Verifier.VerifyArgumentIsNotNull(replacementMessage, nameof(replacementMessage));
            context.ErrorLog.LogMessage(replacementMessage);
            var conditional = context.VirtualInstrument.CreateNode<CaseStructure>();
            // The case structure is registered as this structure's conversion result before any
            // cases or tunnels are added.
            SetConvertedStructure(context, conditional);
            conditional.Top = Bounds.Top;
            conditional.Left = Bounds.Left;
            // Each case is sized to the whole classic bounds and inserted at its frame's index.
            // For example, a structure with 3 frames gets cases 0, 1 and 2 in that order, so case
            // indices match frame indices.
            for (int i = 0; i < Diagrams.Count; i++)
            {
                var diagram = CaseDiagram.Create(ElementCreateInfo.ForNew);
                diagram.Width = Bounds.Width;
                diagram.Height = Bounds.Height;
                conditional.InsertCase(i, diagram);
            }

            // ElementAt throws if DiagramIndex is outside the inserted cases. The type test makes
            // a non-case diagram fail with a clear message instead of an invalid cast.
            if (!(conditional.NestedDiagrams.ElementAt(DiagramIndex) is CaseDiagram))
            {
                throw new InvalidStateException("Expected a CaseDiagram");
            }
            conditional.SelectedCase = (CaseDiagram)conditional.NestedDiagrams.ElementAt(DiagramIndex);

            context.VirtualInstrument.AddStructure(this, conditional);
            // Each classic tunnel is recreated on the case structure by the SetupCaseTunnel
            // callback below.
            StructureUtilities.AddTunnels(this, conditional, context, SetupCaseTunnel);
            return conditional;
        }
        
        private BorderNode SetupCaseTunnel(CaseStructure caseStructure, bool indicatorOnly, ITunnel classicTunnel, BasicObjectConversionContext context)
        {
            // Every case tunnel is created at the structure's top-left corner, not at the classic
            // tunnel's own position.
            var tunnel = ClassicConversionHelpers.CreateTunnel<CaseTunnel>(caseStructure, indicatorOnly, new System.Drawing.Point(Bounds.X, Bounds.Y));
            // Only select tunnels carry the use-default-if-unwired setting. Other tunnel kinds
            // keep the CaseTunnel default.
            SelectTunnel selectTunnel = classicTunnel as SelectTunnel;
            if (selectTunnel != null)
            {
                tunnel.DefaultIfUnwired = selectTunnel.UseDefaultIfUnwired;
            }

            // The shared tunnel setup runs after the select-specific flag is set, using the
            // context's terminal mapping.
            classicTunnel.SetupTunnelBase(tunnel, context.TerminalMapping);
            return tunnel;
        }

        /// <summary>
        /// Mapping from Classic MultiFrameTunnel to View Model StackedStructureTunnel.
        /// </summary>
        protected Dictionary<AbstractConditionalTunnel, StackedStructureTunnel> TunnelMap => _tunnelMap;
        
        /// <summary>
        /// Derived types reach this map through TunnelMap. Within this class it is only read, in
        /// DoPostTraversalAsync, to set LinkedTunnel.
        /// </summary>
        private readonly Dictionary<AbstractConditionalTunnel, StackedStructureTunnel> _tunnelMap = new Dictionary<AbstractConditionalTunnel, StackedStructureTunnel>();

        /// <summary>
        /// See <see cref="T:NationalInstruments.Conversion.Classic.Heap.BasicObject" />
        /// </summary>
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Coerce nodes are considered only when there are at least two frames. Tunnel linking
            // below runs in every case.
            if (DiagramCount > 1)
            {
                await MutateClusterTunnelsAsync(context);
            }

            // Link indicator only conditional tunnels with their tunnel link
            var conditionalTunnels = Tunnels.Where(tunnel => tunnel.IndicatorOnly).OfType<AbstractConditionalTunnel>().Where(multiFrameTunnel => multiFrameTunnel.TunnelLink != null);
            foreach (var multiFrameTunnel in conditionalTunnels)
            {
                StackedStructureTunnel tunnel;
                StackedStructureTunnel linkedTunnel;
                // A link is set only when both the tunnel and its linked tunnel have converted
                // entries. If either is missing, the tunnel is skipped without a message.
                if (TunnelMap.TryGetValue(multiFrameTunnel, out tunnel) && TunnelMap.TryGetValue(multiFrameTunnel.TunnelLink, out linkedTunnel))
                {
                    tunnel.LinkedTunnel = linkedTunnel;
                }
            }
        }

        internal async Task MutateClusterTunnelsAsync(BasicObjectConversionContext context)
        {
            for (int i = 0; i < Tunnels.Count(); i++)
            {
                var type = Tunnels[i].OuterTerminal.Controller.Type;

                // A tunnel qualifies only if it is indicator-only, its outer type is a cluster or
                // array, its outer terminal is wired, and at least one frame's inner wire has a
                // cluster name mismatch with the outer type.
                if (Tunnels[i].IndicatorOnly && (type is ClusterType || type is ArrayType) && (Tunnels[i].OuterTerminal.OwnerSignal != null && CheckIfDifferentTerminalType(Tunnels[i])))
                {
                    // The outer classic type is converted so the coerce node produces exactly that
                    // type on the outside.
                    var typeResult = await context.ClassicConverter.ConversionEntry.ConvertTypeAsync(type);
                    if (typeResult.Success)
                    {
                        // A coerce node is placed between the classic outer terminal and its
                        // mapped converted terminal, inside this structure's bounds.
                        await context.CreateAndInsertCoerceToTypeNodeAsync(typeResult.ConvertedType, Tunnels[i].OuterTerminal,
                        (WireableTerminal)context.TerminalMapping.GetTerminal(Tunnels[i].OuterTerminal), Bounds, true);

                        // One message is logged for each inserted node.
                        context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                    }
                    else
                    {
                        // If the type does not convert, the tunnel is left as it is and only an
                        // unsupported-type message is logged.
                        context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(Resources.ClassicNodeResources.Cluster, Resources.ClassicNodeResources.StructureTunnel));
                    }
                }
            }
        }

        internal bool CheckIfDifferentTerminalType(ITunnel tunnel)
        {
            // Frames are checked in order, and the method returns at the first mismatch. For
            // example, with 3 frames where frame 0 is unwired, frame 1 matches and frame 2
            // mismatches, it returns true at i = 2. If no frame is wired, it returns false.
            for (int i = 0; i < DiagramCount; i++)
            {
                // The inner type compared is the controller type of the first terminal on the wire
                // attached to that frame's inner terminal.
                if (tunnel.GetInnerTerminal(i).OwnerSignal != null && tunnel.GetInnerTerminal(i).OwnerSignal.Terminals.First().Controller.Type.HasSimpleClusterNameMismatch(tunnel.OuterTerminal.Controller.Type))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
