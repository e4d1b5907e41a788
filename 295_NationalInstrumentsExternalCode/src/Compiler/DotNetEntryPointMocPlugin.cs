using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Terminal = NationalInstruments.Dfir.Terminal;
using MethodCall = NationalInstruments.Dfir.MethodCall;

namespace NationalInstruments.ExternalCode.Compiler
{
	/// <summary>
	/// Mocs a .Net entry point.
	/// </summary>
	internal class DotNetEntryPointMocPlugin : ExternalLibraryEntryPointMocPlugin
	{
        /// <inheritdoc />
        public DotNetEntryPointMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
        }

        /// <see cref="DfirMocPlugin.GetRuntimeType" />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // Entry points are compiled as function-type roots, so they can be called like any
            // other function.
            return DfirRootRuntimeType.FunctionType;
        }

        /// <inheritdoc />
        protected override IEnumerable<IDfirTransformBase> GetAdditionalAfterSemanticAnalysisTransforms()
        {
            // The base transforms run first; the .NET signature check is appended after them so it
            // sees the graph they have already processed.
            foreach (var transform in base.GetAdditionalAfterSemanticAnalysisTransforms())
            {
                yield return transform;
            }
            // This transform reads the analysis information that
            // AddDotNetMethodSignaturesFromAssemblyAndEntryPoint attaches to the graph.
            yield return new DotNetEntryPointSignatureCheckTransform();
        }

        /// <inheritdoc />
        protected override MocReflector CreateMocReflector(DfirCreationArguments creationArguments)
        {
            // The cast throws InvalidCastException if the source model is not a DotNetEntryPoint;
            // this plugin only handles .NET entry points.
            return new DotNetEntryPointMocReflector((DotNetEntryPoint)creationArguments.SourceModel, 
                creationArguments.ReflectionCancellationToken, this.ScheduledActivityManager,
                this.AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
        }

        /// <inheritdoc />
        protected override ValriTor GetMethodCallType(ExternalLibraryEntryPoint entryPoint)
        {
            // Unlike the hard casts elsewhere in this class, a wrong model type here raises
            // InvalidStateException with a readable message.
            var dotNetEntryPoint = entryPoint as DotNetEntryPoint;
            if (dotNetEntryPoint == null)
                throw new InvalidStateException("Source model is not a DotNetEntryPoint.");
            return this.CreateEntryPointType(dotNetEntryPoint);
        }

        /// <inheritdoc />
        protected override ValriTor TranslateComplexParameterTypes(ValriTor sourceModelParameterType)
        {
            // .NET parameter types are passed through unchanged; no complex-type translation is
            // applied for this entry point kind.
            return sourceModelParameterType;
        }

        /// <inheritdoc />
        protected override void WireTogetherWithCorrectConversion(DataAccessor dataAccessor, Terminal terminal, ParameterDataType parameterDataType)
        {
            // .NET terminals are always wired directly, whatever the parameter data type; no
            // conversion node is inserted.
            WireTogetherWithNoConversion(dataAccessor, terminal);
        }
        
        /// <inheritdoc />
        protected override bool WireOutputDataAccessorToInputDataAccessor(ParameterDataType datatype)
        {
            // Returning false means an output data accessor is never wired back into the matching
            // input accessor for .NET parameters.
            return false;
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // The order matters: the root must exist before BuildDfir fills it, and the transform
            // manager is created from the finished graph.
            var dfir = this.CreateDfirRootForEntryPoint(creationArguments);
            this.BuildDfir((DotNetEntryPoint)creationArguments.SourceModel, dfir);
            return this.GenerateMocTransformManager(creationArguments.CompileSpecification, dfir, creationArguments.CompileCancellationToken);
        }

        /// <summary>
        /// Builds the graph for one entry point: dependencies, the method call node, enum flags,
        /// data accessors, connector pane and signature information.
        /// </summary>
        private void BuildDfir(DotNetEntryPoint entryPointModel, DfirRoot dfir)
        {
            // Dependencies are added before the call node so the graph already references the
            // assembly when the call is created.
            this.CreateDfirDependenciesForEntryPoint(entryPointModel, dfir);
            var entryPointType = this.GetMethodCallType(entryPointModel);
            // Create a call (we have to use an method call because we don't know whether panel is open or not
            var methodCall = MethodCall.CreateWithErrorTerminals(dfir.BlockDiagram, entryPointType.GetDeclaringType(), entryPointType);
            ((DfirElement)methodCall).SetSourceModelIds(dfir.Name.CreateExtendedQualifiedName().CreateContentName(entryPointModel.ReferencingEnvoy.Identifier));

            // Set dotnet enum terminals as integer flag in the method call to disable case structure creation by panel (which does not work with .NET enumeration).
            foreach (var parameter in entryPointModel.Parameters.Where(p => p.ParameterDataType is DotNetEnumParameterDataType))
            {
                // The flag must be set after the call node exists, because it is stored on the
                // call's terminals.
                this.FindTerminalsAndSetDotNetEnumerationExposedAsIntegerFlag(entryPointType, methodCall, parameter);
            }
 
            // Data accessors are created only after the terminals have been flagged, so they are
            // attached to the flagged terminals.
            this.CreateDataAccessorForParameters(entryPointModel, entryPointType, methodCall);
            this.SetConnectorPaneInfo(entryPointModel, dfir);
            // This runs last and only records information; signature mismatches are reported later
            // by DotNetEntryPointSignatureCheckTransform.
            this.AddDotNetMethodSignaturesFromAssemblyAndEntryPoint(dfir, entryPointModel);
        }

        private void AddDotNetMethodSignaturesFromAssemblyAndEntryPoint(DfirRoot dfir, DotNetEntryPoint entryPointModel)
        {
            var interfaceDefinition = entryPointModel.TypeModel.NamespaceModel.DotNetInterfaceDefinition;
            var methodTypeFromEntryPoint = DotNetMethodTypeCreator.BuildDotNetMethodTypeForEntryPoint(entryPointModel);

            // If the type is not loaded from an assembly, the list of matches stays empty and no
            // exception is thrown.
            var matchingMethodTypesFromAssembly = Enumerable.Empty<ValriTor>();
            var dotNetType = entryPointModel.TypeModel.DotNetType;
            if (dotNetType != null)
            {
                matchingMethodTypesFromAssembly = DotNetReflector.GetMatchingSignaturesFromAssemblyForMethodType(dotNetType, methodTypeFromEntryPoint);
            }

            // IsSelectedAssemblyPresent is recorded so the check can tell a missing assembly apart
            // from a signature that does not match.
            var analysisInformation = new DotNetEntryPointSemanticAnalysisInformation(methodTypeFromEntryPoint, matchingMethodTypesFromAssembly, interfaceDefinition.IsSelectedAssemblyPresent);
            DotNetEntryPointSemanticAnalysisInformation.SetDotNetEntryPointSemanticAnalysisInformation(dfir, analysisInformation);
        }

        private ValriTor CreateEntryPointType(DotNetEntryPoint entryPointModel)
        {
            var methodTypeBuilder = SolvaNia.Factory.DefineFunction(entryPointModel.Symbol);
            methodTypeBuilder.IsStatic = entryPointModel.IsStatic;
            methodTypeBuilder.SetDeclaringType(entryPointModel.EntryPointClassType);
            methodTypeBuilder.IsConstructor = entryPointModel.IsConstructor;

            // Only DotNetEntryPointParameter instances take part; any other parameter kind is left
            // out of the function type.
            foreach (var parameter in entryPointModel.Parameters.OfType<DotNetEntryPointParameter>())
            {
                var parameterType = parameter.ParameterDataType.DiagramParameterType();

                var dotNetEnumParameterType = parameter.ParameterDataType as DotNetEnumParameterDataType;
                if (dotNetEnumParameterType != null)
                {
                    // .NET enums are replaced by their underlying integer data type; arrays of
                    // enums keep their rank (see GetDataTypeForEnumParameterTerminal).
                    parameterType = this.GetDataTypeForEnumParameterTerminal(dotNetEnumParameterType.ParameterEnumType);
                }
                if (parameter.IsReturnParameter)
                {
                    // If more than one parameter is marked as the return parameter, the last one
                    // set wins.
                    methodTypeBuilder.SetReturnType(parameterType);
                }
                else
                {
                    // A side that has no Input or Output keeps the default passing rule, which
                    // marks that direction as unused.
                    var flowDirection = default(NIParameterPassingRule);
                    var flowDirection2 = default(NIParameterPassingRule);
                    if (parameter.Input != null)
                    {
                        flowDirection = PFTypes.ParameterCallUsageToParameterPassingRule(parameter.Input.CallUsage);
                    }
                    if (parameter.Output != null)
                    {
                        flowDirection2 = PFTypes.ParameterCallUsageToParameterPassingRule(parameter.Output.CallUsage);
                    }
                    methodTypeBuilder.DefineParameter(parameterType, 
                        parameter.Name, flowDirection, flowDirection2);
                }
            }

            DotNetValriTorHelper.AddDotNetMethodAttribute(methodTypeBuilder);
            // The type is marked as not implementing a moc compiler, and it carries the .NET
            // method attribute added just above.
            return methodTypeBuilder.CreateType().AddDoesNotImplementMocCompilerAttribute();
        }

        private ValriTor GetDataTypeForEnumParameterTerminal(ValriTor parameterEnumType)
        {
            // Recursion unwraps nested arrays: an array of rank 2 of an enum becomes an array of
            // rank 2 of the enum's underlying integer type.
            if (parameterEnumType.IsArray())
            {
                return this.GetDataTypeForEnumParameterTerminal(parameterEnumType.GetElementType()).DefineArray(
                parameterEnumType.GetRank()).CreateType();
            }

            return parameterEnumType.GetDataType();
        }

        /// <summary>
        /// Enumeration type cannot be used in LabVIEW directly. A typedef enum uint32 needs to be used for every enumeration.
        /// In order to allow developers use .NET enum types (which would be translated into typedef enum int32) as direct input 
        /// of the call library node, these types are replaced by uint32 here. This function changes the corresponding terminals 
        /// to be flag them as enum with the correct base type (enum types cannot have different base types in .NET Nodes, thus 
        /// this must indicated separately). This information is checked in the panel and shown with an error (the panel requires 
        /// the use of the typedef enum in this case). Additionally, the information is used by the backend to disable the wire 
        /// with direct enum attribute instead of those using typedef enums.
        /// </summary>
        private void FindTerminalsAndSetDotNetEnumerationExposedAsIntegerFlag(ValriTor methodType, MethodCall methodCall, ExternalLibraryParameter parameter)
        {
            // Non-return parameters are matched by name. If no name matches, methodTypeParameter
            // is a default value and is passed to GetTerminalInfo unchanged.
            var methodTypeParameter = parameter.IsReturnParameter ? methodType.GetReturnType() : methodType.GetParameters().FirstOrDefault(methodParameter => methodParameter.GetName() == parameter.Name);
            var terminalInfo = methodCall.GetTerminalInfo(methodTypeParameter);

            // Either terminal of the input/output pair can be absent, for example a parameter that
            // is input-only, so each one is checked separately.
            var firstTerminal = terminalInfo.First;
            if (firstTerminal != null)
            {
                firstTerminal.SetTerminalAsDotNetEnumerationExposedAsInteger();
            }

            var secondTerminal = terminalInfo.Second;
            if (secondTerminal != null)
            {
                secondTerminal.SetTerminalAsDotNetEnumerationExposedAsInteger();
            }
        }
    }
}
