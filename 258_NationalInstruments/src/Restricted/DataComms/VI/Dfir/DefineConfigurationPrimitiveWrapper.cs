/*
 * Builds the diagram fragment behind a define-configuration primitive. Create gets the
 * define-configuration method call and its signature, feeds the call's first parameter from a
 * UInt64 constant holding the type's default value, and exposes that parameter's other side as
 * SessionOutTerm. The call's error in becomes ErrorInTerm. Its return value and error out pass
 * through an ErrorHandlingHelper, whose error out becomes ErrorOutTerm. RefOutTerm is the output
 * of a separate default-valued constant of refType and is not wired to the call.
 */
using System;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class DefineConfigurationPrimitiveWrapper
    {
        public Terminal ErrorInTerm { get; private set; }
        public Terminal RefOutTerm { get; private set; }
        public Terminal SessionOutTerm { get; private set; }
        public Terminal ErrorOutTerm { get; private set; }

        private DefineConfigurationPrimitiveWrapper()
        {
        }

        public static DefineConfigurationPrimitiveWrapper Create(Diagram diagram, ValriTor refType)
        {
            var defineConfigurationPrimitiveWrapper = new DefineConfigurationPrimitiveWrapper();
            ValriTor methodSignature;
            var defineConfigurationCall = DataCommsMethodCallHelper.DefineConfigurationMethodCallForExecution(diagram,
                out methodSignature);

            var limitConstant = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.UInt64);
            // Parameter 0 is used on both sides: the constant drives its First terminal and its
            // Second terminal becomes the session output, so both lookups must use the same index.
            WiringHelpers.WireTogether(limitConstant.OutputTerminal,
                defineConfigurationCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(0)).First);
            defineConfigurationPrimitiveWrapper.SessionOutTerm =
                defineConfigurationCall.GetTerminalInfo(methodSignature.GetParameters().ElementAt(0)).Second;
            defineConfigurationPrimitiveWrapper.RefOutTerm =
                Constant.CreateConstantWithDefaultValue(diagram, refType).OutputTerminal;

            defineConfigurationPrimitiveWrapper.ErrorInTerm = defineConfigurationCall.ErrorInTerminal;


            var defineConfigurationErrorWires = ErrorHandlingHelper.Create(diagram, false);

            WiringHelpers.WireTogether(
                defineConfigurationCall.GetTerminalInfo(methodSignature.GetReturnType()).First,
                defineConfigurationErrorWires.MethodReturnTerm);
            WiringHelpers.WireTogether(defineConfigurationCall.ErrorOutTerminal,
                defineConfigurationErrorWires.MethodErrorOutTerm);
            defineConfigurationPrimitiveWrapper.ErrorOutTerm = defineConfigurationErrorWires.ErrorOutTerm;


            return defineConfigurationPrimitiveWrapper;
        }
    }
}
