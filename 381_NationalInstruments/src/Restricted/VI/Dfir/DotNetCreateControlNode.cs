using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Dfir;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace NationalInstruments.Restricted.VI.Dfir
{
    /// <summary>
    /// Represents the Create DotNet Control node in the diagram
    /// </summary>
    internal sealed class DotNetCreateControlNode : PluginNode
    {
        private IControlXamlGenerator _xamlGenerator;
        private ICompositionHost _host;

        /// <summary>
        /// Creates a new instance of a Create DotNet Control.
        /// </summary>
        /// <param name="xamlGenerator">The xaml generator that holds the type of control to create or the .xaml for that control</param>
        /// <param name="host">Membership of the node and the diagram</param>
        /// <param name="terminalInfo">Terminal Directions and placement</param>
        /// <returns>The newly created node</returns>
        internal static DotNetCreateControlNode Create(IControlXamlGenerator xamlGenerator, ICompositionHost host, PluginNodeTerminalInfo terminalInfo)
        {
            // A new node starts with no parent. It gets one when placed, or through CopyNodeInto.
            return new DotNetCreateControlNode(null, terminalInfo, xamlGenerator, host);
        }

        /// <summary>
        /// Initializes the Create DotNet Control.
        /// </summary>
        /// <param name="parentNode">the parent node</param>
        /// <param name="nodeToCopy">the node to copy</param>
        /// <param name="nodeCopyInfo">information about the copy</param>
        private DotNetCreateControlNode(Node parentNode, DotNetCreateControlNode nodeToCopy, NodeCopyInfo nodeCopyInfo, IControlXamlGenerator xamlGenerator, ICompositionHost host)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _xamlGenerator = xamlGenerator;
            _host = host;
        }

        /// <summary>
        /// Initializes the Create DotNet Control node
        /// </summary>
        /// <param name="parentNode">The parent of the node.</param>
        /// <param name="terminalInfo">Terminal Directions and placement</param>
        private DotNetCreateControlNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IControlXamlGenerator xamlGenerator, ICompositionHost host)
            : base(parentNode, terminalInfo)
        {
            _xamlGenerator = xamlGenerator;
            _host = host;
        }

        /// <summary>
        /// Determines at what point in the compilation (if any) that this should be decomposed.
        /// In this case, we have no backend implementation, so it needs to be decomposed before the backend.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // There is no backend implementation for this node, so it must be replaced by
            // primitive nodes right after semantic analysis.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Copies the Create Control node including all child nodes
        /// </summary>
        /// <param name="newParentNode">the new parent node</param>
        /// <param name="copyInfo">information about the copy</param>
        /// <returns>the copied node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy shares the same generator and host instances as this node.
            return new DotNetCreateControlNode(newParentNode, this, copyInfo, _xamlGenerator, _host);
        }

        /// <summary>
        /// The terminal providing the parent
        /// </summary>
        public Terminal ParentTerminal
        {
            // Terminal indexes 0 to 5 must match the order given by the terminal info used to
            // build the node.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The terminal providing the x position
        /// </summary>
        public Terminal XPositionTerminal
        {
            get { return (Terminals[1]); }
        }

        /// <summary>
        /// The terminal providing the y position
        /// </summary>
        public Terminal YPositionTerminal
        {
            get { return (Terminals[2]); }
        }

        /// <summary>
        /// The terminal providing the error in
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return (Terminals[3]); }
        }

        /// <summary>
        ///  The terminal describing the error out
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return (Terminals[4]); }
        }

        /// <summary>
        /// The terminal for the control reference outputted
        /// </summary>
        public Terminal ControlReferenceOutTerminal
        {
            get { return (Terminals[5]); }
        }

        /// <summary>
        /// Performs type propagation for this node.
        /// </summary>
        /// <param name="node">The node</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">CancellationToken.</param>
        /// <returns>Task</returns>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            var parentNodeTerminal = ParentTerminal;
            // A wired parent is taken over only when its source is a .NET refnum. Otherwise the
            // default proxy type is used, so the terminal always has a type during decomposition.
            if (parentNodeTerminal.IsWiredWithSourcedWire() && parentNodeTerminal.ConnectedTerminal.DataType.IsDotNetRefnum())
            {
                parentNodeTerminal.DataType = parentNodeTerminal.ConnectedTerminal.DataType;
            }
            else
            {
                parentNodeTerminal.DataType = DefaultProxyType.Value;
            }

            // Terminal types are set before the validity check, so every terminal is typed even
            // when the error message is raised.
            XPositionTerminal.DataType = PFTypes.Single;
            YPositionTerminal.DataType = PFTypes.Single;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;

            var controlReferenceProxyTypeInformation = await _xamlGenerator.CreateProxyTypeInformationAsync();
            // When no proxy information is available, the output falls back to the default proxy
            // type.
            if (controlReferenceProxyTypeInformation != null)
            {
                ControlReferenceOutTerminal.DataType = controlReferenceProxyTypeInformation.ProxyValriTor;
            }
            else
            {
                ControlReferenceOutTerminal.DataType = ControlReferenceProxyTypeInformation.DefaultProxyValriTor;
            }

            // An invalid generator reports the error and skips registering dependencies.
            if (!_xamlGenerator.IsValid)
            {
                this.SetDfirMessage(InvalidTypeReference);
                return;
            }

            var targetRef = _xamlGenerator.TargetName;
            var buildSpec = _xamlGenerator.BuildSpec;
            var codeDependency = new CodeDependency(targetRef, _xamlGenerator.RevisionId, buildSpec);
            var runnableExistenceDependency = new RunnableExistenceDependency(targetRef, buildSpec);
            // These dependencies tie this node to the target's revision and to the runnable target
            // existing for the build spec.
            DfirRoot.AddDependencies(this, codeDependency.ToEnumerable(),
                null,
                runnableExistenceDependency.ToEnumerable(),
                null
            );
        }

        /// <summary>
        /// Decomposes this node.
        /// </summary>
        /// <param name="diagram">The diagram containing the node.</param>
        /// <param name="terminalAssociator">Enables <see cref="Terminal"/> associations between the caller and the decomposition target.</param>
        /// <param name="targetInfo">Schema for this build.</param>
        /// <param name="cancellationToken">CancellationToken.</param>
        /// <returns>Task</returns>
        public async override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The markup is generated here and embedded below as a string constant, so the
            // control's content is fixed at compile time.
            var xaml = await _xamlGenerator.GenerateXamlAsync(targetInfo.TargetTypeSerializer);
            var controlReferenceProxyTypeInformation = await _xamlGenerator.CreateProxyTypeInformationAsync();
            Terminal xInTerminal, yInTerminal;
            Terminal executableOutTerminal, executableInTerminal, xamlInTerminal, executableControlOutTerminal;
            Terminal errorInOut, errorOutIn;
            Terminal errorInOut2;
            Terminal sourceModelIdTerminal;

            // The generated structure is a loop, run once, with a case structure inside it
            // selected by IsFirstCall.
            var forLoop = ForLoop.Create(diagram);
            Diagram leftDataNodeTargetDiagram;
            Diagram trueCaseDiagram;
            var caseStructure = CreateCaseStructure(forLoop.Diagram, out leftDataNodeTargetDiagram, out trueCaseDiagram);

            // Life of the VI. This will happen only the first time the loop runs on the VI.
            var shiftRegister = SetupForLoopWithShiftRegister(forLoop, diagram, controlReferenceProxyTypeInformation);

            // Get the type of the control that will be created.
            DotNetControlReferenceDfirNode.CreateGetProxyMethodCall(controlReferenceProxyTypeInformation, leftDataNodeTargetDiagram, out executableInTerminal, out errorInOut2, out executableControlOutTerminal, out executableOutTerminal);

            // Create the control
            if (ParentTerminal.IsWiredWithSourcedWire())
            {
                Terminal parent;
                CreateCreateControlOnParentMethodCall(leftDataNodeTargetDiagram, out parent, out xamlInTerminal, out xInTerminal, out yInTerminal, out errorOutIn, out errorInOut, out sourceModelIdTerminal);

                //Typecast the node input which is DotNetRef<Control> to DotNetRef<DotNetFEWrapper>
                var parentTerminalTypecastPrimitive = TypeCastPrimitive.CreateAndWire(leftDataNodeTargetDiagram, null, null, DefaultProxyType.Value);
                // The outer "parent reference" terminal is connected to the cast input by name, so
                // the name must match the node's terminal name.
                terminalAssociator.AssociateTerminalByName("parent reference", parentTerminalTypecastPrimitive.XTerminal);

                // Get the native container for the control and wire it to the createOnParent Method. 
                Terminal receivedModel, returnModel, executableInputTerminal, executableOutputTerminal;
                CreateGetExecutableFromControl(leftDataNodeTargetDiagram, out receivedModel, out returnModel, out executableInputTerminal, out executableOutputTerminal);

                // Wire reference to input of the GetExecutableMethodCall
                Wire.Create(leftDataNodeTargetDiagram, parentTerminalTypecastPrimitive.TypecastTerminal, parent, receivedModel);

                // Wire ModelExecutableBase and ErrorOut to the createOnParent method
                Wire.Create(leftDataNodeTargetDiagram, returnModel, errorInOut2);
                // This connects the proxy call's output with the error out of the GetExecutable
                // call.
                Wire.Create(leftDataNodeTargetDiagram, executableControlOutTerminal, executableOutputTerminal);

                // Both "error in" and "error out" are associated only in this branch. In the other
                // branch only "error out" is associated.
                terminalAssociator.AssociateTerminalByName("error in", errorOutIn);
                terminalAssociator.AssociateTerminalByName("error out", errorInOut);
            }
            else
            {
                // Without a wired parent, the control is created on the current VI, identified
                // through its managed VI reference.
                Terminal getThisVIManagedReferenceError, getThisVIReferenceTerminal, createDynamicControlErrorIn;
                NationalInstruments.VI.Dfir.VIReferenceDfirHelper.GenerateGetThisVIManagedReference(leftDataNodeTargetDiagram, null, out getThisVIManagedReferenceError, out getThisVIReferenceTerminal);
                Terminal dynamicControlTo;
                CreateCreateControlMethodCall(leftDataNodeTargetDiagram, out dynamicControlTo, out xamlInTerminal, out xInTerminal, out yInTerminal, out createDynamicControlErrorIn, out errorOutIn, out sourceModelIdTerminal);
                Wire.Create(leftDataNodeTargetDiagram,
                    getThisVIManagedReferenceError, dynamicControlTo, errorInOut2); // Wire ThisVIReference to Proxy from ThisVIReference and ErrorIn to the Control Reference create Method Call
                Wire.Create(leftDataNodeTargetDiagram,
                    createDynamicControlErrorIn, getThisVIReferenceTerminal);

                // In this branch the proxy call's output is wired together with the create call's
                // error out, which is then exposed as the node's "error out".
                Wire.Create(leftDataNodeTargetDiagram, executableControlOutTerminal, errorOutIn); // Wire dotnetrefnum out to the error out
                terminalAssociator.AssociateTerminalByName("error out", errorOutIn);
            }

            // The markup string becomes a constant on the first-call diagram, so it is passed only
            // when the control is created.
            var constant = Constant.Create(leftDataNodeTargetDiagram, ((object)xaml), PFTypes.String); // Creates XAML constant
            Wire.Create(leftDataNodeTargetDiagram, constant.Terminals.First(), xamlInTerminal); // Wire XAML to CreateXAML Method Call

            // The Int32 id returned by the create call feeds the proxy lookup, so the lookup runs
            // after the control exists and refers to it.
            Wire.Create(leftDataNodeTargetDiagram, sourceModelIdTerminal, executableInTerminal);

            // If x or y is left unwired, it defaults to 0, giving position (0, 0) when neither is
            // wired.
            if (XPositionTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName("x position", xInTerminal);
            }
            else
            {
                Constant constantXPosition = Constant.Create(leftDataNodeTargetDiagram, 0f, PFTypes.Single);
                Wire.Create(leftDataNodeTargetDiagram, constantXPosition.Terminals.First(), xInTerminal);
            }

            // Create XYPosition constant and wire it to the create control method call
            if (YPositionTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName("y position", yInTerminal);
            }
            else
            {
                Constant constantYPosition = Constant.Create(leftDataNodeTargetDiagram, 0f, PFTypes.Single);
                Wire.Create(leftDataNodeTargetDiagram, constantYPosition.OutputTerminal, yInTerminal);
            }

            // Create tunnel: false -> left -> right
            var leftCaseStructureTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, controlReferenceProxyTypeInformation.ProxyValriTor, controlReferenceProxyTypeInformation.ProxyValriTor);
            // Both tunnels use the proxy type, which matches the shift register type set in
            // SetupForLoopWithShiftRegister.
            var rightCaseStructureTunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, controlReferenceProxyTypeInformation.ProxyValriTor, controlReferenceProxyTypeInformation.ProxyValriTor);
            // The stored reference enters the case structure here. In the false case it is wired
            // straight to the output tunnel, and in the true case the newly created proxy replaces
            // it, so a control is created only on the first call and later calls return the same
            // reference.
            Wire.Create(forLoop.Diagram, shiftRegister.GetInnerTerminal(forLoop.Diagram.Index), leftCaseStructureTunnel.GetOuterTerminal());
            Wire.Create(trueCaseDiagram, leftCaseStructureTunnel.GetInnerTerminal(trueCaseDiagram.Index), rightCaseStructureTunnel.GetInnerTerminal(trueCaseDiagram.Index));
            Wire.Create(leftDataNodeTargetDiagram, executableOutTerminal, rightCaseStructureTunnel.GetInnerTerminal(leftDataNodeTargetDiagram.Index));
            // Feeding the case output back to the right shift register is what keeps the reference
            // for the next call. Without this wire, later calls would lose the created control.
            Wire.Create(forLoop.Diagram, rightCaseStructureTunnel.GetOuterTerminal(), shiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(forLoop.Diagram.Index));

            // The shift register holds the proxy type, and this cast gives the "control reference"
            // output its specific type.
            var castingPrimitive = CreateProperCastingForTypeOnWire(diagram, shiftRegister, controlReferenceProxyTypeInformation);
            terminalAssociator.AssociateTerminalByName("control reference", castingPrimitive.TypecastTerminal);
        }

        /// <summary>
        /// The first out argument receives the diagram created second, which is selected by true
        /// (range index 1), and the second out argument receives the original first diagram,
        /// selected by false (range index 0). The caller's leftDataNodeTargetDiagram therefore runs
        /// only when IsFirstCall is true, while its trueCaseDiagram is the false case that passes
        /// the stored reference through.
        /// </summary>
        private CaseStructure CreateCaseStructure(Diagram diagram, out Diagram trueCase, out Diagram falseCase)
        {
            CaseStructure caseStructure = CaseStructure.Create(diagram);
            caseStructure.Selector.SetDataType(PFTypes.Boolean);
            falseCase = caseStructure.Diagrams.First();
            trueCase = caseStructure.CreateDiagram(); // Second Created Diagram is a "true" diagram.
            // Range index 0 is bound to the diagram that already existed and index 1 to the one
            // created above. Reordering the CreateDiagram call or these ranges swaps which diagram
            // builds the control.
            caseStructure.Selector.CreateRange(0, CommonModel.DataRange.CreateSingleValueRange(false));
            caseStructure.Selector.CreateRange(1, CommonModel.DataRange.CreateSingleValueRange(true));
            IsFirstCallPrimitive isFirstCall = IsFirstCallPrimitive.Create(diagram);
            Wire.Create(diagram, isFirstCall.IsFirstCallTerminal, caseStructure.Selector.GetOuterTerminal(0)); // Wire IsFirstCall to the Selector

            return caseStructure;
        }

        /// <summary>
        /// The loop count is wired to 1, so the body runs once each time the node executes. The
        /// left shift register is never given an initial value, so it carries the last control
        /// reference from one execution of the VI to the next.
        /// </summary>
        private LeftShiftRegister SetupForLoopWithShiftRegister(ForLoop forLoop, Diagram parentDiagram, ControlReferenceProxyTypeInformation proxyInformation)
        {
            Constant loopMaxConstant = Constant.Create(parentDiagram, 1);
            Wire.Create(parentDiagram, loopMaxConstant.OutputTerminal, forLoop.LoopMax.GetOuterTerminal(0));
            return forLoop.CreateShiftRegister(proxyInformation.ProxyValriTor, 1);
        }

        private TypeCastPrimitive CreateProperCastingForTypeOnWire(Diagram diagram, LeftShiftRegister shiftRegister, ControlReferenceProxyTypeInformation proxyInformation)
        {
            //Create a constant that represents the type we want to try out.
            var nullRefnum = Constant.Create(diagram, proxyInformation.ProxyValriTor.CreateDefaultValue(), proxyInformation.ProxyValriTor);

            //This typecast primitive will cast a refnum of type x to a refnum of type y.
            var castRefnumTypePrimitive = TypeCastPrimitive.Create(diagram);

            //Wire it so that we can perform the typecast to create our resulting refnum type.
            Wire.Create(diagram, shiftRegister.AssociatedRightShiftRegister.GetOuterTerminal(0), castRefnumTypePrimitive.XTerminal);
            Wire.Create(diagram, nullRefnum.OutputTerminal, castRefnumTypePrimitive.TypeTerminal);

            return castRefnumTypePrimitive;
        }

        /// <summary>
        /// Creates a MethodCall to get the exectable that represents the control.
        /// </summary>
        private static void CreateGetExecutableFromControl(Diagram diagram, out Terminal controlInTerminal, out Terminal executableOutTerminal, out Terminal errorInTerminal, out Terminal errorOutTerminal)
        {
            var node = MethodCall.CreateWithErrorTerminals(diagram,
                                                        _createControlTypeInformation.Value.ClassValriTor,
                                                        _createControlTypeInformation.Value.GetExecutableMethodSignature);

            // Terminals 0 and 1 are the class in and out, and terminals 2 and 3 are error in and
            // out. The remaining terminals follow the method's parameter order, so the indexes
            // must stay in step with the reflected signature.
            var terminals = node.Terminals;
            terminals.ElementAt(0).DataType = _createControlTypeInformation.Value.ClassValriTor;
            terminals.ElementAt(0).Direction = Direction.Input;
            terminals.ElementAt(1).DataType = _createControlTypeInformation.Value.ClassValriTor;
            terminals.ElementAt(1).Direction = Direction.Output;
            terminals.ElementAt(2).DataType = PFTypes.Error;
            terminals.ElementAt(2).Direction = Direction.Input;
            terminals.ElementAt(3).DataType = PFTypes.Error;
            terminals.ElementAt(3).Direction = Direction.Output;
            terminals.ElementAt(4).DataType = DefaultProxyType.Value;
            terminals.ElementAt(4).Direction = Direction.Input;
            terminals.ElementAt(5).DataType = PFTypes.Int32;
            terminals.ElementAt(5).Direction = Direction.Output;

            controlInTerminal = terminals.ElementAt(4);
            executableOutTerminal = terminals.ElementAt(5);
            errorInTerminal = terminals.ElementAt(2);
            errorOutTerminal = terminals.ElementAt(3);
        }

        /// <summary>
        /// Creates a MethodCall to the Control Reference Exports.CreateControl method
        /// </summary>
        private static void CreateCreateControlMethodCall(Diagram diagram, out Terminal executableTerminal, out Terminal xamlInTerminal, out Terminal xTerminal, out Terminal yTerminal, out Terminal errorInTerminal, out Terminal errorTerminal, out Terminal sourceModelIdTerminal)
        {
            var node = MethodCall.CreateWithErrorTerminals(diagram,
                                                        _createControlTypeInformation.Value.ClassValriTor,
                                                        _createControlTypeInformation.Value.CreateControlMethodSignature);

            // Terminals 4 to 8 are the markup string, x, y, the managed VI reference input and the
            // Int32 id output, in the order of the method signature.
            var terminals = node.Terminals;
            terminals.ElementAt(0).DataType = _createControlTypeInformation.Value.ClassValriTor;
            terminals.ElementAt(0).Direction = Direction.Input;
            terminals.ElementAt(1).DataType = _createControlTypeInformation.Value.ClassValriTor;
            terminals.ElementAt(1).Direction = Direction.Output;
            terminals.ElementAt(2).DataType = PFTypes.Error;
            terminals.ElementAt(2).Direction = Direction.Input;
            terminals.ElementAt(3).DataType = PFTypes.Error;
            terminals.ElementAt(3).Direction = Direction.Output;
            terminals.ElementAt(4).DataType = PFTypes.String;
            terminals.ElementAt(4).Direction = Direction.Input;
            terminals.ElementAt(5).DataType = PFTypes.Single;
            terminals.ElementAt(5).Direction = Direction.Input;
            terminals.ElementAt(6).DataType = PFTypes.Single;
            terminals.ElementAt(6).Direction = Direction.Input;
            terminals.ElementAt(7).DataType = VIReferenceDfirHelper.ManagedVIReferenceType;
            terminals.ElementAt(7).Direction = Direction.Input;
            terminals.ElementAt(8).DataType = PFTypes.Int32;
            terminals.ElementAt(8).Direction = Direction.Output;

            errorInTerminal = terminals.ElementAt(2);
            errorTerminal = terminals.ElementAt(3);
            xamlInTerminal = terminals.ElementAt(4);
            xTerminal = terminals.ElementAt(5);
            yTerminal = terminals.ElementAt(6);
            executableTerminal = terminals.ElementAt(7);
            sourceModelIdTerminal = terminals.ElementAt(8);
        }

        /// <summary>
        /// Creates a MethodCall to the Control Reference Exports.CreateControlOnParent method
        /// </summary>
        private static void CreateCreateControlOnParentMethodCall(Diagram diagram, out Terminal parentTerminal, out Terminal xamlInTerminal, out Terminal xTerminal, out Terminal yTerminal, out Terminal errorInTerminal, out Terminal errorTerminal, out Terminal sourceModelIdTerminal)
        {
            var node = MethodCall.CreateWithErrorTerminals(diagram,
                                                        _createControlTypeInformation.Value.ClassValriTor,
                                                        _createControlTypeInformation.Value.CreateControlOnParentMethodSignature);

            // This layout matches the one in CreateCreateControlMethodCall except for terminal 7,
            // which takes the default proxy type (the parent) instead of a managed VI reference.
            var terminals = node.Terminals;
            terminals.ElementAt(0).DataType = _createControlTypeInformation.Value.ClassValriTor;
            terminals.ElementAt(0).Direction = Direction.Input;
            terminals.ElementAt(1).DataType = _createControlTypeInformation.Value.ClassValriTor;
            terminals.ElementAt(1).Direction = Direction.Output;
            terminals.ElementAt(2).DataType = PFTypes.Error;
            terminals.ElementAt(2).Direction = Direction.Input;
            terminals.ElementAt(3).DataType = PFTypes.Error;
            terminals.ElementAt(3).Direction = Direction.Output;
            terminals.ElementAt(4).DataType = PFTypes.String;
            terminals.ElementAt(4).Direction = Direction.Input;
            terminals.ElementAt(5).DataType = PFTypes.Single;
            terminals.ElementAt(5).Direction = Direction.Input;
            terminals.ElementAt(6).DataType = PFTypes.Single;
            terminals.ElementAt(6).Direction = Direction.Input;
            terminals.ElementAt(7).DataType = DefaultProxyType.Value;
            terminals.ElementAt(7).Direction = Direction.Input;
            terminals.ElementAt(8).DataType = PFTypes.Int32;
            terminals.ElementAt(8).Direction = Direction.Output;

            errorInTerminal = terminals.ElementAt(2);
            errorTerminal = terminals.ElementAt(3);
            xamlInTerminal = terminals.ElementAt(4);
            xTerminal = terminals.ElementAt(5);
            yTerminal = terminals.ElementAt(6);
            parentTerminal = terminals.ElementAt(7);
            sourceModelIdTerminal = terminals.ElementAt(8);
        }

        /// <summary>
        /// Raised during type propagation when the generator reports that it is not valid.
        /// </summary>
        public static readonly DfirMessage InvalidTypeReference = new DfirMessage(NationalInstruments.SourceModel.MessageSeverity.Error, BuiltInMessageCategory.Semantic, VIUserMessage.CreateControlInvalidReference);

        /// <summary>
        /// The type is converted by reflection once, on first use. Lazy&lt;T&gt; makes that first
        /// initialization thread-safe by default.
        /// </summary>
        private static Lazy<ValriTor> DefaultProxyType = new Lazy<ValriTor>(() => DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(ControlReferenceProxy)));

        private class CreateControlTypeInformation
        {
            public CreateControlTypeInformation()
            {
                // The reflected method names must match the methods on ControlReferenceExports. If
                // one cannot be found, GetMethod returns null and the conversion receives null.
                ClassValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(ControlReferenceExports));
                CreateControlMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(ControlReferenceExports).GetMethod("CreateDynamicControl"), ClassValriTor);
                // The method call nodes use the attributed signatures. The plain method SolvaNia
                // are kept only as inputs to these.
                CreateControlMethodSignature = CreateControlMethodValriTor.AddDoesNotImplementMocCompilerAttribute();
                CreateControlMethodOnParentValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(ControlReferenceExports).GetMethod("CreateDynamicControlOnParent"), ClassValriTor);
                CreateControlOnParentMethodSignature = CreateControlMethodOnParentValriTor.AddDoesNotImplementMocCompilerAttribute();
                GetExecutableValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(ControlReferenceExports).GetMethod("GetExecutableFromControl"), ClassValriTor);
                GetExecutableMethodSignature = GetExecutableValriTor.AddDoesNotImplementMocCompilerAttribute();
            }

            public ValriTor ClassValriTor { get; private set; }
            public ValriTor CreateControlMethodValriTor { get; private set; }
            public ValriTor CreateControlMethodSignature { get; private set; }
            public ValriTor CreateControlMethodOnParentValriTor { get; private set; }
            public ValriTor CreateControlOnParentMethodSignature { get; private set; }
            public ValriTor GetExecutableValriTor { get; private set; }
            public ValriTor GetExecutableMethodSignature { get; private set; }
        }

        /// <summary>
        /// Built on first use, so the reflection cost is paid only when a node is actually
        /// decomposed.
        /// </summary>
        private static Lazy<CreateControlTypeInformation> _createControlTypeInformation = new Lazy<CreateControlTypeInformation>(() =>
            new CreateControlTypeInformation());
    }
}
