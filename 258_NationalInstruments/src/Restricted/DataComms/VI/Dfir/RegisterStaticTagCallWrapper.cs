/*
 * Builds a case structure that calls the static tag registration method only when the incoming
 * UInt64 session is 0, and otherwise passes the session and error through unchanged. Create
 * exposes the outer tunnel terminals, so callers wire the session, reference object and error in,
 * and read the session and error out.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    class RegisterStaticTagCallWrapper
    {
        public Terminal SessionIn { get; private set; }
        public Terminal RefObj { get; private set; }
        public Terminal ErrorIn { get; private set; }

        public Terminal SessionOut { get; private set; }
        public Terminal ErrorOut { get; private set; }
        
        private RegisterStaticTagCallWrapper()
        {

        }

        /// <summary>
        /// Create the RegisterStaticTag case structure which handles noop cases.
        /// </summary>
        public static RegisterStaticTagCallWrapper Create(Diagram diagram, ValriTor refType)
        {
            RegisterStaticTagCallWrapper registerStaticTag = new RegisterStaticTagCallWrapper();
            var caseStruct = CaseStructure.Create(diagram);
            caseStruct.CreateDiagram();
            caseStruct.Selector.SetDataType(PFTypes.UInt64);
            // Case 0 matches only 0; case 1 covers 1 and above and is also the default, so a
            // session of 7 lands in case 1 and comes out as 7.
            caseStruct.Selector.CreateRange(0, DataRange.CreateSingleValueRange(0));
            caseStruct.Selector.CreateRange(1, DataRange.CreatePositivelyUnboundedRange(1));
            caseStruct.Selector.DefaultDiagramIndex = 1;

            // setup tunnels 
            var refObjIn = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, refType, refType);
            var sessionOut = caseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.UInt64, PFTypes.UInt64);
            var errorIn = caseStruct.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            var errorOut = caseStruct.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            
            // assign tunnel terminals
            registerStaticTag.SessionIn = caseStruct.Selector.GetOuterTerminal(0);
            registerStaticTag.RefObj = refObjIn.GetOuterTerminal();
            registerStaticTag.ErrorIn = errorIn.GetOuterTerminal();

            registerStaticTag.SessionOut = sessionOut.GetOuterTerminal();
            registerStaticTag.ErrorOut = errorOut.GetOuterTerminal();

            // wire up internal tunnels
            WiringHelpers.WireTogether(caseStruct.Selector.GetInnerTerminal(1, 0), sessionOut.GetInnerTerminal(1));
            // In case 1 the error is forwarded as is, so an existing session adds no registration
            // and no new error.
            WiringHelpers.WireTogether(errorIn.GetInnerTerminal(1), errorOut.GetInnerTerminal(1));

            ValriTor regStaticTagMethodType;
            // The registration call is placed only in case 0.
            var registerMethodCall = DataCommsMethodCallHelper.RegisterStaticTagMethodCallForExecution(caseStruct.Diagrams[0],
                                                                                                        out regStaticTagMethodType);

            // The same reference object feeds both the first and second parameters of the call.
            WiringHelpers.WireTogether(refObjIn.GetInnerTerminal(0), registerMethodCall.GetTerminalInfo(regStaticTagMethodType.GetParameters().ElementAt(0)).First);
            WiringHelpers.WireTogether(refObjIn.GetInnerTerminal(0), registerMethodCall.GetTerminalInfo(regStaticTagMethodType.GetParameters().ElementAt(1)).First);

            // The second terminal for the third parameter supplies the session that leaves case 0.
            WiringHelpers.WireTogether(registerMethodCall.GetTerminalInfo(regStaticTagMethodType.GetParameters().ElementAt(2)).Second,
                                           sessionOut.GetInnerTerminal(0));

            // In case 0 the error runs through the call, so a registration failure reaches
            // ErrorOut.
            WiringHelpers.WireTogether(errorIn.GetInnerTerminal(0), registerMethodCall.ErrorInTerminal);
            WiringHelpers.WireTogether(registerMethodCall.ErrorOutTerminal, errorOut.GetInnerTerminal(0));

            return registerStaticTag;
        }
    }
}
