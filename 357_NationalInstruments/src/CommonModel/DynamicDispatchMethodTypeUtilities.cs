/*
 * Checks whether a function builder's parameters that are marked for dynamic dispatch follow the
 * rules for a dynamic dispatch method, and if they don't, downgrades all of them to by-value
 * passing. The method first collects the marked inputs and outputs. It then tests three
 * conditions: more than one marked input, marked outputs with no marked input, or a marked type
 * that doesn't match the declaring class. If any condition holds, the passing rules are rewritten
 * in place on the same builder objects.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    public static class DynamicDispatchMethodTypeUtilities
    {
        /// <summary>
        /// Works by side effect only. With no marked parameters nothing changes, because the counts
        /// are zero and All over an empty sequence is true. One input and one output that are both
        /// of the declaring class pass all three checks and are kept.
        /// </summary>
        public static void CheckAndCoerceIllegalDynamicDispatch(NIFunctionBuilder functionBuilder,
            ValriTor declaringType)
        {
            List<NIParameterBuilder> potentialDynamicDispatchInputs = new List<NIParameterBuilder>();
            List<NIParameterBuilder> potentialDynamicDispatchOutputs = new List<NIParameterBuilder>();
            foreach (var parameter in functionBuilder.ParameterBuilders)
            {
                // A parameter may be marked for both input and output, so it is counted in
                // each list whose rule it carries.
                if (parameter.InputParameterPassingRule == NIParameterPassingRule.DynamicDispatch)
                {
                    potentialDynamicDispatchInputs.Add(parameter);
                }
                if (parameter.OutputParameterPassingRule == NIParameterPassingRule.DynamicDispatch)
                {
                    potentialDynamicDispatchOutputs.Add(parameter);
                }
            }

            bool hasMoreThanOneInput = potentialDynamicDispatchInputs.Count > 1;
            // Exactly one marked input with any number of marked outputs, including zero, is the
            // only count combination that passes.
            bool hasOneOrLargerNumberOfOutputsButNoInput = potentialDynamicDispatchInputs.Count == 0 &&
                                                      potentialDynamicDispatchOutputs.Count > 0;
            // A parameter marked both ways appears twice in the concatenation, which doesn't
            // change the All result.
            bool parameterTypesAreNotValidForDynamicDispatchMethod =
                !AllParametersHaveValidTypeForDynamicDispatch(potentialDynamicDispatchInputs.Concat(potentialDynamicDispatchOutputs), declaringType);

            if (hasMoreThanOneInput || hasOneOrLargerNumberOfOutputsButNoInput || parameterTypesAreNotValidForDynamicDispatchMethod)
            {
                //The function or event builder does not meet the rules for being a dynamic dispatch method. E.g.
                //ILLEGAL -> Method( <DynamicDispatch>TargetClass a <DynamicDispatch>TargetClass b)
                //ILLEGAL -> Method( <DynamicDispatch>TargetClass OtherClass ) :: TargetClass OtherClass
                //ILLEGAL -> Method( <DynamicDispatch>TargetClass a ) :: <Error>NIError
                RemoveDynamicDispatchRules(potentialDynamicDispatchInputs, potentialDynamicDispatchOutputs);
            }
        }


        static bool AllParametersHaveValidTypeForDynamicDispatch(IEnumerable<NIParameterBuilder> parameters,
            ValriTor declaringType)
        {
            // Each parameter's type is built anew for every check, and All stops at the first type
            // that fails.
            return parameters.Select(parameter => parameter.DataTypeBuilder.CreateType())
                .All(t => IsValidDataTypeForDynamicDispatchTerminal(t, declaringType));
        }

        static bool IsValidDataTypeForDynamicDispatchTerminal(ValriTor type, ValriTor declaringType)
        {
            // Matching is by qualified type definition name rather than by object identity, so two
            // distinct type instances with the same name both count as the declaring class.
            return type.IsUserDefinedClass() &&
                   type.GetTypeDefinitionQualifiedName() == declaringType.GetTypeDefinitionQualifiedName();
        }
        
        /// <summary>
        /// A parameter that is in both lists has both its input and output rules reset.
        /// </summary>
        static void RemoveDynamicDispatchRules(List<NIParameterBuilder> inputs, List<NIParameterBuilder> outputs)
        {
            foreach (var parameter in inputs)
            {
                parameter.InputParameterPassingRule = NIParameterPassingRule.ByValAndCanConnectConstant;
            }

            foreach (var parameter in outputs)
            {
                parameter.OutputParameterPassingRule = NIParameterPassingRule.ByVal;
            }
        }
    }
}
