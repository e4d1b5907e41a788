using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Annotations;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.VI.Common;
using Node = NationalInstruments.Dfir.Node;
using static NationalInstruments.Dfir.Transforms.SanityCheckTypeDefinitionDependenciesTransform;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a .NET Control Reference that stores a Proxy
    /// </summary>
    public sealed class DotNetControlReferenceDfirNode : PluginNode
    {
        private ControlReferenceProxyTypeInformation _proxyInformation;
        private readonly uint _runtimeId;
        private readonly bool _isPointingToUnplacedControl;

        /// <summary>
        /// The control reference terminal containing proxy
        /// </summary>
        public Terminal ControlReferenceTerminal => Terminals[0];

        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("control reference", 0, 0, false, true, false, false, false, false, false, PFTypes.Void)
        };

        private readonly DataItem _dataItem;
        private ValriTor _dataItemOldType;
        private readonly string _proxyFactoryName;
        private readonly Composition.ICompositionHost _host;

        /// <summary>
        /// Stores proxy model id
        /// </summary>
        /// <param name="diagram">Diagram</param>
        /// <param name="proxyInfo">The proxy type information</param>
        /// <param name="dataItem">Source DataItem</param>
        /// <param name="proxyFactoryName">Proxy Factory Name</param>
        /// <param name="host">Composition Host</param>
        /// <param name="runtimeId">The runtime ID for control having reference created</param>
        /// <param name="isPointingToUnplacedControl">Indicate wheter the control reference is pointing to unplaced control or not</param>
        /// <returns></returns>
        public static DotNetControlReferenceDfirNode Create([JetBrains.Annotations.NotNull] Diagram diagram, [JetBrains.Annotations.NotNull]  ControlReferenceProxyTypeInformation proxyInfo, [JetBrains.Annotations.NotNull] DataItem dataItem, [JetBrains.Annotations.NotNull] string proxyFactoryName, Composition.ICompositionHost host, uint runtimeId, bool isPointingToUnplacedControl)
        {
            return new DotNetControlReferenceDfirNode(diagram, proxyInfo, dataItem, proxyFactoryName, host, runtimeId, isPointingToUnplacedControl);
        }

        private DotNetControlReferenceDfirNode([JetBrains.Annotations.NotNull] Node parentNode, [JetBrains.Annotations.NotNull] ControlReferenceProxyTypeInformation proxyInformation, [JetBrains.Annotations.NotNull] DataItem dataItem, [JetBrains.Annotations.NotNull] string proxyFactoryName, Composition.ICompositionHost host, uint runtimeId, bool isPointingToUnplacedControl)
            : base(parentNode, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            Verifier.VerifyArgumentIsNotNull(proxyInformation, nameof(proxyInformation));
            _proxyInformation = proxyInformation;

            if (dataItem != null)
            {
                _dataItem = dataItem;
                // Registering as a dependent ties this node to the data item's lifetime; the
                // matching removal is in RecursivelyDisconnectReferencesOutsideParent.
                _dataItem.DependentNodes.Add(this);
                // Storing the current type means the first type propagation rebuilds the proxy
                // information only if the type changes after construction.
                _dataItemOldType = dataItem.DataType;
            }

            _proxyFactoryName = proxyFactoryName;
            _host = host;
            _runtimeId = runtimeId;
            _isPointingToUnplacedControl = isPointingToUnplacedControl;
        }

        private DotNetControlReferenceDfirNode([JetBrains.Annotations.NotNull] Node parentNode, DotNetControlReferenceDfirNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _proxyInformation = nodeToCopy._proxyInformation;
            if (nodeToCopy._dataItem != null)
            {
                // A copy into another root must point at that root's mapped data item; a copy
                // within the same root shares the original one.
                _dataItem = parentNode.DfirRoot != nodeToCopy.DfirRoot ? nodeCopyInfo.GetMappingFor(nodeToCopy._dataItem) : nodeToCopy._dataItem;
                _dataItem.DependentNodes.Add(this);
                // The old type is taken from the mapped item, since its type may differ from the
                // source node's recorded type.
                _dataItemOldType = _dataItem.DataType;
            }
            _proxyFactoryName = nodeToCopy._proxyFactoryName;
            _host = nodeToCopy._host;
            _runtimeId = nodeToCopy._runtimeId;
            _isPointingToUnplacedControl = nodeToCopy._isPointingToUnplacedControl;
        }
        
        /// <summary>
        /// Removes a node from its parent and disconnects it from outside
        /// anything outside of its parent's hierarchy
        /// </summary>
        protected override void RecursivelyDisconnectReferencesOutsideParent()
        {
            // Removing this node from the data item's dependents before the base disconnect keeps
            // the data item from holding a node that has left the diagram.
            _dataItem?.DependentNodes.Remove(this);
            base.RecursivelyDisconnectReferencesOutsideParent();
        }

        ///<inheritdoc/>
        public override Task DoTypePropagationAsync(
            Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Create a proxy type based on the moderator's UI control type associated with the DataItem (if present),
            // so the proxy knows its supported methods and data

            if (_dataItem != null && _dataItem.DataType != _dataItemOldType)
            {
                // The old type is recorded before any error is reported, so a failing binding
                // check is not repeated until the type changes again.
                _dataItemOldType = _dataItem.DataType;
                // Exactly one binding is required; with zero or several an error is set, and the
                // code below reads the first binding when there is one.
                if (!_dataItem.BindingInfo.Count.Equals(1))
                {
                    DfirMessageHelper.SetDfirMessage(node, MessageSeverity.Error,
                        BuiltInMessageCategory.Semantic, VIUserMessage.MoreThanOneControlBindingToDataItemNotAllowed);
                }

                if (_dataItem.BindingInfo.Count > 0)
                {
                    var controlBinding = _dataItem.BindingInfo.First();
                    var moderator = controlBinding.Moderator;
                    var uiControlType = moderator.GetControlTypeBasedOnDataType(_dataItem.DataType);

                    var factory = ControlReferenceProxyTypeInformation.GetProxyFactoryBasedOnControlType(
                        uiControlType, _proxyFactoryName, _host);

                    var proxyType = factory.ProxyType;
                    var ctyp = moderator.GetPropertyTypeDescriber(proxyType, _dataItem.DataType);
                    _proxyInformation = ControlReferenceProxyTypeInformation.GetProxyInformationForControlType(
                        uiControlType, ctyp, _proxyFactoryName, _host);
                }
            }


            // The single terminal's type is set on every propagation, including when the data item
            // is null or unchanged, using the last proxy information kept.
            Terminals.First().DataType = _proxyInformation.ProxyValriTor;

            // An unplaced control is reported as an error but typing still completes, so the
            // terminal has a proxy type either way.
            if (_isPointingToUnplacedControl)
            {
                DfirMessageHelper.SetDfirMessage(
                    node, 
                    MessageSeverity.Error,
                    BuiltInMessageCategory.Semantic,
                    VIUserMessage.ControlReferenceNodePointingToUnplacedControl);
            }

            if (node.IsEnabled())
            {
                // Front Panel update needed in order to to update the UI when the underlying control is propagated.
                // Refer to CAR 1035816
                node.DfirRoot.SetRequiresFrontPanelUpdates();
            }

            // The error is attached to the root, not the node, because the whole VI's inline
            // setting is what conflicts with this node.
            if (node.DfirRoot.InlineIntoCaller)
            {
                // Node that need to create a UI control on the FP at runtime is not compatible with inline into caller VIs
                DfirMessageHelper.SetDfirMessage(node.DfirRoot, CommonNodeUserMessages.IncompatibleNodeWithInlineIntoCaller);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Do the decomposition of the .Net Control Reference
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="terminalAssociator"></param>
        /// <param name="targetInfo"></param>
        /// <param name="cancellationToken"></param>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            var forLoop = ForLoop.Create(diagram);

            Diagram trueCase, falseCase;
            var caseStructure = CreateCaseStructure(forLoop.Diagram, out trueCase, out falseCase);
            var shiftRegister = SetupForLoopWithShiftRegister(forLoop, diagram);

            Terminal proxyTerminal;
            CreateAndHookUpMethodCall(trueCase, out proxyTerminal);
           
            var caseTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.Tunnel, _proxyInformation.ProxyValriTor, _proxyInformation.ProxyValriTor);
            var caseTunnelTopFalse = caseStructure.CreateTunnel(Direction.Output, TunnelMode.Tunnel, _proxyInformation.ProxyValriTor, _proxyInformation.ProxyValriTor);

            // The loop-carried proxy enters the case; the false (not first call) case passes it
            // straight through unchanged, so later calls reuse the instance created on the first
            // call.
            Wire.Create(forLoop.Diagram, shiftRegister.GetInnerTerminal(forLoop.Diagram.Index, 0), caseTunnel.GetOuterTerminal());
            Wire.Create(falseCase, caseTunnel.GetInnerTerminal(falseCase.Index), caseTunnelTopFalse.GetInnerTerminal(falseCase.Index));
            // On the first call the true case replaces the incoming default value with the proxy
            // returned by the factory method.
            Wire.Create(trueCase, proxyTerminal, caseTunnelTopFalse.GetInnerTerminal(trueCase.Index));
            // Feeding the case output back into the right shift register keeps the proxy for the
            // next call of this code.
            Wire.Create(forLoop.Diagram, caseTunnelTopFalse.GetOuterTerminal(), shiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(forLoop.Diagram.Index, 0));

            // Typecast the shift register's right side to the proper DotNetControlReference type
            var typeCast = CreateProperCastingForTypeOnWire(diagram, shiftRegister);
            
            // Hook shift register output to containing node. Otherwise the for loop will be removed by DFREC.
            terminalAssociator.AssociateTerminalByIndex(0, typeCast.TypecastTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create a case structure with a true/false selector to only instantiate the proxy object once.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="trueCase"></param>
        /// <param name="falseCase"></param>
        /// <returns></returns>
        private CaseStructure CreateCaseStructure(Diagram diagram, out Diagram trueCase, out Diagram falseCase)
        {        
            CaseStructure caseStructure = CaseStructure.Create(diagram);
            caseStructure.Selector.SetDataType(PFTypes.Boolean);

            falseCase = caseStructure.Diagrams.First();   
            trueCase = caseStructure.CreateDiagram();

            caseStructure.Selector.CreateRange(0, DataRange.CreateSingleValueRange(false));
            caseStructure.Selector.CreateRange(1, DataRange.CreateSingleValueRange(true));

            // The first-call flag drives the selector, so the true case, which creates the proxy,
            // runs once per clone of this code and the false case runs on every later call.
            IsFirstCallPrimitive first = IsFirstCallPrimitive.Create(diagram);
            Wire.Create(diagram, first.IsFirstCallTerminal, caseStructure.Selector.GetOuterTerminal(0));

            return caseStructure;
        }

        /// <summary>
        /// Create for loop and shift register to propagate the existing proxy instance.
        /// </summary>
        /// <param name="forLoop"></param>
        /// <param name="parentDiagram"></param>
        private LeftShiftRegister SetupForLoopWithShiftRegister(ForLoop forLoop, Diagram parentDiagram)
        {
            // The loop max is the constant 1, so the loop body runs exactly once per call; the
            // loop exists only to carry the proxy in its shift register between calls.
            var forLoopConstant = Constant.Create(parentDiagram, 1);
            Wire.Create(parentDiagram, forLoopConstant.OutputTerminal, forLoop.LoopMax.GetOuterTerminal(0));
            // The shift register takes the proxy type so its stored value is the proxy and no cast
            // is needed inside the loop.
            return forLoop.CreateShiftRegister(_proxyInformation.ProxyValriTor, 1);
        }

        /// <summary>
        /// Create the helper method nodes to get the existing proxy.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="proxyTerminal"></param>
        private void CreateAndHookUpMethodCall(Diagram diagram, out Terminal proxyTerminal)
        {
            Terminal threadIdTerminal, vinameTerminal;
            VIReferenceDfirHelper.GenerateGetThisVIManagedReference(diagram, null, out threadIdTerminal, out vinameTerminal);

            Terminal modelIdTerminal, executableTerminal, errorTerminal;
            CreateGetProxyMethodCall(_proxyInformation, diagram, out modelIdTerminal, out executableTerminal, out errorTerminal, out proxyTerminal);

            // The runtime ID is narrowed to Int32 because the model ID input of the factory method
            // is typed Int32; values above Int32.MaxValue wrap to negative numbers, for example
            // 4294967295 becomes -1.
            var runtimeIdInt = (int)_runtimeId;
            var runtimeIdConstant = Constant.Create(diagram, runtimeIdInt, PFTypes.Int32);

            // The runtime ID goes to the model ID input, which selects the control whose proxy is
            // returned.
            Wire.Create(diagram, runtimeIdConstant.OutputTerminal, modelIdTerminal);
            Wire.Create(diagram, threadIdTerminal, executableTerminal);
            Wire.Create(diagram, vinameTerminal, errorTerminal);
        }

        private TypeCastPrimitive CreateProperCastingForTypeOnWire(Diagram diagram, LeftShiftRegister shiftRegister)
        {
            // The default value only supplies the target type for the type cast; its value is
            // never read.
            var typeConstant = Constant.Create(diagram, _proxyInformation.ProxyValriTor.CreateDefaultValue(), _proxyInformation.ProxyValriTor);
            Ignore(typeConstant);

            var typeCast = TypeCastPrimitive.Create(diagram);
            // The right shift register's outer terminal carries the proxy out of the loop after
            // its single iteration.
            Wire.Create(diagram, shiftRegister.AssociatedRightShiftRegister.GetOuterTerminal(0), typeCast.XTerminal);
            Wire.Create(diagram, typeConstant.OutputTerminal, typeCast.TypeTerminal);
            return typeCast;
        }

        /// <summary>
        /// Decomposition strategy that says to always decompose
        /// </summary>
        /// <param name="targetInfo"></param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition is deferred to code generation, so type propagation and the error
            // checks above run on the undecomposed node.
            return DecomposeStrategy.DecomposeDuringCodeGeneration;
        }

        ///<inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DotNetControlReferenceDfirNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Create method to get existing proxy.
        /// </summary>
        public static void CreateGetProxyMethodCall(ControlReferenceProxyTypeInformation proxyInformation, Diagram diagram, out Terminal modelIdTerminal, out Terminal executableTerminal, out Terminal errorTerminal, out Terminal proxyTerminal)
        {
            // use method: GetProxy(runtimeId, threadId, viname, error)
            var callNode = MethodCall.CreateWithErrorTerminals(diagram,
                proxyInformation.FactoryValriTor, proxyInformation.MethodSignature);

            // Terminal positions follow the method signature: 0 and 1 are the factory reference in
            // and out, 2 and 3 the error in and out, 4 the Int32 model ID, 5 the managed VI
            // reference, and 6 the returned proxy.
            callNode.Terminals.ElementAt(0).DataType = proxyInformation.FactoryValriTor;
            callNode.Terminals.ElementAt(0).Direction = Direction.Input;

            callNode.Terminals.ElementAt(1).DataType = proxyInformation.FactoryValriTor;
            callNode.Terminals.ElementAt(1).Direction = Direction.Output;

            callNode.Terminals.ElementAt(2).DataType = PFTypes.Error;
            callNode.Terminals.ElementAt(2).Direction = Direction.Input;

            callNode.Terminals.ElementAt(3).DataType = PFTypes.Error;
            callNode.Terminals.ElementAt(3).Direction = Direction.Output;

            callNode.Terminals.ElementAt(4).DataType = PFTypes.Int32;
            callNode.Terminals.ElementAt(4).Direction = Direction.Input;

            callNode.Terminals.ElementAt(5).DataType = VIReferenceDfirHelper.ManagedVIReferenceType;
            callNode.Terminals.ElementAt(5).Direction = Direction.Input;

            callNode.Terminals.ElementAt(6).DataType = PFTypes.UInt32;
            callNode.Terminals.ElementAt(6).Direction = Direction.Output;

            // Only the inputs the caller wires and the proxy output are returned; terminals 0, 1
            // and 3 stay unwired.
            errorTerminal = callNode.Terminals.ElementAt(2);
            modelIdTerminal = callNode.Terminals.ElementAt(4);
            executableTerminal = callNode.Terminals.ElementAt(5);
            proxyTerminal = callNode.Terminals.ElementAt(6);
        }
    }
}
