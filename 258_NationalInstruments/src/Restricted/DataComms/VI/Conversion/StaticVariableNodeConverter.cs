/*
 * Turns a classic shared-variable node into a static variable read or write node.
 * TransformOfTAsync fills one VariableNodeConfiguration in order: name, data type, settings parsed
 * from the linker info's persisted data according to its runtime interface GUID, then the
 * timestamp, blocking, custom-rule and write flags. It then creates a StaticVariableWrite or
 * StaticVariableRead node and adds it with the old bounds and label. Finally it maps the old
 * terminals onto the new node's named terminals.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartMetadata("CodeReadiness", CodeReadiness.Release)]
    internal class StaticVariableNodeConverter : SingleTypeConversionTransformer<SharedVariableNode>
    {
        
        /// <summary>
        /// TransformOfTAsync compares these runtime interface IDs: both global IDs go to
        /// ParseGlobal, both real-time global IDs go to ParseRealTimeGlobal, and each shared ID has
        /// its own parser; any other ID runs no parser.
        /// </summary>
        private static readonly Guid GlobalVariableGuid = new Guid("{6F4D119C-CAB7-415a-A879-AFA62CFCD56D}");
        private static readonly Guid Global8ByteFlatVariableGuid = new Guid("{6F8A21EA-23C9-4e21-BD72-260E03A3802D}");
        private static readonly Guid RealTimeNonBufferedGlobalVariableGuid = new Guid("{D6FE0098-E9E9-421e-96DB-CEAC6EE60D8E}");
        private static readonly Guid RealTimeBufferedGlobalVariableGuid = new Guid("{C3865357-2C96-49fc-AE43-C267E63476D9}");
        private static readonly Guid SharedVariableGuid = new Guid("{A042DD0E-A89E-4630-9BDE-FFF8596DAC40}");
        private static readonly Guid RealTimeSharedVariableGuid = new Guid("{EAE6F5FE-8E7C-483b-8F9C-5C16D103A4B3}");

        /// <summary>
        /// Every SharedVariableNode is accepted; the GUID checks later decide only how its
        /// configuration is parsed.
        /// </summary>
        protected override bool ShouldTransformOfT(SharedVariableNode obj)
        {
            return true;
            
        }

        protected override Task TransformOfTAsync(SharedVariableNode obj, BasicObjectConversionContext context)
        {
            VariableLinkerInfo classicVarInfo = obj.VariableInfo;
            var NodeConfig = new VariableNodeConfiguration();
            NodeConfig.Name = obj.Label.Text.Value; //Must set name first as the DataType Conversion requires it to load the appropriate PVM
            // A failed conversion is not fatal: the message below is logged and the type falls
            // back to Double, so a node is still produced.
            var conversion = context.TryConvertType(classicVarInfo.DataType);
            
            if (conversion.Success)
            {
                NodeConfig.DataType = conversion.ConvertedType;
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ValueOfTypedefNotSupported(conversion.ConvertedType.AsFormattedStringSingleLine));
                NodeConfig.DataType = PFTypes.Double;
            }
            
            NodeConfig.IsRelative = obj.IsRelative;

            // If no ID matches, IsSingleProcess, AllowTimestamp and the network and real-time
            // settings stay as the new configuration object had them.
            if (classicVarInfo.RuntimeInterfaceId == GlobalVariableGuid ||
                classicVarInfo.RuntimeInterfaceId == Global8ByteFlatVariableGuid)
            {
                ParseGlobal(obj, classicVarInfo, NodeConfig);
            }
            else if (classicVarInfo.RuntimeInterfaceId == RealTimeBufferedGlobalVariableGuid ||
                classicVarInfo.RuntimeInterfaceId == RealTimeNonBufferedGlobalVariableGuid)
            {
                ParseRealTimeGlobal(obj, classicVarInfo, NodeConfig);
            }
            else if (classicVarInfo.RuntimeInterfaceId == SharedVariableGuid)
            {
                ParseShared(obj, classicVarInfo, NodeConfig);
            }
            else if (classicVarInfo.RuntimeInterfaceId == RealTimeSharedVariableGuid)
            {
                ParseRealTimeShared(obj, classicVarInfo, NodeConfig);
            }

            NodeConfig.ShowTimestamp = obj.ShowTimestamp;

            //One less than the count because of the return terminal that is added
            if (obj.Write)
            {
                // Example: a write node with 3 input terminals blocks on data and one with 2 does
                // not; a read node blocks with 2 and not with 1.
                NodeConfig.BlockOnData = obj.InputTerminals.Count() > 2;
            }
            else
            {
                NodeConfig.BlockOnData = obj.InputTerminals.Count() > 1;
            }

            NodeConfig.CustomRule = obj.CustomRule;
            NodeConfig.Write = obj.Write;

            if (obj.Write) //Create a static variable write
            {
                var dfirVariableWrite = context.VirtualInstrument.CreateNode<StaticVariableWrite>();
                dfirVariableWrite.VariableNodeConfiguration = NodeConfig;
                context.VirtualInstrument.AddNode(dfirVariableWrite, obj.Bounds, obj.Label);

                // The first three old terminals map by position to data in, error in and error
                // out; a write node gets no optional terminals mapped.
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAt(0), dfirVariableWrite.GetTerminal(
                        StaticVariableBaseNode.DataInTerminalName));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAt(1), dfirVariableWrite.GetTerminal(
                    StaticVariableBaseNode.ErrorInTerminalName));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAt(2), dfirVariableWrite.GetTerminal(
                    StaticVariableBaseNode.ErrorOutTerminalName));
            }
            else  //Create a static variable Read
            {
                var dfirVariableRead = context.VirtualInstrument.CreateNode<StaticVariableRead>();
                dfirVariableRead.VariableNodeConfiguration = NodeConfig;
                context.VirtualInstrument.AddNode(dfirVariableRead, obj.Bounds, obj.Label);
                
                // Fixed Terminals: Data out, Error In, Error Out
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAt(0), dfirVariableRead.GetTerminal(
                    StaticVariableBaseNode.DataOutTerminalName));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAt(1), dfirVariableRead.GetTerminal(
                    StaticVariableBaseNode.ErrorInTerminalName));
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAt(2), dfirVariableRead.GetTerminal(
                    StaticVariableBaseNode.ErrorOutTerminalName));

                // Optional Terminals: Timestamp, Time Out, Timed Out
                for (int i = 3; i < obj.Terminals.Count; ++i)
                {
                    // Optional terminals are told apart by type, not position: TimestampType maps
                    // to timestamp, Int32Type to time out, and any other type to timed out, so a
                    // fourth Int32 terminal becomes time out.
                    var terminal = obj.Terminals.ElementAt(i);
                    if (terminal.Controller.Type is TimestampType)
                    {
                        context.TerminalMapping.CreateTerminalMapping(terminal,
                            dfirVariableRead.GetTerminal(StaticVariableBaseNode.TimestampTerminalName));
                    }
                    else if (terminal.Controller.Type is Int32Type)
                    {
                        context.TerminalMapping.CreateTerminalMapping(terminal,
                            dfirVariableRead.GetTerminal(StaticVariableBaseNode.TimeOutTerminalName));
                    }
                    else
                    {
                        context.TerminalMapping.CreateTerminalMapping(terminal,
                            dfirVariableRead.GetTerminal(StaticVariableBaseNode.TimedOutTerminalName));
                    }
                }
            }
            // All work here is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        private void ParseGlobal(SharedVariableNode obj, VariableLinkerInfo info, VariableNodeConfiguration nodeConfig)
        {
            nodeConfig.IsSingleProcess = true;
            // Plain globals persist only a boxed bool; any other boxed type makes this unboxing
            // throw InvalidCastException.
            nodeConfig.AllowTimestamp = (bool) info.PersistedData;
        }

        private void ParseRealTimeGlobal(SharedVariableNode obj, VariableLinkerInfo info, VariableNodeConfiguration nodeConfig)
        {
            nodeConfig.IsSingleProcess = true;
            // The persisted cluster holds the timestamp flag at element 0 and, at element 1, a
            // nested cluster whose elements 0 to 3 are the buffer flag and the FIFO, array and
            // waveform-point counts. These counts are unboxed directly as int.
            var persistedData = (DynamicCluster)info.PersistedData;
            nodeConfig.AllowTimestamp = (bool)persistedData[0];
            var RtBufferData = persistedData[1];
            nodeConfig.RealTimeConfiguration = new VariableNodeConfiguration.RealTimeConfig()
            {
                UseBuffer = (bool)((DynamicCluster)RtBufferData)[0],
                FifoElements = (int)((DynamicCluster)RtBufferData)[1],
                ArrayElements = (int)((DynamicCluster)RtBufferData)[2],
                PointsPerWaveforms = (int)((DynamicCluster)RtBufferData)[3],
            };
        }

        private void ParseRealTimeShared(SharedVariableNode obj, VariableLinkerInfo info, VariableNodeConfiguration nodeConfig)
        {
            nodeConfig.IsSingleProcess = false;
            var persistedData = (DynamicCluster)info.PersistedData;
            // Elements 1 to 3 are boxed uint values; unboxing must name the exact boxed type, so
            // each is cast to uint and then to int. Under default unchecked conversion, 4294967295
            // becomes -1. Element 0 is not read, and element 4 holds the same nested real-time
            // cluster as in ParseRealTimeGlobal.
            nodeConfig.NetworkConfiguration = new VariableNodeConfiguration.NetworkConfig()
            {
                ElementSize = (int)(uint)persistedData[1],
                BuffSize = (int)(uint)persistedData[2],
                Access = (int)(uint)persistedData[3],
            };
            // Buffering is on only when the buffer size is above one: a BuffSize of 1 turns it
            // off, and 2 turns it on.
            nodeConfig.NetworkConfiguration.UseBuffering = nodeConfig.NetworkConfiguration.BuffSize > 1;
            var RtBufferData = persistedData[4];
            nodeConfig.RealTimeConfiguration = new VariableNodeConfiguration.RealTimeConfig()
            {
                UseBuffer = (bool)((DynamicCluster)RtBufferData)[0],
                FifoElements = (int)((DynamicCluster)RtBufferData)[1],
                ArrayElements = (int)((DynamicCluster)RtBufferData)[2],
                PointsPerWaveforms = (int)((DynamicCluster)RtBufferData)[3],
            };
        }

        private void ParseShared(SharedVariableNode obj, VariableLinkerInfo info, VariableNodeConfiguration nodeConfig)
        {
            // These are the same network settings as ParseRealTimeShared, without the real-time
            // cluster; IsSingleProcess is false for both shared kinds and true for both global
            // kinds.
            nodeConfig.IsSingleProcess = false;
            var persistedData = (DynamicCluster)info.PersistedData;
            nodeConfig.NetworkConfiguration = new VariableNodeConfiguration.NetworkConfig()
            {
                ElementSize = (int)(uint)persistedData[1],
                BuffSize = (int)(uint)persistedData[2],
                Access = (int)(uint)persistedData[3],
            };
            nodeConfig.NetworkConfiguration.UseBuffering = nodeConfig.NetworkConfiguration.BuffSize > 1;
        }
    }
}
