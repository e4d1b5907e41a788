using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using System.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Wrapper class which embeds all the required structures to allow embedding all the necessary pieces of EndpointSetProperty node together in a DFIR
    /// </summary>
    class EndpointSetPropertyPrimitiveWrapper
    {
        public Terminal RefInTerm { get; private set; }
        public Terminal PropertyNameInTerm { get; private set; }
        public Terminal ValueInTerm { get; private set; }
        public Terminal PropertyUsageTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }

        public Terminal ErrorOutTerm { get; private set; }

        private EndpointSetPropertyPrimitiveWrapper()
        {
        }

        /// <summary>
        /// Create a new wrapper which embeds all of the necessary pieces of a CLR method node together in a DFIR
        /// </summary>
        public static EndpointSetPropertyPrimitiveWrapper Create(Diagram diagram, EndpointSetPropertyCase setPropertyCase, ValriTor refType)
        {
            EndpointSetPropertyPrimitiveWrapper endpointSetPropertyPrimitiveWrapper = new EndpointSetPropertyPrimitiveWrapper();

            ValriTor propGetMethodType;
            // The method signature's parameters are picked by position: 0 is the session, 1 the
            // property name, 2 the value, 3 the usage. Reordering the signature would rewire these
            // terminals.
            var setPropertyMethodCall = DataCommsMethodCallHelper.EndpointSetPropertyMethodCallForExecution(diagram, setPropertyCase, out propGetMethodType);

            var refnumToSessionPrimitive = RefnumToSessionPrimitive.Create(diagram);
            endpointSetPropertyPrimitiveWrapper.RefInTerm = refnumToSessionPrimitive.ReferenceInTerminal;
            // The refnum terminal takes the caller's refType, so the conversion produces a session
            // for that refnum type.
            endpointSetPropertyPrimitiveWrapper.RefInTerm.DataType = refType;

            WiringHelpers.WireTogether(refnumToSessionPrimitive.SessionOutTerminal, setPropertyMethodCall.GetTerminalInfo(propGetMethodType.GetParameters().ElementAt(0)).First);

            endpointSetPropertyPrimitiveWrapper.PropertyNameInTerm = setPropertyMethodCall.GetTerminalInfo(propGetMethodType.GetParameters().ElementAt(1)).First;
            endpointSetPropertyPrimitiveWrapper.ValueInTerm = setPropertyMethodCall.GetTerminalInfo(propGetMethodType.GetParameters().ElementAt(2)).First;
            endpointSetPropertyPrimitiveWrapper.PropertyUsageTerm = setPropertyMethodCall.GetTerminalInfo(propGetMethodType.GetParameters().ElementAt(3)).First;

            // Error in goes straight into the call and not into the merge. That is why
            // ErrorHandlingHelper below is built with alwaysExecute false.
            endpointSetPropertyPrimitiveWrapper.ErrorInTerm = setPropertyMethodCall.ErrorInTerminal;

            // Error out merges the call's error output ahead of the error built from the return
            // code, so an error from the call takes precedence.
            var errorHandling = ErrorHandlingHelper.Create(diagram, false);

            // Wire the return value of the set property method call to the first wire in the clump of wires returned
            // by ErrorHandlingHelper.Create()	
            WiringHelpers.WireTogether(setPropertyMethodCall.GetTerminalInfo(propGetMethodType.GetReturnType()).First, errorHandling.MethodReturnTerm);

            // Wire the error output of the set property method call to the second wire in the clump of wires returned
            // by ErrorHandlingHelper.Create()	
            WiringHelpers.WireTogether(setPropertyMethodCall.ErrorOutTerminal, errorHandling.MethodErrorOutTerm);

            endpointSetPropertyPrimitiveWrapper.ErrorOutTerm = errorHandling.ErrorOutTerm;

            return endpointSetPropertyPrimitiveWrapper;
        }
    }
}
