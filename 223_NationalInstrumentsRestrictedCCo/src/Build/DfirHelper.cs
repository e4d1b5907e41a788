/*
 * Builds dataflow-diagram nodes that call a native library function and that post-process an error
 * wire. ScriptNativeMethodCallAsync creates the library call under a child build spec. Its
 * library-path input is fed by ScriptCalculateDllPathLogicAsync, which chooses between a path
 * under the component directory and a fixed absolute path, using
 * ScriptCheckIfFileOrFolderExistsAsync as the existence test. GetOutputErrorTerminalAsync routes
 * an error through a resolved error-handler call and then a case structure. In the error case,
 * AddCallChainToErrorSource rewrites the error source and AddStopNodeToErrorDiagram may stop.
 * These methods only add and wire nodes; the path and error values are computed when the diagram
 * runs, not here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// Stateless static helpers; each call adds nodes to the diagram it is given and returns the
    /// terminal or node that the caller wires next.
    /// </summary>
    internal class DfirHelper
    {
        /// <summary>
        /// Returns null when cancellation is requested, either before the child build spec is made
        /// or after the terminals are built, so callers must handle null. Otherwise the returned
        /// call already has its library-path input wired, and only its parameter terminals are left
        /// for the caller.
        /// </summary>
        internal static async Task<MethodCall> ScriptNativeMethodCallAsync(
            Diagram diagram,
            ExtendedQualifiedName targetName,
            ValriTor methodType,
            String dllRelativePathToComponent,
            CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            // The child build spec is derived from the diagram root's build spec and named after
            // the target. It is passed to the call so the target compiles under it.
            BuildSpec childBuildSpec = diagram.DfirRoot.BuildSpec.TargetCompiler.CreateChildBuildSpec(diagram.DfirRoot.BuildSpec, targetName.CreateCompilableDefinitionName());

            // Create a callLibrary Prim, attach inputs to it
            MethodCall callLibrary = MethodCall.CreateWithErrorTerminals(diagram, methodType, targetName.CreateCompilableDefinitionName(), childBuildSpec);

            // The call is built from one signature (357's MethodCall has no overload list to choose from), so
            // its terminals are made from that signature.
            callLibrary.UpdateTerminals();

            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            // Calculate abosluteDllPath if relative path logic is possible
            NIPath absoluteDllPath = NIPath.FromWindowsPath(NativeMethodType.GetLibraryPath(methodType));

            // Calling a native library requires the dll path, add the dll path constant with calculation logic
            // The path built from dllRelativePathToComponent is used when it exists, otherwise the absolute dll path
            Terminal calculatedDllPath = await ScriptCalculateDllPathLogicAsync(diagram, absoluteDllPath, dllRelativePathToComponent);
            WiringHelpers.WireTogether(
                calculatedDllPath,
                callLibrary.LibraryPathInTerminal);
            return callLibrary;
        }

        /// <summary>
        /// Returns the output of a Select node. At run time it yields componentDirectory +
        /// dllRelativePathToComponent when the component directory is non-empty, has path type 0
        /// and the built path exists; otherwise it yields the dllPath constant. Example: directory
        /// Dir with relative Lib/x.dll present gives Dir/Lib/x.dll, while an empty directory gives
        /// dllPath.
        /// </summary>
        private static async Task<Terminal> ScriptCalculateDllPathLogicAsync(Diagram diagram, NIPath dllPath, String dllRelativePathToComponent)
        {
            // create constant for the absolute path to the dll
            Constant dllAbsolutePath = Constant.Create(diagram, dllPath, PFTypes.Path);

            // Build the string "NIVersion/CNode/Lib/File.dll"
            Constant relativeDllPath = Constant.Create(diagram, dllRelativePathToComponent, PFTypes.String);
            // basePath's output feeds three consumers: the Build Path input, the path-type test
            // and the empty test. All conditions therefore judge the same directory.
            GetComponentDirectory basePath = new GetComponentDirectory(diagram);
            BuildPathPrimitive calculatedDllPath = BuildPathPrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                calculatedDllPath.PathInTerminal,
                basePath.OutputTerminal);
            WiringHelpers.WireTogether(
                calculatedDllPath.NameTerminal,
                relativeDllPath.OutputTerminal);

            // Create an IsEqual( x, 0 ) primitive that will evaluate to true if the file path has a type of Absolute.
            PathTypePrimitive pathType = PathTypePrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                pathType.InputTerminal,
                basePath.OutputTerminal);
            IsEqualPrimitive pathIsAbsolute = IsEqualPrimitive.Create(diagram);
            Constant zeroPathTypeConstant = Constant.Create(diagram, (ushort)0, PFTypes.PathTypeEnum);
            WiringHelpers.WireTogether(
                pathIsAbsolute.XTerminal,
                pathType.OutputTerminal);
            WiringHelpers.WireTogether(
                pathIsAbsolute.YTerminal,
                zeroPathTypeConstant.OutputTerminal);

            // (!pathIsEmptyBool && pathIsAbsoluteBool)
            IsEmptyStringOrPathPrimitive isDllPathValid = IsEmptyStringOrPathPrimitive.Create(diagram);
            // isDllPathValid tests the component directory for emptiness. Not turns that into
            // "non-empty" before And combines it with the path-type result.
            NotPrimitive notIsEmptyPath = NotPrimitive.Create(diagram);
            AndPrimitive notIsEmptyPathAndIsAbsolutePath = AndPrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                isDllPathValid.StringOrPathTerminal,
                basePath.OutputTerminal);
            WiringHelpers.WireTogether(
                isDllPathValid.IsEmptyTerminal,
                notIsEmptyPath.XTerminal);
            WiringHelpers.WireTogether(
                notIsEmptyPathAndIsAbsolutePath.XTerminal,
                notIsEmptyPath.IsNotXTerminal);
            WiringHelpers.WireTogether(
                notIsEmptyPathAndIsAbsolutePath.YTerminal,
                pathIsAbsolute.IsXEqualToYTerminal);

            //  Check if file path built from offset mixed with assumption exists
            Terminal fileOrFolderExists = await ScriptCheckIfFileOrFolderExistsAsync(calculatedDllPath.PathOutTerminal);

            // DLL path EXISTS && path type is ABSOLUTE         
            AndPrimitive dllExistsAndAbsolutePath = AndPrimitive.Create(diagram);
            // The existence check runs on the built path, not the base directory. All three
            // conditions must be true for the built path to be chosen.
            WiringHelpers.WireTogether(
                dllExistsAndAbsolutePath.XTerminal,
                notIsEmptyPathAndIsAbsolutePath.IsXAndYTerminal);
            WiringHelpers.WireTogether(
                dllExistsAndAbsolutePath.YTerminal,
                fileOrFolderExists);

            // Append path call if dll exists && is ABSOLUTE. Else pass the dllAbslutePath constant.
            SelectPrimitive useAbsolutePath = SelectPrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                useAbsolutePath.STerminal,
                dllExistsAndAbsolutePath.IsXAndYTerminal);
            WiringHelpers.WireTogether(
                useAbsolutePath.TTerminal,
                calculatedDllPath.PathOutTerminal);
            WiringHelpers.WireTogether(
                useAbsolutePath.FTerminal,
                dllAbsolutePath.OutputTerminal);

            return useAbsolutePath.SelectTrueOrFalseTerminal;
        }

        /// <summary>
        /// Resolves a dependency by qualified name and places a call to it on the diagram that owns
        /// pathToCheckTerminal. It wires that terminal into the call's path input and returns the
        /// call's Boolean output as the existence result.
        /// </summary>
        private static async Task<Terminal> ScriptCheckIfFileOrFolderExistsAsync(Terminal pathToCheckTerminal)
        {
            Diagram diagram = pathToCheckTerminal.ParentDiagram;

            // Add Check if File or Folder Exists.gvi call
            QualifiedName nameToResolve = new QualifiedName("NI", "G Core", "File IO (General)", "Check if File or Folder Exists.gvi");
            EnvoyInfo methodSignature = (await ResolveUtilities.ResolveDependencyAsync(diagram, nameToResolve)).FirstOrDefault();
            ValriTor targetType = methodSignature.Signature;
            
            Log.AssertIsNotNull(841464499u, targetType, "Failed to resolve 'Check if File or Folder Exists.gvi', no signature");
            Log.Assert(160297563u, false == targetType.IsUnset(), "Failed to resolve 'Check if File or Folder Exists.gvi', signature is unset");
            Node node = MethodCall.Create(diagram, targetType, methodSignature.Name.AsCompilableDefinitionName);

            // Wire the Check if File or Folder Exists.gvi call.
            Terminal pathInputTerminal = node.InputTerminals.First((Terminal t) => PFTypes.IsPath(t.DataType));
            Terminal existsOutputTerminal = node.OutputTerminals.First((Terminal t) => t.DataType.IsBoolean());
            WiringHelpers.WireTogether(pathInputTerminal, pathToCheckTerminal);

            return existsOutputTerminal;
        }

        /// <summary>
        /// Returns null if cancellation is requested before or after the handler is resolved.
        /// Otherwise the wiring is: errorTerminal goes to the handler's error input, and the
        /// handler's error output goes to the selector of an error case structure. In the error
        /// case the cluster is unbundled, its source string is extended with the call chain, a stop
        /// check is added on its code, and the cluster is rebundled. The no-error case outputs a
        /// default error value. The returned terminal is the structure's outer output tunnel.
        /// </summary>
        internal static async Task<Terminal> GetOutputErrorTerminalAsync(Diagram diagram, Terminal errorTerminal, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            // Simple Error Handler.gvi to handle out-of-context errors
            QualifiedName nameToResolve = new QualifiedName("NI", "G Core", "Error", "Legacy", "Simple Error Handler.gvi");
            EnvoyInfo methodSignature = (await ResolveUtilities.ResolveDependencyAsync(diagram, nameToResolve)).FirstOrDefault();
            ValriTor targetType = methodSignature.Signature;

            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            Log.AssertIsNotNull(1275302105u, targetType, "Failed to resolve 'Simple Error Handler.gvi', no signature");
            Log.Assert(2134424597u, false == targetType.IsUnset(), "Failed to resolve 'Simple Error Handler.gvi', signature is unset");

            MethodCall scriptExitNode = MethodCall.Create(diagram, targetType, methodSignature.Name.AsCompilableDefinitionName);
            Terminal resAppName = errorTerminal;

            // Wire the Error
            Terminal errorInputTerminal = scriptExitNode.Terminals.First((Terminal t) => t.Direction == Direction.Input && t.DataType.IsError());
            // The handler's error input and output are picked by direction and error type; only
            // the dialog-type input below is found by name.
            WiringHelpers.WireTogether(resAppName, errorInputTerminal, SourceModelIdSource.Diagram, true);

            Terminal errorOutputTerminal = scriptExitNode.Terminals.First((Terminal t) => t.Direction == Direction.Output && t.DataType.IsError());

            // Wire the dialog type
            WiringHelpers.WireTogether(Constant.Create(diagram, (UInt16)(0), PFTypes.UInt16).OutputTerminal, scriptExitNode.Terminals.First((Terminal t) => t.Name == "L2"), SourceModelIdSource.Root);

            // Create Error Handling casestructure (357's form); the no-error case puts out a no-error constant
            CaseStructure errorCaseStructure = diagram.CreateErrorCaseStructure(out int noErrorDiagramIndex, out int errorDiagramIndex, out Terminal inputErrorTerminal, out Tunnel errorInTunnel, out Tunnel errorOutTunnel);
            Diagram errorCaseDiagram = errorCaseStructure.Diagrams[errorDiagramIndex];
            Terminal innerErrorTunnel = errorInTunnel.GetInnerTerminal(errorDiagramIndex);
            Terminal outerErrorTunnel = errorOutTunnel.GetInnerTerminal(errorDiagramIndex);
            // errorConstant is the outer side of the output tunnel, the value leaving the case
            // structure whichever case ran, and it is what this method returns.
            Terminal errorConstant = errorOutTunnel.GetOuterTerminal();
            // The no-error case must also feed the output tunnel, so it gets a default error value
            // constant; without it that case would leave the tunnel with no source.
            WiringHelpers.WireTogether(Constant.Create(errorCaseStructure.Diagrams[noErrorDiagramIndex], PFTypes.Error.CreateDefaultValue(), PFTypes.Error).OutputTerminal, errorOutTunnel.GetInnerTerminal(noErrorDiagramIndex), SourceModelIdSource.Diagram);

            // Input the incoming Error to the associate error diagram
            WiringHelpers.WireTogether(errorOutputTerminal, inputErrorTerminal, SourceModelIdSource.Diagram);

            // Unbundle the error within the error associate diagram
            ErrorHelpers.UnbundleErrorCluster(errorCaseDiagram, out Terminal errorClusterTerminal, out Terminal statusTerminal, out Terminal codeTerminal, out Terminal sourceTerminal);

            // wire the inner error wire to the unbundle
            WiringHelpers.WireTogether(innerErrorTunnel, errorClusterTerminal, SourceModelIdSource.Diagram);

            // Add Simple string call for building the error source.
            Terminal newStringErrorSource = AddCallChainToErrorSource(errorCaseDiagram, sourceTerminal);

            // Add logic for unhandled software exception in app
            // Add Stop building primitive for test app to exit
            AddStopNodeToErrorDiagram(errorCaseDiagram, codeTerminal);

            // Status and code pass through unchanged; only the source string is replaced by the
            // call-chain version.
            Terminal bundledError = ErrorHelpers.BundleErrorCluster(errorCaseDiagram, statusTerminal, codeTerminal, newStringErrorSource);

            WiringHelpers.WireTogether(bundledError, outerErrorTunnel, SourceModelIdSource.Diagram);

            return errorConstant;
        }

        /// <summary>
        /// Adds a Stop primitive whose Boolean input is true when code equals either Int32
        /// constant, 1039 or 1138, and false for any other code.
        /// </summary>
        private static void AddStopNodeToErrorDiagram(Diagram diagram, Terminal code)
        {
            IsEqualPrimitive isEqualTo = IsEqualPrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                isEqualTo.XTerminal,
                code,
                SourceModelIdSource.Root);
            Constant comparisonConstant = Constant.Create(diagram, (int)1039, PFTypes.Int32);
            WiringHelpers.WireTogether(
                isEqualTo.YTerminal,
                comparisonConstant.OutputTerminal,
                SourceModelIdSource.Root);

            IsEqualPrimitive isEqualTo2 = IsEqualPrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                isEqualTo2.XTerminal,
                code,
                SourceModelIdSource.Root);
            Constant comparisonConstant2 = Constant.Create(diagram, (int)1138, PFTypes.Int32);
            WiringHelpers.WireTogether(
                isEqualTo2.YTerminal,
                comparisonConstant2.OutputTerminal,
                SourceModelIdSource.Root);

            OrPrimitive or = OrPrimitive.Create(diagram);
            WiringHelpers.WireTogether(
                or.XTerminal,
                isEqualTo.IsXEqualToYTerminal,
                SourceModelIdSource.Root);
            WiringHelpers.WireTogether(
                or.YTerminal,
                isEqualTo2.IsXEqualToYTerminal,
                SourceModelIdSource.Root);

            // Terminal 0 is set to a Boolean input here so that the Or result can be wired into
            // it.
            Terminal stopTerminal = LegacyPrimitive.Create(diagram, "Stop", 1350, false, false, 1).Terminals[0];
            stopTerminal.Direction = Direction.Input;
            stopTerminal.DataType = PFTypes.Boolean;
            WiringHelpers.WireTogether(
                stopTerminal,
                or.IsXOrYTerminal,
                SourceModelIdSource.Root);
        }

        /// <summary>
        /// Builds a For loop over the CallChain node's string array, with a shift register seeded
        /// by errorSource. Each iteration appends a delimiter and the current element to the
        /// accumulated string, and the final register value is returned. The delimiter is " in " on
        /// iteration 0 and "-&gt;" after that. Example: source E with chain [A, B, C] gives "E in
        /// A-&gt;B-&gt;C". An empty chain runs zero iterations and leaves E unchanged.
        /// </summary>
        private static Terminal AddCallChainToErrorSource(Diagram diagram, Terminal errorSource)
        {
            CallChain newString = new CallChain(diagram);
            // Typing the output as a 1-D string array lets the auto-indexing tunnel hand one
            // string to each iteration.
            newString.OutputTerminal.DataType = PFTypes.StringArray1D;
            ForLoop loopManager = ForLoop.Create(diagram);
            Tunnel callInfo = loopManager.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, PFTypes.StringArray1D, PFTypes.String);
            LeftShiftRegister stringAccumulate = loopManager.CreateShiftRegister(PFTypes.String, 1);
            WiringHelpers.WireTogether(stringAccumulate.GetOuterTerminal(0), errorSource, SourceModelIdSource.Diagram);
            WiringHelpers.WireTogether(callInfo.GetOuterTerminal(), newString.OutputTerminal, SourceModelIdSource.Diagram);
            IsEqualTo0Primitive isNthIteration0 = IsEqualTo0Primitive.Create(loopManager.Diagram);
            Constant arrowConstant = Constant.Create(loopManager.Diagram, " in ", PFTypes.String);
            Constant endStackString = Constant.Create(loopManager.Diagram, "->", PFTypes.String);
            SelectPrimitive stringDelimiterSelect = SelectPrimitive.Create(loopManager.Diagram);
            ConcatenateNode buildDelimitedString = ConcatenateNode.Create(loopManager.Diagram, 3);

            WiringHelpers.WireTogether(isNthIteration0.XTerminal, loopManager.LoopIndex.GetInnerTerminal(0), SourceModelIdSource.Diagram); // Index wire
            WiringHelpers.WireTogether(stringDelimiterSelect.STerminal, isNthIteration0.IsXEqualTo0Terminal, SourceModelIdSource.Diagram);

            WiringHelpers.WireTogether(stringDelimiterSelect.TTerminal, arrowConstant.OutputTerminal, SourceModelIdSource.Diagram);
            WiringHelpers.WireTogether(stringDelimiterSelect.FTerminal, endStackString.OutputTerminal, SourceModelIdSource.Diagram);

            // Inputs are concatenated in the order accumulator, delimiter, element; changing these
            // indexes changes the order of the resulting text.
            WiringHelpers.WireTogether(buildDelimitedString.GetInputTerminal(0), stringAccumulate.GetInnerTerminal(0), SourceModelIdSource.Diagram);
            WiringHelpers.WireTogether(buildDelimitedString.GetInputTerminal(1), stringDelimiterSelect.SelectTrueOrFalseTerminal, SourceModelIdSource.Diagram);
            WiringHelpers.WireTogether(buildDelimitedString.GetInputTerminal(2), callInfo.GetInnerTerminal(0), SourceModelIdSource.Diagram);

            // Feeding the concatenation into the right shift register makes it the accumulator for
            // the next iteration and the loop's final result.
            WiringHelpers.WireTogether(stringAccumulate.AssociatedRightShiftRegister.GetInnerTerminal(0), buildDelimitedString.StringOutTerminal, SourceModelIdSource.Diagram);

            return stringAccumulate.AssociatedRightShiftRegister.GetOuterTerminal(0);
        }
    }
}
