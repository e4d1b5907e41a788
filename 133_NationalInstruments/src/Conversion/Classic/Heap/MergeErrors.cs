/*
 * The classic Merge Errors node is rebuilt after traversal in one of two ways, depending on a
 * flag. With the retain-all-errors flag set, it becomes a call to Multiplex Errors.gvi: the first
 * three inputs go straight to the call, and later inputs are gathered by a Build Array whose
 * output feeds the call's fourth input. Otherwise it becomes a source-model MergeErrors node
 * configured from this growable node.
 */
using System;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using System.Threading.Tasks;using NationalInstruments.VI.SourceModel;using Convert = System.Convert;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
/// Represents a heap object of type ClassID.MergeErrors
/// </summary>
  [ClassID(ClassID.MergeErrors)]
  public class MergeErrors : GrowNode
    {
      /// <summary>
/// Gets Flag data property.
/// </summary>
      public bool RetainAllErrors
      {
      	 get
      	 {
      	     // This flag is read-only here and comes from the GrpSelfDispMask bit.
      	     return GetFlag(BasicObjectFlag.GrpSelfDispMask);
      	 }
      }
      
      internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
      {
        if (RetainAllErrors)
        {
            await new MergeErrorsToMultiplexErrorsConverter(context, this).ConvertAsync();
        }
        else
        {
            ConvertToRetainFirstError(context);
        }
      }
      
      private void ConvertToRetainFirstError(BasicObjectConversionContext context)
      {
        // The node is created, configured from this classic node's growable layout, and then added
        // to the diagram, in that order.
        var mergeErrorsNode = context.VirtualInstrument.CreateNode<global::NationalInstruments.VI.SourceModel.MergeErrors>();
        ClassicConversionHelpers.ConvertGrowableNode(context, this, mergeErrorsNode);
        ClassicConversionHelpers.AddNode<global::NationalInstruments.VI.SourceModel.MergeErrors>(context, this, mergeErrorsNode);
      }
      
      private class MergeErrorsToMultiplexErrorsConverter
      {
          /// <summary>
          /// This fixed split decides where each input goes. Input positions 0 to 2 map to the
          /// call's scalar inputs, and every later position goes to the Build Array that feeds call
          /// input 3.
          /// </summary>
          private const int NumberOfScalarErrorInputTerminals = 3;
              
          private readonly BasicObjectConversionContext _context;
          private readonly MergeErrors _mergeErrors;
          
          public MergeErrorsToMultiplexErrorsConverter(BasicObjectConversionContext context, MergeErrors mergeErrors)
          {
              _context = context;
              _mergeErrors = mergeErrors;
          }

          public async Task ConvertAsync()
          {
              // The call must exist before any mapping, because every later step maps to or wires
              // into its terminals.
              var multiplexErrorsCall = await CreateCallToMultiplexErrorsAsync();
              MapFirstThreeInputTerminalsToMethodCallInputTerminals(multiplexErrorsCall);
              BundleRemainingInputsWithBuildArray(multiplexErrorsCall);
              MapOutputTerminals(multiplexErrorsCall);
              // This check runs after the conversion has been built, so unsupported inputs are
              // reported but conversion still goes ahead.
              LogErrorIfInputTypesNotSupported();
          }
          
          private Task<global::NationalInstruments.SourceModel.MethodCall> CreateCallToMultiplexErrorsAsync()
          {
              // This is the location of the Multiplex Errors VI, given as its path segments.
              var multiplexErrorsGViPath = new QualifiedName(new[] { "NI", "G Core", "Error", "Multiplex Errors.gvi" });
              return ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(_context, _mergeErrors, multiplexErrorsGViPath);
          }
          
          private void MapFirstThreeInputTerminalsToMethodCallInputTerminals(global::NationalInstruments.SourceModel.MethodCall methodCall)
          {
              // Classic inputs are paired in order with the call's inputs, and only the first
              // three classic inputs take part.
              foreach (var kvp in _mergeErrors.InputTerminals.Take(NumberOfScalarErrorInputTerminals).Zip(methodCall.InputTerminals))
              {
                  _context.TerminalMapping.CreateTerminalMapping(kvp.Key, kvp.Value);
              }
          }
          
          private void BundleRemainingInputsWithBuildArray(global::NationalInstruments.SourceModel.MethodCall methodCall)
          {
              // A Build Array is added only if some input after the third is wired. For example,
              // with five inputs where only the fourth is wired, the Build Array is still created,
              // with two chunks. If none of the extra inputs is wired, no Build Array is made.
              if (_mergeErrors.InputTerminals.Skip(NumberOfScalarErrorInputTerminals).Any(terminal => IsTerminalWired(terminal)))
              {
                  var buildArray = CreateBuildArray();
                  MapRemainingInputTerminalsToBuildArrayInputTerminals(buildArray);
                  WireBuildArrayOutputToLastInputOnMultiplexErrorsCall(methodCall, buildArray);
              }
          }
          
          private static bool IsTerminalWired(Terminal terminal)
          {
              // A terminal counts as wired when it belongs to a signal.
              return terminal.OwnerSignal != null;
          }
          
          private global::NationalInstruments.VI.SourceModel.BuildArray CreateBuildArray()
          {
              var buildArray = _context.VirtualInstrument.CreateNode<global::NationalInstruments.VI.SourceModel.BuildArray>();
              // The chunk count is the classic input count minus three, so five inputs give two
              // Build Array inputs.
              _context.DiagramBuilder.SetGrowableNodeChunkCount(buildArray, _mergeErrors.InputTerminals.Count() - NumberOfScalarErrorInputTerminals);
              // The Build Array is placed at the classic node's bounds.
              _context.VirtualInstrument.AddNode(buildArray, _mergeErrors.Bounds);
              return buildArray;
          }
          
          private void MapRemainingInputTerminalsToBuildArrayInputTerminals(global::NationalInstruments.VI.SourceModel.BuildArray buildArray)
          {
              foreach (var kvp in _mergeErrors.InputTerminals.Skip(NumberOfScalarErrorInputTerminals).Zip(buildArray.InputTerminals))
              {
                  _context.TerminalMapping.CreateTerminalMapping(kvp.Key, kvp.Value);
              }
          }
          
          private void WireBuildArrayOutputToLastInputOnMultiplexErrorsCall(global::NationalInstruments.SourceModel.MethodCall methodCall, global::NationalInstruments.VI.SourceModel.BuildArray buildArray)
          {
              // ElementAt(3) is the call's fourth input, which takes the gathered array. LINQ
              // throws if the call has fewer than four inputs.
              _context.VirtualInstrument.WireTerminals(buildArray.ArrayOutTerminal, methodCall.InputTerminals.ElementAt(NumberOfScalarErrorInputTerminals).ToEnumerable());
          }
          
          private void MapOutputTerminals(global::NationalInstruments.SourceModel.MethodCall methodCall)
          {
              // Single throws unless both the classic node and the call have exactly one output.
              _context.TerminalMapping.CreateTerminalMapping(_mergeErrors.OutputTerminals.Single(), methodCall.OutputTerminals.Single());
          }

          private void LogErrorIfInputTypesNotSupported()
          {
              // A message is logged if any input's controller type is an array.
              if (_mergeErrors.InputTerminals.Any(terminal => terminal.Controller.Type is ArrayType))
              {
                  _context.ErrorLog.LogMessage(ConversionMessageFactory.MergeErrorsInputNotSupported());
              }
          }
      }
    }
}
