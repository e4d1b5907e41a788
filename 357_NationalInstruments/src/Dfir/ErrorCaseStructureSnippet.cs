using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Allows client to manipulate a case structure created by the CreateErrorCaseStructureSnippet 
    /// in the ErrorHelpers class
    /// </summary>
    public class ErrorCaseStructureSnippet
    {
        /// <summary>
        /// The index of the diagram in a boolean-selector case
        /// structure in which the boolean value is false
        /// </summary>
        public const int NoErrorDiagramIndex = 0;
        
        /// <summary>
        /// The index of the diagram in a boolean-selector case
        /// structure in which the boolean value is true
        /// </summary>
        public const int ErrorDiagramIndex = 1;
        
        private ErrorCaseStructureSnippet(Terminal errorInTerminal, CaseStructure errorCaseStructure, Tunnel errorInTunnel, Tunnel errorOutTunnel)
        {
            this.ErrorInTerminal = errorInTerminal;
            this.CaseStructure = errorCaseStructure;
            // The diagrams are looked up by fixed index. This relies on
            // CreateCaseStructureWithBooleanSelector having mapped false to 0 and true to 1.
            this.ErrorDiagram = this.CaseStructure.Diagrams[ErrorCaseStructureSnippet.ErrorDiagramIndex];
            this.NoErrorDiagram = this.CaseStructure.Diagrams[ErrorCaseStructureSnippet.NoErrorDiagramIndex];
            this.ErrorInTunnel = errorInTunnel;
            this.ErrorOutTunnel = errorOutTunnel;
            this.ErrorOutTerminal = errorOutTunnel.GetOuterTerminal();
            // Each tunnel has one inner terminal per case diagram, and the indexes are the same
            // diagram indexes as above.
            this.InputTunnelInnerTerminalOnErrorDiagram = errorInTunnel.GetInnerTerminal(ErrorCaseStructureSnippet.ErrorDiagramIndex);
            this.OutputTunnelInnerTerminalOnErrorDiagram = errorOutTunnel.GetInnerTerminal(ErrorCaseStructureSnippet.ErrorDiagramIndex);
            this.InputTunnelInnerTerminalOnNoErrorDiagram = errorInTunnel.GetInnerTerminal(ErrorCaseStructureSnippet.NoErrorDiagramIndex);
            this.OutputTunnelInnerTerminalOnNoErrorDiagram = errorOutTunnel.GetInnerTerminal(ErrorCaseStructureSnippet.NoErrorDiagramIndex);
        }

        /// <summary>
        /// Gets the diagram within this case structure pertaining to no error being detected
        /// </summary>
        public Diagram NoErrorDiagram { get; }

        /// <summary>
        /// Gets the diagram within this case structure pertaining to an error being detected
        /// </summary>
        public Diagram ErrorDiagram { get; }

        /// <summary>
        /// Gets the CaseStructure itself
        /// </summary>
        public CaseStructure CaseStructure { get; }

        /// <summary>
        /// Gets the input terminal for the error conditional case structure (static) - this terminal accepts an error cluster
        /// </summary>
        public Terminal ErrorInTerminal { get; }


        /// <summary>
        /// Gets the static output terminal for the error conditional case structure
        /// </summary>
        public Terminal ErrorOutTerminal { get; }

        /// <summary>
        /// Gets the static input tunnel for the error conditional case structure
        /// </summary>
        public Tunnel ErrorInTunnel { get; }

        /// <summary>
        /// Gets the static output tunnel for the error conditional case structure
        /// </summary>
        public Tunnel ErrorOutTunnel { get; }

        /// <summary>
        /// Gets the inner terminal of the static input tunnel for the error conditional case structure
        /// This is the input tunnel from the error diagram (the dynamic one)
        /// </summary>
        public Terminal InputTunnelInnerTerminalOnErrorDiagram { get; }

        /// <summary>
        /// Gets the inner terminal of the static output tunnel for the error conditional case structure
        /// This is the output tunnel from the Error diagram (the dynamic one)
        /// </summary>
        public Terminal OutputTunnelInnerTerminalOnErrorDiagram { get; }

        /// <summary>
        /// Gets the inner terminal of the static input tunnel for the error conditional case structure
        /// This is the input tunnel from the no error diagram (the dynamic one)
        /// </summary>
        public Terminal InputTunnelInnerTerminalOnNoErrorDiagram { get; }

        /// <summary>
        /// Gets the inner terminal of the static output tunnel for the error conditional case structure
        /// This is the output tunnel from the no error diagram (the dynamic one)
        /// </summary>
        public Terminal OutputTunnelInnerTerminalOnNoErrorDiagram { get; }

        /// <summary>
        /// Factory function to create an instance of this object and other unique elements
        /// for implementing an error conditional case structure
        /// </summary>
        /// <param name="parentDiagram">Diagram in which to place the new structures created by this function</param>
        /// <returns>Instance of ErrorCaseStructureSnippet for modifying the resulting structure and retrieving its elements</returns>
        internal static ErrorCaseStructureSnippet Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // The structure must have both diagrams before tunnels are created, so that each
            // tunnel gets an inner terminal on both the error and the no-error diagram.
            var errorCaseStructure = CreateCaseStructureWithBooleanSelector(parentDiagram);
            var inputTunnel = errorCaseStructure.CreateTunnel(NationalInstruments.Dfir.Direction.Input, TunnelMode.LastValue, SolvaNia.Error, SolvaNia.Error);
            var ouputTunnel = errorCaseStructure.CreateTunnel(NationalInstruments.Dfir.Direction.Output, TunnelMode.LastValue, SolvaNia.Error, SolvaNia.Error);
            // This is called after the input tunnel exists, because the error cluster is wired
            // into the tunnel's outer terminal.
            var errorInTerminal = ScriptReadErrorStatusAndGetErrorInputTerminal(parentDiagram, errorCaseStructure, inputTunnel);
            return new ErrorCaseStructureSnippet(errorInTerminal, errorCaseStructure, inputTunnel, ouputTunnel);
        }

        /// <summary>
        /// Creates a node which will unbundle the error into the error status.
        /// That error status is then connected to the boolean selector of the case structure
        /// </summary>
        /// <param name="parentDiagram">Diagram in which to place the property node</param>
        /// <param name="caseStructure">The case structure containing the boolean selector</param>
        /// <param name="errorInTunnel">The tunnel connection the error input to the structure</param>
        /// <returns>The input terminal for the error cluster</returns>
        private static Terminal ScriptReadErrorStatusAndGetErrorInputTerminal(Diagram parentDiagram, CaseStructure caseStructure, Tunnel errorInTunnel)
        {
            Terminal errorStatusTerminal;
            Terminal clusterInTerminal;
            var propNode = ErrorHelpers.CreateErrorClusterToErrorStatusNode(parentDiagram, out clusterInTerminal, out errorStatusTerminal);
            // The instance type is not pulled from the connected terminal
            propNode.PullInstanceTypeFromConnectedTerminal = false; 
            // The error cluster passes through the status node into the structure. Its status
            // boolean then drives the selector, so a true status selects the error diagram.
            WiringHelpers.WireTogether(propNode.InstanceOutTerminal, errorInTunnel.GetOuterTerminal(), SourceModelIdSource.SourceParentNode);
            WiringHelpers.WireTogether(errorStatusTerminal, caseStructure.Selector.OuterTerminal, SourceModelIdSource.SourceParentNode);
            return propNode.InstanceInTerminal;
        }

        /// <summary>
        /// Creates a case structure with a boolean type selector and false/true diagrams
        /// </summary>
        /// <param name="parentDiagram">Diagram in which to place the case structure</param>
        /// <returns>A case structure with two diagrams (false and true) and a boolean selector</returns>
        private static CaseStructure CreateCaseStructureWithBooleanSelector(Diagram parentDiagram)
        {
            var errorCaseStructure = CaseStructure.Create(parentDiagram);
            // CaseStructure.Create is followed by one CreateDiagram call, which leaves the two
            // diagrams that the range indexes 0 and 1 rely on.
            errorCaseStructure.CreateDiagram();

            var selector = errorCaseStructure.Selector;
            // The selector type must be Boolean before the false and true single-value ranges are
            // created.
            selector.SetDataType(SolvaNia.Boolean);
            selector.CreateRange(NoErrorDiagramIndex, NationalInstruments.CommonModel.DataRange.CreateSingleValueRange(false));
            selector.CreateRange(ErrorDiagramIndex, NationalInstruments.CommonModel.DataRange.CreateSingleValueRange(true));

            return errorCaseStructure;
        }
    }
}
