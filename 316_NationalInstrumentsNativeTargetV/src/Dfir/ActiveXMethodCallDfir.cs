/*
 * Builds the compiler node for an ActiveX method call: it keeps four fixed terminals (error
 * in/out, instance in/out) and maps each method parameter to one terminal, or to a pair for
 * parameters that are both input and output. Creation or copying fills the parameter-to-terminal
 * map. Type propagation then checks the instance wire, checks that the method belongs to the
 * instance's class, and copies parameter types onto the mapped terminals. Decomposition replaces
 * the node with a native method call, wiring terminals across by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    public class ActiveXMethodCallDfir : PluginNode
    {
        /// <summary>
        /// Parameter terminals start at this index, after error in (0), error out (1), instance in
        /// (2) and instance out (3).
        /// </summary>
        private static readonly int _fixedTerminalCount = 4;
        /// <summary>
        /// Keyed by parameter type, each list holds one terminal for a one-way parameter or an
        /// input/output pair for a two-way one.
        /// </summary>
        private readonly Dictionary<ValriTor, List<Terminal>> _parameterTerminalMapping;
        /// <summary>
        /// Static, so it is shared by every node; the last Create call sets it, and
        /// IsMethodTypeInInstanceInType needs it set before type propagation runs on any node,
        /// including copies.
        /// </summary>
        private static ActiveXLibraryManager _activeXLibraryManager;

        #region Constructor

        private ActiveXMethodCallDfir(Node parentNode, ActiveXMethodCallDfir pluginNodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, pluginNodeToCopy, copyInfo)
        {
            MethodType = pluginNodeToCopy.MethodType;
            // The copy builds its own mapping dictionary so its lists hold the copy's terminals.
            _parameterTerminalMapping = new Dictionary<ValriTor, List<Terminal>>();
            CreateParameterTerminalMap();
        }

        /// <summary>
        /// Only Create calls this, so the mapping is filled after the base constructor has built
        /// the terminals.
        /// </summary>
        private ActiveXMethodCallDfir(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor methodType)
            : base(parentNode, terminalInfo)
        {
            MethodType = methodType;
            _parameterTerminalMapping = new Dictionary<ValriTor, List<Terminal>>();
        }

        #endregion

        #region Member Variables

        public Terminal InstanceInTerminal
        {
            get { return Terminals[2]; }
        }

        public Terminal InstanceOutTerminal
        {
            get { return Terminals[3]; }
        }

        public Terminal ErrorInTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal ErrorOutTerminal
        {
            get { return Terminals[1]; }
        }

        public ValriTor InstanceInType
        {
            get { return InstanceInTerminal.DataType; }
        }

        public ValriTor MethodType { get; private set; }

        #endregion

        public static ActiveXMethodCallDfir Create(Diagram parentDiagram, PluginNodeTerminalInfo terminalInfo, ValriTor methodType, ActiveXLibraryManager activeXLibraryManager)
        {
            _activeXLibraryManager = activeXLibraryManager;
            var newNode = new ActiveXMethodCallDfir(parentDiagram, terminalInfo, methodType);
            newNode.CreateParameterTerminalMap();
            return newNode;
        }

        #region Static Methods & Variables

        /// <summary>
        /// Walks the parameters in order, taking terminals from index 4 on; for example, an
        /// input-only, an input/output and an output-only parameter map to [4], [5, 6] and [7],
        /// because ++index moves past the pair's first terminal before the loop's own increment.
        /// </summary>
        private void CreateParameterTerminalMap()
        {
            int index = _fixedTerminalCount;
            foreach (var parameter in MethodType.GetParameters())
            {
                // Parameters that are neither input-only nor output-only take two consecutive
                // terminals; there must be enough terminals for this count, or Terminals[index]
                // fails.
                if (parameter.IsInputOnlyParameter() || parameter.IsOutputOnlyParameter())
                    _parameterTerminalMapping[parameter] = new List<Terminal> { Terminals[index] };
                else
                {
                    _parameterTerminalMapping[parameter] = new List<Terminal> { Terminals[index], Terminals[++index] };
                }
                index++;
            }
        }

        /// <summary>
        /// Both terminals of a pair get the same parameter type, so the input and output sides of a
        /// two-way parameter always agree.
        /// </summary>
        private void SetTerminalTypesFromMethodParameterTypes()
        {
            // Set the rest of the terminal types from the methodType
            foreach (var terminalMapping in _parameterTerminalMapping)
            {
                var type = terminalMapping.Key.GetDataType();
                if(terminalMapping.Value.Count() == 1)
                    terminalMapping.Value.ElementAt(0).DataType = type;
                else
                {
                    terminalMapping.Value.ElementAt(0).DataType = type;
                    terminalMapping.Value.ElementAt(1).DataType = type;
                }
            }
        }
        #endregion

        /// <summary>
        /// The fixed terminals are matched by property; every later terminal is matched to the
        /// native call's terminal at the same index, so both nodes must list parameter terminals in
        /// the same order.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var methodCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, MethodType);

            // handle instance terminals
            terminalAssociator.AssociateTerminalByIdentifier(InstanceInTerminal.Name, methodCall.InstanceInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(InstanceOutTerminal.Name, methodCall.InstanceOutTerminal);

            // handle Error In and Error Out
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Name, methodCall.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Name, methodCall.ErrorOutTerminal);

            int index = _fixedTerminalCount;
            foreach (var terminal in Terminals.Skip(_fixedTerminalCount))
            {
                terminalAssociator.AssociateTerminalByIdentifier(terminal.Name, methodCall.Terminals.ElementAt(index));
                index++;
            }
            return AsyncHelpers.CompletedTask;
        }

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing after semantic analysis keeps this node's own type checks and messages
            // in place until analysis is done.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ActiveXMethodCallDfir(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Error terminals get the error type on every pass, whatever the instance wire holds.
            ErrorInTerminal.DataType = ErrorOutTerminal.DataType = PFTypes.Error;

            // The input type is pulled only when the required instance terminal is wired;
            // otherwise it keeps its current type for the check below.
            if (SemanticAnalysisTools.TestRequiredTerminalConnected(InstanceInTerminal))
                SemanticAnalysisTools.PullInputType(InstanceInTerminal);

            // Only an ActiveX reference lets the method and parameter types be applied; any other
            // type breaks the wire.
            if (InstanceInTerminal.DataType.IsActiveXReference())
            {
                InstanceOutTerminal.DataType = InstanceInTerminal.DataType;

                // An invalid method type still gets its parameter types set, so the node reports
                // the message but keeps typed terminals.
                if (HasInvalidMethodType())
                    this.SetDfirMessage(MethodCallSpecificUserMessages.InvalidGenericType);

                SetTerminalTypesFromMethodParameterTypes();
                this.TestTerminalUsage();
            }
            else
            {
                // Both instance terminals fall back to the generic refnum, and the error is
                // attached to the input terminal where the wrong wire ends.
                InstanceInTerminal.DataType = InstanceOutTerminal.DataType = PFTypes.GenericRefnum;
                InstanceInTerminal.SetDfirMessage(ActiveXUserMessages.TypeConflictMessage);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The method is valid only if it is an ActiveX method, is declared by the instance type,
        /// and is among that class's methods; the checks short-circuit, so the library is searched
        /// only after the first two pass.
        /// </summary>
        private bool HasInvalidMethodType()
        {
            if (MethodType.IsActiveXMethod() &&
                MethodType.GetDeclaringType() == InstanceInType && IsMethodTypeInInstanceInType())
                    return false;
            return true;
        }

        private bool IsMethodTypeInInstanceInType()
        {
            // Compares against the method type with its attributes removed, so attributes on
            // MethodType do not prevent a match.
            return _activeXLibraryManager.FindActiveXClassForValriTor(InstanceInType).CreateMethods(InstanceInType.GetInterfaceGuid()).Any(m => m == MethodType.GetTypeWithoutAttribute());
        }
    }

    internal static class ActiveXUserMessages
    {
        /// <summary>
        /// One shared error message object, marked wire-breaking, used by every node whose instance
        /// input is not an ActiveX reference.
        /// </summary>
        public static DfirMessage TypeConflictMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, VIUserMessage.ActiveXReferenceExpected);
    }
}
