using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    #region Primitive: Two Button Dialog
    /// <summary>
    /// Two Button Dialog primitive node definition.
    /// </summary>
    public sealed class TwoButtonDialogNode : PluginNode
    {
        /// <summary>Name of the terminal that denotes the user's selection.</summary>
        internal const string OutputTerminalIdentifier = "T Button?";

        /// <summary>Name of the terminal that declares the label for the "false" button.</summary>
        internal const string FalseButtonTextTerminalIdentifier = "F button name (\"Cancel\")";

        /// <summary>Name of the terminal that declares the label for the "true" button.</summary>
        internal const string TrueButtonTextTerminalIdentifier = "T button name (\"OK\")";

        /// <summary>Name of the terminal that declares the message of the dialog.</summary>
        internal const string MessageTerminalIdentifier = "message";

        /// <summary>
        /// TwoButtonDialog constructor
        /// </summary>
        /// <param name="parentNode">Diagram parent node</param>
        public TwoButtonDialogNode(Node parentNode) :
            base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// TwoButtonDialogNode constructor.
        /// </summary>
        /// <param name="parentNode">Diagram parent node</param>
        /// <param name="terminalInfo">Array of Terminal Info of I/O terminals.</param>
        public TwoButtonDialogNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Order sets the indices used by the accessors: output 0, false text 1, true text 2,
        /// message 3. Changing it remaps those properties.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            return new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo()
                {
                    // No Usage is set on these entries; the message requirement is enforced
                    // separately during type propagation.
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Output,
                    Name = OutputTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = FalseButtonTextTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = TrueButtonTextTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = MessageTerminalIdentifier
                }
            };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">New parent Node for the copied node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the new nodes Copy.</param>
        private TwoButtonDialogNode(Node parentNode, PluginNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>The terminal, which denotes the user's selection.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>The terminal, which declares the label for the right button (button1).</summary>
        public Terminal FalseButtonTextTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>The terminal, which declares the label for the left button (button2).</summary>
        public Terminal TrueButtonTextTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>The terminal, which declares the message of the dialog.</summary>
        public Terminal MessageTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>Describes the runtime roles that this node may play.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get 
            {
                // Host owned and may show a user interface, since the node presents a dialog at
                // run time.
                return RuntimeBehaviorFlags.HostOwned | RuntimeBehaviorFlags.MayHaveUserInterface;
            }
        }

        /// <summary>Copy the node into the new parent node</summary>
        /// <param name="newParentNode">New parent Node for the copied node.</param>
        /// <param name="copyInfo">Information about the new nodes Copy.</param>
        /// <returns>The Node that is a copy of this TwoButtonDialogNode</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TwoButtonDialogNode(newParentNode, this, copyInfo);
        }

        /// <summary>Describe when, if ever, the node should be decomposed.</summary>
        /// <param name="targetInfo">The target the node will be compiled for. This affects which primitives are supported.</param>
        /// <returns>A strategy that determines when the node should be decomposed.</returns>
        public override NationalInstruments.Dfir.Plugin.DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition is requested after data volatility propagation, yet DecomposeAsync
            // below throws, so this strategy must not lead to an actual decompose call for this
            // node.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>The default text to use for the "true" button ("OK")</summary>
        public static readonly string DefaultTrueButtonText = PublicResources.DialogOK;

        /// <summary>The default text to use for the "false" button ("Cancel")</summary>
        public static readonly string DefaultFalseButtonText = PublicResources.DialogCancel;


        #region Semantic Analysis

        /// <summary>The type propagation operation that applies to an individual node.</summary>
        /// <param name="typePropagationAccessor">
        /// A service that a plugin can use to test if types can be resolved.
        /// "Use" in this sense means logically separate on a given wire and any polymorphisms on that wire at the same 
        /// time.
        /// </param>
        /// <param name="cancellationToken">A token to help cancel the long running operation.</param>
        /// <returns>A task that represents the propagation progress.</returns>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Output is always boolean.
            OutputTerminal.DataType = SolvaNia.Boolean;
            // Types are fixed rather than pulled, so wiring a non-string to a label or message
            // terminal produces a type mismatch on that wire.
            TrueButtonTextTerminal.DataType = SolvaNia.String;
            FalseButtonTextTerminal.DataType = SolvaNia.String;
            MessageTerminal.DataType = SolvaNia.String;
            
            // Only the message must be wired; the button labels may be left unconnected, with
            // DefaultTrueButtonText and DefaultFalseButtonText available as their defaults.
            SemanticAnalysisTools.TestRequiredTerminalConnected(MessageTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>Decomposition is not supported by this node.</summary>
        /// <param name="diagram">The diagram on which to add the decomposition.</param>
        /// <param name="terminalAssociator">
        /// Provides access to the decomposition terminals for each of the node's terminals, which allow plugins to 
        /// decompose.
        /// </param>
        /// <param name="targetInfo">The target the node will be compiled for. This affects which primitives are supported.</param>
        /// <param name="cancellationToken">A token to help cancel the long running operation.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Any call reaching here fails the compile with NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion
    }
    #endregion Two Button Dialog Node
}
