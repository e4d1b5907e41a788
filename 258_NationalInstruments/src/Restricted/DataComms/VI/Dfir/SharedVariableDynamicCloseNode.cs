/*
 * Defines the compiler node that closes a shared variable connection. Type propagation checks the
 * reference input and replaces a type it does not accept with a default. Decomposition then
 * replaces the node with a legacy primitive that mirrors its terminals. Type propagation must run
 * before decomposition, because DecomposeAsync copies whatever data types the terminals hold at
 * that moment. The three terminal properties look terminals up by the names defined on
 * SharedVariableDynamicNodeBase, so they depend on the node's terminal info using those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class SharedVariableDynamicCloseNode : SharedVariableDynamicNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return "Close Variable Connection";
            }
        }

        protected override ValriTor DefaultRefInDataType
        {
            get
            {
                return SharedVariableRefnumDataType.VariableObjectType;
            }
        }

        /// <summary>
        /// Accepts either a variable object type or a variable engine type on the reference input.
        /// Any other type, including a string, fails this test and is replaced with
        /// DefaultRefInDataType during type propagation.
        /// </summary>
        protected override bool AcceptedRefnumCondition(ValriTor type)
        {
            return SharedVariableRefnumDataType.IsVariableObjectType(type) || SharedVariableRefnumDataType.IsVariableEngineType(type);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var sharedVariableDynamicCloseNode = (SharedVariableDynamicCloseNode)node;
            SemanticAnalysisTools.TestRequiredTerminalConnected(sharedVariableDynamicCloseNode.RefInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(sharedVariableDynamicCloseNode.ErrInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(sharedVariableDynamicCloseNode.ErrOutTerminal);
            // The input type must be pulled before the check below, because
            // AcceptedRefnumCondition reads RefInTerminal.DataType. A type that is not accepted is
            // then overwritten with the variable object type.
            SemanticAnalysisTools.PullInputType(sharedVariableDynamicCloseNode.RefInTerminal);
            if (!this.AcceptedRefnumCondition(sharedVariableDynamicCloseNode.RefInTerminal.DataType))
            {
                sharedVariableDynamicCloseNode.RefInTerminal.DataType = this.DefaultRefInDataType;
            }
            return AsyncHelpers.CompletedTask;
        }

        public SharedVariableDynamicCloseNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicCloseNode(Node parentNode, SharedVariableDynamicCloseNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicCloseNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Identifier of the legacy primitive that DecomposeAsync creates; it is passed unchanged
        /// to LegacyPrimitive.Create.
        /// </summary>
        private const int ClosePrimitiveID = 23783;

        public Terminal RefInTerminal
        {
            get
            {
                return base.GetTerminalByName(SharedVariableDynamicNodeBase.ReferenceInTerminalName);
            }
        }

        public Terminal ErrInTerminal
        {
            get
            {
                return base.GetTerminalByName(SharedVariableDynamicNodeBase.ErrorInTerminalName);
            }
        }

        public Terminal ErrOutTerminal
        {
            get
            {
                return base.GetTerminalByName(SharedVariableDynamicNodeBase.ErrorOutTerminalName);
            }
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The primitive is created with as many terminals as this node has, so the loop below
            // can pair terminals by index.
            var legacyPrimitive = LegacyPrimitive.Create(diagram, NodeName, SharedVariableDynamicCloseNode.ClosePrimitiveID, RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), true, Terminals.Count);
            int index = 0;
            // Copies each terminal's type and direction to the primitive terminal at the same
            // index, then registers that replacement under the original terminal's name. This
            // relies on the primitive listing its terminals in the same order as this node.
            while (index < Terminals.Count)
            {
                Terminal terminal = Terminals[index];
                Terminal terminal2 = legacyPrimitive.Terminals.ElementAt(index);
                terminal2.DataType = terminal.DataType;
                terminal2.Direction = terminal.Direction;
                terminalAssociator.AssociateTerminalByIdentifier(Terminals[index].Name, terminal2);
                index++;
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
