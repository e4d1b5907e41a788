using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// An abstract Dfir node representing a call to a .NET method that modifies the FrontPanelCanvasProxy.
    /// </summary>
    public abstract class ControlDotNetInvokeDfirNode : PluginNode
    {
        /// <summary>
        /// Name of the reference in terminal.
        /// </summary>
        internal const string ReferenceInTerminalName = "reference in";

        /// <summary>
        /// Name of the error in terminal.
        /// </summary>
        internal const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Name of the reference out terminal.
        /// </summary>
        internal const string ReferenceOutTerminalName = "reference out";

        /// <summary>
        /// Name of the error out terminal.
        /// </summary>
        internal const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Terminal used to input the FrontPanelCanvasProxy
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get
            {
                // The index properties rely on CreateTerminalInfoCore adding the four terminals
                // first and in this order. Derived nodes must add any extra terminals after index
                // 3.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Terminal used to output the FrontPanelCanvasProxy
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Terminal used to input the error in value.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Terminal used to output the error out value.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Initialize a ControlDotNetInvokeDfirNode as a copy of another node inside of a Diagram.
        /// </summary>
        protected ControlDotNetInvokeDfirNode(Node parentNode, ControlDotNetInvokeDfirNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Initialize a ControlDotNetInvokeDfirNode with its files inside of a Diagram.
        /// </summary>
        protected ControlDotNetInvokeDfirNode(Node parentNode, CommonPluginNodeInfo nodeInfo)
            : base(parentNode, nodeInfo)
        {
        }

        /// <summary>
        /// Called each time this node needs to decide whether it should get decomposed or not.
        /// </summary>
        /// <param name="targetInfo">Information about the compilation target</param>
        /// <returns>Whether this node should be decomposed right away or later. This node always decomposes right away.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeNow;
        }

        /// <summary>
        /// Associates the terminals of this node and the method call node within it.
        /// </summary>
        /// <param name="methodCall">The method call node within this node.</param>
        /// <param name="terminalAssociator">The terminal mapping from old nodes to new nodes during a node decomposition.</param>
        /// <param name="terminalsDontNeedToAssociate">List of terminals don't need to be associated.</param>
        protected void AssociateTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator, ISet<Terminal> terminalsDontNeedToAssociate)
        {
            for (int i = 0; i < Terminals.Count; i++)
            {
                // A null set means every terminal is associated.
                if (terminalsDontNeedToAssociate == null || !terminalsDontNeedToAssociate.Contains(Terminals[i]))
                {
                    // Pairs terminals by position, so the method call must list its terminals in
                    // the same order as this node. It must also have at least as many terminals as
                    // this node.
                    terminalAssociator.AssociateTerminalByName(Terminals[i].Name, methodCall.Terminals[i]);
                }
            }
        }

        /// <summary>
        /// Creates the common plugin node info for this node.
        /// </summary>
        protected static CommonPluginNodeInfo CreateTerminalInfoCore(ValriTor controlReferenceType)
        {
            CommonPluginNodeInfo nodeInfo = new CommonPluginNodeInfo();
            // Only the two inputs get a usage: reference in as the wiring point and error in as
            // the execution point.
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = controlReferenceType, Direction = Direction.Input, Name = ReferenceInTerminalName, Usage = TerminalUsage.WiringPoint });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = controlReferenceType, Direction = Direction.Output, Name = ReferenceOutTerminalName });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Input, Name = ErrorInTerminalName, Usage = TerminalUsage.ExecutionPoint });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Output, Name = ErrorOutTerminalName });
            return nodeInfo;
        }

        /// <summary>
        /// Does the type propagation for the reference terminals.
        /// </summary>
        protected void DoTypePropagationForReferenceTerminals(Type proxyType)
        {
            // Pulls the wired type first so the check below sees the actual upstream type.
            SemanticAnalysisTools.PullInputType(ReferenceInTerminal);
            Type referenceType = PFTypes.ValriTorToRuntimeType(ReferenceInTerminal.DataType);
            // Keeps a wired type only when proxyType can hold it. For example, a wired subclass of
            // proxyType keeps its own, more specific type. An unrelated type, or an unwired
            // terminal, falls back to proxyType itself.
            if (!proxyType.IsAssignableFrom(referenceType) || !ReferenceInTerminal.IsConnected)
            {
                ReferenceInTerminal.DataType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(proxyType);
            }

            // Reference out always mirrors reference in, so the reference passes through with the
            // same type.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
        }

        /// <summary>
        /// Create a typecast node between the from and two terminals.
        /// </summary>
        protected void CreateTypeCastBetweenTerminals(Terminal fromTerminal, Terminal toTerminal, Diagram diagram, DecompositionTerminalAssociator terminalAssociator)
        {
            TypeCastPrimitive typeCastPrimitive = TypeCastPrimitive.Create(diagram);
            typeCastPrimitive.SetSourceModelId(SourceModelIds);
            // The constant uses the default value of the target type and tells the typecast which
            // type to produce. Its value is never read as data.
            WiringHelpers.WireTogether(CreateConstant(diagram, toTerminal, null).OutputTerminal, typeCastPrimitive.TypeTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(typeCastPrimitive.TypecastTerminal, toTerminal, SourceModelIdSource.NoSourceModelId);
            // The typecast input takes the name of the source terminal, so whatever was wired
            // there now feeds the cast. The cast result goes to toTerminal.
            terminalAssociator.AssociateTerminalByName(fromTerminal.Name, typeCastPrimitive.XTerminal);
        }

        /// <summary>
        /// Create a constant for the data type of the terminal
        /// </summary>
        protected Constant CreateConstant(Diagram diagram, Terminal terminal, object value)
        {
            // A null value is replaced with the default for the terminal's type. Because of this,
            // a constant whose value is null can't be created through this method.
            value = value ?? terminal.DataType.CreateDefaultValue();
            Constant constant = Constant.Create(diagram, value, terminal.DataType);
            constant.SetSourceModelId(SourceModelIds);
            return constant;
        }

        /// <summary>
        /// Create and wire a constant to the terminal.
        /// </summary>
        /// <remarks>
        /// This method won't set the source model ids for the wire.
        /// </remarks>
        protected Constant CreateConstantAndWireWithTerminal(Diagram diagram, Terminal terminal, object value)
        {
            Constant constant = CreateConstant(diagram, terminal, value);
            WiringHelpers.WireTogether(constant.OutputTerminal, terminal, SourceModelIdSource.NoSourceModelId);
            return constant;
        }
    }
}
