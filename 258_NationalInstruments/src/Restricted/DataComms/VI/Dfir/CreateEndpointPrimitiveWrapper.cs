/*
 * Builds the diagram fragment behind a create-endpoint primitive. Create gets the create-endpoint
 * method call and its signature from DataCommsMethodCallHelper, then exposes the call's first two
 * parameter inputs, its third parameter output and its error in as the wrapper's terminals. The
 * call's return value and error out go through an ErrorHandlingHelper, whose error out becomes
 * ErrorOutTerm. The constructor is private, so instances come only from Create, which sets all
 * five properties before returning.
 */
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class CreateEndpointPrimitiveWrapper
    {
        public Terminal ConfigInTerm { get; private set; }
        public Terminal AccessInTerm { get; private set; }
        public Terminal ErrorInTerm { get; private set; }
        public Terminal SessionOutTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }

        private CreateEndpointPrimitiveWrapper()
        {
        }

        public static CreateEndpointPrimitiveWrapper Create(Diagram diagram, ValriTor configType, ValriTor accessType)
        {
            var createEndpointPrimitiveWrapper = new CreateEndpointPrimitiveWrapper();
            ValriTor methodSignature;
            var createEndpointMethodCall = DataCommsMethodCallHelper.CreateEndpointMethodCallForExecution(diagram,
                out methodSignature);
            // The indices follow the signature's parameter order. Parameters 0 and 1 use their
            // First side and parameter 2 its Second side, so reordering the signature would swap
            // these terminals.
            createEndpointPrimitiveWrapper.ConfigInTerm =
                createEndpointMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(0)).First;
            createEndpointPrimitiveWrapper.AccessInTerm =
                createEndpointMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(1)).First;
            createEndpointPrimitiveWrapper.SessionOutTerm =
                createEndpointMethodCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(2)).Second;

            createEndpointPrimitiveWrapper.ErrorInTerm = createEndpointMethodCall.ErrorInTerminal;


            var createEndpointErrorWires = ErrorHandlingHelper.Create(diagram, false);

            WiringHelpers.WireTogether(
                createEndpointMethodCall.GetTerminalInfo(methodSignature.GetReturnType()).First,
                createEndpointErrorWires.MethodReturnTerm);
            WiringHelpers.WireTogether(createEndpointMethodCall.ErrorOutTerminal,
                createEndpointErrorWires.MethodErrorOutTerm);
            createEndpointPrimitiveWrapper.ErrorOutTerm = createEndpointErrorWires.ErrorOutTerm;


            return createEndpointPrimitiveWrapper;
        }
    }
}
