/*
 * Defines a plugin node with a single Path output that, after semantic analysis, is decomposed
 * into a native call to NCGGetComponentPath in the LabVIEW library. Type propagation fixes the
 * output type to SolvaNia.Path and attaches an error message when the containing DfirRoot is
 * marked to inline into its caller. Decomposition builds the method call, feeds it a default path
 * constant and maps the node's output onto the call's "path out" terminal only when that output is
 * wired.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.DataTypes;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node which gets the full path of this directory.
    /// </summary>
    public sealed class GetComponentDirectory : PluginNode
    {
        /// <summary>
        /// Name of the output terminal
        /// </summary>
        internal const string OutputTerminalName = "Path";

        /// <summary>
        /// Builds the node with its standard one-terminal layout from FormPluginNodeTerminalInfo.
        /// </summary>
        public GetComponentDirectory(Node parentNode) : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Uses caller-supplied terminal info; OutputTerminal looks terminals up by name, so the
        /// list needs an entry named "Path".
        /// </summary>
        public GetComponentDirectory(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Returns a new one-element array on each call, so nodes do not share a terminal list.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            return new CommonPluginNodeTerminalInfo[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Path,
                    Direction = Direction.Output,
                    Name = OutputTerminalName
                }
            };
        }

        /// <summary>
        /// Used only by CopyNodeInto to duplicate the node under a new parent.
        /// </summary>
        private GetComponentDirectory(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Looks the terminal up by name rather than by index, so it finds the "Path" terminal
        /// wherever it sits in the list.
        /// </summary>
        public Terminal OutputTerminal => GetTerminal(OutputTerminalName);

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetComponentDirectory(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.IsNative;

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Keeps the node whole through semantic analysis so the inline check in type
            // propagation runs before it is replaced by the native call.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Inlining is reported as an error, but propagation goes on and still sets the output
            // type.
            if (DfirRoot.InlineIntoCaller)
            {
                DfirMessageHelper.SetDfirMessage(this, CannotInlineGetComponentDirectory);
            }

            // Set unconditionally, so downstream wires see a Path type even when the inline error
            // was attached.
            OutputTerminal.DataType = SolvaNia.Path;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var functionValriTorBuilder = new NativeMethodTypeBuilder("NCGGetComponentPath", "LabVIEW");
            // The single adapt-to-type "path" parameter shows up on the method call as a "path in"
            // and a "path out" terminal, both used below.
            functionValriTorBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "path", NIParameterPassingRule.Random, NIParameterPassingRule.Random);
            var functionValriTor = functionValriTorBuilder.CreateType();
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, functionValriTor, CompilableDefinitionName.Empty);
            // The default-valued path constant only feeds the input side; the result is read from
            // "path out".
            var path = Constant.CreateConstantWithDefaultValue(diagram, SolvaNia.Path);
            WiringHelpers.WireTogether(path.OutputTerminal, methodCall.GetTerminal("path in"), SourceModelIdSource.NoSourceModelId);

            // When the output is unwired, nothing is associated, though the method call and
            // constant stay in the diagram.
            if (OutputTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(OutputTerminalName, methodCall.GetTerminal("path out"));
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Message given to the customer when they attempt to inline get component directory.
        /// </summary>
        public static readonly DfirMessage CannotInlineGetComponentDirectory = new DfirMessage(
                    MessageSeverity.Error,
                    BuiltInMessageCategory.Semantic,
                    VIUserMessage.CannotInlineGetComponentDirectory
                );
    }
}
