using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The CA1812 suppression is there because instances are created through the serialized data
    /// set, not through a direct constructor call.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "This class is instantiated in the Serializable dataSet.")]
    public sealed class CallByReferenceNode : MethodCall
    {
        #region Constants
        /// <summary>
        /// Reference In terminal name is #ri - used for reuse.
        /// </summary>
        private const string RefnumInTerminalName = "#ri";

        /// <summary>
        /// Reference Out terminal name is #ro - used for reuse.
        /// </summary>
        private const string RefnumOutTerminalName = "#ro";

        /// <summary>
        /// Wait indefinitely until asynchronous call complete.
        /// </summary>
        public const int WaitOnAsynchronousIndefiniteTimeout = -1;

        /// <summary>
        /// These are the four terminals every call-by-reference node has; the count must agree with
        /// the length of _fixedTerminalNames.
        /// </summary>
        private static readonly int _fixedTerminalCount = 4;                   // RefnumIn, RefnumOut, ErrorIn, Errorout

        /// <summary>
        /// The order is reference in, reference out, error in, error out, and the first two must
        /// match the terminal name constants above.
        /// </summary>
        private static readonly string[] _fixedTerminalNames = { "#ri", "#ro", "#ei", "#eo" };
        #endregion

        #region CallByReference instantiation

        private CallByReferenceNode(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals,
                            CompilableDefinitionName targetName, string[] terminalNames)
        : base(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, string.Empty,
            Enumerable.Empty<SignatureDependency>())
        {
        }

        private CallByReferenceNode(Diagram newParentDiagram, CallByReferenceNode nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo, nodeToCopy.CallType)
        {
            // The base copy constructor does not carry over these node-specific settings, so they
            // are copied here by hand.
            CallByReferenceStyle = nodeToCopy.CallByReferenceStyle;
            CallByReferenceLoadType = nodeToCopy.CallByReferenceLoadType;
            WaitOnAsynchronousTimeoutInMilliseconds = nodeToCopy.WaitOnAsynchronousTimeoutInMilliseconds;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The Terminal belonging to RefnumIn.
        /// </summary>
        public Terminal ReferenceInTerminal => GetTerminal(RefnumInTerminalName);

        /// <summary>
        /// The Termianl belonging to RefnumOut.
        /// </summary>
        public Terminal ReferenceOutTerminal => GetTerminal(RefnumOutTerminalName);

        /// <summary>
        /// The type of call by reference.
        /// </summary>
        public CallByReferenceStyles CallByReferenceStyle { get; private set; }

        /// <summary>
        /// Static or dynamic loading type.
        /// </summary>
        public CallByReferenceLoadTypes CallByReferenceLoadType { get; private set; }

        /// <summary>
        /// The wait time in milliseconds for synchronous (or WaitOnAsycyronousCall) functions.
        /// </summary>
        public int WaitOnAsynchronousTimeoutInMilliseconds { get; private set; }

        /// <summary>
        /// Gets the fixed terminal count.
        /// </summary>
        /// <value>
        /// The fixed terminal count.
        /// </value>
        public int FixedTerminalCount => _fixedTerminalCount;

        #endregion

        /// <summary>
        /// Creates a new instance of the CallByReferenceNode in a given diagram.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="methodSignature">The type of the parameter list.</param>
        /// <param name="notFixedTerminals">The count of non-variadic terminals (inputs, outputs or decls).</param>
        /// <param name="terminalNames">The total array of terminal names.</param>
        /// <param name="targetName">The target name.</param>
        /// <param name="style">The call by reference style - from ExecutionFramework.</param>
        /// <param name="loadType">The load type.</param>
        /// <param name="timeoutInMilliseconds">The timeout in milliseconds.</param>
        /// <returns>The created <see cref="CallByReferenceNode"/>.</returns>
        public static CallByReferenceNode Create(Diagram parentDiagram, ValriTor methodSignature,
                                                    int  notFixedTerminals,
                                                    string[]             terminalNames,
                                                    CompilableDefinitionName targetName,
                                                    CallByReferenceStyles    style,
                                                    CallByReferenceLoadTypes loadType,
                                                    int timeoutInMilliseconds)
        {
            // The fixed terminals are created by the base class from the names passed in; the next
            // call then sets their types and directions.
            var cbr = new CallByReferenceNode(parentDiagram, methodSignature, notFixedTerminals, _fixedTerminalCount, targetName, terminalNames);

            // Set up the two refnum terminals and two error terminals.
            CreateRefnumAndErrorTerminals(cbr);
            cbr.CallType = MethodCallTypes.CallByReference;
            cbr.CallByReferenceStyle = style;
            cbr.CallByReferenceLoadType = loadType;
            // Any timeout below -1 is raised to -1, which means wait indefinitely; zero and
            // positive values are kept as given.
            cbr.WaitOnAsynchronousTimeoutInMilliseconds = (timeoutInMilliseconds > WaitOnAsynchronousIndefiniteTimeout) ? timeoutInMilliseconds : WaitOnAsynchronousIndefiniteTimeout;

            // Parameter terminals are only checked once a signature is known; an unset signature
            // leaves just the four fixed terminals.
            if (!methodSignature.IsUnset())
            {
                var errorInfo = new MethodCallErrorInfo(cbr);
                cbr.CheckAndUpdateTerminals(errorInfo);
            }
            return cbr;
        }

        #region INode Methods
        /// <summary>
        /// Must override so that we make the correct type of object.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy info node.</param>
        /// <returns>A new node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CallByReferenceNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// Create a CallByReferenceNode.
        /// </summary>
        /// <param name="parentDiagram">parent diagram</param>
        /// <param name="underlyingType">type for CBR node</param>
        /// <param name="style">call by reference style, please refer to CallByReferenceStyles</param>
        /// <param name="loadType">call by reference load type, please ref to LoadType </param>
        /// <param name="timeoutInMilliseconds">timeout for this CBR call for the spawned thread to return</param>
        /// <returns>A new instance of the CallByReferenceNode.</returns>
        public static CallByReferenceNode Create(Diagram parentDiagram, ValriTor underlyingType,
                                                CallByReferenceStyles style, CallByReferenceLoadTypes loadType,
                                                int timeoutInMilliseconds)
        {
            int notFixedTerminalCount = 0;
            var terminalNames = new List<string>();

            // The fixed names come first, so the parameter names that follow sit after the four
            // fixed terminals.
            terminalNames.AddRange(_fixedTerminalNames);
            // Get the parameter list for the type - if the type is not set, we don't get called
            if (!underlyingType.Equals(ValriTor.Unset))
            {
                // For example, a signature with 3 parameters gives 3 non-fixed terminals and 7
                // names in total.
                notFixedTerminalCount = underlyingType.GetParameters().Count;
                // Terminal names use each parameter's user-defined name, while GetParameterInfo
                // matches on GetName, so the two names must agree for the lookup to succeed.
                terminalNames.AddRange(from param in underlyingType.GetParameters() select param.GetUserDefinedName());
            }

            // Nodes created through this overload always get an empty target name.
            return Create(parentDiagram, underlyingType, notFixedTerminalCount, terminalNames.ToArray(),
                            CompilableDefinitionName.Empty, style, loadType, timeoutInMilliseconds);
        }

        /// <summary>
        /// Creates the Terminals for the given CallByReferenceNode.
        /// </summary>
        /// <param name="callByReferenceNode">The call by reference node.</param>
        private static void CreateRefnumAndErrorTerminals(CallByReferenceNode callByReferenceNode)
        {
            var termIn = callByReferenceNode.ReferenceInTerminal;
            termIn.DataType = DfirTypes.VIReference;
            termIn.Direction = Direction.Input;
            termIn.Usage = TerminalUsage.Required;

            var termOut = callByReferenceNode.ReferenceOutTerminal;
            termOut.DataType = DfirTypes.VIReference;
            termOut.Direction = Direction.Output;
            termOut.Usage = TerminalUsage.Output;

            var errorIn = callByReferenceNode.ErrorInTerminal;
            errorIn.DataType = SolvaNia.Error;
            errorIn.Direction = Direction.Input;
            // Error in is an input, yet its usage is marked Output like the other outputs rather
            // than Required.
            errorIn.Usage = TerminalUsage.Output;

            var errorOut = callByReferenceNode.ErrorOutTerminal;
            errorOut.DataType = SolvaNia.Error;
            errorOut.Direction = Direction.Output;
            errorOut.Usage = TerminalUsage.Output;
        }

        /// <summary>
        /// Determines whether the controls and indicators terminals should be created during the InitializeTerminals call.
        /// </summary>
        /// <param name="terminalDirection">The direction of the terminal in question.</param>
        /// <returns>True if the terminals should be added; false otherwise.</returns>
        protected override bool ShouldCreateTerminalForParameter(Direction terminalDirection)
        {
            bool create = false;

            // A style not listed below creates no parameter terminals.
            switch (CallByReferenceStyle)
            {
                case CallByReferenceStyles.None:
                    create = true;
                    break;

                case CallByReferenceStyles.ForkNode:
                    // A fork node exposes only the inputs of the call.
                    create = (terminalDirection == Direction.Input);
                    break;

                case CallByReferenceStyles.JoinNode:
                    // A join node exposes only the outputs of the call.
                    create = (terminalDirection == Direction.Output);
                    break;
            }

            return create;
        }

        /// <summary>
        /// Based on the terminal in question, retrieve the needed type information for the input data subtype.
        /// </summary>
        /// <param name="terminal">The terminal to search for type information.</param>
        /// <returns> The computed ValriTor information.</returns>
        public override ValriTor GetParameterInfo(Terminal terminal)
        {
            if (!MethodSignature.IsUnset())
            {
                // First throws InvalidOperationException when no parameter name matches the
                // terminal's identifier.
                return MethodSignature.GetParameters().First(parameter => terminal.Identifier == parameter.GetName());
            }
            return ValriTor.Unset;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCallByReferenceNode(this);
        }

        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitCallByReferenceNodeAsync(this);
        }
    }
}
