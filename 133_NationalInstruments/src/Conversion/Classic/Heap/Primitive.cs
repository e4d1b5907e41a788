using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.VI.SourceModel;

using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Primitive)]
    [System.Diagnostics.DebuggerDisplay("CG Primitive: {PrimitiveId}")]
    public class Primitive : Node, Heap.Interfaces.IComparisonNode
    {
        [HeapTagName(HeapTagName.PrimitiveResourceID)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public PrimitiveId PrimitiveId { get; set; }

        /// <summary>
        /// Indicates whether clusters aggregates will be allowed (as opposed to only scalars)  
        /// </summary>
        public bool CompareAggregates
        {
            get { return this.GetFlag(BasicObjectFlag.GrpNoDCOMask); }
            set { this.SetFlag(BasicObjectFlag.GrpNoDCOMask, value); }
        }

        [HeapTagName(HeapTagName.PrimitiveIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short Index { get; set; }

        /// <summary>
        /// Every package-mapped implementation of this primitive id becomes a project dependency;
        /// an id with no mapping yields nothing.
        /// </summary>
        internal override IEnumerable<Runner.FileDependency> Dependencies
        {
            get
            {
                //  We go through this extension to query all known PrimitiveId -> Vi, from all providers (not just Fp)
                //  We need all primitives referenced from all classes to be added as project dependencies
                IEnumerable<string> refs = VI.Host.GetSharedExportedValue<Conversion.SourceMapping.PackageMappingManager>().FindPrimitiveIdMappings(this.PrimitiveId);

                foreach (string newReference in refs)
                {
                    yield return new Runner.NextGenFileDependency(newReference, Core.QualifiedName.Empty);
                }
            }
        }

        /// <summary>
        /// Creates the NextGen node for this primitive, adds it to the diagram and maps its terminals.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // A size known for this primitive replaces the stored width and height but keeps the
            // position; an unknown primitive keeps its original bounds.
            var sizes = Restricted.Conversion.Classic.CurrentGenBlockDiagramNodeSizes.Sizes;
            Core.SMSize size;
            SourceModel.Node nextGenNode;
            if (sizes.TryGetValue(PrimitiveId.ToString(), out size))
            {
                Bounds = new Rectangle(Bounds.X, Bounds.Y, (int)size.Width, (int)size.Height);
            }

            //For flatten to string and unflatten from string, it's okay if lv7x data option is not relevant(i.e clear edit color chg, or locked)
            //Because LV7x has modern structs to have the same functionality here.
            //For flatten and tie flags, for processing V7 to V8
            if ((PrimitiveId == Classic.Heap.PrimitiveId.FlattenToString || PrimitiveId == Classic.Heap.PrimitiveId.Flatten) 
                && (Flags & BasicObjectFlag.ClearColorChgMask) != 0)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.Convert7XDataOptionNotSupported());
            }
            else if(PrimitiveId == Classic.Heap.PrimitiveId.FlattenToString || PrimitiveId == Classic.Heap.PrimitiveId.UnflattenFromString)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.Convert4XDataOptionNotSupported());
            }

            CheckForStringUsedAsPath(context);

            // This returns null when no new-model node exists for the id, and the primitive then
            // becomes a not-implemented placeholder.
            nextGenNode = CreateAndConfigureNodeFromCurrentGenPrimitive(context);
            if (nextGenNode == null)
            {
                NotImplemented(context, PrimitiveId.ToString());
                return AsyncHelpers.CompletedTask;
            }

            // Some packages will have multiple source implementations for a PrimitiveID, where the signature is matched
            // with CG node terminals. Ensure that the chosen signature matches the number of terminals
            if (Terminals.Count() != nextGenNode.Terminals.Count())
            {
                NotImplemented(context, PrimitiveId.ToString());
                return AsyncHelpers.CompletedTask;
            }

            switch (PrimitiveId)
            {
                // For nodes that can support N-ary terminals in CG VIs but terminal added to XNode in XNode terminal 
                // index order just add the XNode rather than call createnode for each CG primitive.
                case Classic.Heap.PrimitiveId.Add:
                case Classic.Heap.PrimitiveId.Multiply:
                case Classic.Heap.PrimitiveId.And:
                case Classic.Heap.PrimitiveId.Or:
                case Classic.Heap.PrimitiveId.ExclusiveOr:
                    {
                        context.VirtualInstrument.AddNode(nextGenNode, Bounds, Label);

                        // These primitives always have an inplace and output terminal. The input terminal order basically matches, except that CG will always
                        // have array input 1 on the 2 top corners, and in NG only the lower left corner. So the last terminal index maps.
                        foreach (var nextGenPrimitiveTerminalsPair in InputTerminals.Zip(nextGenNode.InputTerminals.Reverse()))
                        {
                            context.TerminalMapping.CreateTerminalMapping(nextGenPrimitiveTerminalsPair.Key, nextGenPrimitiveTerminalsPair.Value);
                        }

                        foreach (var cgTerminalWithnextGenNode in OutputTerminals.Zip(nextGenNode.OutputTerminals))
                        {
                            context.TerminalMapping.CreateTerminalMapping(cgTerminalWithnextGenNode.Key, cgTerminalWithnextGenNode.Value);
                        }
                        break;
                    }
                case Classic.Heap.PrimitiveId.AddWithErrorIO:
                case Classic.Heap.PrimitiveId.SubtractWithErrorIO:
                case Classic.Heap.PrimitiveId.MultiplyWithErrorIO:
                case Classic.Heap.PrimitiveId.DivideWithErrorIO:
                    {
                        context.VirtualInstrument.AddNode(nextGenNode, Bounds, Label);

                        // CG InplaceX and Y are actually swapped (InplaceY is first), so map them accordingly.
                        context.TerminalMapping.CreateTerminalMapping(InputTerminals.ElementAt(0), nextGenNode.InputTerminals.ElementAt(1));
                        context.TerminalMapping.CreateTerminalMapping(InputTerminals.ElementAt(1), nextGenNode.InputTerminals.ElementAt(0));
                        context.TerminalMapping.CreateTerminalMapping(InputTerminals.ElementAt(2), nextGenNode.InputTerminals.ElementAt(2));

                        foreach (var cgTerminalWithnextGenNode in OutputTerminals.Zip(nextGenNode.OutputTerminals))
                        {
                            context.TerminalMapping.CreateTerminalMapping(cgTerminalWithnextGenNode.Key, cgTerminalWithnextGenNode.Value);
                        }
                        break;
                    }
                default:
                    {
                        // Every other primitive is added and mapped through the generic path
                        // instead of mapping terminals by hand.
                        context.AddNode(this, nextGenNode);
                        break;
                    }
            }

            return AsyncHelpers.CompletedTask;
        }

        // converts most primitives from CG to NextGen
        internal NationalInstruments.SourceModel.Node CreateAndConfigureNodeFromCurrentGenPrimitive(BasicObjectConversionContext context)
        {
            var node = context.CreateNodeFromCurrentGenPrimitive(PrimitiveId);
            if (node != null)
            {
                if (node is NationalInstruments.VI.SourceModel.ComparisonNode)
                {
                    // Carries the aggregate-comparison flag into the new comparison node's mode.
                    context.DiagramBuilder.SetComparisonNodeCompareAggregates((NationalInstruments.VI.SourceModel.ComparisonNode)node, CompareAggregates ? ComparisonMode.CompareAggregates : ComparisonMode.CompareElements);
                }

                // Only ids listed as supported by the parameter converter get their overridable
                // parameters converted.
                if (Restricted.Conversion.Classic.Converters.OverridableParameterConverter.SupportedPrimitiveIds.Contains(PrimitiveId))
                {
                    Restricted.Conversion.Classic.Converters.OverridableParameterConverter.Convert(this, node, context.Host, context.ErrorLog);
                }
            }

            return node;
        }

        /// <summary>
        /// Logs a warning when the path input of a path-building primitive is wired with a string
        /// type rather than a path type. An unwired input, with no owner signal, logs nothing.
        /// </summary>
        private void CheckForStringUsedAsPath(BasicObjectConversionContext context)
        {
            Terminal pathTerminal = null;
            switch (PrimitiveId)
            {
                case PrimitiveId.BuildPath:
                    pathTerminal = InputTerminals.ElementAt(0);
                    break;
                case PrimitiveId.StringToPath:
                    pathTerminal = InputTerminals.ElementAt(0);
                    break;
                case PrimitiveId.ArrayOfStringsToPath:
                    pathTerminal = InputTerminals.ElementAt(0);
                    break;
            }

            // ContainsType checks nested types too, so a cluster holding both a string and a path
            // is not reported.
            if (pathTerminal != null && pathTerminal.IsValid && pathTerminal.Controller.Type.ContainsType<StringType>() && 
                !pathTerminal.Controller.Type.ContainsType<NationalInstruments.Conversion.Classic.Types.PathType>() && pathTerminal.OwnerSignal != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.StringUsedAsPathMayNeedToBeUpdated(this.PrimitiveId.ToString()));
            }

            return;
        }
    }
}
