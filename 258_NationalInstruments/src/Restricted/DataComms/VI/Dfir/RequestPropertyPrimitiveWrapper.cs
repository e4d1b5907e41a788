using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
   /// <summary>
   /// Wrapper for DataComms RequestProperty.
   /// </summary>
   internal class RequestPropertyPrimitiveWrapper
   {
      #region Properties
      /// <summary>
      /// Gets the reference input terminal into DataComms RequestProperty.
      /// </summary>
      public Terminal RefInTerm { get; private set; }

      /// <summary>
      /// Gets property key input terminal into DataComms RequestProperty.
      /// </summary>
      public Terminal KeyInTerm { get; private set; }

      /// <summary>
      /// Gets property value input terminal into DataComms RequestProperty.
      /// </summary>
      public Terminal ValueInTerm { get; private set; }

      /// <summary>
      /// Gets usage input terminal into DataComms RequestProperty.
      /// </summary>
      public Terminal UsageTerm { get; private set; }

      /// <summary>
      /// Gets the error in terminal into DataComms RequestProperty.
      /// </summary>
      public Terminal ErrorInTerm { get; private set; }

      /// <summary>
      /// Gets the error out terminal from DataComms RequestProperty.
      /// </summary>
      public Terminal ErrorOutTerm { get; private set; }
      #endregion

      #region Constructor
      /// <summary>
      /// Private so instances come only from Create, which sets every terminal.
      /// </summary>
      private RequestPropertyPrimitiveWrapper()
      {
         //empty
      }
      #endregion

      #region Methods

      #region Public Methods

      /// <summary>
      /// Creates a method call wrapper for DataComms prm "RequestProperty" 
      /// with specified refnum as input.
      /// </summary>
      /// <param name="diagram">Diagram where the primitive has to placed.</param>
      /// <param name="refInType">Data type of input refnum.</param>
      /// <returns>Wrapper for the primitive.</returns>
      public static RequestPropertyPrimitiveWrapper Create(Diagram diagram, ValriTor refInType)
      {
         var wrapper = new RequestPropertyPrimitiveWrapper();
         ValriTor requestPropertyMethodType;
         // The method type returned here fixes the parameter order: 0 session, 1 key, 2 value, 3
         // usage. The ElementAt indexes below rely on that order.
         var requestPropertyMethodCall = DataCommsMethodCallHelper.RequestPropertyMethodCallForExecution(diagram, out requestPropertyMethodType);

         //wiring RefIn to method input
         var refToSessionPrim = NationalInstruments.VI.Dfir.RefnumToSessionPrimitive.Create(diagram);
         // The refnum is converted to a session before it reaches parameter 0. Only the
         // conversion's refnum input is exposed to callers.
         wrapper.RefInTerm = refToSessionPrim.ReferenceInTerminal;
         // Types the conversion's input with the caller's reference type rather than leaving it
         // untyped.
         wrapper.RefInTerm.DataType = refInType;
         WiringHelpers.WireTogether(refToSessionPrim.SessionOutTerminal, requestPropertyMethodCall.GetTerminalInfo(requestPropertyMethodType.GetParameters().ElementAt(0)).First);

         //input terminals of the node
         wrapper.KeyInTerm = requestPropertyMethodCall.GetTerminalInfo(requestPropertyMethodType.GetParameters().ElementAt(1)).First;
         // Key, value and usage are exposed as the call's own terminals, with no tunnel between
         // them and the caller.
         wrapper.ValueInTerm = requestPropertyMethodCall.GetTerminalInfo(requestPropertyMethodType.GetParameters().ElementAt(2)).First;
         wrapper.UsageTerm = requestPropertyMethodCall.GetTerminalInfo(requestPropertyMethodType.GetParameters().ElementAt(3)).First;
         wrapper.ErrorInTerm = requestPropertyMethodCall.ErrorInTerminal;

         // No blocking loop here. The call sits directly on the given diagram, so there is no
         // timeout or timed-out terminal.
         var standardProcessing = ErrorHandlingHelper.Create(diagram, false);
         // Both the call's return value and its error out go through the processing node. Callers
         // see the node's error out, not the call's.
         WiringHelpers.WireTogether(requestPropertyMethodCall.GetTerminalInfo(requestPropertyMethodType.GetReturnType()).First, standardProcessing.MethodReturnTerm);
         WiringHelpers.WireTogether(requestPropertyMethodCall.ErrorOutTerminal, standardProcessing.MethodErrorOutTerm);
         wrapper.ErrorOutTerm = standardProcessing.ErrorOutTerm;

         return wrapper;
      }
      #endregion

      #endregion
   }
}
