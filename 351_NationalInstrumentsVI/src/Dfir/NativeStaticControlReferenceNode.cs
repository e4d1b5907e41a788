using NationalInstruments.CommonModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.Common;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Composition;


namespace NationalInstruments.VI.Dfir
{
    [DataContract]
    [PluginPrimitiveDefinition(NativeStaticControlReferenceNodeDefinitionInformation.Name, PrimitiveTypeName = StaticControlReferenceNode.StaticControlReferenceNodeCategory)]
    public sealed class NativeStaticControlReferenceNode : StaticControlReferenceNode
    {
        #region Constructor
        /// <summary>
        /// Create the Static Control Reference Node
        /// </summary>
        /// <param name="diagram">the diagram to put this node on</param>
        /// <param name="proxyInfo">the information necessary to create the proxy type for this node</param>
        /// <param name="dataItem">the control to get this reference for</param>
        /// <param name="host">the composition host</param>
        /// <param name="controlSourceId"> the content id of the control to get the reference for</param>
        /// <param name="isPointingToUnplacedControl">whether the reference is pointing to an unplaced control</param>
        /// <returns>the created node</returns>
        public static NativeStaticControlReferenceNode Create(Diagram diagram, ControlReferenceProxyTypeInformation proxyInfo, DataItem dataItem, ICompositionHost host, ContentId controlSourceId, bool isPointingToUnplacedControl)
        {
            NativeStaticControlReferenceNode node = new NativeStaticControlReferenceNode(diagram, proxyInfo, dataItem, host, controlSourceId, isPointingToUnplacedControl);

            return node;
        }

        /// <summary>
        /// Constructor for the Static Control Reference Node
        /// </summary>
        /// <param name="parentNode">the parent node to create this on</param>
        /// <param name="proxyInformation">the information necessary to create the proxy type for this node</param>
        /// <param name="dataItem">the control to get this reference for</param>
        /// <param name="host">the composition host</param>
        /// <param name="controlSourceId"> the content id of the control to get the reference for</param>
        /// <param name="isPointingToUnplacedControl">whether the reference is pointing to an unplaced control</param>
        private NativeStaticControlReferenceNode(Node parentNode, ControlReferenceProxyTypeInformation proxyInformation, DataItem dataItem, ICompositionHost host, ContentId controlSourceId, bool isPointingToUnplacedControl)
            : base(parentNode, proxyInformation, dataItem, host, controlSourceId, isPointingToUnplacedControl)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node</param>
        /// <param name="nodeToCopy">Node to copy</param>
        /// <param name="nodeCopyInfo">Information for copy</param>
        private NativeStaticControlReferenceNode(Node parentNode, NativeStaticControlReferenceNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        #region DFIR Scriptor
        /// <summary>
        /// Basic decomposition method to generate get control reference node
        /// </summary>
        /// <param name="diagram">The diagram we reside in</param>
        /// <param name="terminalAssociator">The terminal associator</param>
        /// <param name="targetInfo">The semantic analysis info</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns></returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The loop is set to run exactly once. It is used for its shift register, which keeps
            // the proxy across calls, so the proxy is fetched only on the first call of the VI.
            ForLoop forLoop = ForLoop.Create(diagram);

            // First setup the case structure
            Diagram trueCase;
            Diagram falseCase;
            // The case structure sits inside the loop. The true case builds the proxy, and the
            // false case passes the stored one through.
            CaseStructure caseStructure = CreateCaseStructure(forLoop.Diagram, out trueCase, out falseCase);

            // The forloop needs a shift register that holds the proxy once it has been created
            LeftShiftRegister shiftRegister = SetupForLoopWithShiftRegister(forLoop, diagram);

            // Now we need to build the method calls to get the proxy
            Terminal proxyTerminal;
            CreateAndHookUpMethodCall(trueCase, out proxyTerminal);

            // We are going to create a tunnel in and out for the case structure
            Tunnel caseStructurePassThroughTunnelIn = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, ProxyInformation.ProxyValriTor, ProxyInformation.ProxyValriTor);
            Tunnel caseStructurePassThroughTunnelOut = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, ProxyInformation.ProxyValriTor, ProxyInformation.ProxyValriTor);

