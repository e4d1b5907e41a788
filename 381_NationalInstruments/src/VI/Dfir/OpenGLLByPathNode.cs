/*
 * Defines a plugin node with two outputs (error out, GLL reference) and three inputs (error in,
 * GLL path, application reference). During type propagation the node decomposes into a call to the
 * native export named by NCGExecutionHookName in the library named by LibraryName, using the Cdecl
 * convention. DecomposeAsync builds that call first, then HandleInputTerminals and
 * HandleOutputTerminals look up its terminals by name and map the node's terminals onto them
 * through the DecompositionTerminalAssociator. The public terminal-name fields are shared by
 * FormPluginNodeTerminalInfo and the terminal properties, so renaming a field's value renames
 * both.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Model of computation for the Open GLL by Path VI.
    /// </summary>
    public sealed class OpenGllByPathNode : PluginNode
    {
        /// <summary>
        /// Name for the error out terminal.
        /// </summary>
        public static readonly string ErrorOutTerminalName = LocalizationHelpers.NotLocalized("error out");

        /// <summary>
        /// Name for the refnum out terminal.
        /// </summary>
        public static readonly string RefnumOutTerminalName = LocalizationHelpers.NotLocalized("GLL reference");

        /// <summary>
        /// Name for the error in terminal.
        /// </summary>
        public static readonly string ErrorInTerminalName = LocalizationHelpers.NotLocalized("error in");

        /// <summary>
        /// Name for the refnum in terminal.
        /// </summary>
        public static readonly string RefnumInTerminalName = LocalizationHelpers.NotLocalized("application reference");

        /// <summary>
        /// Name for the GLL path terminal.
        /// </summary>
        public static readonly string GllPathTerminalName = LocalizationHelpers.NotLocalized("GLL path");

        /// <summary>
        /// These two names are passed to NativeMethodTypeBuilder, so the decomposed call binds to
        /// this library and export.
        /// </summary>
        private static readonly string LibraryName = LocalizationHelpers.NotLocalized("LabVIEW");
        private static readonly string NCGExecutionHookName = LocalizationHelpers.NotLocalized("NCGOpenGllByPath");

        /// <summary>
        /// The same strings name the native parameters and are used later to find the method call's
        /// terminals with GetTerminalByName, so the two uses must stay in step.
        /// </summary>
        private static readonly string ApplicationReferenceParameterName = LocalizationHelpers.NotLocalized("appRef");
        private static readonly string GllPathParameterName = LocalizationHelpers.NotLocalized("gllPath");
        private static readonly string ErrorParameterName = LocalizationHelpers.NotLocalized("error");

        /// <summary>
        /// A suffix is appended to a parameter name to pick one side of a parameter, so "error" + "
        /// in" gives "error in" and "error" + " out" gives "error out".
        /// </summary>
        private static readonly string InputParameterSuffix = LocalizationHelpers.NotLocalized(" in");
        private static readonly string OutputParameterSuffix = LocalizationHelpers.NotLocalized(" out");
        /// <summary>
        /// Names the method call terminal that carries the native function's UInt32 return value,
        /// read in HandleOutputTerminals.
        /// </summary>
        private static readonly string ReturnTerminalName = LocalizationHelpers.NotLocalized("return");

        /// <summary>
        /// Used by Create; it builds the default five-terminal layout from
        /// FormPluginNodeTerminalInfo.
        /// </summary>
        private OpenGllByPathNode(Diagram parentNode)
            : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Lets a caller supply its own terminal layout in place of the default one.
        /// </summary>
        private OpenGllByPathNode(Diagram parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used by CopyNodeInto so a copy keeps the state of the node it was taken from.
        /// </summary>
        private OpenGllByPathNode(Diagram parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // The flag is constant and does not depend on how the node is wired.
                return RuntimeBehaviorFlags.CanExecuteInSandbox;
            }
        }

        /// <summary>
        /// The Error Out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => GetTerminalByName(ErrorOutTerminalName);

        /// <summary>
        /// The Error In terminal.
        /// </summary>
        public Terminal ErrorInTerminal => GetTerminalByName(ErrorInTerminalName);

        /// <summary>
        /// The GLL reference Out terminal.
        /// </summary>
        public Terminal RefnumOutTerminal => GetTerminalByName(RefnumOutTerminalName);

        /// <summary>
        /// The application reference In terminal.
        /// </summary>
        public Terminal RefnumInTerminal => GetTerminalByName(RefnumInTerminalName);

        /// <summary>
        /// The GLL path terminal.
        /// </summary>
        public Terminal GllPathTerminal => GetTerminalByName(GllPathTerminalName);

        /// <summary>
        /// Creates a new instance of the Open GLL by Path node into its parent diagram.
        /// </summary>
        /// <param name="diagram">Parent diagram of the new DFIR node. </param>
        /// <returns>The newly created DFIR node.</returns>
        public static OpenGllByPathNode Create(Diagram diagram)
        {
            return new OpenGllByPathNode(diagram);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Requesting decomposition at the type-propagation stage is what causes DecomposeAsync
            // to replace this node with the native call.
            return DecomposeStrategy.TypePropagation;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Adds no node-specific typing; terminal types come from the fixed terminal info built
            // in FormPluginNodeTerminalInfo.
            return base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The method call must exist before either handler runs, because both look up its
            // terminals; inputs are handled before outputs.
            var nativeNode = CreateOpenGllByPathNativeMethodCall(diagram);

            HandleInputTerminals(nativeNode, terminalAssociator);
            HandleOutputTerminals(nativeNode, terminalAssociator);

            // All decomposition work is synchronous, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        internal static CommonPluginNodeInfo CreateTerminalInfo()
        {
            return FormPluginNodeTerminalInfo();
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new OpenGllByPathNode((Diagram)newParentNode, this, copyInfo);
        }

        private static CommonPluginNodeInfo FormPluginNodeTerminalInfo()
        {
            // The terminal properties look up terminals by name, so they do not depend on the
            // order in which terminals are added here.
            var terminalInfo = new CommonPluginNodeInfo();
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Output,
                Name = ErrorOutTerminalName
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.ComponentRefnum,
                Direction = Direction.Output,
                Name = RefnumOutTerminalName
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Input,
                Name = ErrorInTerminalName
            });
            // The GLL path is the only terminal given a Usage, marking it as a path constant
            // terminal.
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Path,
                Direction = Direction.Input,
                Name = GllPathTerminalName,
                Usage = TerminalUsage.PathConstantTerminal
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.ApplicationRefnum,
                Direction = Direction.Input,
                Name = RefnumInTerminalName
            });
            return terminalInfo;
        }

        /// <summary>
        /// Builds a native method type that returns UInt32 and takes three parameters, then wraps
        /// it in a method call that also carries its own error terminals.
        /// </summary>
        private MethodCall CreateOpenGllByPathNativeMethodCall(Diagram diagram)
        {
            // Create a native method call type
            NativeMethodTypeBuilder methodTypeBuilder = new NativeMethodTypeBuilder(LibraryName, NCGExecutionHookName, CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.None,
                ReturnType = PFTypes.UInt32
            };

            // appRef is a required UInt32 input with no output side, so HandleInputTerminals must
            // cast the application refnum to UInt32 before wiring it.
            methodTypeBuilder.AddParameter(PFTypes.UInt32, ApplicationReferenceParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            // The path adapts to the wired type as a handle passed by value; its output side is
            // optional, and only the "gllPath in" terminal is used.
            methodTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, GllPathParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            // The error is passed as a pointer to a handle, which yields both the "error in" and
            // "error out" terminals used by the two handlers.
            methodTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, ErrorParameterName, NIParameterPassingRule.Required, NIParameterPassingRule.Optional);
            ValriTor methodType = methodTypeBuilder.CreateNativeMethodType();

            // CreateWithErrorTerminals adds ErrorInputTerminal and ErrorOutputTerminal alongside
            // the parameter terminals, giving the call two separate error paths.
            return MethodCall.CreateWithErrorTerminals(diagram, methodType, ExtendedQualifiedName.Empty);
        }

        private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var parentDiagram = methodCall.ParentDiagram;

            /// Step 0: Set the default error.
            var errorIn = methodCall.GetTerminalByName(ErrorParameterName + InputParameterSuffix);
            // The native error parameter is always fed the Error type's default value, while the
            // node's own error in is mapped to the method call's ErrorInputTerminal instead.
            WiringHelpers.WireTogether(Constant.Create(parentDiagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error).OutputTerminal, errorIn, SourceModelIdSource.NoSourceModelId);
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, methodCall.ErrorInputTerminal);

            /// Step 1: Wire the app refnum in if needed and the default.
            var applicationRefIn = methodCall.GetTerminalByName(ApplicationReferenceParameterName);
            // This constant serves either as the cast's type input or, when nothing is wired, as
            // the appRef value itself.
            var refConstant = Constant.Create(parentDiagram, PFTypes.UInt32.CreateDefaultValue(), PFTypes.UInt32);
            // When an application refnum is wired, TypeCastPrimitive reinterprets it as UInt32;
            // the UInt32 constant only supplies the target type of the cast.
            if (RefnumInTerminal.IsConnected)
            {
                var castAppRef = TypeCastPrimitive.Create(parentDiagram);
                WiringHelpers.WireTogether(refConstant.OutputTerminal, castAppRef.TypeTerminal, SourceModelIdSource.NoSourceModelId);
                terminalAssociator.AssociateTerminalByName(RefnumInTerminal.Name, castAppRef.XTerminal);
                WiringHelpers.WireTogether(castAppRef.TypecastTerminal, applicationRefIn, SourceModelIdSource.NoSourceModelId);
            }
            else
            {
                // With no refnum wired, the same constant is reset to -1 converted to UInt32 and
                // wired straight in, so appRef always receives a value.
                refConstant.SetValue(DataServices.ConvertData(-1, PFTypes.UInt32), PFTypes.UInt32);
                WiringHelpers.WireTogether(refConstant.OutputTerminal, applicationRefIn, SourceModelIdSource.NoSourceModelId);
            }

            /// Step 2: Wire the path in
            var gllPathIn = methodCall.GetTerminalByName(GllPathParameterName + InputParameterSuffix);
            // The path has no default, so the node's GLL path terminal is mapped directly onto the
            // native input.
            terminalAssociator.AssociateTerminalByName(GllPathTerminal.Name, gllPathIn);
        }

        private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var parentDiagram = methodCall.ParentDiagram;

            /// Step 0: Merge the errors to connect the default error.
            var mergeErrors = MergeErrorsNode.Create(parentDiagram, 2);
            WiringHelpers.WireTogether(methodCall.ErrorOutputTerminal, mergeErrors.ErrorInTerminals.First(), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(methodCall.GetTerminalByName(ErrorParameterName + OutputParameterSuffix), mergeErrors.ErrorInTerminals.ElementAt(1), SourceModelIdSource.NoSourceModelId);
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, mergeErrors.ErrorOutTerminal);

            /// Step 1: Wire the GLL reference out.
            if (RefnumOutTerminal.IsConnected)
            {
                var castRefOut = TypeCastPrimitive.Create(parentDiagram);
                WiringHelpers.WireTogether(methodCall.GetTerminalByName(ReturnTerminalName), castRefOut.XTerminal, SourceModelIdSource.NoSourceModelId);
                // A default constant of the refnum out data type (ComponentRefnum) supplies the
                // cast's target type, turning the UInt32 return value back into a refnum.
                WiringHelpers.WireTogether(Constant.Create(parentDiagram, RefnumOutTerminal.DataType.CreateDefaultValue(), RefnumOutTerminal.DataType).OutputTerminal, castRefOut.TypeTerminal, SourceModelIdSource.NoSourceModelId);
                terminalAssociator.AssociateTerminalByName(RefnumOutTerminal.Name, castRefOut.TypecastTerminal);
            }
        }
    }
}
