using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// This is a general node intended to represent the instantiation of a member VI
    /// of an map-into actor.
    /// This node will initially have its name set to the temporary handle that it can
    /// be referenced by from within the associated tag-group.
    /// This is done simply to ensure that the compiler is creating unique names for these
    /// VI instances.
    /// </summary>
    public class AlvinNode : MethodBaseNode, IAnalysisOverrides
    {
        /// <summary>
        /// Creates of an instance of this class.
        /// </summary>
        /// <param name="diagram">The diagram to build this node upon.</param>
        /// <param name="absoluteTargetName">The absolute name of the target to call.</param>
        /// <param name="methodType">The type of the method with side indices as names.</param>
        /// <param name="terminals">The terminals of the method call.</param>
        /// <param name="tokenCounts">A dictionary mapping terminal names to their
        /// <see cref="ITokenCount"/></param>
        /// <param name="isArrayTerminal">The mode of the termainal, array or scalar.</param>
        /// <returns>The created instance of this class.</returns>
        public static AlvinNode Create(Diagram diagram, ExtendedQualifiedName absoluteTargetName,
            ValriTor methodType, IEnumerable<Terminal> terminals, IReadOnlyDictionary<string,
                ITokenCount> tokenCounts, IReadOnlyDictionary<string, bool> isArrayTerminal)
        {
            return new AlvinNode(diagram, absoluteTargetName, methodType, terminals, tokenCounts, isArrayTerminal);
        }

        private readonly Dictionary<string,bool> _isArrayTerminal = new Dictionary<string, bool>();
        private AlvinNode(
            Diagram diagram,
            ExtendedQualifiedName absoluteTargetName,
            ValriTor methodType,
            IEnumerable<Terminal> terminals,
            IReadOnlyDictionary<string, ITokenCount> tokenCounts,
            IReadOnlyDictionary<string,bool> isArrayTerminal)
            : base(
            diagram, 
            absoluteTargetName, 
            methodType,
            NationalInstruments.Dfir.MethodCall.GetTargetBuildSpec(absoluteTargetName.CreateCompilableDefinitionName(), diagram.DfirRoot))
        {
            // Materialize once, because the sequence is read again by the filter below, by
            // AddTerminals and twice by GetTerminalMode; a lazy source would otherwise be
            // evaluated on every pass.
            var terms = terminals.ToArray();
            // Only terminals with an entry in isArrayTerminal are recorded, and Add throws if two
            // terminals share an identifier.
            foreach (var term in terms.Where(t => isArrayTerminal.ContainsKey(t.TerminalIdentifier)))
            {
                _isArrayTerminal.Add(term.TerminalIdentifier,isArrayTerminal[term.TerminalIdentifier]); 
            }
            // AddTerminals records names in the same order as terms, so name lookup by terminal
            // index follows this order.
            AddTerminals(terms, tokenCounts);

            // Signature problems are set as node messages rather than thrown, so construction
            // still completes and the modes below are still assigned.
            CheckForValidInterface();
            InputMode = GetTerminalMode(terms, isArrayTerminal, Direction.Input);
            OutputMode = GetTerminalMode(terms, isArrayTerminal, Direction.Output);
        }

        /// <summary>
        /// This constructor is only called during Dfir copy operations and should not be called directly.
        /// </summary>
        protected AlvinNode(Node parentNode, AlvinNode nodeToCopy, NodeCopyInfo copyInfo) : base(parentNode, nodeToCopy, copyInfo)
        {
            foreach (var entry in nodeToCopy._isArrayTerminal)
            {
                _isArrayTerminal.Add(entry.Key, entry.Value);
            }
            // The modes carry over unchanged from the source node.
            InputMode = nodeToCopy.InputMode;
            OutputMode = nodeToCopy.OutputMode;
        }
        
        /// <inheritdoc />
        protected override ValriTor GetTerminalDataType(Terminal nodeTerminal)
        {
            // Default to element type if the terminal is marked as array. Otherwise make no assumption about the type.
            return nodeTerminal.DataType.IsFixedSizeArray() ? nodeTerminal.DataType.GetElementType() : nodeTerminal.DataType;
        }

        private static TerminalMode GetTerminalMode(IEnumerable<Terminal> terminals, 
            IReadOnlyDictionary<string,bool> isArrayTerminal,
            Direction direction)
        {
            // A direction is in array mode as soon as any one of its terminals is flagged true.
            // Example: inputs a=false and b=true give ArrayMode. Missing entries, all-false
            // entries or no terminals in that direction give ScalarMode.
            if (terminals.Where(t=>t.Direction == direction).Any(t => isArrayTerminal.ContainsKey(t.TerminalIdentifier) && isArrayTerminal[t.TerminalIdentifier]))
            {
                return TerminalMode.ArrayMode;
            }

            return TerminalMode.ScalarMode;
        }

        // This method checks the validity of the signature that it was built to have.
        // If the VI is dynamic, we don't check, cuz we can't anyway.
        private void CheckForValidInterface()
        {
            if (!MethodType.IsFunction()) // Means it's dynamic or unset
            {
                return;
            }
            
            var parameters = MethodType.GetParameters().ToList();
            // Every parameter whose input passing rule is not NotAnInput counts as an input and
            // the rest count as outputs, so each parameter lands in exactly one group. Both checks
            // always run, so a signature with no parameters reports both errors.
            var inputsExist = parameters.Where(p => p.GetInputParameterPassingRule() != NIParameterPassingRule.NotAnInput);
            var outputsExist =
                parameters.Where(p => p.GetInputParameterPassingRule() == NIParameterPassingRule.NotAnInput);
            if (!inputsExist.Any())
            {
                SetDfirGeneratorMessage(DspDiagramErrorMessage.AlvinMustHaveInputs);
            }

            if (!outputsExist.Any())
            {
                SetDfirGeneratorMessage(DspDiagramErrorMessage.AlvinMustHaveOutputs);
            }
        }

        public TerminalMode InputMode { get; private set; }
        public TerminalMode OutputMode { get; private set; }

        public bool IsAlvinTerminalArrayBased(string terminalDescription)
        {
            // Names that were never recorded report false instead of throwing.
            return _isArrayTerminal.ContainsKey(terminalDescription) && _isArrayTerminal[terminalDescription];
        }

        public async Task<DfirRoot> GetTargetDfirAsync(
            NationalInstruments.Composition.ICompositionHost host)
        {
            // The request uses its own new cancellation token, which nothing else holds, so the
            // caller cannot cancel this compile.
            var specAndName = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(TargetName), TargetBuildSpec);
            var compiler = host.GetSharedExportedValue<AnyMocCompiler>();
            return await compiler.GetTargetDfirAsync(specAndName, new CompileCancellationToken(), new ProgressToken(), $"{nameof(GetTargetDfirAsync)}");
        }
        
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AlvinNode(newParentNode, this, copyInfo);
        }
    }
}
