/*
 * Turns a classic Error Ring XNode into next-gen diagram code, chosen from values read out of the
 * XNode's state cluster. When the error code is zero or the call chain is not wanted, a constant
 * error cluster literal replaces the node. Otherwise a call to the legacy "Error Cluster From
 * Error Code" VI is added and fed constants taken from the state cluster. For the "Custom" family,
 * the description is also fed into that call, either directly or through a Format Into String node
 * when the XNode has inputs. In every case, the XNode's first output terminal is mapped to the new
 * error output.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

[Export(typeof(IBasicObjectConversionTransformer))]
[PartCreationPolicy(CreationPolicy.Shared)]
internal class ErrorRingXNodeConverter : XNodeConversionTransformer
{
    protected override string XNodeName => "Error Ring.xnode";

    protected override async Task HandleXNodeAsync(ICluster stateCluster, XNode obj, BasicObjectConversionContext context)
    {
        var errorCode = GetErrorCode(stateCluster);

        // The "Error Ring" control will always show the error cluster returned from the control regardless
        // of the code it returns so no need to check for a non-error code
        if (errorCode == 0 || !GetIncludeCallChain(stateCluster))
        {
            // A zero code gives the type's default error cluster; a nonzero code builds one whose
            // source string is empty.
            var cluster = (errorCode != 0)
                ? DataServices.CreateErrorCluster(GetIsError(stateCluster), errorCode, string.Empty)
                : SolvaNia.Error.CreateDefaultValue();

            var literal = await context.VirtualInstrument.CreateLiteralAsync(SolvaNia.Error, cluster);
            context.VirtualInstrument.AddNode(literal, obj.Bounds, obj.Label);
            // Wires that used the XNode's first output are redirected to the literal's output
            // through this mapping.
            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), literal.OutputTerminal);
        }
        else
        {
            var methodCall = await context.AddVIMethodCallToDiagramAsync(obj, new QualifiedName("NI", "G Core", "Error", "Legacy", "Error Cluster From Error Code.gvi"));

            // The method call can come back null, and then no constants or mappings are created
            // for this XNode.
            if (methodCall != null)
            {
                await SetupMethodCallForErrorRingAsync(stateCluster, obj, context, methodCall);
            }
        }
    }

    private static async Task SetupMethodCallForErrorRingAsync(ICluster stateCluster, XNode obj, BasicObjectConversionContext context, MethodCall methodCall)
    {
        // Each lookup returns null if no terminal has that identifier, and that null is passed on
        // to the wiring calls unchanged.
        var inCode        = methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "L0");
        var isWarning     = methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "T1");
        var includeCallChain  = methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "T0");
        var outError      = methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "R3");

        await context.CreateAndWireOrDockConstantToTerminalAsync(SolvaNia.Int32, obj.Bounds, inCode, true, GetErrorCode(stateCluster));

        // The VI's terminal expects a warning flag, so the stored error flag is inverted: a stored
        // true becomes false here.
        await context.CreateAndWireOrDockConstantToTerminalAsync(SolvaNia.Boolean, obj.Bounds, isWarning, true, !GetIsError(stateCluster));

        // Always true on this path, because it is only reached when the state cluster asked for
        // the call chain.
        await context.CreateAndWireOrDockConstantToTerminalAsync(SolvaNia.Boolean, obj.Bounds, includeCallChain, true, true);

        context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), outError);

        // The comparison is case-sensitive, so any other spelling of the family skips the message
        // wiring.
        if (GetFamily(stateCluster) == "Custom")
        {
            string fullErrorDescription = GetFullErrorDescription(stateCluster);

            var errorMessage = methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "L1");

            // With inputs, the description becomes the format string, and the format node is grown
            // to one value input per XNode input. Its formatted output then drives the message
            // terminal.
            if (obj.InputTerminals.Any())
            {
                var formatIntoString = FormatIntoString.Create(ElementCreateInfo.ForNew);
                formatIntoString.Top  = (float)obj.Bounds.Top;
                formatIntoString.Left = (float)obj.Bounds.Left;

                methodCall.OwningDiagram.AddNode(formatIntoString);

                formatIntoString.SetVerticalChunkCount(obj.InputTerminals.Count(), GrowNodeResizeDirection.AutoGrow);

                await context.CreateAndWireOrDockConstantToTerminalAsync(SolvaNia.String, obj.Bounds, formatIntoString.FormatStringTerminal, true, fullErrorDescription);

                methodCall.OwningDiagram.WireWithin(formatIntoString.StringOutTerminal, errorMessage);

                // Inputs are paired by position, so the first XNode input maps to the first value
                // input, and so on.
                foreach (var kvp in obj.InputTerminals.Zip(formatIntoString.ValueInTerminals))
                {
                    context.TerminalMapping.CreateTerminalMapping(kvp.Key, kvp.Value);
                }
            }
            else
            {
                await context.CreateAndWireOrDockConstantToTerminalAsync(SolvaNia.String, obj.Bounds, errorMessage, true, fullErrorDescription);
            }
        }
    }
    
    /// <summary>
    /// The state cluster getters unbox fixed positions, so an element of a different type makes the
    /// cast throw.
    /// </summary>
    private static string GetFullErrorDescription(ICluster stateData)  => (string)stateData[1];

    private static int GetErrorCode(ICluster stateData) => (int)stateData[2];

    private static string GetFamily(ICluster stateData) => (string)stateData[3];

    private static bool GetIsError(ICluster stateData) => (bool)stateData[5];

    private static bool GetIncludeCallChain(ICluster stateData) => (bool)stateData[7];
}
