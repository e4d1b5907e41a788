using System.Linq;

using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;


namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Wrapper class to make it easier to build a block diagram from this primitive
    /// </summary>
    class SetEndpointStatePrimitiveWrapper
    {
        /// <summary>
        /// Input reference terminal
        /// </summary>
        public Terminal RefInTerm { get; set; }
        /// <summary>
        /// Input Connection state terminal
        /// </summary>
        public Terminal StateTerm { get; set; }
        /// <summary>
        /// Input terminal for any error coming out of the API function
        /// </summary>
        public Terminal ErrorInTerm { get; set; }
        /// <summary>
        /// Output terminal for any error coming out of the API function
        /// </summary>
        public Terminal ErrorOutTerm { get; set; }

        

        /// <summary>
        /// Instances come only from Create, so every terminal property is set before a caller sees
        /// the wrapper.
        /// </summary>
        private SetEndpointStatePrimitiveWrapper() { }

        /// <summary>
        /// Creates all thrutunnel nodes
        /// </summary>
        public static SetEndpointStatePrimitiveWrapper Create(Diagram diagram, ValriTor referenceType)
        {
            SetEndpointStatePrimitiveWrapper methodWrapper = new SetEndpointStatePrimitiveWrapper();

            ValriTor methodType;
            // The method type returned here defines the terminal order: parameter 0 takes the
            // session, parameter 1 the connection state, and the return value carries the call's
            // status.
            var setStatePrimitive = DataCommsMethodCallHelper.SetEndpointStateMethodCallForExecution(diagram, out methodType);

            // The caller's reference is a refnum, so it is converted to a session before it
            // reaches parameter 0. The refnum terminal takes the given reference type.
            var convertPrim = RefnumToSessionPrimitive.Create(diagram);
            methodWrapper.RefInTerm = convertPrim.ReferenceInTerminal;
            methodWrapper.RefInTerm.DataType = referenceType;


            // Wire up the input terminal of the tunnelmethod
            WiringHelpers.WireTogether(convertPrim.SessionOutTerminal, setStatePrimitive.GetTerminalInfo(methodType.GetParameters().ElementAt(0)).First, SourceModelIdSource.None);

            methodWrapper.StateTerm = setStatePrimitive.GetTerminalInfo(methodType.GetParameters().ElementAt(1)).First;

            methodWrapper.ErrorInTerm = setStatePrimitive.ErrorInTerminal;

            // Both the method's return value and its error output feed the helper. The exposed
            // error out therefore reflects both.
            var errorHelper = ErrorHandlingHelper.Create(diagram, false);
            WiringHelpers.WireTogether(setStatePrimitive.GetTerminalInfo(methodType.GetReturnType()).First, errorHelper.MethodReturnTerm);
            WiringHelpers.WireTogether(setStatePrimitive.ErrorOutTerminal, errorHelper.MethodErrorOutTerm);

            methodWrapper.ErrorOutTerm = errorHelper.ErrorOutTerm;

            return methodWrapper;
        }

        
    }
}
