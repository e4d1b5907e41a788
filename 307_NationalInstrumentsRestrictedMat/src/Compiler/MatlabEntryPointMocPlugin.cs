/*
 * Turns a MATLAB entry point source model into a DFIR function whose block diagram calls the
 * native RunMFunctionOrScript export of Matlab.Interop.dll, then builds the transform manager that
 * compiles that DFIR. GenerateMocTransformManagerAndSourceDfir creates the root, runs the prebuild
 * hook with a reflector and calls BuildDfir before handing the root to
 * GenerateMocTransformManager. BuildDfir sorts the parameters into in, out and inout groups, which
 * CreateDataAccessorsForData keeps as index-aligned lists in MatlabVariablesInfo. It then creates
 * one method call node, feeds it name arrays and variant arrays built from the inputs, and turns
 * the returned variant arrays back into typed outputs. Connector pane indices are handed out in a
 * single running order: data parameters first, then error in and error out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;
using DataAccessor = NationalInstruments.Dfir.DataAccessor;
using Diagram = NationalInstruments.Dfir.Diagram;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Terminal = NationalInstruments.Dfir.Terminal;
using Direction = NationalInstruments.Dfir.Direction;
using ExtendedQualifiedNameHelper = NationalInstruments.Compiler.ExtendedQualifiedNameHelper;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Compiler plugin for MATLAB entry points; the same shared scheduled activity manager instance
    /// goes to both the reflector and the transform manager.
    /// </summary>
    public class MatlabEntryPointMocPlugin : MocPlugin
    {
        /// <summary>
        /// Fetched once from the composition host in the constructor and reused for every compile
        /// this plugin instance performs.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;
        /// <summary>
        /// Starts as an empty string and is wired unchanged as the constant on the call's version
        /// terminal; only code in the same assembly can change it.
        /// </summary>
        internal string TestMatlabVersion { get; set; } = string.Empty;

        public MatlabEntryPointMocPlugin([NotNull] ICompositionHost host, [NotNull] CompilerService compilerService) : base(host, compilerService)
        {
            // Resolved at construction, so the host must already export the manager when the
            // plugin is created.
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <summary>
        /// Creates the source DFIR, runs the caller's prebuild transform with a MATLAB reflector,
        /// fills the diagram and returns the transform manager. PrebuildTransform runs before
        /// BuildDfir, so it sees an empty root.
        /// </summary>
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "buildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "sourceModel");
            // Any other source model type stops the build with InvalidStateException rather than
            // producing a partial DFIR.
            if (!(creationArguments.SourceModel is MatlabEntryPoint entryPoint))
                throw new InvalidStateException("Source model is not a MatlabEntryPoint.");

            var sourceDfir = DfirRoot.Create(entryPoint.ServiceScopingEnvoy.GetCompilableDefinitionName());
            // Source model ids tie the root to the scoping envoy's identifier, so errors reflected
            // later can be mapped back to the entry point.
            sourceDfir.SetSourceModelIds(sourceDfir.Name.CreateExtendedQualifiedName().CreateContentName(entryPoint.ServiceScopingEnvoy.Identifier));

            var reflector = new MatlabEntryPointMocReflector(entryPoint, creationArguments.ReflectionCancellationToken, _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
            creationArguments.PrebuildTransform(sourceDfir, reflector, this);
            // Fills the still-empty root. This must happen before the manager is created, because
            // the manager's transforms run over this diagram.
            BuildDfir(entryPoint, sourceDfir);
            return GenerateMocTransformManager(creationArguments.CompileSpecification, sourceDfir, creationArguments.CompileCancellationToken);
        }

        /// <summary>
        /// Builds a StandardMocTransformManager with two stages. Before reflection it runs a
        /// semantic analysis that also checks type definition signature dependencies, then the
        /// MATLAB-specific analysis, and finally computes and reflects errors for the
        /// SemanticAnalysis phase. After reflection it adds the run-time error transform and runs
        /// semantic analysis again.
        /// </summary>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification specAndQName, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // Note: Using ValueAssociationsToMapPluginNodeTerminalAssociatorsTransform (eventually) calls BuildSpec.TargetFramework.CreateUnknownMapPluginNodeTerminalAssociator.
            // This makes too many assumptions about the target framework, and goes against a cleaner approach for the future.
            List<IDfirTransformBase> preAnalyzeReflectTransforms = new List<IDfirTransformBase>
            {
                new SemanticAnalysisTransform(specAndQName.BuildSpec.TargetCompiler, null, null) { CheckTypeDefinitionSignatureDependencies = true },
                new MatlabEntryPointSemanticAnalysisTransform(),
                new ComputeErrorsToReflectTransform(),
                new ReflectErrorsTransform(CompilePhase.SemanticAnalysis),
            };

            // These run only after errors have been reflected back to the source, so errors they
            // raise are not part of the SemanticAnalysis reflection pass.
            IDfirTransformBase[] transformsAfterReflect =
            {
                new MatlabBuildRunTimeErrorTransform(),
                new SemanticAnalysisTransform(specAndQName.BuildSpec.TargetCompiler, null, null)
            };

            return new StandardMocTransformManager(specAndQName, sourceDfir, preAnalyzeReflectTransforms, transformsAfterReflect, _scheduledActivityManager);
        }

        /// <summary>
        /// Always reports a function runtime type, whatever the symbol table contains.
        /// </summary>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable) => DfirRootRuntimeType.FunctionType;

        /// <summary>
        /// Library and exported symbol for the native call, passed to NativeMethodTypeBuilder with
        /// the Cdecl calling convention.
        /// </summary>
        internal static readonly string MatlabInteropDllPath = LocalizationHelpers.NotLocalized("Matlab.Interop.dll");
        internal static readonly string NativeMethodSymbol = LocalizationHelpers.NotLocalized("RunMFunctionOrScript");

        /// <summary>
        /// Parameter names of the native call. The call node's terminals are later looked up by
        /// these exact strings, so any change must stay consistent between
        /// CreateMethodCallToMatlabInteropDll and BuildDfir.
        /// </summary>
        internal static readonly string ErrorMessageTerminalName = LocalizationHelpers.NotLocalized("errorMesssage");
        internal static readonly string VersionTerminalName  = LocalizationHelpers.NotLocalized("version");
        internal static readonly string PathTerminalName = LocalizationHelpers.NotLocalized("path");
        internal static readonly string IsFunctionTerminalName = LocalizationHelpers.NotLocalized("isFunction");
        internal static readonly string InOutNamesTerminalName = LocalizationHelpers.NotLocalized("inoutNames");
        internal static readonly string InNamesTerminalName = LocalizationHelpers.NotLocalized("inNames");
        internal static readonly string OutNamesTerminalName = LocalizationHelpers.NotLocalized("outNames");
        internal static readonly string InOutDataTerminalName = LocalizationHelpers.NotLocalized("inoutData");
        /// <summary>
        /// The "in" and "out" names are the terminal names looked up for inoutData and outData, the
        /// two parameters added with Required passing on both sides.
        /// </summary>
        internal static readonly string InOutDataInTerminalName = LocalizationHelpers.NotLocalized("inoutData in");
        internal static readonly string InOutDataOutTerminalName = LocalizationHelpers.NotLocalized("inoutData out");
        internal static readonly string InDataTerminalName = LocalizationHelpers.NotLocalized("inData");
        internal static readonly string OutDataTerminalName = LocalizationHelpers.NotLocalized("outData");
        internal static readonly string OutDataInTerminalName = LocalizationHelpers.NotLocalized("outData in");
        internal static readonly string OutDataOutTerminalName = LocalizationHelpers.NotLocalized("outData out");
        internal static readonly string ReturnTerminalName = LocalizationHelpers.NotLocalized("return");

        /// <summary>
        /// Variant attribute name set to true on an input variant when the parameter is a
        /// one-dimensional column-based array.
        /// </summary>
        internal static readonly string IsColumnVectorAttributeName = LocalizationHelpers.NotLocalized("IsColumn");

        /// <summary>
        /// Fills the block diagram. It adds a runnable existence dependency on the MATLAB
        /// definition, sets the connector pane, creates accessors, adds the native call node and
        /// wires every call terminal to constants, converted inputs, converted outputs or the error
        /// chain. After this method, every call terminal that takes data has a source.
        /// </summary>
        private void BuildDfir(MatlabEntryPoint entryPoint, DfirRoot dfir)
        {
            var matlabDefinition = entryPoint.MatlabDefinition;

            var matlabEntryPointEQname = matlabDefinition.ReferencingEnvoy.GetCompilableDefinitionName();
            var existenceDependency
                = new RunnableExistenceDependency(DfirDependencyName.CreateFromCompilableDefinitionName(
                    matlabEntryPointEQname, dfir.BuildSpec.TargetCompiler.CreateChildBuildSpec(dfir.BuildSpec, matlabEntryPointEQname)));
            // The dependency uses a child build spec of this root for the definition's name, so
            // the MATLAB definition is built for the same target compiler.
            dfir.AddDependency(dfir, existenceDependency);

            // Non-reentrant and never inlined, so each caller goes through this one function
            // around the native call.
            dfir.Reentrancy = Reentrancy.None;
            dfir.InlineIntoCaller = false;

            // Put the data on the correct sides based on the connector pane definition
            int singleSideHeight = (int)entryPoint.ConnectorPane.Height;
            // The pane's height and width are cast to int, which truncates any fractional part.
            int singleSideWidth = (int)entryPoint.ConnectorPane.Width;
            dfir.SetConnectorPaneInfo(singleSideHeight, singleSideWidth);

            // Create data accessors for the variables
            var variableInfo = CreateDataAccessorsForData(dfir.BlockDiagram, entryPoint.Parameters, entryPoint.ReferencingEnvoy);
            // One id collection for the entry point itself is shared by every node created below,
            // apart from the per-parameter accessors.
            var dfirIds = new SourceModelIdCollection(ExtendedQualifiedNameHelper.CreateContentExtendedQualifiedName(entryPoint.ReferencingEnvoy, entryPoint.Identifier));
            // Error in and error out take the indices right after the data parameters. Each inout
            // parameter uses two indices, one for its input and one for its output. Example: 1
            // inout, 2 in and 1 out give 1*2 + 2 + 1 = 5, so error in gets 5 and error out gets 6,
            // matching the running counter in CreateDataAccessorsForData.
            var errorOutIndex = variableInfo.InAccessorsForInOut.Count * 2 + variableInfo.InAccessors.Count + variableInfo.OutAccessors.Count;

            // Create accessors for Error In and Out
            var errorInDataAccessor = CreateDataAccessorForErrorIn(dfir.BlockDiagram, entryPoint.ErrorIn, errorOutIndex++, dfirIds);
            var errorOutDataAccessor = CreateDataAccessorForErrorOut(dfir.BlockDiagram, entryPoint.ErrorOut, errorOutIndex++, dfirIds);

            // Create the method call to the MatlabInterop.dll
            var methodCall = CreateMethodCallToMatlabInteropDll(matlabDefinition, variableInfo, dfir.BlockDiagram, dfirIds);
            // Set Error In
            WiringHelpers.WireTogether(errorInDataAccessor.Terminal, methodCall.ErrorInTerminal, dfirIds);
            // Add node to combine the call error with our own error
            MergeErrorAndWireErrorOut(dfir.BlockDiagram, errorOutDataAccessor, methodCall, dfirIds);

            // Create constants for the string parameters
            CreateStringConstantAndWire(dfir.BlockDiagram, TestMatlabVersion, dfirIds, methodCall.GetTerminalByName(VersionTerminalName));
            // The library path comes from the definition's platform-specific path.
            CreateStringConstantAndWire(dfir.BlockDiagram, matlabDefinition.PlatformSpecificPathToLibrary, dfirIds, methodCall.GetTerminalByName(PathTerminalName));

            // Create constant for function/script
            CreateLVBooleanConstantAndWire(dfir.BlockDiagram, matlabDefinition.IsFunction, dfirIds, methodCall.GetTerminalByName(IsFunctionTerminalName));

            // Create constant arrays of strings with the names of the inputs, outputs and inout parameters
            CreateStringArrayConstantAndWire(dfir.BlockDiagram, variableInfo.InNames, dfirIds, methodCall.GetTerminalByName(InNamesTerminalName));
            CreateStringArrayConstantAndWire(dfir.BlockDiagram, variableInfo.OutNames, dfirIds, methodCall.GetTerminalByName(OutNamesTerminalName));
            CreateStringArrayConstantAndWire(dfir.BlockDiagram, variableInfo.InOutNames, dfirIds, methodCall.GetTerminalByName(InOutNamesTerminalName));

            // Create an array of variants from the inputs
            ConvertToVariantArrayAndWire(dfir.BlockDiagram, variableInfo.InAccessors, variableInfo.InIsColumnVector, dfirIds, methodCall.GetTerminalByName(InDataTerminalName));

            // Create an array of variants with the default data types of the outputs and convert back to data
            var varArray = CreateArrayOfVariantsWithTypeDefaultDataAndWire(dfir.BlockDiagram, variableInfo.OutAccessors, dfirIds, methodCall.GetTerminalByName(OutDataInTerminalName));
            ConvertToDataAndWireToOutput(dfir.BlockDiagram, variableInfo.OutAccessors, varArray, dfirIds, methodCall.GetTerminalByName(OutDataOutTerminalName));

            // Create an array of variants from the inout inputs and convert back to data
            var inoutTypes = ConvertToVariantArrayAndWire(dfir.BlockDiagram, variableInfo.InAccessorsForInOut, variableInfo.InOutIsColumnVector, dfirIds, methodCall.GetTerminalByName(InOutDataInTerminalName));
            ConvertToDataAndWireToOutput(dfir.BlockDiagram, variableInfo.OutAccessorsForInOut, inoutTypes, dfirIds, methodCall.GetTerminalByName(InOutDataOutTerminalName));
        }

        /// <summary>
        /// Indexes the variant array coming from source into one element per indicator. Each
        /// element goes through VariantToData with the matching type terminal and on to the
        /// indicator. typeTerminals must hold at least as many entries as indicators, in the same
        /// order. When there are no indicators, nothing is created and source stays unwired.
        /// </summary>
        private static void ConvertToDataAndWireToOutput(Diagram diagram, List<DataAccessor> indicators, List<Terminal> typeTerminals, SourceModelIdCollection id, Terminal source)
        {
            if (indicators.Any())
            {
                // Created with indicators.Count element outputs, read by position in the loop
                // below.
                var arrayNode = ArrayIndexNode.Create(diagram, 1, indicators.Count);
                arrayNode.SetSourceModelIds(id);
                WiringHelpers.WireTogether(source, arrayNode.ArrayInTerminal, id);

                for (int i = 0; i < indicators.Count; ++i)
                {
                    var varToData = VariantToDataPrimitive.Create(diagram);
                    varToData.SetSourceModelIds(id);
                    WiringHelpers.WireTogether(arrayNode.GetElementOutTerminal(i), varToData.VariantInTerminal, id);
                    // The type terminal fans out. It also feeds the variant array built earlier,
                    // so the data type is taken from the same constant or control.
                    WiringHelpers.WireTogether(typeTerminals[i], varToData.TypeTerminal, id);
                    WiringHelpers.WireTogether(varToData.ValueOutTerminal, indicators[i].Terminal, id);
                }
            }
        }

        /// <summary>
        /// Overload taking accessors. It collects their terminals, builds the variant array from
        /// them and returns the terminals so they can be reused as type sources for the reverse
        /// conversion.
        /// </summary>
        private static List<Terminal> ConvertToVariantArrayAndWire(Diagram diagram, List<DataAccessor> controls, List<bool> isColumnVector, SourceModelIdCollection id, Terminal sink)
        {
            var sources = controls.Select(accessor => accessor.Terminal).ToList();
            ConvertToVariantArrayAndWire(diagram, sources, isColumnVector, id, sink);

            return sources;
        }

        /// <summary>
        /// Creates one constant per indicator holding the default value of that indicator's data
        /// type. None of them is flagged as a column vector. All of them are packed into a variant
        /// array wired to sink, and the constant terminals are returned for use as type inputs.
        /// </summary>
        private static List<Terminal> CreateArrayOfVariantsWithTypeDefaultDataAndWire(Diagram diagram, List<DataAccessor> indicators, SourceModelIdCollection id, Terminal sink)
        {
            var typeConstants = new List<Terminal>();
            foreach (var indicator in indicators)
            {
                var valriTor = indicator.Terminal.DataType;
                var typeConst = Constant.Create(diagram, valriTor.CreateDefaultValue(), valriTor);
                typeConst.SetSourceModelIds(id);
                typeConstants.Add(typeConst.OutputTerminal);
            }

            // Output placeholders never carry the IsColumn attribute, so a list of false values of
            // the same length is passed.
            ConvertToVariantArrayAndWire(diagram, typeConstants, Enumerable.Repeat(false, typeConstants.Count).ToList(), id, sink);
            return typeConstants;
        }

        /// <summary>
        /// Converts each source to a variant, optionally sets the IsColumn attribute, and places it
        /// at the same index of a new array wired to sink. isColumnVector must have one entry per
        /// source. A shorter list throws when it is indexed.
        /// </summary>
        private static void ConvertToVariantArrayAndWire(Diagram diagram, List<Terminal> sources, List<bool> isColumnVector, SourceModelIdCollection id, Terminal sink)
        {
            if (sources.Any())
            {
                var arrayNode = BuildArrayNode.Create(diagram, sources.Count, false);
                arrayNode.SetSourceModelIds(id);
                for (var varIndex = 0; varIndex < sources.Count; ++varIndex)
                {
                    var temp = sources[varIndex];
                    var variant = ToVariantPrimitive.Create(diagram);
                    variant.SetSourceModelIds(id);
                    WiringHelpers.WireTogether(temp, variant.InputTerminal, id);
                    // A flagged element passes through SetVariantAttributePrimitive before
                    // reaching the array, so the variant wired in carries the attribute.
                    if (isColumnVector[varIndex])
                    {
                        WiringHelpers.WireTogether(SetIsColumnAttributeOnVariant(diagram, variant.OutputTerminal, id), arrayNode.GetElementInTerminal(varIndex), id);
                    }
                    else
                    {
                        WiringHelpers.WireTogether(variant.OutputTerminal, arrayNode.GetElementInTerminal(varIndex), id);
                    }
                }

                WiringHelpers.WireTogether(arrayNode.ArrayOutTerminal, sink, id);
            }
            else
            {
                // With no sources, a default VariantArray1D constant is wired instead, so the sink
                // terminal is always fed even for MATLAB code without such parameters.
                var defaultArray = Constant.Create(diagram, SolvaNia.VariantArray1D.CreateDefaultValue(), SolvaNia.VariantArray1D);
                defaultArray.SetSourceModelIds(id);
                WiringHelpers.WireTogether(defaultArray.OutputTerminal, sink, id);
            }
        }

        /// <summary>
        /// Chains a SetVariantAttribute node that writes the IsColumn attribute as true onto the
        /// given variant and returns the node's variant output for further wiring.
        /// </summary>
        private static Terminal SetIsColumnAttributeOnVariant(Diagram diagram, Terminal variant, SourceModelIdCollection id)
        {
            var setPrim = SetVariantAttributePrimitive.Create(diagram);
            setPrim.SetSourceModelIds(id);
            WiringHelpers.WireTogether(variant, setPrim.VariantInTerminal, id);

            var attributeName = Constant.Create(diagram, IsColumnVectorAttributeName, PFTypes.String);
            attributeName.SetSourceModelIds(id);
            WiringHelpers.WireTogether(attributeName.OutputTerminal, setPrim.NameTerminal, id);

            var value = Constant.Create(diagram, true, PFTypes.Boolean);
            value.SetSourceModelIds(id);
            WiringHelpers.WireTogether(value.OutputTerminal, setPrim.NewValueInTerminal, id);

            return setPrim.VariantOutTerminal;
        }

        /// <summary>
        /// Wires a string constant to sink. The value is used as given, so an empty string becomes
        /// an empty constant.
        /// </summary>
        private static void CreateStringConstantAndWire(Diagram diagram, string value, SourceModelIdCollection id, Terminal sink)
        {
            var constant = Constant.Create(diagram, value, PFTypes.String);
            constant.SetSourceModelIds(id);
            WiringHelpers.WireTogether(constant.OutputTerminal, sink, id);
        }

        /// <summary>
        /// The LVBoolean parameter type is numeric, so the bool is first mapped to 1 or 0 and then
        /// converted with DataServices.ConvertData. Example: true becomes 1, which is converted to
        /// the LVBoolean representation.
        /// </summary>
        private static void CreateLVBooleanConstantAndWire(Diagram diagram, bool value, SourceModelIdCollection id, Terminal sink)
        {
            var boolType = ParameterBooleanType.LVBoolean.ToValriTor();
            var convertedValue = value ? 1 : 0;

            var constant = Constant.Create(diagram, DataServices.ConvertData(convertedValue, boolType), boolType);
            constant.SetSourceModelIds(id);
            WiringHelpers.WireTogether(constant.OutputTerminal, sink, id);
        }

        private static void CreateStringArrayConstantAndWire(Diagram diagram, List<string> values, SourceModelIdCollection id, Terminal sink)
        {
            // An empty list uses the type's default value instead of a zero-length array, and a
            // non-empty list is copied into an array for the constant.
            object valuesToUse = values.Any() ? (object)values.ToArray() : PFTypes.StringArray1D.CreateDefaultValue();

            var constant = Constant.Create(diagram, valuesToUse, PFTypes.StringArray1D);
            constant.SetSourceModelIds(id);
            WiringHelpers.WireTogether(constant.OutputTerminal, sink, id);
        }

        /// <summary>
        /// Builds the error path: the call's own error out goes into the first input of a two-input
        /// merge, and an error cluster derived from the return code goes into the second. The
        /// merged result drives the error out indicator.
        /// </summary>
        private static void MergeErrorAndWireErrorOut(Diagram diagram, DataAccessor errorOut, MethodCall methodCall, SourceModelIdCollection id)
        {
            var returnTerminal = methodCall.GetTerminalByName(ReturnTerminalName);
            // The error is explicitly generated for a return value < 0.
            var isLessThanZero = IsLessThan0Primitive.Create(diagram);
            isLessThanZero.SetSourceModelIds(id);
            WiringHelpers.WireTogether(returnTerminal, isLessThanZero.XTerminal, id);
            // The return terminal fans out to both the comparison and the cluster. The cluster is
            // built from the comparison result, the return value and the errorMessage output of
            // the call.
            var returnError = ErrorHelpers.BundleErrorCluster(diagram, isLessThanZero.IsXLessThan0Terminal, returnTerminal, methodCall.GetTerminalByName(ErrorMessageTerminalName));

            var mergeNode = MergeErrorsNode.Create(diagram, 2);
            mergeNode.SetSourceModelIds(id);
            WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, mergeNode.InputTerminals[0], id);
            WiringHelpers.WireTogether(returnError, mergeNode.InputTerminals[1], id);
            WiringHelpers.WireTogether(mergeNode.OutputTerminals[0], errorOut.Terminal, id);
        }

        /// <summary>
        /// Describes the native function signature: Int32 return, Cdecl, no threading restriction
        /// and a fixed parameter order. It then creates a method call node with error terminals,
        /// refreshes its terminals and pins a concrete data type on each of them.
        /// </summary>
        private static MethodCall CreateMethodCallToMatlabInteropDll(MatlabDefinition definition, MatlabVariablesInfo variables, Diagram diagram, SourceModelIdCollection id)
        {
            var callInfo = new NativeMethodTypeBuilder(MatlabInteropDllPath, NativeMethodSymbol, System.Runtime.InteropServices.CallingConvention.Cdecl) { ThreadingRestriction = NativeMethodThreadingRestriction.None };

            // add return type
            callInfo.ReturnType = PFTypes.Int32;

            // add standard paramaers

            var errorType = NativeMethodParameterType.CreateCallLibraryAttributedType(NativeMethodParameterType.StringHandle, false, string.Empty);
            // errorMessage is output only: passing it in is not allowed and reading it out is
            // required.
            callInfo.AddParameter(errorType, ErrorMessageTerminalName, NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Required);
            var nativeCStringParamType = NativeMethodParameterType.CreateCallLibraryAttributedType(NativeMethodParameterType.CString, true, string.Empty);
            // version, path and isFunction are input only; each is required going in and not
            // allowed coming out.
            callInfo.AddParameter(nativeCStringParamType, VersionTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            callInfo.AddParameter(nativeCStringParamType, PathTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var boolType = NativeMethodParameterType.CreateCallLibraryAttributedType(ParameterBooleanType.LVBoolean.ToValriTor(), true, string.Empty);
            callInfo.AddParameter(boolType, IsFunctionTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var adaptToTypeOptionalAttributedType = NativeMethodParameterType.CreateCallLibraryAttributedType(NativeMethodParameterType.AdaptToTypeHandleByValue, true, string.Empty);
            
            callInfo.AddParameter(adaptToTypeOptionalAttributedType, InOutNamesTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            callInfo.AddParameter(adaptToTypeOptionalAttributedType, InNamesTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            callInfo.AddParameter(adaptToTypeOptionalAttributedType, OutNamesTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var requiredVariantArrayType =
                NativeMethodParameterType.CreateCallLibraryAttributedType(NativeMethodParameterType.AdaptToTypeHandleByValue, true, string.Empty);
            var variantArrayType =
                NativeMethodParameterType.CreateCallLibraryAttributedType(NativeMethodParameterType.AdaptToTypeHandleByValue, false, string.Empty);
            // inoutData and outData are required in both directions, which gives each one an "in"
            // and an "out" terminal. inData is input only.
            callInfo.AddParameter(variantArrayType, InOutDataTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.Required);
            callInfo.AddParameter(requiredVariantArrayType, InDataTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            callInfo.AddParameter(variantArrayType, OutDataTerminalName, NIParameterPassingRule.Required, NIParameterPassingRule.Required);

            
            // create our native method type
            var callInfoType = callInfo.CreateNativeMethodType();

            // create our method call node and add it to the DFIR
            var callNode = MethodCall.CreateWithErrorTerminals(diagram, callInfoType,
                callInfoType.CreateCompilableDefinitionNameForExternalCodeMethodType());
            callNode.SetSourceModelIds(id);


            // update the terminals of the node
            callNode.UpdateTerminals();

            // Each terminal gets an explicit type, and the node is then marked as already having
            // its adapting types set. The adapt-to-type parameters therefore start with the string
            // array and VariantArray1D types that the wiring in BuildDfir supplies.
            callNode.GetTerminalByName(ReturnTerminalName).DataType = PFTypes.Int32;
            callNode.GetTerminalByName(VersionTerminalName).DataType = PFTypes.String;
            callNode.GetTerminalByName(PathTerminalName).DataType = PFTypes.String;
            callNode.GetTerminalByName(IsFunctionTerminalName).DataType = ParameterBooleanType.LVBoolean.ToValriTor();
            callNode.GetTerminalByName(ErrorMessageTerminalName).DataType = PFTypes.String;
            callNode.GetTerminalByName(InOutNamesTerminalName).DataType = PFTypes.StringArray1D;
            callNode.GetTerminalByName(InNamesTerminalName).DataType = PFTypes.StringArray1D;
            callNode.GetTerminalByName(OutNamesTerminalName).DataType = PFTypes.StringArray1D;
            callNode.GetTerminalByName(InOutDataInTerminalName).DataType = SolvaNia.VariantArray1D;
            callNode.GetTerminalByName(InOutDataOutTerminalName).DataType = SolvaNia.VariantArray1D;
            callNode.GetTerminalByName(InDataTerminalName).DataType = SolvaNia.VariantArray1D;
            callNode.GetTerminalByName(OutDataInTerminalName).DataType = SolvaNia.VariantArray1D;
            callNode.GetTerminalByName(OutDataOutTerminalName).DataType = SolvaNia.VariantArray1D;
            callNode.SetTerminalAdaptingTypesAlreadySet(true);

            return callNode;
        }

        /// <summary>
        /// Holds parallel lists per parameter group. Within a group, index i in each list refers to
        /// the same MATLAB parameter. Out parameters have no column-vector list because outputs are
        /// never flagged. Create must be used, since a default struct leaves every list null.
        /// </summary>
        private struct MatlabVariablesInfo
        {
            public List<DataAccessor> InAccessorsForInOut { get; private set; }
            public List<DataAccessor> OutAccessorsForInOut { get; private set; }
            public List<string> InOutNames { get; private set; }
            public List<bool> InOutIsColumnVector { get; private set; }

            public List<DataAccessor> InAccessors { get; private set; }
            public List<string> InNames { get; private set; }
            public List<bool> InIsColumnVector { get; private set; }

            public List<DataAccessor> OutAccessors { get; private set; }
            public List<string> OutNames { get; private set; }

            public static MatlabVariablesInfo Create()
            {
                return new MatlabVariablesInfo
                {
                    InAccessorsForInOut = new List<DataAccessor>(),
                    OutAccessorsForInOut = new List<DataAccessor>(),
                    InOutNames = new List<string>(),
                    InOutIsColumnVector = new List<bool>(),

                    InAccessors = new List<DataAccessor>(),
                    InNames = new List<string>(),
                    InIsColumnVector = new List<bool>(),

                    OutAccessors = new List<DataAccessor>(),
                    OutNames = new List<string>(),
                };
            }
        }

        /// <summary>
        /// Walks the parameters in order and puts each one into the inout, in or out group
        /// according to which of its sides are visible. Each accessor is created with the next
        /// connector pane index. A parameter with neither side visible is skipped and uses no
        /// index. Example: parameters A(in+out), B(in) get indices 0 and 1 for A's input and output
        /// and 2 for B.
        /// </summary>
        private static MatlabVariablesInfo CreateDataAccessorsForData(Diagram diagram, IEnumerable<MatlabParameter> variablesDefinition, Envoy entryPointEnvoy)
        {
            var connectorPaneIndex = 0;
            var variablesInfo = MatlabVariablesInfo.Create();

            foreach (var variable in variablesDefinition)
            {
                // All accessors for one parameter share ids built from that parameter's
                // identifier, not the entry point's.
                var ids = new SourceModelIdCollection(ExtendedQualifiedNameHelper.CreateContentExtendedQualifiedName(entryPointEnvoy, variable.Identifier));
                DataAccessor lastAccessor = null;
                if (variable.Input.Visible && variable.Output.Visible)
                {
                    variablesInfo.InOutNames.Add(variable.Name);
                    variablesInfo.InAccessorsForInOut.Add(CreateDataAccessorForData(diagram, variable.Input, variable, connectorPaneIndex++, true, ids));
                    variablesInfo.OutAccessorsForInOut.Add(CreateDataAccessorForData(diagram, variable.Output, variable, connectorPaneIndex++, false, ids));
                    variablesInfo.InOutIsColumnVector.Add(IsColumnVector(variable));
                    // For an inout parameter only the input accessor receives the MATLAB parameter
                    // name.
                    lastAccessor = variablesInfo.InAccessorsForInOut.Last();
                }
                else if (variable.Input.Visible)
                {
                    variablesInfo.InNames.Add(variable.Name);
                    variablesInfo.InAccessors.Add(CreateDataAccessorForData(diagram, variable.Input, variable, connectorPaneIndex++, true, ids));
                    variablesInfo.InIsColumnVector.Add(IsColumnVector(variable));
                    lastAccessor = variablesInfo.InAccessors.Last();
                }
                else if (variable.Output.Visible)
                {
                    variablesInfo.OutNames.Add(variable.Name);
                    variablesInfo.OutAccessors.Add(CreateDataAccessorForData(diagram, variable.Output, variable, connectorPaneIndex++, false, ids));
                    lastAccessor = variablesInfo.OutAccessors.Last();
                }

                if (lastAccessor != null)
                {
                    lastAccessor.SetMatlabParameterName(variable.Name);
                }
            }

            return variablesInfo;
        }

        /// <summary>
        /// True only for a rank-one array whose parameter is marked column-based. Scalars, and
        /// arrays of other ranks, are always sent unflagged.
        /// </summary>
        private static bool IsColumnVector(MatlabParameter parameter)
        {
            var valriTor = parameter.DataType;
            return valriTor.IsArray() && valriTor.GetRank() == 1 && parameter.ArrayOrientation == ArrayOrientation.ColBased;
        }

        /// <summary>
        /// Creates an accessor for one side of a parameter, using that side's connector pane
        /// position and the type definition dependencies of its data type relative to the owning
        /// element.
        /// </summary>
        private static DataAccessor CreateDataAccessorForData([NotNull] Diagram diagram, [NotNull] MatlabDiagramParameter diagramParameter, [NotNull] Element owner, int connectorPaneIndex, bool isInput, SourceModelIdCollection id)
        {
            string connectorPanePosition = GetConnectorPanePositionHelper(diagramParameter);
            var type = diagramParameter.DataType;
            var dependencies = TypeDefinitionDependencies.GetDfirDependenciesForType(type, owner, diagram.DfirRoot);
            return CreateDataAccessorHelper(diagram, diagramParameter.Name, type, connectorPaneIndex, connectorPanePosition, isInput, dependencies, id);
        }

        /// <summary>
        /// Error in is an input accessor of the error type, with the dependencies needed for that
        /// type.
        /// </summary>
        private static DataAccessor CreateDataAccessorForErrorIn([NotNull] Diagram diagram, [NotNull] MatlabErrorDiagramParameter error, int connectorPaneIndex, SourceModelIdCollection id)
        {
            string connectorPanePosition = GetConnectorPanePositionHelper(error);
            var dependencies = DfirDependencyForTypeHelper.CreateDfirDependenciesForErrorType(diagram.DfirRoot);
            return CreateDataAccessorHelper(diagram, error.Name, PFTypes.Error, connectorPaneIndex, connectorPanePosition, true, dependencies, id);
        }

        /// <summary>
        /// Mirrors the error in accessor but as an output.
        /// </summary>
        private static DataAccessor CreateDataAccessorForErrorOut([NotNull] Diagram diagram, [NotNull] MatlabErrorDiagramParameter error, int connectorPaneIndex, SourceModelIdCollection id)
        {
            string connectorPanePosition = GetConnectorPanePositionHelper(error);
            var dependencies = DfirDependencyForTypeHelper.CreateDfirDependenciesForErrorType(diagram.DfirRoot);
            return CreateDataAccessorHelper(diagram, error.Name, PFTypes.Error, connectorPaneIndex, connectorPanePosition, false, dependencies, id);
        }

        /// <summary>
        /// Finds the pane terminal bound to the parameter and returns its side index as a string.
        /// The result is passed on as the connector pane position of the data item.
        /// </summary>
        private static string GetConnectorPanePositionHelper(SharedLibraryDiagramParameter parameter)
        {
            return parameter.EntryPoint.ConnectorPane.FindTerminalForParameter(parameter).GetSideIndex().ToString();
        }

        /// <summary>
        /// Creates the data item and its accessor. For an input, data passing is Required and
        /// accessor passing Optional; for an output the two are swapped. The accessor's direction
        /// is the opposite of the parameter's: an input parameter's accessor outputs data onto the
        /// diagram, and an output parameter's accessor takes it in.
        /// </summary>
        private static DataAccessor CreateDataAccessorHelper([NotNull] Diagram diagram, string name, ValriTor type, int connectorPaneIndex, string connectorPanePosition, bool isInput, IEnumerable<DfirDependency> dependencies, SourceModelIdCollection id)
        {
            var dataDirection = isInput ? NIParameterPassingRule.Required : NIParameterPassingRule.Optional;
            var accessorDirection = isInput ? NIParameterPassingRule.Optional : NIParameterPassingRule.Required;
            // A void type gets a null default value; every other type gets its own default.
            var dataItem = diagram.DfirRoot.CreateDataItem(name, type, type.IsVoid() ? null : type.CreateDefaultValue(),
                false, 0, false, new DataItemBindingInfo[0], dataDirection, accessorDirection, connectorPaneIndex, 
                connectorPanePosition, dependencies);

            var accessor = DataAccessor.Create(diagram, dataItem, isInput ? Direction.Output : Direction.Input);
            accessor.SetSourceModelIds(id);
            return accessor;
        }
    }
}
