using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
   /// <summary>
   /// Wrapper for DataComms StreamEndpointReadMultiple.
   /// </summary>
   internal class StreamEndpointReadMultiplePrimitiveWrapper
   {
      #region Properties
      /// <summary>
      /// Gets the reference input terminal into DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal ReferenceInTerm { get; private set; }

      /// <summary>
      /// Gets the data type input terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal DataTypeTerm { get; private set; }

      /// <summary>
      /// Gets the timeout input terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal TimeoutTerm { get; private set; }

      /// <summary>
      /// Gets the error-in input terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal ErrorInTerm { get; private set; }

      /// <summary>
      /// Gets the elements input terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal ElementsTerm { get; private set; }

      /// <summary>
      /// Gets the data tunnel terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal DataOutTerm { get; private set; }

      /// <summary>
      /// Gets the timed-out out Terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal TimedOutTerm { get; private set; }

      /// <summary>
      /// Gets the error-out output Terminal of DataComms StreamEndpointReadMultiple.
      /// </summary>
      public Terminal ErrorOutTerm { get; private set; }
      #endregion

      #region Constructor
      /// <summary>
      /// Private so instances come only from Create, which sets every terminal.
      /// </summary>
      private StreamEndpointReadMultiplePrimitiveWrapper()
      {
         //empty
      }
      #endregion

      #region Methods

      #region Public Methods
      /// <summary>
      /// Creates an instance of the wrapper.
      /// </summary>
      /// <param name="diagram">The diagram in which the node should be placed.</param>
      /// <param name="referenceType">Type of the incoming refnum.</param>
      /// <returns>Returns an instance of StreamEndpointReadMultiplePrimitiveWrapper.</returns>
      public static StreamEndpointReadMultiplePrimitiveWrapper Create(Diagram diagram, ValriTor referenceType)
      {
         var wrapper = new StreamEndpointReadMultiplePrimitiveWrapper();
         // The blocking wrapper supplies the loop. The read call goes inside the loop diagram,
         // while the refnum conversion is placed on the outer diagram.
         var blockingNodeWrapper = BlockingNodeWrapper.Create(diagram);
         var loopDiagram = blockingNodeWrapper.Loop.Diagram;

         ValriTor streamReadMultipleType;
         // Parameter order: 0 session, 1 data, 2 elements, 3 occurrence, 4 blocking flag.
         // Parameter 1 gets both an input and an output Variant tunnel, so it serves as data type
         // in and data out. Elements shifts occurrence and blocking one index above the single
         // read.
         var readMultipleMethodCall = DataCommsMethodCallHelper.StreamReadMultipleMethodCallForExecution(loopDiagram, out streamReadMultipleType);

         //wiring refIn to method input
         var refToSessionPrim = NationalInstruments.VI.Dfir.RefnumToSessionPrimitive.Create(diagram);
         // Types the conversion's refnum input with the caller's reference type.
         wrapper.ReferenceInTerm = refToSessionPrim.ReferenceInTerminal;
         wrapper.ReferenceInTerm.DataType = referenceType;
         WiringHelpers.WireTogether(refToSessionPrim.SessionOutTerminal, readMultipleMethodCall.GetTerminalInfo(streamReadMultipleType.GetParameters().ElementAt(0)).First);

         //wiring datatype input of method call to loop tunnel
         wrapper.DataTypeTerm = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(blockingNodeWrapper.Loop, Direction.Input, PFTypes.Variant, streamReadMultipleType, readMultipleMethodCall, 1);

         //wiring data output of method call to loop tunnel
         wrapper.DataOutTerm = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(blockingNodeWrapper.Loop, Direction.Output, PFTypes.Variant, streamReadMultipleType, readMultipleMethodCall, 1);

         //wiring elements input to the loop tunnel
         wrapper.ElementsTerm = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(blockingNodeWrapper.Loop, Direction.Input, PFTypes.Int32, streamReadMultipleType, readMultipleMethodCall, 2);

         //wiring occurrence, default error cluster and constant "true" to blocking method inputs
         WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallOccurrenceInTerm, readMultipleMethodCall.GetTerminalInfo(streamReadMultipleType.GetParameters().ElementAt(3)).First);
         // The occurrence passes through the call. It enters from the blocking wrapper at First on
         // parameter 3 and returns to it at Second.
         WiringHelpers.WireTogether(readMultipleMethodCall.GetTerminalInfo(streamReadMultipleType.GetParameters().ElementAt(3)).Second, blockingNodeWrapper.MethodCallOccurrenceOutTerm);

         // The constant true feeds blocking-flag parameter 4. The value leaving through Second
         // goes to the blocking wrapper.
         var booleanConstant = Constant.Create(loopDiagram, true);
         WiringHelpers.WireTogether(booleanConstant.OutputTerminal, readMultipleMethodCall.GetTerminalInfo(streamReadMultipleType.GetParameters().ElementAt(4)).First);
         WiringHelpers.WireTogether(readMultipleMethodCall.GetTerminalInfo(streamReadMultipleType.GetParameters().ElementAt(4)).Second, blockingNodeWrapper.MethodCallBlockingOutTerm);

         //wiring input output terminals of method to timeout Terminals
         wrapper.TimeoutTerm = blockingNodeWrapper.TimeoutTerm;
         // Timeout, timed-out and error terminals are the blocking wrapper's, not the call's.
         wrapper.TimedOutTerm = blockingNodeWrapper.TimedOutTerm;
         wrapper.ErrorInTerm = blockingNodeWrapper.ErrorInTerm;
         wrapper.ErrorOutTerm = blockingNodeWrapper.ErrorOutTerm;

         // The call's error in and out connect to the wrapper's inner terminals, so errors pass
         // through the wrapper both ways.
         WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallErrorInTerm, readMultipleMethodCall.ErrorInTerminal);
         WiringHelpers.WireTogether(readMultipleMethodCall.GetTerminalInfo(streamReadMultipleType.GetReturnType()).First, blockingNodeWrapper.MethodCallReturnTerm);
         WiringHelpers.WireTogether(readMultipleMethodCall.ErrorOutTerminal, blockingNodeWrapper.MethodCallErrorOutTerm);
         return wrapper;
      }
      #endregion

      #endregion
   }
}