            // Create Wires
            Wire.Create(forLoop.Diagram, shiftRegister.InnerTerminal, caseStructurePassThroughTunnelIn.GetOuterTerminal());
            Wire.Create(falseCase, caseStructurePassThroughTunnelIn.GetInnerTerminal(falseCase.Index), caseStructurePassThroughTunnelOut.GetInnerTerminal(falseCase.Index));
            Wire.Create(trueCase, proxyTerminal, caseStructurePassThroughTunnelOut.GetInnerTerminal(trueCase.Index));
            Wire.Create(forLoop.Diagram, caseStructurePassThroughTunnelOut.GetOuterTerminal(), shiftRegister.AssociatedRightShiftRegister.InnerTerminal);


            // Cast the value coming back from the shift register to the proxy type
            TypeCastPrimitive typeCast = CreateProperCastingForTypeOnWire(diagram, shiftRegister);

            // Output 0 of the node is the typed proxy from the cast, not the raw value in the
            // shift register.
            terminalAssociator.AssociateTerminalByIndex(0, typeCast.ValueOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        private CaseStructure CreateCaseStructure(Diagram diagram, out Diagram trueCase, out Diagram falseCase)
        {
            CaseStructure caseStructure = CaseStructure.Create(diagram);
            caseStructure.Selector.SetDataType(SolvaNia.Boolean);

            // The structure starts with one diagram, which becomes the false case. Range 0 is
            // false and range 1 is true, matching this order of creation.
            falseCase = caseStructure.Diagrams.First();
            trueCase = caseStructure.CreateDiagram();
            caseStructure.Selector.CreateRange(0, DataRange.CreateSingleValueRange(false));
            caseStructure.Selector.CreateRange(1, DataRange.CreateSingleValueRange(true));

            // Is First Call is true only on the first run after load, so the proxy method calls
            // run once and later runs reuse the shift register value.
            IsFirstCallPrimitive isFirstCall = IsFirstCallPrimitive.Create(diagram);
            Wire.Create(diagram, isFirstCall.OutputTerminal, caseStructure.Selector.OuterTerminal);
            return caseStructure;
        }

        private LeftShiftRegister SetupForLoopWithShiftRegister(ForLoop forLoop, Diagram parentDiagram)
        {
            // LoopMax is 1, so the body runs once per run of the node.
            Constant constant = Constant.Create(parentDiagram, 1);

            Wire.Create(parentDiagram, constant.OutputTerminal, forLoop.LoopMax.OuterTerminal);
            // This is the left terminal, and its right partner holds the result after the loop.
            // The 1 passed here is given to CreateShiftRegister unchanged.
            return forLoop.CreateShiftRegister(ProxyInformation.ProxyValriTor, 1);
        }

        /// <summary>
        /// Helper method to build get control reference method call and hook up the values within
        /// </summary>
        /// <param name="diagram">the diagram the method call should go on</param>
        /// <param name="proxyTerminal">the proxy terminal that has the left-over information after we call the get control reference</param>
        private void CreateAndHookUpMethodCall(Diagram diagram, out Terminal proxyTerminal)
        {
            Terminal executableTerminal, errorOutTerminal;
            // Passing null leaves the error-in open, so the proxy chain starts with no incoming
            // error.
            NativeControlReferenceScriptor.GenerateGetThisVIManagedReference(diagram, null, out executableTerminal, out errorOutTerminal);

            Terminal modelIdTerminal, inputExecutableTerminal, errorInTerminal, proxyErrorOutTerminal;
            CreateGetProxyMethodCall(ProxyInformation, diagram, out modelIdTerminal, out inputExecutableTerminal, out errorInTerminal, out proxyErrorOutTerminal, out proxyTerminal);

            // create the constant for the runtime id
            int constantValue = (int)RuntimeId;
            Constant constant = Constant.Create(diagram, constantValue, SolvaNia.Int32);

            Wire.Create(diagram, constant.OutputTerminal, modelIdTerminal);
            Wire.Create(diagram, executableTerminal, inputExecutableTerminal);
            Wire.Create(diagram, errorOutTerminal, errorInTerminal);
        }


        /// <summary>
        /// The shift register value has to be cast to the proxy type before we give it back out
        /// </summary>
        /// <param name="diagram">the diagram to cast on</param>
        /// <param name="shiftRegister">the shift register we want to cast</param>
        /// <returns></returns>
        private TypeCastPrimitive CreateProperCastingForTypeOnWire(Diagram diagram, LeftShiftRegister shiftRegister)
        {
            // Need to create the type first since we can't wire a constant directly
            Constant variantConstant = Constant.Create(diagram, ProxyInformation.ProxyValriTor.CreateDefaultValue(), ProxyInformation.ProxyValriTor);
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(variantConstant);

            TypeCastPrimitive castPrim = TypeCastPrimitive.Create(diagram);
            // The cast reads the right shift register from outside the loop, that is, the value
            // after the single iteration.
            Wire.Create(diagram, shiftRegister.AssociatedRightShiftRegister.OuterTerminal, castPrim.ValueInTerminal);
            Wire.Create(diagram, variantConstant.OutputTerminal, castPrim.TypeTerminal);

            return castPrim;
        }
        #endregion

        #region Miscellaneous

        /// <summary>
        /// If we need to decompose node we should always choose to decompose this node.
        /// </summary>
        /// <param name="targetInfo">The semantic analysis info</param>
        /// <returns>Decompose strategy</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition happens only when a target needs it. Otherwise the node stays whole.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NativeStaticControlReferenceNode(newParentNode, this, copyInfo);
        }

