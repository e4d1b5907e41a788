using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
 /// <summary>
 /// Builds the function types the compiler uses to describe a compiled definition's signature.
 /// </summary>
 public static class DfirMethodType
    {
        /// <summary>
        /// The attribute IsDfirMethodType looks for on a method type.
        /// </summary>
        private static readonly string AttributeName = "NationalInstruments.Compiler.DfirMethodType";


        /// <summary>
        /// Creates a DFIR method type from information about the method.
        /// </summary>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="parameters">The parameters of the method.</param>
        /// <param name="declaringType">The declaring class, if this method is an instance member.</param>
        /// <param name="isSourceBased">True if the DFIR that backs this method can be round-tripped with a graphical node that references this VI.</param>
        /// <param name="connectorPaneHeight">The height of the connector pane that represents the method on the diagram of the parent VI.</param>
        /// <param name="connectorPaneWidth">The width of the connector pane that represents the method on the diagram of the parent VI.</param>
        /// <param name="inlineToCaller">The value for whether or not the method should always be inlined into its caller.</param>
        /// <param name="thrallMap">Mapping from runtime thralls to their source code counterparts.</param>
        /// <returns>A ValriTor for the method.</returns>
        public static ValriTor CreateDfirMethodType(CompilableDefinitionName methodName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType, bool isSourceBased, int connectorPaneHeight, int connectorPaneWidth, bool inlineToCaller, Dfir.ThrallMap thrallMap)
        {
            var functionBuilder = SolvaNia.Factory.DefineFunction(methodName.GetFunctionNameEncoding());
            // A declaring type is set only for classes; ValriTor.Unset and non-class types give a
            // free function.
            if (declaringType.IsClass())
            {
                functionBuilder.SetDeclaringType(declaringType);
            }

            // Parameters must be defined before the dynamic dispatch check, which inspects the
            // builder.
            AddParametersToFunctionBuilder(parameters, functionBuilder);

            // Coerces an illegal dynamic dispatch declaration before deciding whether the function is static.
            DynamicDispatchMethodTypeUtilities.CheckAndCoerceIllegalDynamicDispatch(functionBuilder, declaringType);
            // Static is set from dispatch state after coercion; dynamic dispatch methods are never
            // static.
            functionBuilder.IsStatic = !functionBuilder.IsDynamicDispatchMethod();
            functionBuilder.SetConnectorPaneHeightAndWidth(connectorPaneHeight, connectorPaneWidth);
            functionBuilder.InlineIntoCaller = inlineToCaller;
            if (thrallMap != null)
            {
                Dfir.ThrallMapHelper.AddThrallMapAttribute(functionBuilder, thrallMap);
            }

            ValriTor resultType = functionBuilder.CreateType();
            if (!isSourceBased)
            {
                // Added after CreateType because the attribute goes on the built type, not on the
                // builder.
                resultType = resultType.AddDoesNotImplementMocCompilerAttribute();
            }

            return resultType;
        }
        private static void AddParametersToFunctionBuilder(IEnumerable<CompileSignatureParameter> parameters, NIFunctionBuilder functionBuilder)
        {
            var callIndexList = new List<int>();
            // Parameters are defined in direction-then-call-index order; that order sets their
            // positions in the type.
            IEnumerable<CompileSignatureParameter> sortedParameters = CompileSignatureParameterHelper.OrderByDirectionThenByCallIndex(parameters);
            bool weAreCalledInPositionalOrder = true;
            int requiredCallIndex = 0;

            foreach (var parameter in sortedParameters)
            {
                functionBuilder.DefineParameter(
                    parameter.ParameterType,
                    parameter.PositionalName,
                    parameter.InputPassingRule,
                    parameter.OutputPassingRule,
                    parameter.UserVisibleName);
                callIndexList.Add(parameter.CallIndex);
                // True only while each call index equals its position: indexes 0,1,2 pass, while
                // 0,2,1 fail at the second parameter and stay false.
                weAreCalledInPositionalOrder = weAreCalledInPositionalOrder && requiredCallIndex == parameter.CallIndex;
                requiredCallIndex++;
            }

            // Add the parameter call index attribute only if the call indexes are not in positional order.
            if (callIndexList.Count > 0 && !weAreCalledInPositionalOrder)
            {
                ParameterCallIndex.AddParameterCallIndexAttribute(functionBuilder, callIndexList);
            }
        }

        /// <summary>
        /// Creates a DFIR method type from information about the method, assuming that the VI is source-based and does not specify thrall maps.
        /// </summary>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="parameters">The parameters of the method.</param>
        /// <param name="declaringType">The declaring class, if this method is an instance member.</param>
        /// <returns>A ValriTor for the method.</returns>
        public static ValriTor CreateDfirMethodType(CompilableDefinitionName methodName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType)
        {
            // Defaults: source based, a 40 by 40 connector pane, not inlined, and the default
            // thrall map.
            return CreateDfirMethodType(methodName, parameters, declaringType, true, 40, 40, false, Dfir.ThrallMap.DefaultValue);
        }

        /// <summary>
        /// Creates a DFIR method type from information about the method.
        /// </summary>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="parameters">The parameters of the method.</param>
        /// <param name="declaringType">The declaring class, if this method is an instance member.</param>
        /// <param name="inlineToCaller">The value for whether or not the method should always be inlined into its caller.</param>
        /// <returns>A ValriTor for the method.</returns>
        public static ValriTor CreateDfirMethodType(CompilableDefinitionName methodName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType, bool inlineToCaller)
        {
            return CreateDfirMethodType(methodName, parameters, declaringType, true, 40, 40, inlineToCaller, Dfir.ThrallMap.DefaultValue);
        }

        /// <summary>
        /// Creates a DFIR method type from information about the method.
        /// </summary>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="parameters">The parameters of the method.</param>
        /// <param name="declaringType">The declaring class, if this method is an instance member.</param>
        /// <param name="connectorPaneHeight">The height of the connector pane that represents the method on the diagram of the parent VI.</param>
        /// <param name="connectorPaneWidth">The width of the connector pane that represents the method on the diagram of the parent VI.</param>
        /// <returns>A ValriTor for the method.</returns>
        public static ValriTor CreateDfirMethodType(CompilableDefinitionName methodName, IEnumerable<CompileSignatureParameter> parameters, ValriTor declaringType, int connectorPaneHeight, int connectorPaneWidth)
        {
            return CreateDfirMethodType(methodName, parameters, declaringType, true, connectorPaneHeight, connectorPaneWidth, false, Dfir.ThrallMap.DefaultValue);
        }

        /// <summary>
        /// Creates a DFIR method type from an existing Dfir Root.
        /// </summary>
        /// <param name="dfirRoot">The method represented as a DfirRoot.</param>
        /// <returns>A ValriTor for the method.</returns>
        public static ValriTor CreateDfirMethodType(Dfir.DfirRoot dfirRoot)
        {
            // Every setting comes from the root, marked source based.
            return CreateDfirMethodType(dfirRoot.Name, CompileSignatureParameterHelper.GetParameters(dfirRoot), DeclaringTypeHelper.GetDeclaringType(dfirRoot), true, Dfir.ConnectorPaneInfoAttributeHelper.GetConnectorPaneHeight(dfirRoot), Dfir.ConnectorPaneInfoAttributeHelper.GetConnectorPaneWidth(dfirRoot), dfirRoot.InlineIntoCaller, Dfir.ThrallMapExtensions.GetThrallMap(dfirRoot));
        }

        /// <summary>
        /// Creates a DFIR method type from a name and set of parameters.
        /// </summary>
        /// <param name="name">CompilableDefinitionName of the DfirRoot.</param>
        /// <param name="parameters">Parameters of the DfirRoot.</param>
        /// <returns> A method type.</returns>
        public static ValriTor CreateForMissingDfirRoot(CompilableDefinitionName name, IEnumerable<CompileSignatureParameter> parameters)
        {
            // Unset is not a class, so the resulting type has no declaring type and is static
            // unless the dispatch check says otherwise.
            return CreateDfirMethodType(name, parameters, ValriTor.Unset);
        }

        /// <summary>
        /// Determines if a method type is a DFIR method type.
        /// </summary>
        /// <param name="methodType">The method type to check.</param>
        /// <returns>True if the type is a method type that was created using CreateDfirMethodType, false otherwise.</returns>
        public static bool IsDfirMethodType(ValriTor methodType)
        {
            // Only the attribute's presence is tested, not its value.
            return methodType.TryGetAttributeValue(AttributeName).HasValue;
        }
    }
}
