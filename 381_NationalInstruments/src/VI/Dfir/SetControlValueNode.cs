using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Common;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node that sets the value of a named control on a referenced VI.
    /// </summary>
    public sealed class SetControlValueNode : PluginNode
    {
        /// <summary>
        /// The name for the "error out" terminal
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// The name for the "reference out" terminal
        /// </summary>
        public const string ReferenceOutTerminalName = "reference out";
        /// <summary>
        /// The name for the "error in" terminal
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// The name for the "control name" terminal
        /// </summary>
        public const string ControlNameTerminalName = "control name";
        /// <summary>
        /// The name for the "control value" terminal
        /// </summary>
        public const string ControlValueTerminalName = "control value";

        public const string ReferenceInTerminalName = "reference in";
        /// <summary>
        /// New nodes get their terminals from FormPluginNodeTerminalInfo; copies take theirs from
        /// the node being copied.
        /// </summary>
        private SetControlValueNode(Diagram diagram)
            : base(diagram, FormPluginNodeTerminalInfo())
        {
        }

        private SetControlValueNode(Diagram parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of this node.
        /// </summary>
        /// <param name="diagram">Diagram the node will be created into.</param>
        /// <returns>A newly created node instance.</returns>
        public static SetControlValueNode Create(Diagram diagram)
        {
            return new SetControlValueNode(diagram);
        }

        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            // The order here sets the terminal order on the node; terminals are looked up by name,
            // so the public name constants must match these entries.
            return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName
                },
                 new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIRefnum,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName,
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.String,
                    Direction = Direction.Input,
                    Name = ControlNameTerminalName,
                    Usage = TerminalUsage.DataNormal
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Variant,
                    Direction = Direction.Input,
                    Name = ControlValueTerminalName,
                    Usage = TerminalUsage.DataNormal
                },
                 new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIRefnum,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    Usage = TerminalUsage.DataNormal
                }

            });
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The node is reported as blocking because its decomposed form runs a UI-thread native
            // call.
            get { return RuntimeBehaviorFlags.HasBlockingInokeNodes; }
        }

        /// <summary>
        /// Gets the Error out terminal of the node.
        /// </summary>
        /// <remarks>
        /// This terminal can throw a <see cref="KeyNotFoundException"/> if the node doesn't take errors.
        /// </remarks>
        public Terminal ErrorOutTerminal
        {
            get { return GetTerminalByName(ErrorOutTerminalName); }
        }

        /// <summary>
        /// Gets the Error in terminal of the node.
        /// </summary>
        /// <remarks>
        /// This terminal can throw a <see cref="KeyNotFoundException"/> if the node doesn't take errors.
        /// </remarks>
        public Terminal ErrorInTerminal
        {
            get { return GetTerminalByName(ErrorInTerminalName); }
        }

        /// <summary>
        /// Gets the control value terminal of the node.
        /// </summary>
        public Terminal ControlValueTerminal
        {
            get { return GetTerminalByName(ControlValueTerminalName); }
        }

        /// <summary>
        /// Gets the control name terminal of the node.
        /// </summary>
        public Terminal ControlNameTerminal
        {
            get { return GetTerminalByName(ControlNameTerminalName); }
        }

        /// <summary>
        /// Gets the reference out terminal of the node.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get { return GetTerminalByName(ReferenceOutTerminalName); }
        }

        /// <summary>
        /// Gets the reference in terminal of the node.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get { return GetTerminalByName(ReferenceInTerminalName); }
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SetControlValueNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is replaced by a native call and its helper nodes before code generation,
            // so it never reaches code generation as itself.
            return DecomposeStrategy.BeforeCodeGen;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base result is not awaited; the narrowing below runs right after the base call
            // returns.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only a strict VI refnum on the wired source narrows the terminal types; otherwise
            // both keep the generic VIRefnum type from the terminal info.
            if (ReferenceInTerminal.IsConnected && PFTypes.IsStrictVIRefnum(ReferenceInTerminal.ConnectedTerminal.DataType))
            {
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
                // Reference out always mirrors reference in, so the reference passes through with
                // the same type.
                ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The call is restricted to the UI thread, which matches the blocking runtime behavior
            // this node reports.
            NativeMethodTypeBuilder nativeMethodTypeBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGSetControlValue", CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.UI,
                ReturnType = PFTypes.Void
            };

            // The parameter names given here become terminal names with " in" and " out" suffixes,
            // as the lookups below rely on, for example "vi reference in" and "variantDataPtr in".
            nativeMethodTypeBuilder.AddParameter(PFTypes.UInt32, "vi reference", NIParameterPassingRule.Optional, NIParameterPassingRule.Recommended);
            // The control name has no output terminal, so its terminal is looked up by the bare
            // name "ctrlName".
            nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.StringHandle, "ctrlName", NIParameterPassingRule.Optional, NIParameterPassingRule.NotAllowed);
            nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "variantDataPtr", NIParameterPassingRule.Optional, NIParameterPassingRule.Recommended);
            // Error output is Required so that "Error out" exists for the merge below.
            nativeMethodTypeBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error", NIParameterPassingRule.Optional, NIParameterPassingRule.Required);

            ValriTor type = nativeMethodTypeBuilder.CreateNativeMethodType();
            // The call is created with error terminals, which gives it ErrorInputTerminal and
            // ErrorOutputTerminal on top of the native parameters.
            MethodCall callOfClose = MethodCall.CreateWithErrorTerminals(diagram, type, ExtendedQualifiedName.Empty);

            Terminal targetVITerminal = callOfClose.GetTerminalByName("vi reference in");
            Terminal controlNameTerminal = callOfClose.GetTerminalByName("ctrlName");
            Terminal controlVariantDataTerminal = callOfClose.GetTerminalByName("variantDataPtr in");
            Terminal inErrorTerminal = callOfClose.GetTerminalByName("Error in");

            // The native "Error" parameter gets a default (no error) constant, so the native
            // function starts from a clean error; the caller's incoming error goes to the method
            // call's error input instead.
            var conErrorIn = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            WiringHelpers.WireTogether(conErrorIn.OutputTerminal, inErrorTerminal);

            // The merge has exactly two inputs: the call's error output first, the native error
            // second.
            MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            WiringHelpers.WireTogether(callOfClose.ErrorOutputTerminal, mergeErrorsNode.ErrorInTerminals.First());
            // The call's own "Error out" parameter is merged with the method call's error output,
            // so an error reported by the native function and one raised by the call itself both
            // reach the node's error out terminal.
            WiringHelpers.WireTogether(callOfClose.GetTerminalByName("Error out"), mergeErrorsNode.ErrorInTerminals.ElementAt(1));

            // The node's error in maps to the method call's error input, not to the native "Error"
            // parameter, which was already wired to a default constant.
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, callOfClose.ErrorInputTerminal);
            // The node's error out comes from the merge, not straight from the call, so both error
            // sources are reported.
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, mergeErrorsNode.ErrorOutTerminal);

            // Generate the code to cast in from the u32.
            TypeCastPrimitive typeCastInReference = InsertTypeCastPrimitive(diagram, null, targetVITerminal, PFTypes.UInt32);

            // The node's reference in feeds the cast's X input; the call never sees the refnum
            // type directly.
            terminalAssociator.AssociateTerminalByName(ReferenceInTerminal.Name, typeCastInReference.XTerminal);

            // The output cast is only built when reference out is wired, so an unused output adds
            // no nodes to the diagram.
            if (ReferenceOutTerminal.IsConnected)
            {
                // Generate the code to cast out to the VI reference.
                Terminal outReferenceTerminal = callOfClose.GetTerminalByName("vi reference out");
                // The cast back uses ReferenceOutTerminal.DataType, so a strict VI refnum type set
                // during type propagation carries through to the output.
                TypeCastPrimitive typeCastOutReference = InsertTypeCastPrimitive(diagram, outReferenceTerminal, null, ReferenceOutTerminal.DataType);
                terminalAssociator.AssociateTerminalByName(ReferenceOutTerminal.Name, typeCastOutReference.TypecastTerminal);
            }

            // Control name and value go straight to the native parameters, with no conversion.
            terminalAssociator.AssociateTerminalByName(ControlNameTerminal.Name, controlNameTerminal);
            terminalAssociator.AssociateTerminalByName(ControlValueTerminal.Name, controlVariantDataTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Inserts the Type Cast Primitive
        /// </summary>
        /// <param name="diagram">The diagram in which the type cast should be inserted</param>
        /// <param name="xTerminalSource">The X terminal source of the Type Cast</param>
        /// <param name="typeCastTerminalSink">The typecast terminal sink of the Type Cast</param>
        /// <param name="toCastType">the cast to type of the Type Cast</param>
        /// <returns>The type cast primitive node</returns>
        private TypeCastPrimitive InsertTypeCastPrimitive(Diagram diagram, Terminal xTerminalSource, Terminal typeCastTerminalSink, ValriTor toCastType)
        {
            // A type cast needs a constant on its type terminal to fix its output type; the
            // constant's default value is used only for its type.
            TypeCastPrimitive typeCastPrimitive = TypeCastPrimitive.Create(diagram);

            // Set the to cast type
            typeCastPrimitive.TypecastTerminal.DataType = toCastType;

            // Create default constant and wire to tye of the type cast
            var con = Constant.Create(diagram, toCastType.CreateDefaultValue(), toCastType);
            WiringHelpers.WireTogether(con.OutputTerminal, typeCastPrimitive.TypeTerminal);

            // A null source or sink leaves that side unwired so the caller can hook it up through
            // the terminal associator.
            if (xTerminalSource != null)
            {
                WiringHelpers.WireTogether(xTerminalSource, typeCastPrimitive.XTerminal);
            }
            if (typeCastTerminalSink != null)
            {
                WiringHelpers.WireTogether(typeCastPrimitive.TypecastTerminal, typeCastTerminalSink);
            }
            return typeCastPrimitive;
        }
    }
}