        public static void CreateGetProxyMethodCall(ControlReferenceProxyTypeInformation proxyInformation, Diagram diagram, out Terminal modelIdTerminal, out Terminal executableTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal, out Terminal proxyTerminal)
        {
            // Terminal positions follow the factory signature: factory in and out, error in and
            // out, model id, executable, and return. Reordering the parameters breaks these
            // indices.
            MethodCall methodCall = MethodCall.CreateWithErrorTerminals(diagram, proxyInformation.FactoryValriTor, proxyInformation.MethodSignature);

            Terminal controlReferenceProxyFactoryInputsTerminal = methodCall.Terminals.ElementAt(0);
            Terminal controlReferenceProxyFactoryOutputTerminal = methodCall.Terminals.ElementAt(1);
            errorInTerminal = methodCall.Terminals.ElementAt(2);
            errorOutTerminal = methodCall.Terminals.ElementAt(3);
            modelIdTerminal = methodCall.Terminals.ElementAt(4);
            executableTerminal = methodCall.Terminals.ElementAt(5);
            proxyTerminal = methodCall.Terminals.ElementAt(6);

            controlReferenceProxyFactoryInputsTerminal.DataType = proxyInformation.FactoryValriTor;
            controlReferenceProxyFactoryInputsTerminal.Direction = Direction.Input;

            controlReferenceProxyFactoryOutputTerminal.DataType = proxyInformation.FactoryValriTor;
            controlReferenceProxyFactoryOutputTerminal.Direction = Direction.Output;

            errorInTerminal.DataType = SolvaNia.Error;
            errorInTerminal.Direction = Direction.Input;

            errorOutTerminal.DataType = SolvaNia.Error;
            errorOutTerminal.Direction = Direction.Output;

            modelIdTerminal.DataType = SolvaNia.Int32;
            modelIdTerminal.Direction = Direction.Input;

            executableTerminal.DataType = NativeControlReferenceScriptor.ManagedVIReferenceType;
            executableTerminal.Direction = Direction.Input;

            // The proxy comes back as a UInt32 and is typed as ProxyValriTor only by the later cast.
            proxyTerminal.DataType = SolvaNia.UInt32;
            proxyTerminal.Direction = Direction.Output;
        }
        #endregion
    }
}
