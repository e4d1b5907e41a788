using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
   /// <summary>
   /// Wrapper for DataComms StreamEndpointWriteMultiple.
   /// </summary>
   internal class StreamEndpointWriteMultiplePrimitiveWrapper
   {
      #region Properties
      /// <summary>
      /// Gets the reference input terminal into DataComms StreamEndpointWriteMultiple.
      /// </summary>
      public Terminal ReferenceInTerm { get; private set; }

      /// <summary>
      /// Gets the variant data input terminal of DataComms StreamEndpointWriteMultiple.
      /// </summary>
      public Terminal DataInTerm { get; private set; }

      /// <summary>
      /// Gets the timeout input terminal of DataComms StreamEndpointWriteMultiple.
      /// </summary>
      public Terminal TimeoutTerm { get; private set; }

      /// <summary>
      /// Gets the error-in input terminal of DataComms StreamEndpointWriteMultiple.
      /// </summary>
      public Terminal ErrorInTerm { get; private set; }

      /// <summary>
      /// Gets the timed-out out Terminal of DataComms StreamEndpointWriteMultiple.
      /// </summary>
      public Terminal TimedOutTerm { get; private set; }

      /// <summary>
      /// Gets the error-out output Terminal of DataComms StreamEndpointWriteMultiple.
      /// </summary>
      public Terminal ErrorOutTerm { get; private set; }
      #endregion

      #region Constructor
      /// <summary>
      /// Private so instances come only from Create, which sets every terminal.
      /// </summary>
      private StreamEndpointWriteMultiplePrimitiveWrapper()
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
      /// <returns>Returns an instance of StreamEndpointWriteMultiplePrimitiveWrapper.</returns>
      public static StreamEndpointWriteMultiplePrimitiveWrapper Create(Diagram diagram, ValriTor referenceType)
      {
         var wrapper = new StreamEndpointWriteMultiplePrimitiveWrapper();
         // The blocking wrapper supplies the loop. The write call goes inside the loop diagram,
         // while the refnum conversion is placed on the outer diagram.
         var blockingNodeWrapper = BlockingNodeWrapper.Create(diagram);
         var loopDiagram = blockingNodeWrapper.Loop.Diagram;

         ValriTor streamWriteMultipleType;
         // Parameter order: 0 session, 1 data, 2 occurrence, 3 blocking flag. Data is input only
         // here, so parameter 1 gets a single Variant input tunnel.
         var writeMultipleMethodCall = DataCommsMethodCallHelper.StreamWriteMultipleMethodCallForExecution(loopDiagram, out streamWriteMultipleType);

         //wiring refIn to method input
         var refToSessionPrim = NationalInstruments.VI.Dfir.RefnumToSessionPrimitive.Create(diagram);
         // Types the conversion's refnum input with the caller's reference type.
         wrapper.ReferenceInTerm = refToSessionPrim.ReferenceInTerminal;
         wrapper.ReferenceInTerm.DataType = referenceType;
         WiringHelpers.WireTogether(refToSessionPrim.SessionOutTerminal, writeMultipleMethodCall.GetTerminalInfo(streamWriteMultipleType.GetParameters().ElementAt(0)).First);

         //wiring variant input of method call to loop tunnel
         wrapper.DataInTerm = DataCommsMethodCallHelper.CreateTunnelForMethodCallTerminal(blockingNodeWrapper.Loop, Direction.Input, PFTypes.Variant, streamWriteMultipleType, writeMultipleMethodCall, 1);

         //wiring occurrence, default error cluster and constant "true" to blocking method inputs
         WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallOccurrenceInTerm, writeMultipleMethodCall.GetTerminalInfo(streamWriteMultipleType.GetParameters().ElementAt(2)).First);
         // The occurrence passes through the call. It enters from the blocking wrapper at First on
         // parameter 2 and returns to it at Second.
         WiringHelpers.WireTogether(writeMultipleMethodCall.GetTerminalInfo(streamWriteMultipleType.GetParameters().ElementAt(2)).Second, blockingNodeWrapper.MethodCallOccurrenceOutTerm);

         // The constant true feeds blocking-flag parameter 3. The value leaving through Second
         // goes to the blocking wrapper.
         var booleanConstant = Constant.Create(loopDiagram, true);
         WiringHelpers.WireTogether(booleanConstant.OutputTerminal, writeMultipleMethodCall.GetTerminalInfo(streamWriteMultipleType.GetParameters().ElementAt(3)).First);
         WiringHelpers.WireTogether(writeMultipleMethodCall.GetTerminalInfo(streamWriteMultipleType.GetParameters().ElementAt(3)).Second, blockingNodeWrapper.MethodCallBlockingOutTerm);

         //wiring input output terminals of method to timeout Terminals
         wrapper.TimeoutTerm = blockingNodeWrapper.TimeoutTerm;
         // Timeout, timed-out and error terminals are the blocking wrapper's, not the call's.
         wrapper.TimedOutTerm = blockingNodeWrapper.TimedOutTerm;
         wrapper.ErrorInTerm = blockingNodeWrapper.ErrorInTerm;
         wrapper.ErrorOutTerm = blockingNodeWrapper.ErrorOutTerm;

         // The call's error in and out connect to the wrapper's inner terminals, so errors pass
         // through the wrapper both ways.
         WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallErrorInTerm, writeMultipleMethodCall.ErrorInTerminal);
         WiringHelpers.WireTogether(writeMultipleMethodCall.GetTerminalInfo(streamWriteMultipleType.GetReturnType()).First, blockingNodeWrapper.MethodCallReturnTerm);
         WiringHelpers.WireTogether(writeMultipleMethodCall.ErrorOutTerminal, blockingNodeWrapper.MethodCallErrorOutTerm);
         return wrapper;
      }
      #endregion

      #endregion
   }
}
