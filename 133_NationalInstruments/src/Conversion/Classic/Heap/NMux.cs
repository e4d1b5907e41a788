using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Corresponds to the class heapNMux
    /// </summary>
    [ClassID(ClassID.NMux)]
    public class NMux : GrowNode
    {
        /// <summary>
        /// Gets or sets the Ddo property.
        /// </summary>
        [HeapTagName(HeapTagName.DataDisplay)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public DataDisplay Ddo { get; set; }

        private bool IsAnalogWaveformOfType<T>(BaseType type) where T : BaseType
        {
            // Each step uses null-conditional access or as-casts, so any shape mismatch yields
            // false instead of throwing.
            var t = type as MeasureDataType;
            var clusterType = t?.ElementType as ClusterType;
            // Assume values stored in location 2 correspond to waveform Y-Axis and optional attributes matches the [3]rd element in the MeasureDataType cluster.
            var arrayType = clusterType?.Elements.Count < 3 ? null : clusterType?.Elements[2] as ArrayType;
            return arrayType?.ElementType is T;
        }
        /// <summary>
        /// See <see cref="BasicObject"/>
        /// </summary>
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // All three conditions must hold for a waveform bundle. If the second terminal is
            // wired, or GrpLocked is set, the property node path is used instead.
            bool isWaveBundle = GetFlag(BasicObjectFlag.GrpNoDCOMask) && !GetFlag(BasicObjectFlag.GrpLockedMask) && Terminals.ElementAt(1).OwnerSignal == null;
            var dataController = Terminals.First().Controller;
            // The digital-data node requires both a digital-table data type and the ClearColorChg
            // flag. A waveform bundle with only ClearColorChg set becomes BuildDigitalWaveform.
            if (isWaveBundle && dataController.Type is DigitalTableType && GetFlag(BasicObjectFlag.ClearColorChgMask))
            {
                ConvertToBuildWaveformOrDigitalData<BuildDigitalData>(context);
            }
            else
            {
                if (isWaveBundle)
                {
                    if (GetFlag(BasicObjectFlag.ClearColorChgMask))
                    {
                        ConvertToBuildWaveformOrDigitalData<BuildDigitalWaveform>(context);
                    }
                    else
                    {
                        ConvertToBuildWaveformOrDigitalData<BuildWaveform>(context);
                    }
                }
                else
                {
                    // GrpLocked selects Output, so the property node reads members like an
                    // unbundle. Otherwise it writes them like a bundle.
                    NationalInstruments.SourceModel.Direction direction = GetFlag(BasicObjectFlag.GrpLockedMask) ? NationalInstruments.SourceModel.Direction.Output : NationalInstruments.SourceModel.Direction.Input;
                    var localType = AggregateController.Type;
                    var conversionEntry = context.ClassicConverter.ConversionEntry;
                    // As in the other post-traversal conversions, the open transaction is
                    // committed before the awaited type conversion and reopened after it.
                    context.VirtualInstrument.CommitTransaction();
                    var result = await conversionEntry.ConvertTypeAsync(localType);
                    context.VirtualInstrument.BeginTransaction();
                    if (result.ConvertedType.IsCluster() || result.ConvertedType.IsClass())
                    {
                        context.AddPropertyNodeForValueTypes(this, result.ConvertedType, direction,
                            Controllers.Select(c => ((Classic.VI.VirtualInstrument)context.OldVirtualInstrument).GetPathFromDeepIndex(localType, ((NMuxDCO)c).I)).ToArray(),
                            // NameT has hardcoded values. So no need to use both index and paths to determine correct names just the latter.
                            true);
                    }
                    else
                    {
                        // The node name used for the event log, the placeholder and the message
                        // follows the direction: bundle for input, unbundle for output.
                        var errorNodeString = direction == NationalInstruments.SourceModel.Direction.Input ? ClassicNodeResources.BundleNode : ClassicNodeResources.UnbundleNode;
                        ConversionEventSource.Log.TypeNotSupportedForNode(VI.Path, result.ConvertedType, errorNodeString);
                        ReplaceWithPlaceholder(context, errorNodeString, ConversionMessageFactory.ErrorConvertingObject(errorNodeString));
                    }
                }
            }
        }

        private void ConvertToBuildWaveformOrDigitalData<TNodeType>(BasicObjectConversionContext context)
            where TNodeType : SourceModel.Node
        {
            var destNode = context.VirtualInstrument.CreateNode<TNodeType>();

            var nMuxMapping = new System.Collections.Generic.Dictionary<Terminal, SourceModel.Terminal>();
            System.Collections.Generic.Dictionary<string, WireableTerminal> labelTerminalMapping;
            // Both waveform node types use the same four terminal names. Only BuildDigitalData
            // uses data and transitions.
            if (typeof(TNodeType) == typeof(BuildDigitalWaveform) || typeof(TNodeType) == typeof(BuildWaveform))
            {
                labelTerminalMapping = new System.Collections.Generic.Dictionary<string, WireableTerminal>
                {
                    {"Y", destNode.GetTerminal("Y")},
                    {"dt", destNode.GetTerminal("dt")},
                    {"t0", destNode.GetTerminal("t0")},
                    {"attributes", destNode.GetTerminal("attributes")},
                };
            }
            else
            {
                labelTerminalMapping = new System.Collections.Generic.Dictionary<string, WireableTerminal>
                {
                    {"data", destNode.GetTerminal("data")},
                    {"transitions", destNode.GetTerminal("transitions")},
                };
            }
            // For each target label, the last classic input terminal with that name is mapped.
            // Labels with no matching classic terminal are skipped, so those destination terminals
            // stay unmapped.
            foreach (var mapping in labelTerminalMapping)
            {
                var terminal = InputTerminals.LastOrDefault(x=>x.TerminalName == mapping.Key);
                if (terminal != null)
                {
                    nMuxMapping.Add(terminal, mapping.Value);    
                }
            }
            
            // The first classic terminal is paired with the new node's first output terminal,
            // which carries the built waveform or digital data.
            nMuxMapping.Add(Terminals.First(), destNode.OutputTerminals.First());
            context.AddNodeAndAnchorUnusedTerminals(destNode, this, nMuxMapping);
        }
    }
}
