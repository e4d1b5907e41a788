using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node which gets the application name and the arguments passed in to a VI/App at launch.
    /// It also can take in an error and merge it into the underlying application method's error.
    /// </summary>
    public sealed class GetCommandLineArguments : PluginNode
    {
        /// <summary>
        /// Name of the error in terminal
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Name of the application name terminal
        /// </summary>
        public const string ApplicationNameTerminalName = "appname";

        /// <summary>
        /// Name of the arguments terminal
        /// </summary>
        public const string ArgumentsTerminalName = "args";

        /// <summary>
        /// Name of the error out terminal
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Creates a GetCommandLineArguments plugin node in the provided diagram.
        /// </summary>
        public static GetCommandLineArguments Create(Diagram diagram)
        {
            // Uses the standard four-terminal layout from CreateTerminalInfo, so the index-based
            // terminal properties below line up with it.
            return new GetCommandLineArguments(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Lets a caller supply its own terminal list; the index-based properties assume it keeps
        /// the order error in, appname, args, error out.
        /// </summary>
        internal static GetCommandLineArguments Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        {
            return new GetCommandLineArguments(diagram, terminalInfo);
        }

        /// <summary>
        /// Creates the terminal information for this plugin node.
        /// </summary>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            // The order of this array is part of the contract: ErrorInTerminal,
            // ApplicationNameTerminal, ArgumentsTerminal and ErrorOutTerminal read Terminals[0] to
            // [3] by position.
            return new CommonPluginNodeTerminalInfo[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Output,
                    Name = ApplicationNameTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.StringArray1D,
                    Direction = Direction.Output,
                    Name = ArgumentsTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName
                },
            };
        }

        private GetCommandLineArguments(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; terminals come from the node being copied.
        /// </summary>
        private GetCommandLineArguments(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The error in terminal which can be merged in to the error out.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[0];

        /// <summary>
        /// Gives the application name. 
        /// </summary>
        public Terminal ApplicationNameTerminal => Terminals[1];

        /// <summary>
        /// Gives the an array of arguments passed in from the command line.
        /// </summary>
        public Terminal ArgumentsTerminal => Terminals[2];

        /// <summary>
        /// Output with incomming error merged in
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[3];

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.IsNative;

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Access the DFIR for building the node
            var getAppNameAndArgsNode = CreateNativeMethodCall(diagram);
            // The native call takes both values by handle, so default-valued constants give its
            // "in" terminals something to be wired to before the call fills them.
            var appNameValueConstant = Constant.CreateConstantWithDefaultValue(diagram, SolvaNia.String);
            var argsValueConstant = Constant.CreateConstantWithDefaultValue(diagram, SolvaNia.StringArray1D);

            // The "appName in" and "args in" names come from the parameters added in
            // CreateNativeMethodCall with an " in" suffix; renaming a parameter breaks these
            // lookups.
            WiringHelpers.WireTogether(appNameValueConstant.OutputTerminal, getAppNameAndArgsNode.GetTerminal("appName in"), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(argsValueConstant.OutputTerminal, getAppNameAndArgsNode.GetTerminal("args in"), SourceModelIdSource.NoSourceModelId);

            // The native function returns an Int32 status code; it is merged with the error
            // cluster below so a nonzero code reaches error out.
            var libraryAPINode = getAppNameAndArgsNode.ReturnValueTerminal;
            var outError = getAppNameAndArgsNode.ErrorOutTerminal;

            // merge the error cluster with the returned error code
            var mergedError = ErrorHelpers.MergeErrorClusterAndErrorCode(diagram, outError, libraryAPINode);

            // Each output is associated only when wired on the original node, so unused outputs
            // leave the decomposed call's terminals unbound.
            if (ApplicationNameTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ApplicationNameTerminalName, getAppNameAndArgsNode.GetTerminal("appName out"));
            }

            if (ArgumentsTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ArgumentsTerminalName, getAppNameAndArgsNode.GetTerminal("args out"));
            }

            // When error in is unwired, the method call's error input stays unassociated and the
            // call runs with no incoming error.
            if (ErrorInTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, getAppNameAndArgsNode.ErrorInTerminal);
            }

            if (ErrorOutTerminal.IsConnected)
            {
                // Error out gets the merged error, not the raw method-call error, so the returned
                // status code is included.
                terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, mergedError);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposed only during compilation, so the editor sees this plug-in node rather than
            // its native call.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetCommandLineArguments(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Adds nothing to the base propagation; terminal types are fixed by
            // CreateTerminalInfo.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
        }

        private MethodCall CreateNativeMethodCall(Diagram diagram)
        {
            // Binds to the native function by name; ThreadingRestriction None lets it run on any
            // thread.
            var functionValriTorBuilder = new NativeMethodTypeBuilder("NCGGetAppNameAndArgs", "LabVIEW")
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.None,
                ReturnType = SolvaNia.Int32
            };

            // The "appName" and ArgumentsTerminalName ("args") parameter names produce the
            // "appName in/out" and "args in/out" terminals looked up in DecomposeAsync.
            functionValriTorBuilder.AddParameter(NativeMethodParameterType.StringHandlePointer, "appName", NIParameterPassingRule.MustBeDataspaceAnchored, NIParameterPassingRule.Random);
            functionValriTorBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, ArgumentsTerminalName, NIParameterPassingRule.MustBeDataspaceAnchored, NIParameterPassingRule.Random);

            var functionValriTor = functionValriTorBuilder.CreateType();
            return MethodCall.CreateWithErrorTerminals(diagram, functionValriTor, CompilableDefinitionName.Empty);
        }
    }
}
