using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
   /// <summary>
   /// Wrapper for DataComms StreamEndpointFlush.
   /// </summary>
   internal class StreamEndpointFlushPrimitiveWrapper
   {
      #region Properties
      /// <summary>
      /// Gets the reference input terminal into DataComms StreamEndpointFlush.
      /// </summary>
      public Terminal ReferenceInTerm { get; private set; }

      /// <summary>
      /// Gets the wait condition tunnel terminal of DataComms StreamEndpointFlush.
      /// </summary>
      public Terminal WaitConditionTerm { get; private set; }

      /// <summary>
      /// Gets the timeout input terminal of DataComms StreamEndpointFlush.
      /// </summary>
      public Terminal TimeoutTerm { get; private set; }

      /// <summary>
      /// Gets the error-in input terminal of DataComms StreamEndpointFlush.
      /// </summary>
      public Terminal ErrorInTerm { get; private set; }

      /// <summary>
      /// Gets the timed-out out Terminal of DataComms StreamEndpointFlush.
      /// </summary>
      public Terminal TimedOutTerm { get; private set; }

      /// <summary>
      /// Gets the error-out output Terminal of DataComms StreamEndpointFlush.
      /// </summary>
      public Terminal ErrorOutTerm { get; private set; }
      #endregion

      #region Constructor
      /// <summary>
      /// Private so instances come only from Create, which sets every terminal.
      /// </summary>
      private StreamEndpointFlushPrimitiveWrapper()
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
      /// <returns>Returns an instance of StreamEndpointFlushPrimitiveWrapper.</returns>
      public static StreamEndpointFlushPrimitiveWrapper Create(Diagram diagram, ValriTor referenceType)
      {
         var wrapper = new StreamEndpointFlushPrimitiveWrapper();
         // The blocking wrapper supplies the loop. The flush call goes inside the loop diagram,
         // while the refnum conversion is placed on the outer diagram.
         var blockingNodeWrapper = BlockingNodeWrapper.Create(diagram);
         var loopDiagram = blockingNodeWrapper.Loop.Diagram;

         ValriTor streamFlushMethodType;
         // Parameter order of this type: 0 session, 1 wait condition, 2 occurrence, 3 blocking
         // flag. Every ElementAt index below depends on it.
         var streamFlushMethodCall = DataCommsMethodCallHelper.StreamFlushMethodCallForExecution(loopDiagram, out streamFlushMethodType);

         //wiring refIn to method input
         var refToSessionPrim = NationalInstruments.VI.Dfir.RefnumToSessionPrimitive.Create(diagram);
         wrapper.ReferenceInTerm = refToSessionPrim.ReferenceInTerminal;
         wrapper.ReferenceInTerm.DataType = referenceType;
         WiringHelpers.WireTogether(refToSessionPrim.SessionOutTerminal, streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetParameters().ElementAt(0)).First);

         //wiring wait condition input with tunnel of loop
         var wiatConditionTunnel = blockingNodeWrapper.Loop.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.UInt16, PFTypes.UInt16);
         // The wait condition enters through a LastValue tunnel typed UInt16 on both sides. Its
         // outer terminal becomes WaitConditionTerm.
         WiringHelpers.WireTogether(wiatConditionTunnel.GetInnerTerminal(), streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetParameters().ElementAt(1)).First);
         wrapper.WaitConditionTerm = wiatConditionTunnel.GetOuterTerminal();

         //wiring occurrence, default error cluster and constant "true" to blocking method inputs
         WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallOccurrenceInTerm, streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetParameters().ElementAt(2)).First);
         // The occurrence passes through the call. First takes it from the blocking wrapper, and
         // Second hands it back to the wrapper.
         WiringHelpers.WireTogether(streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetParameters().ElementAt(2)).Second, blockingNodeWrapper.MethodCallOccurrenceOutTerm);

         // The constant true feeds the blocking-flag parameter. The value leaving through Second
         // goes to the blocking wrapper.
         var booleanConstant = Constant.Create(loopDiagram, true);
         WiringHelpers.WireTogether(booleanConstant.OutputTerminal, streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetParameters().ElementAt(3)).First);
         WiringHelpers.WireTogether(streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetParameters().ElementAt(3)).Second, blockingNodeWrapper.MethodCallBlockingOutTerm);

         //wiring input output terminals of method to timeout Terminals
         wrapper.TimeoutTerm = blockingNodeWrapper.TimeoutTerm;
         // Timeout, timed-out and error terminals are the blocking wrapper's, not the call's.
         wrapper.TimedOutTerm = blockingNodeWrapper.TimedOutTerm;
         wrapper.ErrorInTerm = blockingNodeWrapper.ErrorInTerm;
         wrapper.ErrorOutTerm = blockingNodeWrapper.ErrorOutTerm;

         // The call's error in and out connect to the wrapper's inner terminals, so errors pass
         // through the wrapper both ways.
         WiringHelpers.WireTogether(blockingNodeWrapper.MethodCallErrorInTerm, streamFlushMethodCall.ErrorInTerminal);
         WiringHelpers.WireTogether(streamFlushMethodCall.GetTerminalInfo(streamFlushMethodType.GetReturnType()).First, blockingNodeWrapper.MethodCallReturnTerm);
         WiringHelpers.WireTogether(streamFlushMethodCall.ErrorOutTerminal, blockingNodeWrapper.MethodCallErrorOutTerm);
         return wrapper;
      }
      #endregion

      #endregion
   }
}
