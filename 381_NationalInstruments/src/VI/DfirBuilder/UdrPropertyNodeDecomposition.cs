/*
 * Turns a property node that refers to a UDR class into a DFIR graph of native method calls, each
 * inside an error case structure. DecomposeAsync chooses the route: when the class has a batch
 * function with an argument list, DecomposeAllProperties builds one call for all property items;
 * otherwise DecomposeOneProperty builds one structure per item, and their errors are either
 * chained in series or merged. On each route the native parameters are matched by name and
 * collected into dictionaries of input terminals, outputs and sinks. These are then wired in a
 * fixed order by WireMethodCallInputs, WireErrorOutputTerminals and WireMethodCallOutputs, with
 * the optional preamble and postamble able to act on the dictionaries first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using ErrorHelpers = NationalInstruments.Dfir.ErrorHelpers;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Decomposes property nodes whose instance type matches the UDR class behind the stored envoy,
    /// with optional preamble and postamble hooks that take part in wiring the inputs and outputs
    /// of each method call.
    /// </summary>
    internal sealed class UdrPropertyNodeDecomposition : IPropertyNodeDecomposition
    {
        private const int NoErrorDiagramIndex = 0;
        /// <summary>
        /// Index of the case structure diagram that WirePropertyValueOutput fills with a default
        /// value, so an output tunnel has a source in that case too; the method call itself is
        /// wired into the tunnel on diagram 0.
        /// </summary>
        private const int ErrorDiagramIndex = 1;

        /// <summary>
        /// The class definition is read from this envoy's ReferenceDefinition on every access of
        /// UdrClass, not cached.
        /// </summary>
        private readonly Envoy _udrEnvoy;

        /// <summary>
        /// Both hooks may be null, and each is checked before use; when present they receive the
        /// dictionaries before the matching wiring loop runs, so entries they add or change are
        /// wired too.
        /// </summary>
        private readonly IUdrPropertyNodePreamble _preamble;
        private readonly IUdrPropertyNodePostamble _postamble;

        /// <summary>
        /// The resolved UDR class referred to by the property node
        /// </summary>
        private UdrClass UdrClass
        {
            // A hard cast, so a reference definition of any other type throws InvalidCastException
            // at the first use.
            get { return (UdrClass)_udrEnvoy.ReferenceDefinition; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdrPropertyNodeDecomposition" /> class.
        /// </summary>
        public UdrPropertyNodeDecomposition(Envoy associatedEnvoy, IUdrPropertyNodePreamble preamble, IUdrPropertyNodePostamble postamble)
        {
            // Stored without null checks; a null envoy fails only when UdrClass is first read.
            _udrEnvoy = associatedEnvoy;
            _preamble = preamble;
            _postamble = postamble;
        }

        /// <inheritdoc/>
        public PropertyNodeDecompositionStrategy Strategy
        {
            get { return PropertyNodeDecompositionStrategy.Default; }
        }

        /// <inheritdoc/>
        public bool CanDecomposeInstanceDataType(ValriTor instanceDataType)
        {
            using (UdrClass.AcquireModelReadLock())
            {
                // Matches only when namespace, the last segment of the class name and the object
                // type all agree, read under the model lock so they come from one consistent
                // state.
                return instanceDataType.IsOfUdrClass(UdrClass.UdrNamespace, UdrClass.Name.Last, UdrClass.ObjectType);
            }
        }

        /// <inheritdoc/>
        public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path)
        {
            // Only the first path segment is ever decomposed; DecomposeOneProperty and
            // GetBatchMethodWithValueParameters throw for any path whose count is not exactly one.
            return 1;
        }

        /// <inheritdoc/>
        public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition does not depend on the node or the target.
            return DecomposeStrategy.AlwaysDecompose;
        }

        /// <inheritdoc/>
        public Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo)
        {
            // The read lock covers the whole build because FindPropertyItem, BatchFunction and the
            // hooks all read the class model; the task returned is already complete, so the lock
            // is released before the caller sees the result.
            using (UdrClass.AcquireModelReadLock())
            {
                // The instance value passes through unchanged, so instance in is tied straight to
                // instance out.
                if (propertyNode.HasInstanceTerminals)
                {
                    terminalAssociator.AssociateInputWithOutputTerminalByName(propertyNode.InstanceInTerminal.Name, propertyNode.InstanceOutTerminal.Name);
                }

                // the wire that goes into the overloads of the custom decomposition node
                var modelBeforeErrorStructureWire = Wire.Create(diagram, EmptyArray<Terminal>.Value);
                // This branch is made an input so it acts as the source of the wire; every later
                // branch taken from the wire carries the node's incoming error.
                var modelBeforeErrorStructureWireSource = modelBeforeErrorStructureWire.CreateBranch();
                modelBeforeErrorStructureWireSource.Direction = Direction.Input;
                // A connected error in feeds the wire; otherwise a default error constant does, so
                // the structures always have a defined incoming error.
                if (propertyNode.ErrorInTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByName(propertyNode.ErrorInTerminal.Name,
                        modelBeforeErrorStructureWireSource);
                }
                else
                {
                    var noErrorConstant = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.Error);
                    noErrorConstant.OutputTerminal.ConnectTo(modelBeforeErrorStructureWireSource);
                }

                // Holds the terminal that becomes the node's error out; in the serial route with
                // no property items no iteration assigns it and it stays null when associated.
                Terminal errorOuputTerminal = null;

                // A batch function with an argument list means all items are handled by one native
                // call and one error case structure.
                if (UdrClass.BatchFunction?.ArgumentList != null)
                {
                    errorOuputTerminal = DecomposeAllProperties(propertyNode, terminalAssociator, modelBeforeErrorStructureWire.CreateBranch());
                }
                else
                {
                    // Pre-incremented at each call, so items are numbered from 1; with three items
                    // the structures get 1, 2 and 3, which appear in their error source text as
                    // "Property Node (arg N)".
                    int propertyIndex = 0;
                    // The same sub-item terminal is offered to every item; GetActiveItemInput
                    // makes a new tunnel for each structure that uses it.
                    var activeItemTerminal = propertyNode.SubItemTerminal;
                    // Errors are merged only when errors inside the node are ignored and there are
                    // at least two items; with one item the serial route gives the same result.
                    if (propertyNode.IgnoreErrorsInsideNode && propertyNode.PropertyItems.Count > 1)
                    {
                        // One merge input per item, and the loop walks these inputs, so it visits
                        // each property item once in order.
                        var mergeErrorsNode = MergeErrorsNode.Create(diagram, propertyNode.PropertyItems.Count);

                        Structure previousStructure = null;
                        foreach (var destSourceTerminal in mergeErrorsNode.ErrorInTerminals)
                        {
                            var propertyItem = propertyNode.PropertyItems[propertyIndex];
                            var structure = DecomposeOneProperty(diagram, propertyItem,
                                ++propertyIndex, terminalAssociator,
                                activeItemTerminal,
                                out var errorInTerminal,
                                out var errorOutTerminal);
                            // The error terminals are wired only when both are present.
                            if (errorInTerminal != null && errorOutTerminal != null)
                            {
                                WiringHelpers.WireTogether(errorOutTerminal, destSourceTerminal, SourceModelIdSource.Union);
                                // Every structure branches from the original incoming error rather
                                // than from the previous structure's output, so an error in one
                                // item does not stop the others from running.
                                WiringHelpers.WireTogether(modelBeforeErrorStructureWire.CreateBranch(), errorInTerminal, SourceModelIdSource.Respect);

                                if (previousStructure != null)
                                {
                                    // Without an error wire between them the structures have no
                                    // data dependency, so an order connection keeps them running
                                    // in item order.
                                    Node.CreateOrderConnection(previousStructure, structure);
                                }

                                // Advanced only for items whose error terminals were present, so
                                // an order connection always links two structures whose errors
                                // were wired.
                                previousStructure = structure;
                            }
                        }

                        // The merged error of all items is the node's error out.
                        errorOuputTerminal = mergeErrorsNode.ErrorOutTerminal;
                    }
                    else
                    {
                        // there is no multi-error case
                        var incomingError = modelBeforeErrorStructureWire.CreateBranch();
                        foreach (var propertyItem in propertyNode.PropertyItems)
                        {
                            DecomposeOneProperty(diagram, propertyItem,
                                ++propertyIndex, terminalAssociator,
                                activeItemTerminal,
                                out var errorInTerminal,
                                out errorOuputTerminal);
                            if (errorInTerminal != null && errorOuputTerminal != null)
                            {
                                WiringHelpers.WireTogether(incomingError, errorInTerminal, SourceModelIdSource.Respect);
                                incomingError = errorOuputTerminal;
                            }
                        }
                    }
                }

                terminalAssociator.AssociateTerminalByName(propertyNode.ErrorOutTerminal.Name,
                    errorOuputTerminal);

                // All work is synchronous; the result reports that the node was decomposed.
                return Task.FromResult(DecompositionTransformResult.Decomposed);
            }
        }

        private Structure DecomposeOneProperty(Diagram diagram,
            PropertyItemTerminalWrapper propertyItem,
            int propertyIndex,
            DecompositionTerminalAssociator terminalAssociator,
            Terminal activeItemTerminal,
            out Terminal errorIn,
            out Terminal errorOut)
        {
            // Dotted paths with more than one segment are rejected before any node is created.
            if (propertyItem.Property.Path.Count != 1)
            {
                throw new InvalidOperationException("Not yet supporting dotted properties");
            }

            // Throws when no property in the class or its ancestors has the item's identifier.
            var udrProperty = FindPropertyItem(propertyItem);

            // Error Case Structure
            Diagram noErrorDiagram;
            // errorIn and errorOut are the structure's outer error terminals handed back to the
            // caller; caseStructErrorIn and caseStructErrorOut are the matching inner terminals
            // used by the method call and the error merge.
            var errorCaseStructure = ErrorHelpers.CreateErrorCaseStructure(diagram,
                out noErrorDiagram, out errorIn, out var caseStructErrorIn,
                out var caseStructErrorOut, out errorOut);

            var propertyMethod = GetMethodForPropertyItem(udrProperty, propertyItem.Action);
            // No accessor exists for this action. A read gets a default value constant on the
            // outer diagram for its property terminal; a write or reset creates nothing beyond the
            // structure.
            if (!propertyMethod.IsFunction())
            {
                // We must have a getter and/or setter, and neither one is present.
                if (propertyItem.Action == NIFieldAccessPolicies.Read) //without a getter, we provide a default value
                {
                    var readPropertyValue = Constant.CreateConstantWithDefaultValue(diagram,
                        propertyItem.Terminal.DataType);
                    terminalAssociator.AssociateTerminalByName(propertyItem.Terminal.Name, readPropertyValue.OutputTerminal);
                }
                // The inner error output is driven by a default error cluster, so with no accessor
                // the structure adds no error of its own.
                var caseStructureErrorConstant = Constant.CreateConstantWithDefaultValue(noErrorDiagram, PFTypes.Error);
                WiringHelpers.WireTogether(caseStructureErrorConstant.OutputTerminal, caseStructErrorOut,
                    SourceModelIdSource.Union);
                return errorCaseStructure;
            }

            // Method Call
            var methodCall = CreateMethodCallWithErrorTerminals(noErrorDiagram, propertyMethod);

            // Keyed by method terminal name; WireMethodCallInputs wires each input terminal whose
            // name has an entry and ignores keys that match no terminal.
            var terminalsToInputToMethod = new Dictionary<string, Terminal>
            {
                { methodCall.ErrorInputTerminal.Name, caseStructErrorIn }
            };

            // Output infos keyed by name; those with a sink in the second dictionary are wired to
            // it, property value outputs without a sink leave through tunnels in
            // WireMethodCallOutputs.
            var terminalsOutputFromMethod = new Dictionary<string, MethodOutputTerminalInfo>();
            var sinkForTerminalsOutputFromMethod = new Dictionary<string, Terminal>();

            // When the library path is specified on the diagram, the call has an extra "#lpi"
            // input, fed here by a path constant built from the method's library path.
            if (propertyMethod.GetSpecifyPathOnDiagram())
            {
                var libPath = NIPath.FromWindowsPath(NativeMethodType.GetLibraryPath(propertyMethod));
                terminalsToInputToMethod.Add("#lpi", Constant.Create(noErrorDiagram, libPath, PFTypes.Path).OutputTerminal);
            }

            // Each parameter is matched by its name; any name not listed is treated as a custom
            // argument read from a type attribute. Dictionary.Add throws if two parameters map to
            // the same terminal name.
            foreach (var propertyMethodParameter in propertyMethod.GetParameters())
            {
                var methodTerminal = methodCall.GetTerminalInfo(propertyMethodParameter).Input;
                Terminal nativeParameterInputTerminal;
                switch (propertyMethodParameter.GetName())
                {
                    case "UDR_Session":
                        {
                            // The session value enters the method and is also registered as an
                            // output under "UDR_Session"; WireMethodCallOutputs skips that entry
                            // unless a sink exists, but the postamble receives it.
                            nativeParameterInputTerminal = GetSessionInput(propertyItem,
                                terminalAssociator, noErrorDiagram);
                            var nativeParameterOutput = new MethodOutputTerminalInfo(nativeParameterInputTerminal, nativeParameterInputTerminal.DataType,
                                "UDR_Session");
                            terminalsOutputFromMethod.Add("UDR_Session", nativeParameterOutput);
                        }
                        break;
                    case "UDR_PropertyValue":
                        {
                            // A read registers the method's output for this parameter, coerced now
                            // to the property terminal's type, so WireMethodCallOutputs passes on
                            // a value of the type the node exposes.
                            if (propertyItem.Action == NIFieldAccessPolicies.Read)
                            {
                                var methodOutput = methodCall.GetTerminalInfo(propertyMethodParameter).Output;
                                var originalOutput =
                                    new MethodOutputTerminalInfo(
                                        CoerceParameterTerminal(methodOutput,
                                            propertyItem.Terminal.DataType),
                                        propertyItem.Terminal.DataType, propertyItem.Terminal.Name);
                                terminalsOutputFromMethod.Add(methodOutput.Name, originalOutput);
                            }
                            // A write gets a tunnel carrying the user's value; a read gets a
                            // default constant of the method's parameter type as an initial
                            // buffer.
                            nativeParameterInputTerminal = GetPropertyValueInput(propertyItem,
                                terminalAssociator, methodCall, methodTerminal, propertyMethodParameter.GetDataType());
                        }
                        break;
                    case "UDR_ErrorString":
                        {
                            // An empty string is passed in; WireErrorOutputTerminals reads this
                            // parameter's output to add the native error text.
                            nativeParameterInputTerminal = Constant.CreateConstantWithDefaultValue(noErrorDiagram,
                                PFTypes.String)
                                .OutputTerminal;
                        }
                        break;
                    case "UDR_ActiveItem":
                        {
                            nativeParameterInputTerminal = GetActiveItemInput(propertyItem,
                                terminalAssociator, methodCall, activeItemTerminal);
                        }
                        break;
                    default: // CustomArgument
                        {
                            // The attribute value is cast to string and parsed for the terminal's
                            // type; a null or empty value falls back to that type's default value
                            // in ParseArgumentValue.
                            var argumentValue = (string)propertyMethodParameter.GetDataType().GetAttributeValue("UDR_CustomArgumentAttribute").Value;
                            var argumentType = methodTerminal.DataType;
                            var constantValue = ParseArgumentValue(argumentType, argumentValue);
                            nativeParameterInputTerminal = Constant
                                .Create(noErrorDiagram, constantValue)
                                .OutputTerminal;
                        }
                        break;
                }

                terminalsToInputToMethod.Add(methodTerminal.Name, nativeParameterInputTerminal);
            }
            // One DFIR property wrapped as a single-item sequence, so the hooks get the same shape
            // as on the batch route.
            IUdrProperty dfirProperty = udrProperty.MakeDfirProperty();
            WireMethodCallInputs(EnumerableHelper.ToEnumerable<IUdrProperty>(dfirProperty), methodCall, terminalsToInputToMethod);
            // Must run before WireMethodCallOutputs because it adds the "MethodNodeError" and
            // "MethodReturnedError" outputs and their sinks, which that method then wires.
            WireErrorOutputTerminals(caseStructErrorOut, noErrorDiagram, methodCall,
                propertyIndex, terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            WireMethodCallOutputs(EnumerableHelper.ToEnumerable<IUdrProperty>(dfirProperty), methodCall, noErrorDiagram, terminalAssociator,
                terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            return errorCaseStructure;
        }

        /// <summary>
        /// Tries three sources in order: an input tunnel from the instance for a tag type whose
        /// member is not static, then an input tunnel from the given active item terminal, and
        /// otherwise a default value constant typed like the method's first input terminal whose
        /// name starts with "UDR_ActiveItem".
        /// </summary>
        private static Terminal GetActiveItemInput(PropertyItemTerminalWrapper propertyItem,
            DecompositionTerminalAssociator terminalAssociator,
            MethodCall methodCall,
            Terminal activeItemTerminal)
        {
            var instanceDataType = propertyItem.Owner.InstanceDataType;
            if (instanceDataType.IsTag())
            {
                var tunnelPropertyItem = propertyItem.Property;
                var declaringType = propertyItem.Terminal.DfirRoot.MethodType;
                if (!tunnelPropertyItem.GetMember(declaringType.GetDeclaringType()).IsStatic())
                {
                    // The tunnel enters the structure that owns the method's diagram, and its
                    // inner terminal is taken on that same diagram by index.
                    var tunnel = methodCall.ParentDiagram.ParentStructure.CreateTunnel(Direction.Input,
                        TunnelMode.LastValue, instanceDataType, instanceDataType);
                    if (propertyItem.Owner.HasInstanceInTerminal)
                    {
                        // Without an instance in terminal the tunnel's outer terminal is left
                        // unassociated.
                        terminalAssociator.AssociateTerminalByName(propertyItem.Owner.InstanceInTerminal.Name,
                            tunnel.GetOuterTerminal());
                    }

                    return tunnel.GetInnerTerminal(methodCall.ParentDiagram.Index);
                }
            }

            if (activeItemTerminal != null)
            {
                var item = activeItemTerminal;
                var tunnel = methodCall.ParentDiagram.ParentStructure.CreateTunnel(Direction.Input,
                    TunnelMode.LastValue, item.DataType, item.DataType);
                // Each call makes a fresh tunnel associated with the same terminal name, so every
                // structure in the per-item route gets the active item value through its own
                // tunnel.
                terminalAssociator.AssociateTerminalByName(item.Name, tunnel.GetOuterTerminal());
                return tunnel.GetInnerTerminal(methodCall.ParentDiagram.Index);
            }
            var inputTerminals = methodCall.InputTerminals;
            // First throws if the method has no such input; the match ignores case.
            Terminal terminal = inputTerminals.First(t =>
                t.Name.StartsWith("UDR_ActiveItem", StringComparison.OrdinalIgnoreCase));
            var activeItemConstant = Constant.CreateConstantWithDefaultValue(methodCall.ParentDiagram,
                terminal.DataType);
            return activeItemConstant.OutputTerminal;
        }

        /// <summary>
        /// Determine the native method for the action of a property item
        /// </summary>
        private static ValriTor GetMethodForPropertyItem(UdrProperty udrProperty, NIFieldAccessPolicies action)
        {
            UdrFunction method;
            // Only read, write and reset map to an accessor; any other action throws before a
            // lookup is made.
            switch (action)
            {
                case NIFieldAccessPolicies.Read:
                    method = udrProperty.GetFunction;
                    break;
                case NIFieldAccessPolicies.Write:
                    method = udrProperty.SetFunction;
                    break;
                case NIFieldAccessPolicies.Reset:
                    method = udrProperty.ResetFunction;
                    break;
                default:
                    throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Unknown action type {0}", action));
            }

            // A missing accessor gives ValriTor.Unset, which the caller checks with IsFunction.
            return method?.Signature ?? ValriTor.Unset;
        }

        /// <summary>
        /// Builds one error case structure around a single batch method call covering every
        /// property item and returns the structure's outer error output; property index -1 makes
        /// the error source text carry the failing argument number at run time.
        /// </summary>
        private Terminal DecomposeAllProperties(PropertyNode propertyNode, DecompositionTerminalAssociator terminalAssociator, Terminal errorInTerminal)
        {
            // Error Case Structure
            Diagram noErrDiagram;
            // The structure is created on the same diagram as the incoming error terminal, so the
            // wire below stays on one diagram.
            ErrorHelpers.CreateErrorCaseStructure(errorInTerminal.ParentDiagram,
                out noErrDiagram, out var caseStructErrorIn, out var innerErrorIn,
                out var caseStructErrorOut, out var errorOut);

            // Wire error source
            WiringHelpers.WireTogether(errorInTerminal, caseStructErrorIn, SourceModelIdSource.Union);

            // Method Call
            var udrMethodType = GetBatchMethodWithValueParameters(UdrClass, propertyNode.PropertyItems);
            var methodCall = CreateMethodCallWithErrorTerminals(noErrDiagram, udrMethodType);
            var terminalsToInputToMethod = new Dictionary<string, Terminal>
            {
                // Hard-wire the case structure's error input into the method node's error input terminal.
                { methodCall.ErrorInputTerminal.Name, innerErrorIn }
            };

            var terminalsOutputFromMethod = new Dictionary<string, MethodOutputTerminalInfo>();
            var sinkForTerminalsOutputFromMethod = new Dictionary<string, Terminal>();

            // Wire parameters to method
            if (udrMethodType.GetSpecifyPathOnDiagram())
            {
                var libPath = NIPath.FromWindowsPath(NativeMethodType.GetLibraryPath(udrMethodType));
                terminalsToInputToMethod.Add("#lpi", Constant.Create(noErrDiagram, libPath, PFTypes.Path).OutputTerminal);
            }
            var parameters = udrMethodType.GetParameters();
            // Advanced only by value parameters, so the n-th value parameter maps to the n-th
            // property item; this relies on GetBatchMethodWithValueParameters adding them in the
            // same order, and more value parameters than items would index past the list.
            int valueIndex = 0;
            // Collects the DFIR properties in parameter order for the preamble and postamble.
            var properties = new List<IUdrProperty>();
            foreach (var parameter in parameters)
            {
                var methodCallParameterInfo = methodCall.GetTerminalInfo(parameter);
                var methodTerminal = methodCallParameterInfo.Input;
                switch (parameter.GetName())
                {
                    case "UDR_Session":
                        {
                            // The session comes from the first item only; First throws if the node
                            // has no items.
                            var instanceParam = propertyNode.PropertyItems.First();
                            var nativeParameterInputTerminal = GetSessionInput(instanceParam, terminalAssociator, noErrDiagram);
                            var nativeParameterOutput = new MethodOutputTerminalInfo(nativeParameterInputTerminal, nativeParameterInputTerminal.DataType,
                                "UDR_Session");
                            terminalsOutputFromMethod.Add("UDR_Session", nativeParameterOutput);
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParameterInputTerminal);
                        }
                        break;
                    case "UDR_IgnoreErrors":
                        {
                            // The flag is passed to native code as 1 or 0.
                            var drivenIgnoreErrors = propertyNode.IgnoreErrorsInsideNode ? 1 : 0;
                            var nativeParamterInputTerminal = Constant.Create(noErrDiagram, drivenIgnoreErrors).OutputTerminal;
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParamterInputTerminal);
                        }
                        break;
                    case "UDR_ErrorIndex":
                        {
                            // Starts at -1; CreateErrorSourceTerminal reads the output of this
                            // parameter to build the error source text.
                            var nativeParamterInputTerminal = Constant.Create(noErrDiagram, -1).OutputTerminal;
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParamterInputTerminal);
                        }
                        break;
                    case "UDR_ErrorString":
                        {
                            var nativeParameterInputTerminal = Constant.CreateConstantWithDefaultValue(noErrDiagram,
                                PFTypes.String).OutputTerminal;
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParameterInputTerminal);
                        }
                        break;
                    case "UDR_ArrayLength":
                        {
                            // The item count gives the length of the array passed to the batch
                            // call.
                            var nativeParameterInputTerminal = Constant
                                .Create(noErrDiagram, propertyNode.PropertyItems.Count)
                                .OutputTerminal;
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParameterInputTerminal);
                        }
                        break;
                    case "UDR_ArrayStructure":
                        {
                            // The constant is built with the array type behind the parameter's
                            // array data pointer.
                            var parameterType = parameter.GetDataType().GetArrayTypeFromArrayDataPointer();
                            var nativeParameterInputTerminal = CreateArrayStructureConstant(propertyNode, noErrDiagram, parameterType).OutputTerminal;
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParameterInputTerminal);
                        }
                        break;
                    case var parameterName when parameterName.StartsWith("UDR_PropertyValuesVararg", StringComparison.OrdinalIgnoreCase):
                        {
                            var propertyItem = propertyNode.PropertyItems[valueIndex++];
                            properties.Add(FindPropertyItem(propertyItem).MakeDfirProperty());

                            // Unlike the per-item route, the read output is registered without
                            // coercion; WirePropertyValueOutput uses the method terminal's type
                            // unless it is void.
                            if (propertyItem.Action == NIFieldAccessPolicies.Read)
                            {
                                var methodOutput = methodCallParameterInfo.Output;
                                var outputTerminalInfo =
                                    new MethodOutputTerminalInfo(methodOutput, propertyItem.Terminal.DataType,
                                        propertyItem.Terminal.Name);
                                terminalsOutputFromMethod.Add(methodOutput.Name, outputTerminalInfo);
                            }

                            var nativeParamterInputTerminal = GetPropertyValueInput(propertyItem,
                                terminalAssociator, methodCall, methodTerminal,
                                parameter.GetDataType());
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParamterInputTerminal);
                        }
                        break;
                    default: // CustomArgument
                        {
                            var argumentValue = (string)parameter.GetDataType().GetAttributeValue("UDR_CustomArgumentAttribute").Value;
                            var argumentType = methodTerminal.DataType;
                            var constantValue = ParseArgumentValue(argumentType, argumentValue);
                            var nativeParamterInputTerminal = Constant
                                .Create(noErrDiagram, constantValue)
                                .OutputTerminal;
                            terminalsToInputToMethod.Add(methodTerminal.Name, nativeParamterInputTerminal);
                        }
                        break;
                }
            }

            WireMethodCallInputs(properties, methodCall, terminalsToInputToMethod);
            // Passing -1 selects the run-time error source text; this call must come before
            // WireMethodCallOutputs because it adds the error outputs and sinks.
            WireErrorOutputTerminals(caseStructErrorOut, noErrDiagram, methodCall, -1,
                terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            WireMethodCallOutputs(properties, methodCall, noErrDiagram, terminalAssociator,
                terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            return errorOut;
        }

        private enum BatchAction
        {
            Read,
            Write,
            Reset,
            SetActive
        }

        /// <summary>
        /// Builds the batch signature: the batch function's core parameters followed by one value
        /// parameter per item, named with a three-digit index. Three items give
        /// UDR_PropertyValuesVararg_000, _001 and _002; from the thousandth item on, the D3 format
        /// gives four digits. Dotted paths throw.
        /// </summary>
        internal static ValriTor GetBatchMethodWithValueParameters(UdrClass udrClass, IEnumerable<PropertyItemTerminalWrapper> propertyItems)
        {
            NativeMethodTypeBuilder builder = null;
            builder = udrClass.BatchFunction.BuildFunctionCore();

            int valueIndex = 0;
            foreach (PropertyItemTerminalWrapper propertyItem in propertyItems)
            {
                if (propertyItem.Property.Path.Count != 1)
                {
                    throw new InvalidOperationException("Not yet supporting dotted properties");
                }
                // A reset passes a UIntPtr; reads and writes pass a pointer to the native form of
                // the property terminal's type.
                var type = propertyItem.Action == NIFieldAccessPolicies.Reset ? PFTypes.UIntPtr : (UdrFunction.MakeNativeParameterType(propertyItem.Terminal.DataType)).MakePointer();
                string paramName = string.Format(CultureInfo.InvariantCulture, "{0}_{1:D3}", "UDR_PropertyValuesVararg", valueIndex++);
                if (propertyItem.Action == NIFieldAccessPolicies.Write)
                {
                    // A write's parameter type is additionally wrapped as a call library
                    // attributed type with true and an empty string.
                    type = type.CreateCallLibraryAttributedType(true, string.Empty);
                }

                builder.AddParameter(type, paramName);
            }

            return builder.CreateNativeMethodType();
        }

        /// <summary>
        /// With a negative index the source text is formatted at run time from the method's error
        /// index output plus one, so an output of 2 gives "Property Node (arg 3)"; with a
        /// non-negative index it is a constant, so index 2 gives "Property Node (arg 2)".
        /// </summary>
        private static Terminal CreateErrorSourceTerminal(Diagram noErrorDiagram, MethodCall methodCall, int propertyIndex)
        {
            if (propertyIndex < 0)
            {
                //Error.source -> FormatValuePrimitive.format string
                //ErrorIndex (starting at 1) -> FormatValuePrimitive.value
                var formatValuePrimitive = FormatValuePrimitive.Create(noErrorDiagram);
                var formatStringFromConstant = Constant.Create(noErrorDiagram, "Property Node (arg %d)");
                WiringHelpers.WireTogether(formatStringFromConstant.OutputTerminal,
                    formatValuePrimitive.FormatStringTerminal,
                    SourceModelIdSource.Union);
                IEnumerable<Terminal> outputTerminals = methodCall.OutputTerminals;
                // First throws unless the method has an output whose name starts with
                // "UDR_ErrorIndex".
                Terminal methodCallOutputIndex = outputTerminals.First(t =>
                    t.Name.StartsWith("UDR_ErrorIndex", StringComparison.OrdinalIgnoreCase));
                var incrementPrimitive = IncrementPrimitive.Create(noErrorDiagram);
                WiringHelpers.WireTogether(methodCallOutputIndex, incrementPrimitive.XTerminal, SourceModelIdSource.Union);
                WiringHelpers.WireTogether(incrementPrimitive.XPlus1Terminal, formatValuePrimitive.ValueTerminal, SourceModelIdSource.Union);
                return formatValuePrimitive.OutputStringTerminal;
            }
            
            return Constant.Create(noErrorDiagram,
                String.Format(CultureInfo.InvariantCulture, "Property Node (arg {0})", propertyIndex))
                .OutputTerminal;
        }

        private static BatchAction GetActionForPropertyItem(PropertyItemTerminalWrapper propertyItem)
        {
            // Maps only read, write and reset; SetActive is never returned, and any other action
            // throws.
            switch (propertyItem.Action)
            {
                case NIFieldAccessPolicies.Read:
                    return BatchAction.Read;
                case NIFieldAccessPolicies.Write:
                    return BatchAction.Write;
                case NIFieldAccessPolicies.Reset:
                    return BatchAction.Reset;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Unknown action type {0}", propertyItem.Action));
        }

        /// <summary>
        /// Chooses the session input in order: a tag type always gets a default UInt64 constant; a
        /// static member gets a constant of the session type, a TagRefnum named after the type when
        /// it is a tag refnum; anything else gets an input tunnel of the instance type fed from
        /// instance in.
        /// </summary>
        private static Terminal GetSessionInput(PropertyItemTerminalWrapper propertyItem, DecompositionTerminalAssociator terminalAssociator, Diagram diagram)
        {
            var sessionType = propertyItem.Owner.InstanceDataType;
            var tagType = sessionType.IsTag();
            if (tagType)
            {
                return Constant.CreateConstantWithDefaultValue(diagram, PFTypes.UInt64).OutputTerminal;
            }

            var tunnelPropertyItem = propertyItem.Property;
            var declaringType = propertyItem.Terminal.DfirRoot.MethodType;
            var sessionConstantNeeded = tunnelPropertyItem.GetMember(declaringType.GetDeclaringType()).IsStatic();
            if (sessionConstantNeeded)
            {
                // static members don't have a session, so wire a default value instead
                if (sessionType.IsTagRefnum())
                {
                    return Constant.Create(diagram, new TagRefnum(sessionType.GetName()), sessionType).OutputTerminal;
                }
                return Constant.CreateConstantWithDefaultValue(diagram, sessionType).OutputTerminal;
            }

            // The tunnel is made on the structure that owns the given diagram, and its inner
            // terminal is taken on that diagram by index.
            var tunnel = diagram.ParentStructure.CreateTunnel(Direction.Input,
                TunnelMode.LastValue, sessionType, sessionType);
            if (propertyItem.Owner.HasInstanceInTerminal)
            {
                terminalAssociator.AssociateTerminalByName(propertyItem.Owner.InstanceInTerminal.Name,
                    tunnel.GetOuterTerminal());
            }

            return tunnel.GetInnerTerminal(diagram.Index);
        }

        /// <summary>
        /// Gives the value input for one property parameter. A write tunnels in the user's value at
        /// the property terminal's type, and coercion to the native type happens later in
        /// WireMethodCallInputs. A read passes a default constant that serves as an output buffer.
        /// </summary>
        private Terminal GetPropertyValueInput(PropertyItemTerminalWrapper propertyItem,
            DecompositionTerminalAssociator terminalAssociator,
            MethodCall methodCall,
            Terminal methodCallInput,
            ValriTor nativeMethodParameterType)
        {
            var isNativeWrite = propertyItem.Action == NIFieldAccessPolicies.Write;
            if (isNativeWrite)
            {
                //Wire the write input from a tunnel
                var sessionTunnel = methodCall.ParentDiagram.ParentStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue,
                    propertyItem.Terminal.DataType, propertyItem.Terminal.DataType);
                terminalAssociator.AssociateTerminalByName(propertyItem.Terminal.Name,
                    sessionTunnel.GetOuterTerminal());
                return sessionTunnel.GetInnerTerminal(methodCall.ParentDiagram.Index);
            }
            // Read uses a default value constant of the method's parameter type
            var realType = !methodCallInput.DataType.IsVoid() ? methodCallInput.DataType : propertyItem.Terminal.DataType;
            var initializeDefaultPropertyConstant = Constant.CreateConstantWithDefaultValue(methodCallInput.ParentDiagram, realType);

            // Marked so that SanityCheckTypeDefinitionDependenciesTransform does not act on this
            // constant.
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(initializeDefaultPropertyConstant);

            // EqualsWithoutModifiers keeps type modifiers from blocking the CString match.
            if (nativeMethodParameterType.EqualsWithoutModifiers(NativeMethodParameterType.CString))
            {
                var udrProperty = FindPropertyItem(propertyItem);
                if (udrProperty.DataFormat != null
                    && udrProperty.DataFormat.Equals("CString256",
                        StringComparison.OrdinalIgnoreCase))
                {
                    // With DataFormat "CString256", matched regardless of case, the read buffer is
                    // 256 NUL characters, so the native code receives a string that already holds
                    // that much space.
                    initializeDefaultPropertyConstant.Value = new string('\0', 256);
                }
            }

            return initializeDefaultPropertyConstant.OutputTerminal;
        }

        /// <summary>
        /// Wires the output terminal from a UDR method call to a tunnel leading out of the error case structure.
        /// </summary>
        private void WirePropertyValueOutput(DecompositionTerminalAssociator terminalAssociator,
            MethodOutputTerminalInfo sourceTerminalInfo, Diagram parentDiagram)
        {
            // Only the owning structure of the given diagram is used; the tunnel's inner terminal
            // on diagram 0 takes the method value and the one on ErrorDiagramIndex takes a default
            // of the same type, so the tunnel has a source in both cases.
            var structure = parentDiagram.ParentStructure;
            // The method terminal's type wins unless it is void, in which case the type recorded
            // in the output info is used.
            var dataType = sourceTerminalInfo.MethodTerminal.DataType.IsVoid()
                ? sourceTerminalInfo.DataType
                : sourceTerminalInfo.MethodTerminal.DataType;
            var tunnel = structure.CreateTunnel(Direction.Output, TunnelMode.LastValue, dataType, dataType);
            WiringHelpers.WireTogether(sourceTerminalInfo.MethodTerminal, tunnel.GetInnerTerminal(0,0), SourceModelIdSource.Union);
            var noError = structure.Diagrams[ErrorDiagramIndex];
            var initializeDefaultTypeConstant = Constant.CreateConstantWithDefaultValue(noError, dataType);
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(initializeDefaultTypeConstant);
            WiringHelpers.WireTogether(initializeDefaultTypeConstant.OutputTerminal, tunnel.GetInnerTerminal(1,0),
                SourceModelIdSource.Union);
            // The tunnel's outer terminal stands in for the node terminal with this output's name.
            terminalAssociator.AssociateTerminalByName(sourceTerminalInfo.Name, tunnel.GetOuterTerminal(0));
        }

        /// <summary>
        /// Wire the terminals we need to hook up manually: the property value terminals and the session terminals.
        /// </summary>
        private void WireMethodCallInputs(IEnumerable<IUdrProperty> properties, MethodCall methodCall,
            Dictionary<string, Terminal> terminalsToInputToMethod)
        {
            // The preamble runs first and receives the dictionary itself, so its changes decide
            // what is wired below.
            if (_preamble != null)
            {
                _preamble.Decompose(UdrClass.GetDataTypeFromCacheOrCreate(),
                    properties,
                    methodCall.Overloads[0], methodCall.TargetName, terminalsToInputToMethod);
            }
            methodCall.InputTerminals.ForEach((methodTerminal) =>
            {
                if (terminalsToInputToMethod.ContainsKey(methodTerminal.Name))
                {
                    var sourceTerminal = terminalsToInputToMethod[methodTerminal.Name];
                    var type = methodCall.GetParameterInfo(methodTerminal);
                    // Terminals with no parameter info, such as the "#lpi" and error terminals,
                    // get an empty name and are wired directly.
                    var name = type.IsUnset() ? string.Empty : type.GetName();
                    // Only property value parameters are coerced, because their source carries the
                    // node's type while the terminal carries the native type; the name check here
                    // is case sensitive.
                    if (name == "UDR_PropertyValue" || name.StartsWith("UDR_PropertyValuesVararg", StringComparison.Ordinal))
                    {
                        WireAndCoerceParameterTerminals(sourceTerminal, methodTerminal);
                    }
                    else
                    {
                        WiringHelpers.WireTogether(sourceTerminal, methodTerminal, SourceModelIdSource.Union);
                    }
                }
            });
        }
        private void WireMethodCallOutputs(IEnumerable<IUdrProperty> properties, MethodCall methodCall, Diagram noErrorDiagram,
            DecompositionTerminalAssociator terminalAssociator,
            Dictionary<string, MethodOutputTerminalInfo> terminalsOutputFromMethod,
            Dictionary<string, Terminal> sinkForTerminalsOutputFromMethod)
        {
            if (_postamble != null)
            {
                _postamble.Decompose(UdrClass.GetDataTypeFromCacheOrCreate(),
                    properties,
                    methodCall.Overloads[0], methodCall.TargetName, terminalsOutputFromMethod);
            }

            // Outputs with a sink are wired to it directly, such as the two error outputs; outputs
            // whose key starts with "UDR_PropertyValue" (a prefix that also covers the vararg
            // names) leave through tunnels; "UDR_Session" without a sink is skipped.
            foreach (var outputTerminalInfo in terminalsOutputFromMethod)
            {
                if (sinkForTerminalsOutputFromMethod.ContainsKey(outputTerminalInfo.Key))
                {
                    var sinkTerminal = sinkForTerminalsOutputFromMethod[outputTerminalInfo.Key];
                    WiringHelpers.WireTogether(outputTerminalInfo.Value.MethodTerminal, sinkTerminal, SourceModelIdSource.Union);
                }
                else if (outputTerminalInfo.Key.StartsWith("UDR_PropertyValue", StringComparison.OrdinalIgnoreCase)
                    || outputTerminalInfo.Key.StartsWith("UDR_PropertyValuesVararg", StringComparison.OrdinalIgnoreCase))
                {
                    //The default set of terminals will push values out to the associated RenameableChain Ids
                    WirePropertyValueOutput(terminalAssociator, outputTerminalInfo.Value, noErrorDiagram);
                }
                else if (!outputTerminalInfo.Key.Equals("UDR_Session"))
                {
                    Log.Assert(1893164852, true, "terminalOutputFromMethod doesn't have a sink???");
                }
            }
        }

        /// <summary>
        /// Creates the method call node for a native signature. When the library path is specified
        /// on the diagram, four extra terminals come first and are typed by index as path in, path
        /// out, error in and error out, so the order of the name array must match those
        /// assignments, and the count 4 must equal its length.
        /// </summary>
        private static MethodCall CreateMethodCallWithErrorTerminals(Diagram noErrDiagram, ValriTor udrMethodType)
        {
            MethodCall methodCall;
            if (udrMethodType.GetSpecifyPathOnDiagram())
            {
                string[] additionalTerminals =
                {
                    "#lpi", "#lpo", "#ei", "#eo",
                };
                methodCall = MethodCall.Create_IKnowWhatIAmDoing(noErrDiagram,
                    EnumerableHelper.ToEnumerable(udrMethodType),
                    udrMethodType.GetParameters().Count(),
                    4,
                    udrMethodType.GetExtendedQualifiedName(),
                    additionalTerminals);
                // With one overload passed, overload 0 is resolved at once.
                methodCall.ResolvedOverload = 0;
                methodCall.Terminals[0].DataType = PFTypes.Path;
                methodCall.Terminals[0].Direction = Direction.Input;
                methodCall.Terminals[1].DataType = PFTypes.Path;
                methodCall.Terminals[1].Direction = Direction.Output;
                methodCall.Terminals[2].DataType = PFTypes.Error;
                methodCall.Terminals[2].Direction = Direction.Input;
                methodCall.Terminals[3].DataType = PFTypes.Error;
                methodCall.Terminals[3].Direction = Direction.Output;
            }
            else
            {
                methodCall = MethodCall.CreateWithErrorTerminals(noErrDiagram,
                    udrMethodType, udrMethodType.GetExtendedQualifiedName());
            }

            // Called on both routes after creation so the terminal set reflects the signature.
            methodCall.UpdateTerminals();
            return methodCall;
        }

        private UdrProperty FindPropertyItem(PropertyItemTerminalWrapper propertyItem)
        {
            // The identifier comes from the first path segment only, which the callers' path count
            // checks keep as the whole path.
            string propertyId = propertyItem.Property.Path.First().MemberName;
            // The search covers the class itself and its ancestors, with includeSelf true. Only the first
            // property with a matching identifier is used, and no match throws.
            var udrProperty = UdrClass.CalculateAncestors(includeSelf: true)
                                    .SelectMany(c => c.Properties)
                                    .FirstOrDefault(p => p.UdrIdentifier == propertyId);
            if (udrProperty == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "No matching UDR property for {0}", propertyItem));
            }
            return udrProperty;
        }

        /// <summary>
        /// Parse a string to a numeric value, supporting both base 10 and base 16 input strings
        /// </summary>
        /// <typeparam name="T">The desired numeric type</typeparam>
        /// <param name="converter">The <see cref="Func{String, Int32, T}"/> to convert a string into the requested base and return the corresponding numeric type.</param>
        /// <param name="argumentValue">The argument value as a string</param>
        /// <returns>The numeric representation of the string</returns>
        private static T ParseNumericArgumentValue<T>(Func<string, int, T> converter, string argumentValue)
        {
            // Whitespace is trimmed first so a leading "0x" is still found; " 0x1F " becomes
            // "0x1F", radix 16, giving 31, while "42" uses radix 10. Convert throws
            // FormatException for bad digits and OverflowException for values outside the type.
            argumentValue = argumentValue.Trim();
            var radix = argumentValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? 16 : 10;
            return converter(argumentValue, radix);
        }

        /// <summary>
        /// Turns a custom argument string into a value of the parameter's type; null or empty gives
        /// the type's default value.
        /// </summary>
        private static object ParseArgumentValue(ValriTor valriTor, string argumentValue)
        {
            if (string.IsNullOrEmpty(argumentValue))
            {
                return valriTor.CreateDefaultValue();
            }
            switch (valriTor.GetKind())
            {
                case ValriTorKind.U64:
                    return ParseNumericArgumentValue(Convert.ToUInt64, argumentValue);

                case ValriTorKind.U32:
                    return ParseNumericArgumentValue(Convert.ToUInt32, argumentValue);

                case ValriTorKind.I32:
                    return ParseNumericArgumentValue(Convert.ToInt32, argumentValue);

                case ValriTorKind.Boolean:
                    // Boolean.Parse accepts "true" or "false" in any case and throws for anything
                    // else.
                    return Boolean.Parse(argumentValue);

                case ValriTorKind.String:
                    // Strings are passed as they are, without trimming.
                    return argumentValue;

                default:
                    // Any other kind is logged and replaced by the type's default value instead of
                    // failing the build.
                    Log.ReportErrorInternal(1293690574u,
                        "Unknown custom argument type may not be handled properly");
                    return valriTor.CreateDefaultValue();
            }
        }

        /// <summary>
        /// Builds the error path of one method call: the native return value becomes an error
        /// cluster whose source text names the argument, and it is merged with the method node's
        /// own error into errorSink. The two merge inputs are only registered here as outputs with
        /// sinks; WireMethodCallOutputs wires them. The keys "MethodNodeError" and
        /// "MethodReturnedError" are added with Add, so calling this twice with the same
        /// dictionaries throws.
        /// </summary>
        private static void WireErrorOutputTerminals(Terminal errorSink,
            Diagram noErrorDiagram, MethodCall methodCall, int propertyIndex, Dictionary<string, MethodOutputTerminalInfo> terminalsOutputFromMethod,
            Dictionary<string, Terminal> sinkForTerminalsOutputFromMethod)
        {
            var methodNodeStringSource = CreateErrorSourceTerminal(noErrorDiagram, methodCall, propertyIndex);

            Terminal methodReturnIntegerErrorSource;
            Terminal errorSourceStringSink;
            Terminal methodCallReturnErrorSink;
            ErrorHelpers.CreateErrorCodeToErrorClusterNode(noErrorDiagram,
                out methodCallReturnErrorSink,
                out methodReturnIntegerErrorSource, out errorSourceStringSink);

            var methodType = methodCall.Overloads[0];
            // The return value of overload 0 feeds the error code converter, so it is read as an
            // error code.
            WiringHelpers.WireTogether(methodCall.GetTerminalInfo(methodType.GetReturnType()).Output, methodCallReturnErrorSink, SourceModelIdSource.Union);

            var udrErrorStringParameter =
                methodType.GetParameters()
                    .FirstOrDefault(p => p.GetName() == "UDR_ErrorString");
            // When the signature has a parameter named "UDR_ErrorString", its output is appended
            // to the source text, giving for example "Property Node (arg 2)" followed by the
            // native message.
            if (!udrErrorStringParameter.IsUnset())
            {
                var concatErrorMessages = ConcatenateNode.Create(noErrorDiagram, 2);
                WiringHelpers.WireTogether(methodNodeStringSource, concatErrorMessages.InputTerminals[0],
                    SourceModelIdSource.Union);
                WiringHelpers.WireTogether(methodCall.GetTerminalInfo(udrErrorStringParameter).Output,
                    concatErrorMessages.InputTerminals[1],
                    SourceModelIdSource.Union);

                methodNodeStringSource = concatErrorMessages.StringOutTerminal;
            }
            WiringHelpers.WireTogether(methodNodeStringSource, errorSourceStringSink, SourceModelIdSource.Union);

            // Merge input 0 receives the method node's error and input 1 receives the error built
            // from the return value.
            var mergeErrorsNode = MergeErrorsNode.Create(noErrorDiagram, 2);
            WiringHelpers.WireTogether(mergeErrorsNode.ErrorOutTerminal, errorSink, SourceModelIdSource.Union);

            var methodCallReturnErrorInfo = new MethodOutputTerminalInfo(methodCall.ErrorOutputTerminal, PFTypes.Error, "MethodNodeError");
            terminalsOutputFromMethod.Add("MethodNodeError", methodCallReturnErrorInfo);
            sinkForTerminalsOutputFromMethod.Add("MethodNodeError", mergeErrorsNode.InputTerminals[0]);

            var methodErrorInfo = new MethodOutputTerminalInfo(methodReturnIntegerErrorSource, PFTypes.Error, "MethodReturnedError");
            terminalsOutputFromMethod.Add("MethodReturnedError", methodErrorInfo);
            sinkForTerminalsOutputFromMethod.Add("MethodReturnedError", mergeErrorsNode.InputTerminals[1]);
        }

        /// <summary>
        /// Create convert or coercion terminals for source terminal based on destination type
        /// </summary>
        private Terminal CoerceParameterTerminal(Terminal terminal, ValriTor datatype)
        {
            // Returns a terminal carrying the source value converted to datatype, adding nodes on
            // the source terminal's diagram as needed. If either type is void the terminal is
            // returned unchanged; when the copy comparison asks for neither coercion nor
            // conversion, no node is added.
            Log.Assert(1769320681, terminal.Direction == Direction.Output, "source terminal is not output");

            if (!terminal.DataType.IsVoid() && !datatype.IsVoid())
            {
                var typeFrom = terminal.DataType;
                // Boolean to integer goes through a 0 or 1 primitive whose result is treated as
                // Int16; integer to Boolean goes through a not-equal-to-zero test. The later
                // comparison then starts from the converted type.
                if (typeFrom.IsBoolean() && datatype.IsInteger())
                {
                    var booleanTerminal =
                        BooleanTo0Or1Primitive.Create(terminal.ParentDiagram);
                    WiringHelpers.WireTogether(terminal, booleanTerminal.BooleanTerminal, SourceModelIdSource.Union);
                    terminal = booleanTerminal.ZeroOrOneTerminal;
                    typeFrom = PFTypes.Int16;
                }
                else if (typeFrom.IsInteger() && datatype.IsBoolean())
                {
                    var isNotEqualTo0Primitive =
                        IsNotEqualTo0Primitive.Create(terminal.ParentDiagram);
                    WiringHelpers.WireTogether(terminal, isNotEqualTo0Primitive.XTerminal, SourceModelIdSource.Union);
                    terminal = isNotEqualTo0Primitive.IsXNotEqualTo0Terminal;
                    typeFrom = PFTypes.Boolean;
                }
                switch (CompareDataTypes.CompareTypesForCopy(typeFrom, datatype))
                {
                    // Types that copy with coercion get a coercion node.
                    case CopyCompareResult.CoerceOn:
                        {
                            var coercionNode = CoercionNode.Create(terminal.ParentDiagram, typeFrom, datatype);
                            WiringHelpers.WireTogether(terminal, coercionNode.InputTerminal, SourceModelIdSource.Union);
                            terminal = coercionNode.OutputTerminal;
                        }
                        break;
                    case CopyCompareResult.Incompatible:
                        // Handle the UDR_Session case first: UInt64 -> Refnum
                        if (typeFrom.IsUInt64() && datatype.IsRefnum())
                        {
                            terminal = WireUIntToRefnum(terminal.ParentDiagram, terminal, datatype);
                        }
                        else if (typeFrom.IsArray() && typeFrom.GetDereferenceType().IsUInt64() && datatype.GetDereferenceType().IsRefnum())
                        {
                            // Array of UInt64 -> Array of typed refnum, so create a loop to do the work.
                            var forLoop = ForLoop.Create(terminal.ParentDiagram);
                            var sourceTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.Indexing, typeFrom,
                                PFTypes.UInt64);
                            var destTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.Indexing, datatype, datatype.GetDereferenceType());
                            WiringHelpers.WireTogether(terminal, sourceTunnel.GetOuterTerminal(), SourceModelIdSource.Union);
                            WiringHelpers.WireTogether(WireUIntToRefnum(forLoop.Diagram, 
                                sourceTunnel.GetInnerTerminal(), destTunnel.GetInnerTerminal().DataType), 
                                destTunnel.GetInnerTerminal(), SourceModelIdSource.Union);
                            terminal = destTunnel.GetOuterTerminal();
                        }
                        else if (terminal.DataType.IsRefnum() && datatype.IsUInt64())
                        {
                            terminal = WireRefnumToUInt(terminal.ParentDiagram, terminal);
                        }
                        else if (typeFrom.IsArray() && typeFrom.GetDereferenceType().IsRefnum() && datatype.GetDereferenceType().IsUInt64())
                        {
                            var forLoop = ForLoop.Create(terminal.ParentDiagram);
                            var sourceTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.Indexing, typeFrom,
                                terminal.DataType.GetDereferenceType());
                            var destTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.Indexing, datatype, PFTypes.UInt64);
                            WiringHelpers.WireTogether(terminal, sourceTunnel.GetOuterTerminal(), SourceModelIdSource.Union);
                            WiringHelpers.WireTogether(WireRefnumToUInt(forLoop.Diagram, sourceTunnel.GetInnerTerminal()), destTunnel.GetInnerTerminal(), SourceModelIdSource.Union);
                            terminal = destTunnel.GetOuterTerminal();
                        }
                        else // no native Primitive coercion nodes exist for this case, so do it the hard way
                        {
                            // The default constant only supplies the target type to the type cast;
                            // its value is not used.
                            var destTempValue = Constant.CreateConstantWithDefaultValue(terminal.ParentDiagram,
                                datatype);
                            var coerceNode = TypeCastPrimitive.Create(terminal.ParentDiagram);
                            WiringHelpers.WireTogether(terminal, coerceNode.XTerminal, SourceModelIdSource.Union);
                            WiringHelpers.WireTogether(destTempValue.OutputTerminal, coerceNode.TypeTerminal,
                                SourceModelIdSource.Union);
                            terminal = coerceNode.TypecastTerminal;
                        }
                        break;
                }

            }
            return terminal;
        }

        /// <summary>
        /// Coerces the source to the destination's type before wiring; both terminals must be on
        /// the same diagram so the coercion nodes land there too.
        /// </summary>
        private void WireAndCoerceParameterTerminals(Terminal sourceTerminal, Terminal destTerminal)
        {
            Log.Assert(1103873840, destTerminal.Direction == Direction.Input, "dest terminal is not input");
            Log.Assert(4291342864, sourceTerminal.ParentDiagram == destTerminal.ParentDiagram, "terminals must be on same diagram");

            sourceTerminal = CoerceParameterTerminal(sourceTerminal, destTerminal.DataType);
            // Wire from source to dest
            WiringHelpers.WireTogether(sourceTerminal, destTerminal, SourceModelIdSource.Union);
        }

        /// <summary>
        /// Wires the UInt64 from the source terminal into a typed refnum of the destination type.
        /// The returned terminal has the type of the typed refnum
        /// </summary>
        private static Terminal WireUIntToRefnum(Diagram diagram, Terminal sourceTerminal, ValriTor destTerminalType)
        {
            // The default refnum gives the register primitive a refnum input of the target type.
            var defaultRefnum = Constant.CreateConstantWithDefaultValue(diagram, destTerminalType);
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(defaultRefnum);
            var duplicateSession = RegisterSessionPrimitive.Create(diagram);

            WiringHelpers.WireTogether(sourceTerminal, duplicateSession.SessionTerminal, SourceModelIdSource.Union);
            WiringHelpers.WireTogether(defaultRefnum.OutputTerminal, duplicateSession.RefnumTerminal,
                SourceModelIdSource.Union);
            // Both refnum terminals are set to the target type after wiring, so the returned
            // terminal carries the typed refnum.
            duplicateSession.RefnumTerminal.DataType = destTerminalType;
            duplicateSession.DuplicateRefnumTerminal.DataType = destTerminalType;
            return duplicateSession.DuplicateRefnumTerminal;
        }

        /// <summary>
        /// Wires the typed refnum from the source terminal into its UInt64 session
        /// </summary>
        private static Terminal WireRefnumToUInt(Diagram diagram, Terminal sourceTerminal)
        {
            // The refnum terminal is given the source's type after wiring so the primitive accepts
            // that typed refnum; the returned terminal carries the UInt64 session.
            var getSession = RefnumToSessionPrimitive.Create(diagram);
            WiringHelpers.WireTogether(sourceTerminal, getSession.RefnumTerminal, SourceModelIdSource.Union);
            getSession.RefnumTerminal.DataType = sourceTerminal.DataType;
            return getSession.SessionTerminal;
        }
    }
}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member
