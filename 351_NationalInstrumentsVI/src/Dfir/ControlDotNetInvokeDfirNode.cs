using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.CommonModel;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Base DPM node for invoking .NET members on a panel control reference.
    /// The node is always decomposed into a Method Call node during code generation.
    /// </summary>
    public abstract class ControlDotNetInvokeDfirNode : PluginNode
    {
        /// <summary>
        /// Terminal names are the keys AssociateTerminals and CreateTypeCastBetweenTerminals use to
        /// map this node onto decomposed nodes, so they must match the names given in
        /// CreateTerminalInfoCore.
        /// </summary>
        internal const string ReferenceInTerminalName = "reference in";
        internal const string ErrorInTerminalName = "error in";
        internal const string ReferenceOutTerminalName = "reference out";
        internal const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            // Index-based access relies on CreateTerminalInfoCore adding terminals in the order
            // reference in, reference out, error in, error out; reordering those AddTerminal calls
            // silently swaps these properties.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the reference out terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Protected Constructor to be used by datatype specific classes
        /// </summary>
        /// <param name="parentNode">Parent node reference</param>
        /// <param name="nodeToCopy">Node to copy</param>
        /// <param name="nodeCopyInfo">Node copy information</param>
        protected ControlDotNetInvokeDfirNode(Node parentNode, ControlDotNetInvokeDfirNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Protected Constructor to be used by datatype specific classes
        /// </summary>
        /// <param name="parentNode">Parent node reference</param>
        /// <param name="nodeInfo">Node info</param>
        protected ControlDotNetInvokeDfirNode(Node parentNode, CommonPluginNodeInfo nodeInfo) : base(parentNode, nodeInfo)
        {
        }

        /// <summary>
        /// Defines the circumstances under which this node will decompose.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always decompose, so this node never reaches code generation itself and is replaced
            // by a Method Call node every time.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <summary>
        /// Associates the DotNetInvokePlugin node with its corresponding method call.
        /// </summary>
        protected void AssociateTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator, ISet<Terminal> terminalsDontNeedToAssociate)
        {
            // Associate the terminals, terminals will be in the order they are added in the DecomposeAsync method.
            for (var i = 0; i < Terminals.Count; i++)
            {
                // Check if we need to associate this terminal
                if (terminalsDontNeedToAssociate == null || !terminalsDontNeedToAssociate.Contains(Terminals[i]))
                    terminalAssociator.AssociateTerminalByIdentifier(Terminals[i].Name, methodCall.Terminals[i]);
            }
        }

        /// <summary>
        /// Creates the CommonPluginNodeInfo object from the DiagramProxy type.
        /// </summary>
        /// <param name="controlReferenceType">Reference data type pointing to the control</param>
        /// <returns>CommonPluginNodeInfo object</returns>
        protected static CommonPluginNodeInfo CreateTerminalInfoCore(ValriTor controlReferenceType)
        {
            // Terminal order here fixes the indexes used by the terminal properties and by
            // AssociateTerminals, which pairs Terminals[i] with methodCall.Terminals[i].
            var nodeInfo = new CommonPluginNodeInfo();
            // The reference input is marked Newly and the error input Reused; the reference out
            // and error out terminals carry no usage.
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = controlReferenceType,
                Direction = Direction.Input,
                Name = ReferenceInTerminalName,
                Usage = TerminalUsage.Newly,
            });

            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = controlReferenceType,
                Direction = Direction.Output,
                Name = ReferenceOutTerminalName,
            });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Input,
                Name = ErrorInTerminalName,
                Usage = TerminalUsage.Reused,
            });
            nodeInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Output,
                Name = ErrorOutTerminalName,
            });
            return nodeInfo;
        }

        /// <summary>
        /// Does type propagation for the MethodCall associated with this node
        /// </summary>
        /// <param name="proxyType">Type of proxy whose methods will be invoked by the MethodCall associated with this node</param>
        protected void DoTypePropagationForReferenceTerminals(Type proxyType)
        {
            SemanticAnalysisTools.PullInputType(ReferenceInTerminal);
            var proxyDataType = PFTypes.ValriTorToRuntimeType(ReferenceInTerminal.DataType);
            // The input type is replaced both when the wired type cannot be assigned to proxyType
            // and when nothing is wired, so an unwired terminal still gets a control reference
            // type for proxyType.
            if (!proxyType.IsAssignableFrom(proxyDataType) || !ReferenceInTerminal.IsConnected)
            {
                // update data types
                ReferenceInTerminal.DataType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(proxyType, DefaultPropertyTypeDescriber.Instance);
            }
            // Reference out always mirrors reference in, so it has to be assigned after the input
            // type has been settled.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
        }

        /// <summary>
        /// Creates a type cast between 2 terminals.
        /// </summary>
        /// <param name="toTerminal">The terminal whose type this terminal is cast to. This value is outputted from the type cast node.</param>
        /// <param name = "diagram"></param>
        /// <param name = "terminalAssociator"></param>
        /// <param name="fromTerminal">The terminal whose value will be cast to toTerminal. Your DPM terminal should be the fromTerminal.</param>
        protected void CreateTypeCastBetweenTerminals(Terminal fromTerminal, Terminal toTerminal, Diagram diagram, DecompositionTerminalAssociator terminalAssociator)
        {
            // The typecast takes its target type from a constant of toTerminal's type, then feeds
            // its result to toTerminal; fromTerminal's outside wire is redirected to the
            // typecast's X input.
            var typecast = TypeCastPrimitive.Create(diagram);
            typecast.SetSourceModelIds(SourceModelIds);
            // make a constant with the type
            // connect the constant -> typecast.typeTerminal
            // connect the typecast-out -> toTerminal
            WiringHelpers.WireTogether(CreateConstant(diagram, toTerminal, null).OutputTerminal, typecast.TypeTerminal, SourceModelIdSource.ProxyNode);
            // Wiring here must follow the constant wiring because the typecast needs its type
            // input to produce a typed result.
            WiringHelpers.WireTogether(typecast.TypecastTerminal, toTerminal, SourceModelIdSource.ProxyNode);
            terminalAssociator.AssociateTerminalByIdentifier(fromTerminal.Name, typecast.XTerminal);
        }

        /// <summary>
        /// Creates a constant and sets its value to ValriTorDefaultData.
        /// Use this constant node to give access to the null reference.
        /// </summary>
        /// <param name="diagram"> Diagram to create the constant</param>
        /// <param name="terminal"></param>
        /// <param name="value">The matching value</param>
        protected Constant CreateConstant(Diagram diagram, Terminal terminal, object value)
        {
            // A null value is replaced by the default value for the terminal's type; for a
            // reference type this is the null reference that callers rely on.
            value = value ?? ValriTorDefaultDataExtensions.CreateDefaultValue(terminal.DataType);
            var constant = Constant.Create(diagram, value, terminal.DataType);
            constant.SetSourceModelIds(SourceModelIds);
            return constant;
        }

        /// <summary>
        /// Creates a constant, fills it with given value, and creates the wire with given terminal
        /// Designed to create the constant connected to DPM terminal
        /// </summary>
        /// <param name="diagram"> Diagram to create the constant</param>
        /// <param name="terminal"></param>
        /// <param name="value">Value of the constant; null gives the default value</param>
        protected Constant CreateConstantAndWireWithTerminal(Diagram diagram, Terminal terminal, object value)
        {
            var constant = CreateConstant(diagram, terminal, value);
            WiringHelpers.WireTogether(constant.OutputTerminal, terminal, SourceModelIdSource.ProxyNode);
            return constant;
        }
    }
}
