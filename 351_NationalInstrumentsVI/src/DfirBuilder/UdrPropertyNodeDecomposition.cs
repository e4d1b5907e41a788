/*
 * Turns a property node whose instance type belongs to a registered UDR class into DFIR made of
 * error case structures, native method calls and error conversion. CanDecomposeInstanceDataType
 * and DecomposeAsync both find the class in a locked, shared set of registered classes.
 * DecomposeAsync holds the class's model read lock while it builds. It then either hands every
 * item to one batch call (DecomposeAllProperties) or builds one case per item
 * (DecomposeOneProperty), chaining their errors in series or merging them in parallel. Each
 * builder maps input and output terminals by parameter name, lets an optional namespace-specific
 * preamble and postamble adjust those maps, and then wires them, with WireErrorOutTerminals
 * filling the output maps before WireMethodCallOutputs reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using PropertyNode = NationalInstruments.Dfir.PropertyNode;
using Direction = NationalInstruments.Dfir.Direction;
using Terminal = NationalInstruments.Dfir.Terminal;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using ForLoop = NationalInstruments.Dfir.ForLoop;
using Wire = NationalInstruments.Dfir.Wire;
using Structure = NationalInstruments.Dfir.Structure;
using Node = NationalInstruments.Dfir.Node;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Exported both as the decomposition interface and as its own type, with a shared creation
    /// policy. One container instance therefore serves both the code that calls RegisterClass and
    /// the compiler that asks for decompositions, so both see the same registered set.
    /// </summary>
    [Export(typeof(IPropertyNodeDecomposition))]
    [Export(typeof(UdrPropertyNodeDecomposition))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class UdrPropertyNodeDecomposition : IPropertyNodeDecomposition
    {
        /// <summary>
        /// Case diagram indices. Diagram 0 is the one that hosts the method call and runs when the
        /// incoming error is clear. WirePropertyValueOutput relies on the same 0/1 order through
        /// literal indices.
        /// </summary>
        private const int NoErrorDiagramIndex = 0;
        /// <summary>
        /// Diagram 1 is the error diagram, which passes the incoming error through and gets default
        /// values for read outputs.
        /// </summary>
        private const int ErrorDiagramIndex = 1;

        /// <summary>
        /// Shared by registration and lookup, which may run on different threads, so every access
        /// locks on the set itself.
        /// </summary>
        private readonly HashSet<UdrClass> _registeredClasses = new HashSet<UdrClass>();

        /// <summary>
        /// Filled by the composition container with each exported preamble, created lazily and
        /// paired with its metadata.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IUdrPropertyNodePreamble, IUdrPropertyNodePreambleInfo>> UdrPropertyNodePreambles { get; set; } = null!;

        /// <summary>
        /// Filled by the composition container with each exported postamble, created lazily and
        /// paired with its metadata.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IUdrPropertyNodePostamble, IUdrPropertyNodePostambleInfo>> UdrPropertyNodePostambles { get; set; } = null!;

        /// <summary>
        /// A type can only be decomposed after its class is added here. Adding a class that is
        /// already present leaves the set unchanged.
        /// </summary>
        internal void RegisterClass(UdrClass udrClass)
        {
            lock (_registeredClasses)
            {
                _registeredClasses.Add(udrClass);
            }
        }

        /// <summary>
        /// After removal, GetClassForType no longer matches types of this class. Removing a class
        /// that was never added does nothing.
        /// </summary>
        internal void UnregisterClass(UdrClass udrClass)
        {
            lock (_registeredClasses)
            {
                _registeredClasses.Remove(udrClass);
            }
        }

        /// <summary>
        /// Copies the registered set while holding the lock, then tests each class outside it, so
        /// each class's model read lock is taken without the set lock held. The first class the
        /// snapshot yields that matches wins. With no match, or an empty set, the result is null.
        /// </summary>
        private UdrClass? GetClassForType(ValriTor instanceDataType)
        {
            List<UdrClass> classes;
            lock (_registeredClasses)
            {
                classes = _registeredClasses.ToList();
            }
            foreach (UdrClass udrClass in classes)
            {
                // The read lock is held only while the class's namespace, name and object type are
                // read for the comparison.
                using (udrClass.AcquireModelReadLock())
                {
                    // Matching uses only the last segment of the class name, together with the
                    // namespace and object type.
                    if (instanceDataType.IsOfUdrClass(udrClass.UdrNamespace, udrClass.Name.Last, udrClass.ObjectType))
                    {
                        return udrClass;
                    }
                }
            }

            // Callers treat null as "this type cannot be decomposed".
            return null;
        }

        /// <summary>
        /// Asks the class's own host for preamble exports and takes the first one whose metadata
        /// namespace equals the class namespace. Null means no preamble, and WireMethodCallInputs
        /// then wires the input map as built.
        /// </summary>
        private IUdrPropertyNodePreamble? GetPropertyNodePreamble(UdrClass udrClass)
        {
            return udrClass.Host.GetExports<IUdrPropertyNodePreamble, IUdrPropertyNodePreambleInfo>()
                .FirstOrDefault(p => p.Metadata.UdrNamespace == udrClass.UdrNamespace)?.Value;
        }

        /// <summary>
        /// Same lookup as the preamble, for postambles. Null means WireMethodCallOutputs wires the
        /// output map unchanged.
        /// </summary>
        private IUdrPropertyNodePostamble? GetPropertyNodePostamble(UdrClass udrClass)
        {
            return udrClass.Host.GetExports<IUdrPropertyNodePostamble, IUdrPropertyNodePostambleInfo>()
                .FirstOrDefault(p => p.Metadata.UdrNamespace == udrClass.UdrNamespace)?.Value;
        }

        /// <summary>
        /// Decomposition is requested only for property nodes whose property items are faulted.
        /// </summary>
        public PropertyNodeDecompositionStrategy Strategy => PropertyNodeDecompositionStrategy.DecomposeWhenPropertyItemsFaulted;

        /// <summary>
        /// The attribute test runs first, so types without refnum namespace and class attributes
        /// never cause the registered set to be copied or any class lock to be taken.
        /// </summary>
        public bool CanDecomposeInstanceDataType(ValriTor instanceDataType)
        {
            if (!instanceDataType.HasRefnumUdrNamespaceAndClassAttributes())
            {
                return false;
            }

            return null != GetClassForType(instanceDataType);
        }

        /// <summary>
        /// Only a single path segment is ever decomposed. DecomposeOneProperty and
        /// GetBatchMethodWithValueParameters throw for longer paths.
        /// </summary>
        public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path)
        {
            return 1;
        }

        public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            // Asks for decomposition after semantic analysis, whatever the node or target.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Does all of its work synchronously and returns an already completed task. The result is
        /// Unsuccessful only when no registered class matches the instance type.
        /// </summary>
        public Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            UdrClass? udrClass = GetClassForType(propertyNode.InstanceDataType);
            if (null == udrClass)
            {
                return Task.FromResult(DecompositionTransformResult.Unsuccessful);
            }

            // The model read lock covers every read of the class's properties, functions and data
            // type made while the DFIR is built.
            using (udrClass.AcquireModelReadLock())
            {
                // The instance refnum passes through unchanged: the node's instance input is bound
                // to its instance output.
                if (propertyNode.HasInstanceTerminals)
                {
                    terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(propertyNode.InstanceInTerminal.Identifier, propertyNode.InstanceOutTerminal.Identifier);
                }

                // One wire fans the incoming error out to several places. Its first branch is the
                // input end and gets the single source. Each later CreateBranch call is a tap that
                // feeds a case structure or starts the chain.
                Wire errorWire = Wire.Create(diagram);
                Terminal errorSourceTerminal = errorWire.CreateBranch();
                errorSourceTerminal.Direction = Direction.Input;

                // A wired error in drives the wire directly. Otherwise the constant below supplies
                // a default error value, so the wire always has a source.
                if (propertyNode.ErrorInTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(propertyNode.ErrorInTerminal.Identifier, errorSourceTerminal);
                }
                else
                {
                    var constant = Constant.CreateConstantWithDefaultValue(diagram, SolvaNia.Error);
                    constant.OutputTerminal.ConnectTo(errorSourceTerminal);
                }

                Terminal errorSinkTerminal;
                // A batch function with an argument list means one call handles every item.
                // Without one, each item gets its own case and call.
                if (udrClass.BatchFunction?.ArgumentList != null)
                {
                    errorSinkTerminal = DecomposeAllProperties(udrClass, propertyNode, terminalAssociator, errorWire.CreateBranch());
                }
                else
                {
                    // Item numbers passed on are 1-based: ++index gives 1 for the first item. They
                    // appear in error sources such as "Property Node (arg 1)".
                    int index = 0;
                    var subItemTerminal = propertyNode.SubItemTerminal;

                    // This path applies only when errors are ignored and there are at least two
                    // items. A single item takes the serial path, which yields the same single
                    // case.
                    if (propertyNode.IgnoreErrorsInsideNode && propertyNode.PropertyItems.Count > 1)
                    {
                        // Instead of daisy-chaining the property error diagrams together like this:
                        //     Merge Errors --> Case(#1) --> Merge Errors --> Case(#2) --> ... --> Merge Errors --> Case(#n) --> Merge Errors
                        //
                        // we will daisy-chain the case structures directly to each other, and merge the error outputs of each case.
                        // Merge Errors --> Case(#1) --+
                        // Merge Errors --> Case(#2) --+--> Merge Errors
                        // Merge Errors --> Case(#3) --+
                        var mergeErrorsNode = MergeErrorsNode.Create(diagram, propertyNode.PropertyItems.Count);
                        // No error wire links the parallel cases, so order connections between
                        // consecutive cases keep them running in item order.
                        Structure? previousStructure = null;
                        // The merge node was created with one error input per item, so this loop
                        // walks the items by index alongside it. For example, three items give
                        // merge inputs 0 to 2 and cases numbered 1 to 3.
                        foreach (var errorMerger in mergeErrorsNode.ErrorInTerminals)
                        {
                            var propertyItem = propertyNode.PropertyItems[index];
                            var propertyCase = DecomposeOneProperty(udrClass, diagram, propertyItem, ++index, terminalAssociator, subItemTerminal, out var errorInTerminal, out var errorOutTerminal);
                            if (errorInTerminal != null && errorOutTerminal != null)
                            {
                                WiringHelpers.WireTogether(errorOutTerminal, errorMerger, SourceModelIdSource.Wire);
                                // Each case reads its own branch of the original incoming error,
                                // so an error from one item does not send the later items into
                                // their error diagrams.
                                WiringHelpers.WireTogether(errorWire.CreateBranch(), errorInTerminal, SourceModelIdSource.SourceTerminal);
                                if (previousStructure != null)
                                {
                                    Node.CreateOrderConnection(previousStructure, propertyCase);
                                }
                                previousStructure = propertyCase;
                            }
                        }
                        errorSinkTerminal = mergeErrorsNode.ErrorOutTerminal;
                    }
                    else
                    {
                        // In the serial chain each case's error output becomes the next case's
                        // error input. After one item fails, the following cases take their error
                        // diagrams and make no calls.
                        var previousErrorSourceTerminal = errorWire.CreateBranch();
                        foreach (var propertyItem in propertyNode.PropertyItems)
                        {
                            var propertyCase = DecomposeOneProperty(udrClass, diagram, propertyItem, ++index, terminalAssociator, subItemTerminal, out var errorInTerminal, out var errorOutTerminal);
                            if (errorInTerminal != null && errorOutTerminal != null)
                            {
                                WiringHelpers.WireTogether(previousErrorSourceTerminal, errorInTerminal, SourceModelIdSource.SourceTerminal);
                                previousErrorSourceTerminal = errorOutTerminal;
                            }
                        }
                        // With no property items, the loop body never runs and the node's error
                        // out is simply a branch of error in.
                        errorSinkTerminal = previousErrorSourceTerminal;
                    }
                }

                // The node's error out is bound to the end of the chain, to the merge output, or
                // to the batch case's error out.
                terminalAssociator.AssociateTerminalByIdentifier(propertyNode.ErrorOutTerminal.Identifier, errorSinkTerminal);
                return Task.FromResult(DecompositionTransformResult.Successful);
            }
        }                

        /// <summary>
        /// Builds a chunk of DFIR to lower a single UDR property. The result is a case statement that calls a single
        /// UDR function (read/write/reset one property) and passes through the error value. If the incoming error is
        /// bad, the case statement is skipped and the property value is left unchanged.
        /// </summary>
        private NationalInstruments.Dfir.Structure DecomposeOneProperty(
            UdrClass udrClass,
            NationalInstruments.Dfir.Diagram diagram,
            PropertyItemTerminalWrapper propertyItem,
            int propertyIndex,
            DecompositionTerminalAssociator terminalAssociator,
            NationalInstruments.Dfir.Terminal? parentSubItemNodeTerminal,
            out NationalInstruments.Dfir.Terminal errorIn,
            out NationalInstruments.Dfir.Terminal errorOut)
        {
            
            // Builds the case structure for one item and reports its error terminals through the
            // out parameters. Only single-segment property paths are accepted; any other length
            // throws before anything is added to the diagram.
            if (propertyItem.Property.Path.Count != 1)
            {
                throw new InvalidOperationException("Not yet supporting dotted properties");
            }

            // Throws if neither the class nor its ancestors declare a property with this
            // identifier.
            UdrProperty udrProperty = FindPropertyItem(udrClass, propertyItem);
            // The case's input tunnel carries the incoming error onto the no-error diagram, and
            // its output tunnel carries the resulting error out. The error diagram passes the
            // incoming error straight through.
            var propertyCase = ErrorHandlingScriptor.ScriptErrorCaseStructureWithErrorDiagramPassingThroughWiredInputError(diagram);
            errorIn = propertyCase.ErrorInTerminal;
            errorOut = propertyCase.ErrorOutTerminal;

            // Chooses the get, set or reset function by action. The result is Unset when the
            // property has no function for that action.
            var method = GetMethodForPropertyItem(udrProperty, propertyItem.Action);
            // No function for this action means no call. A read yields the default value of its
            // terminal type from a constant placed outside the case. The no-error diagram then
            // outputs a default-valued error.
            if (!method.IsFunction())
            {
                if (propertyItem.Action == NIFieldAccessPolicies.Read)
                {
                    var readConstant = Constant.CreateConstantWithDefaultValue(diagram, propertyItem.Terminal.DataType);
                    terminalAssociator.AssociateTerminalByIdentifier(propertyItem.Terminal.Identifier, readConstant.OutputTerminal);
                }
                WiringHelpers.WireTogether(Constant.CreateConstantWithDefaultValue(propertyCase.NoErrorDiagram, SolvaNia.Error).OutputTerminal, propertyCase.OutputTunnelInnerTerminalOnNoErrorDiagram);
                return propertyCase.CaseStructure;
            }

            // The call sits on the no-error diagram, so it runs only when the incoming error is
            // clear.
            MethodCall methodCall = CreateMethodCallWithErrorTerminals(propertyCase.NoErrorDiagram, method);

            // Inputs are keyed by call terminal identifier. The call's error input is fed from the
            // case's input tunnel, so the incoming error reaches the call.
            var terminalsToInputToMethod = new Dictionary<string, Terminal>()
            {
                { methodCall.ErrorInTerminal.Identifier, propertyCase.InputTunnelInnerTerminalOnNoErrorDiagram }
            };
            // The first map holds outputs that must leave the call, keyed by name. The second
            // holds the explicit destinations for some of those keys. Keys without a destination
            // are handled by WireMethodCallOutputs according to their prefix.
            var terminalsOutputFromMethod = new Dictionary<string, MethodOutputTerminalInfo>();
            var sinkForTerminalsOutputFromMethod = new Dictionary<string, Terminal>();


            // When the library path belongs on the diagram, a path constant feeds the "#lpi"
            // terminal that CreateMethodCallWithErrorTerminals adds for that case.
            if (NativeMethodType.GetSpecifyPathOnDiagram(method))
            {
                NIPath diagramPath = NIPath.FromWindowsPath(NativeMethodType.GetLibraryPath(method));
                terminalsToInputToMethod.Add("#lpi", Constant.Create(propertyCase.NoErrorDiagram, diagramPath, SolvaNia.Path).OutputTerminal);
            }

            // Each parameter is supplied according to its name. Unknown names fall through to
            // custom arguments.
            foreach (var methodParameter in method.GetParameters())
            {
                var methodCallTerminalInfo = methodCall.GetTerminalInfo(methodParameter);
                var methodCallTerminal = methodCallTerminalInfo.Input;
                Terminal destinationTerminal;

                switch (methodParameter.GetName())
                {
                    case "UDR_Session":
                        // The session input is also recorded as an output under "UDR_Session" so a
                        // postamble can see it. WireMethodCallOutputs wires nothing for that key.
                        destinationTerminal = GetSessionInput(propertyItem, terminalAssociator, propertyCase.NoErrorDiagram);
                        var sessionTerminalInfo = new MethodOutputTerminalInfo(
                            destinationTerminal,
                            destinationTerminal.DataType,
                            "UDR_Session");
                        terminalsOutputFromMethod.Add("UDR_Session", sessionTerminalInfo);
                        break;

                    case "UDR_PropertyValue":
                        // For a read, the parameter's output side carries the value back. It is
                        // coerced to the property terminal's type and keyed by the output
                        // terminal's identifier, which WireMethodCallOutputs tests for the
                        // property-value prefixes.
                        if (propertyItem.Action == NIFieldAccessPolicies.Read)
                        {
                            var copiedValueTerminal = methodCall.GetTerminalInfo(methodParameter).Output;
                            var outputTerminalInfo = new MethodOutputTerminalInfo(
                                CoerceParameterTerminal(copiedValueTerminal, propertyItem.Terminal.DataType),
                                propertyItem.Terminal.DataType,
                                propertyItem.Terminal.Identifier);
                            terminalsOutputFromMethod.Add(copiedValueTerminal.Identifier, outputTerminalInfo);
                        }
                        // The input side is always supplied: a tunnel from the node's value for
                        // writes, or a default buffer constant for reads and resets.
                        destinationTerminal = GetPropertyValueInput(udrClass, propertyItem, terminalAssociator, methodCall, methodCallTerminal, methodParameter.GetDataType());
                        break;

                    case "UDR_ErrorString":
                        // The error string parameter receives a default string. Its output is
                        // appended to the error source in WireErrorOutTerminals.
                        destinationTerminal = Constant.CreateConstantWithDefaultValue(propertyCase.NoErrorDiagram, SolvaNia.String).OutputTerminal;
                        break;

                    case "UDR_ActiveItem":
                        destinationTerminal = GetActiveItemInput(propertyItem, terminalAssociator, methodCall, parentSubItemNodeTerminal);
                        break;

                    default:
                        // Any other parameter takes its value from the UDR_CustomArgumentAttribute
                        // on its type, parsed to the call terminal's type. An empty attribute
                        // value gives that type's default value.
                        var value = (string)methodParameter.GetDataType().GetAttributeValue("UDR_CustomArgumentAttribute")!.Value;
                        var obj = ParseArgumentValue(methodCallTerminal.DataType, value);
                        destinationTerminal = Constant.Create(propertyCase.NoErrorDiagram, obj).OutputTerminal;
                        break;
                }
                terminalsToInputToMethod.Add(methodCallTerminal.Identifier, destinationTerminal);
            }

            // The property is passed to the preamble and the postamble along with the call.
            var property = udrProperty.MakeDfirProperty();
            // The order matters. Inputs are wired after the preamble may edit their map.
            // WireErrorOutTerminals then adds the two error entries and their sinks. Only after
            // that are the outputs wired, once the postamble has seen every entry.
            WireMethodCallInputs(udrClass, new[] { property }, methodCall, terminalsToInputToMethod);
            WireErrorOutTerminals(propertyCase.OutputTunnelInnerTerminalOnNoErrorDiagram, propertyCase.NoErrorDiagram, methodCall, propertyIndex, terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            WireMethodCallOutputs(udrClass, new[] { property }, methodCall, propertyCase.NoErrorDiagram, terminalAssociator, terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            return propertyCase.CaseStructure;
        }

        private static NationalInstruments.Dfir.Terminal GetActiveItemInput(
            PropertyItemTerminalWrapper propertyItem,
            DecompositionTerminalAssociator terminalAssociator,
            NationalInstruments.Dfir.MethodCall methodCall,
            NationalInstruments.Dfir.Terminal? activeItemTerminal)
        {
            // A tag on a non-static member is itself the active item. It is tunneled from the
            // node's instance input into the case that holds the call.
            var refnumType = propertyItem.Owner.InstanceDataType;
            if (refnumType.IsTag())
            {
                var property = propertyItem.Property;
                ValriTor methodType = propertyItem.Terminal.DfirRoot.MethodType;
                var methodTarget = property.GetMember(methodType.GetDeclaringType());
                if (!methodTarget.IsStatic())
                {
                    // The tunnel belongs to the structure around the call's diagram. Its inner
                    // terminal is taken for that diagram's index, so the value arrives where the
                    // call sits.
                    var tagNameTunnel = methodCall.ParentDiagram.ParentStructure.CreateTunnel(Direction.Input, TunnelMode.Tunneled, refnumType, refnumType);
                    if (propertyItem.Owner.HasInstanceInTerminal)
                    {
                        terminalAssociator.AssociateTerminalByIdentifier(
                            propertyItem.Owner.InstanceInTerminal.Identifier,
                            tagNameTunnel.GetOuterTerminal());
                    }
                    return tagNameTunnel.GetInnerTerminal(methodCall.ParentDiagram.Index);
                }
            }

            // When the node has a sub-item terminal, its value is tunneled in the same way and
            // bound by the sub-item terminal's identifier.
            if (activeItemTerminal != null)
            {
                var tunnel = methodCall.ParentDiagram.ParentStructure.CreateTunnel(
                    Direction.Input,
                    TunnelMode.Tunneled,
                    activeItemTerminal.DataType,
                    activeItemTerminal.DataType);
                terminalAssociator.AssociateTerminalByIdentifier(activeItemTerminal.Identifier, tunnel.GetOuterTerminal());
                return tunnel.GetInnerTerminal(methodCall.ParentDiagram.Index);
            }

            // Otherwise a default constant is used, typed like the first call input whose
            // identifier starts with "UDR_ActiveItem". First throws if the call has no such input.
            NationalInstruments.Core.EnumerableView<Terminal> udrMethodInputTerminals = methodCall.InputTerminals;
            var activeItemTerminalInfo = udrMethodInputTerminals.First(t => t.Identifier.StartsWith("UDR_ActiveItem", StringComparison.OrdinalIgnoreCase));
            return Constant.CreateConstantWithDefaultValue(methodCall.ParentDiagram, activeItemTerminalInfo.DataType).OutputTerminal;
        }

        private static ValriTor GetMethodForPropertyItem(UdrProperty udrProperty, NIFieldAccessPolicies action)
        {
            // Read maps to the get function, Write to the set function and Reset to the reset
            // function. Any other action throws.
            NationalInstruments.VI.SourceModel.UdrFunction? methodFunction = action switch
            {
                NIFieldAccessPolicies.Read => udrProperty.GetFunction,
                NIFieldAccessPolicies.Write => udrProperty.SetFunction,
                NIFieldAccessPolicies.Reset => udrProperty.ResetFunction,
                _ => throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unknown action type {0}", action))
            };

           // A missing function gives Unset, which callers detect through IsFunction.
           return methodFunction == null ? ValriTor.Unset : methodFunction.Signature;
        }

        /// <summary>
        /// Used when the udr class has a batch function.
        /// Generates a case structure around the batch function call and option handling
        /// </summary>
        private NationalInstruments.Dfir.Terminal DecomposeAllProperties(UdrClass udrClass,
            PropertyNode propertyNode,
            DecompositionTerminalAssociator terminalAssociator,
            NationalInstruments.Dfir.Terminal errorInTerminal)
        {
            // Builds a single case around one batch call for all items and returns that case's
            // error out. The case goes on the diagram that holds the given error branch, and that
            // branch drives the case's error input.
            var propertyCase = ErrorHandlingScriptor.ScriptErrorCaseStructureWithErrorDiagramPassingThroughWiredInputError(errorInTerminal.ParentDiagram);
            WiringHelpers.WireTogether(errorInTerminal, propertyCase.ErrorInTerminal);

            // The batch signature gains one vararg parameter per item, in item order. The vararg
            // case below depends on that order.
            ValriTor method = GetBatchMethodWithValueParameters(udrClass, propertyNode.PropertyItems);
            MethodCall methodCall = CreateMethodCallWithErrorTerminals(propertyCase.NoErrorDiagram, method);

            var terminalsToInputToMethod = new Dictionary<string, Terminal>()
            {
                { methodCall.ErrorInTerminal.Identifier, propertyCase.InputTunnelInnerTerminalOnNoErrorDiagram }
            };
            var terminalsOutputFromMethod = new Dictionary<string, MethodOutputTerminalInfo>();
            var sinkForTerminalsOutputFromMethod = new Dictionary<string, Terminal>();
            List<IUdrProperty> matchingUdrProperties;

            // As in the single-property path, a diagram-specified library path is fed to "#lpi" as
            // a path constant.
            if (NativeMethodType.GetSpecifyPathOnDiagram(method))
            {
                NIPath diagramPath = NIPath.FromWindowsPath(NativeMethodType.GetLibraryPath(method));
                terminalsToInputToMethod.Add("#lpi", Constant.Create(propertyCase.NoErrorDiagram, diagramPath, SolvaNia.Path).OutputTerminal);
            }

            // Properties are collected in vararg order. propertyIndex pairs the Nth vararg
            // parameter with the Nth item, matching how GetBatchMethodWithValueParameters appended
            // them.
            matchingUdrProperties = new List<IUdrProperty>();
            var propertyIndex = 0;
            foreach (var methodParameter in method.GetParameters())
            {
                Terminal destinationTerminal;
                TerminalInfo methodCallTerminalInfo = methodCall.GetTerminalInfo(methodParameter);
                var methodCallTerminal = methodCallTerminalInfo.Input;

                switch (methodParameter.GetName())
                {
                    case "UDR_Session":
                        var properties = propertyNode.PropertyItems;
                        // The session comes from the first item. First throws if the node has no
                        // items.
                        destinationTerminal = GetSessionInput(properties.First(), terminalAssociator, propertyCase.NoErrorDiagram);
                        var sessionTerminalInfo = new MethodOutputTerminalInfo(
                            destinationTerminal,
                            destinationTerminal.DataType,
                            "UDR_Session");
                        terminalsOutputFromMethod.Add("UDR_Session", sessionTerminalInfo);
                        break;

                    case "UDR_IgnoreErrors":
                        // The ignore-errors flag is passed as 1 or 0.
                        var numericParameterValue = propertyNode.IgnoreErrorsInsideNode ? 1 : 0;
                        destinationTerminal = Constant.Create(propertyCase.NoErrorDiagram, numericParameterValue).OutputTerminal;
                        break;

                    case "UDR_ErrorIndex":
                        // The error index input starts at -1. Its output is read back by
                        // CreateErrorSourceTerminal to name the item that failed.
                        destinationTerminal = Constant.Create(propertyCase.NoErrorDiagram, -1).OutputTerminal;
                        break;

                    case "UDR_ErrorString":
                        destinationTerminal = Constant.CreateConstantWithDefaultValue(propertyCase.NoErrorDiagram, SolvaNia.String).OutputTerminal;
                        break;

                    case "UDR_ArrayLength":
                        // Array length equals the item count, which is also the length of the
                        // array structure constant.
                        destinationTerminal = Constant.Create(propertyCase.NoErrorDiagram, propertyNode.PropertyItems.Count).OutputTerminal;
                        break;

                    case "UDR_ArrayStructure":
                        // The parameter is a pointer to an array. Its element cluster type is used
                        // to build one entry per item.
                        ValriTor nativeMethodArrayStructType = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(methodParameter.GetDataType());
                        destinationTerminal = CreateArrayStructureConstant(udrClass, propertyNode, propertyCase.NoErrorDiagram, nativeMethodArrayStructType).OutputTerminal;
                        break;

                    default:
                        if (methodParameter.GetName().StartsWith("UDR_PropertyValuesVararg", StringComparison.OrdinalIgnoreCase))
                        {
                            properties = propertyNode.PropertyItems;
                            PropertyItemTerminalWrapper propertyItem = properties[propertyIndex++];

                            matchingUdrProperties.Add(FindPropertyItem(udrClass, propertyItem).MakeDfirProperty());

                            if (propertyItem.Action == NIFieldAccessPolicies.Read)
                            {
                                // Unlike the single-property path, the read output is recorded
                                // without CoerceParameterTerminal. The output tunnel therefore
                                // takes the call terminal's type unless that type is void.
                                methodCallTerminalInfo = methodCall.GetTerminalInfo(methodParameter);
                                var copiedValueTerminal = methodCallTerminalInfo.Output;
                                var outputTerminalInfo = new MethodOutputTerminalInfo(
                                    copiedValueTerminal,
                                    propertyItem.Terminal.DataType,
                                    propertyItem.Terminal.Identifier);
                                terminalsOutputFromMethod.Add(copiedValueTerminal.Identifier, outputTerminalInfo);
                            }

                            destinationTerminal = GetPropertyValueInput(udrClass, propertyItem, terminalAssociator, methodCall, methodCallTerminal, methodParameter.GetDataType());
                        }
                        else
                        {
                            // Non-vararg parameters not named above are custom arguments parsed
                            // from the parameter type's attribute.
                            var value = (string)methodParameter.GetDataType().GetAttributeValue("UDR_CustomArgumentAttribute")!.Value;
                            var obj = ParseArgumentValue(methodCallTerminal.DataType, value);
                            destinationTerminal = Constant.Create(propertyCase.NoErrorDiagram, obj).OutputTerminal;
                        }
                        break;
                }

                terminalsToInputToMethod.Add(methodCallTerminal.Identifier, destinationTerminal);
            }

            // Preamble and postamble receive every property, in parameter order.
            WireMethodCallInputs(udrClass, matchingUdrProperties, methodCall, terminalsToInputToMethod);
            WireErrorOutTerminals(propertyCase.OutputTunnelInnerTerminalOnNoErrorDiagram, propertyCase.NoErrorDiagram, methodCall, -1 /* do not set error index if multiple prop node */, terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);
            WireMethodCallOutputs(udrClass, matchingUdrProperties, methodCall, propertyCase.NoErrorDiagram, terminalAssociator, terminalsOutputFromMethod, sinkForTerminalsOutputFromMethod);

            return propertyCase.ErrorOutTerminal;
        }

        /// <summary>
        /// Builds the batch signature from the class's batch function core and appends one
        /// parameter per item. For example, three items add UDR_PropertyValuesVararg_000, _001 and
        /// _002; the D3 format pads to three digits, and index 1000 gives four. Dotted paths throw
        /// part-way through the build.
        /// </summary>
        internal static ValriTor GetBatchMethodWithValueParameters(UdrClass udrClass, IEnumerable<PropertyItemTerminalWrapper> propertyItems)
        {
            NativeMethodTypeBuilder? method = null;
            method = udrClass.BatchFunction!.BuildFunctionCore();

            int index = 0;
            foreach (PropertyItemTerminalWrapper propertyItem in propertyItems)
            {
                if (propertyItem.Property.Path.Count != 1)
                {
                    throw new InvalidOperationException("Not yet supporting dotted properties");
                }

                // A reset passes a UIntPtr instead of a value. Reads and writes pass a pointer to
                // the native form of the terminal's data type.
                ValriTor terminalType = propertyItem.Action == NIFieldAccessPolicies.Reset
                    ? SolvaNia.UIntPtr
                    : UdrFunction.MakeNativeParameterType(propertyItem.Terminal.DataType).MakePointer();

                string name = string.Format(CultureInfo.InvariantCulture, "{0}_{1:D3}", "UDR_PropertyValuesVararg", index++);
                if (propertyItem.Action == NIFieldAccessPolicies.Write)
                {
                    // Write parameters are additionally attributed as call-library types with
                    // strings passed as arrays.
                    terminalType = NativeMethodParameterType.CreateCallLibraryAttributedType(terminalType, stringAsArray: true, arrayElmType: string.Empty);
                }
                method.AddParameter(terminalType, name);
            }

            return method.CreateType();
        }

        /// <summary>
        /// Builds a fixed-size array of the pointed-to cluster type with one element per property
        /// item. Each element is filled field by field: UDR_FieldAccess gets the item's action, and
        /// every other field gets the property's custom argument value named like the field, parsed
        /// to the field's type.
        /// </summary>
        private Constant CreateArrayStructureConstant(
            UdrClass udrClass,
            PropertyNode propertyNode,
            NationalInstruments.Dfir.Diagram noErrDiagram,
            ValriTor arrayStructType)
        {
            // For example, two items give a fixed-size array of length 2.
            // CreateDefaultValueAllocatingArrays allocates the element clusters so they can be
            // written in place.
            ValriTor type = arrayStructType.GetDereferenceType().MakeFixedSizeArray(new[] { propertyNode.PropertyItems.Count });
            var dataValue = (ClusterFieldCollection)type.CreateDefaultValueAllocatingArrays();
            ICluster[] clusters = dataValue.ToArray();
            for (int arrayIndex = 0; arrayIndex < clusters.Length; arrayIndex++)
            {
                ICluster clusterValue = clusters[arrayIndex];
                // Element i belongs to item i, the same order as the vararg parameters.
                PropertyItemTerminalWrapper propertyWrapper = propertyNode.PropertyItems[arrayIndex];
                UdrProperty property = FindPropertyItem(udrClass, propertyWrapper);
                int valueIndex = 0;
                ValriTor arrayDataType = arrayStructType.GetDereferenceType();
                foreach (ValriTor fieldType in arrayDataType.GetFields())
                {
                    if (fieldType.GetName() == "UDR_FieldAccess")
                    {
                        // The action is written as the BatchAction ordinal. For example, items
                        // [read A, write B] give 0 and 1.
                        int action = (int)GetActionForPropertyItem(propertyWrapper);
                        clusterValue[valueIndex++] = action;
                    }
                    else
                    {
                        // The lookup runs without a function and uses the property and the field
                        // name. An empty result makes ParseArgumentValue return the field type's
                        // default value.
                        string argumentValue = UdrFunction.LookupCustomArgumentValue(udrFunction: null, property, fieldType.GetName());
                        clusterValue[valueIndex++] = ParseArgumentValue(fieldType.GetDataType(), argumentValue);
                    }
                }
            }

            return Constant.Create(noErrDiagram, clusters);
        }

        /// <summary>
        /// Returns the string that names the failing item in the converted error. A non-negative
        /// index gives a fixed text such as "Property Node (arg 2)".
        /// </summary>
        private static NationalInstruments.Dfir.Terminal CreateErrorSourceTerminal(NationalInstruments.Dfir.Diagram noErrorDiagram, NationalInstruments.Dfir.MethodCall methodCall, int propertyIndex)
        {
            // No index -- means that there are multiple property items.
            if (propertyIndex < 0) 
            {
                // A negative index means several items share one call, so the text is built at run
                // time from the call's returned error index.
                FormatValuePrimitive formatValuePrimitive = NationalInstruments.Dfir.FormatValuePrimitive.Create(noErrorDiagram);
                WiringHelpers.WireTogether(
                    NationalInstruments.Dfir.Constant.Create(noErrorDiagram, "Property Node (arg %d)").OutputTerminal,
                    formatValuePrimitive.FormatStringTerminal);
                
                IEnumerable<Terminal> udrMethodOutputTerminals = methodCall.OutputTerminals;
                // First throws if the call has no output whose identifier starts with
                // "UDR_ErrorIndex".
                var terminalErrorIndex = udrMethodOutputTerminals.First(t => t.Identifier.StartsWith("UDR_ErrorIndex", StringComparison.OrdinalIgnoreCase));
                // The returned index is incremented before formatting. A returned 2 reads
                // "Property Node (arg 3)", matching the 1-based numbering of single-property
                // messages.
                IncrementPrimitive incrementPrimitive = IncrementPrimitive.Create(noErrorDiagram);
                WiringHelpers.WireTogether(terminalErrorIndex, incrementPrimitive.InputTerminal);
                WiringHelpers.WireTogether(incrementPrimitive.OutputTerminal, formatValuePrimitive.ValueInTerminal);
                return formatValuePrimitive.StringOutTerminal;
            }

            var errorSourceString = string.Format(CultureInfo.InvariantCulture, "Property Node (arg {0})", propertyIndex);
            return Constant.Create(noErrorDiagram, errorSourceString).OutputTerminal;
        }

        /// <summary>
        /// Converts a field access policy to the value written into UDR_FieldAccess fields. Any
        /// policy other than read, write or reset throws.
        /// </summary>
        private static BatchAction GetActionForPropertyItem(PropertyItemTerminalWrapper propertyItem)
        {
            return propertyItem.Action switch
            {
                NIFieldAccessPolicies.Read => BatchAction.Read,
                NIFieldAccessPolicies.Write => BatchAction.Write,
                NIFieldAccessPolicies.Reset => BatchAction.Reset,
                _ => throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Unknown action type {0}", propertyItem.Action))
            };
        }

        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order.
        /// CreateArrayStructureConstant writes these integers into the native array, so reordering
        /// the members changes what the call receives.
        /// </summary>
        private enum BatchAction
        {
            Read,
            Write,
            Reset,
            SetActive
        }

        /// <summary>
        /// Chooses the session value passed to the call. A tag instance gets a default UInt64. A
        /// static member gets a constant refnum that ignores the node's instance input. An instance
        /// member gets the node's instance input, tunneled into the case.
        /// </summary>
        private static NationalInstruments.Dfir.Terminal GetSessionInput(
            PropertyItemTerminalWrapper propertyItem,
            DecompositionTerminalAssociator terminalAssociator,
            NationalInstruments.Dfir.Diagram diagram)
        {
            var refnumType = propertyItem.Owner.InstanceDataType;
            if (refnumType.IsTag())
            {
                return Constant.CreateConstantWithDefaultValue(diagram, SolvaNia.UInt64).OutputTerminal;
            }

            var property = propertyItem.Property;
            ValriTor methodType = propertyItem.Terminal.DfirRoot.MethodType;
            var methodTarget = property.GetMember(methodType.GetDeclaringType());
            if (methodTarget.IsStatic())
            {
                if (refnumType.IsTagRefnum())
                {
                    // A static member on a tag refnum gets a constant TagRefnum named after the
                    // refnum type. Other refnum types get their default value.
                    return Constant.Create(diagram, new TagRefnum(refnumType.GetName()), refnumType).OutputTerminal;
                }
                else
                {
                    return Constant.CreateConstantWithDefaultValue(diagram, refnumType).OutputTerminal;
                }
            }
            else
            {
                // The tunnel is created on the structure containing the given diagram. It is bound
                // only when the node has an instance input, so without one the tunnel's outer side
                // stays unbound.
                Tunnel sessionRefnumnTunnel = diagram.ParentStructure.CreateTunnel(Direction.Input, TunnelMode.Tunneled, refnumType, refnumType);
                if (propertyItem.Owner.HasInstanceInTerminal)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(propertyItem.Owner.InstanceInTerminal.Identifier, sessionRefnumnTunnel.GetOuterTerminal() );
                }
                return sessionRefnumnTunnel.GetInnerTerminal(diagram.Index);
            }
        }

        private NationalInstruments.Dfir.Terminal GetPropertyValueInput(
            UdrClass udrClass,
            PropertyItemTerminalWrapper propertyItem,
            DecompositionTerminalAssociator terminalAssociator,
            NationalInstruments.Dfir.MethodCall methodCall,
            NationalInstruments.Dfir.Terminal methodCallInput,
            ValriTor nativeMethodParameterType)
        {
            // A write tunnels the node's value terminal into the case. WireMethodCallInputs then
            // coerces it to the call's parameter type.
            if (propertyItem.Action == NIFieldAccessPolicies.Write)
            {
                var write = methodCall.ParentDiagram.ParentStructure.CreateTunnel(
                    Direction.Input,
                    TunnelMode.Tunneled,
                    propertyItem.Terminal.DataType,
                    propertyItem.Terminal.DataType);
                terminalAssociator.AssociateTerminalByIdentifier(propertyItem.Terminal.Identifier, write.GetOuterTerminal());
                return write.GetInnerTerminal(methodCall.ParentDiagram.Index);
            }

            // Reads and resets pass a default-valued buffer typed like the call input. If that
            // input is void, the property terminal's type is used instead.
            var imputedDataType = !methodCallInput.DataType.IsVoid() ? methodCallInput.DataType : propertyItem.Terminal.DataType;
            var constant = Constant.CreateConstantWithDefaultValue(methodCallInput.ParentDiagram, imputedDataType);
            // The constant is excluded from the type definition dependency sanity check.
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(constant);

            // A CString parameter whose property data format is CString256 (case-insensitive) gets
            // a 256-character buffer of NULs.
            if (nativeMethodParameterType.EqualsWithoutModifiers(NativeMethodParameterType.CString))
            {
                var udrProperty = FindPropertyItem(udrClass, propertyItem);
                if (udrProperty.DataFormat != null && udrProperty.DataFormat.Equals("CString256", StringComparison.OrdinalIgnoreCase))
                {
                    constant.Value = new string('\0', 256); // necessary for a cluster *value* to have a correct cStringFixLen default value
                }
            }

            return constant.OutputTerminal;
        }

        /// <summary>
        /// Carries a read value out of the case. The no-error diagram wires the call output, the
        /// error diagram wires a default constant, and the outer tunnel terminal is bound under the
        /// property terminal's identifier, so a skipped call reads as the type's default value.
        /// </summary>
        private void WirePropertyValueOutput(
            DecompositionTerminalAssociator terminalAssociator,
            MethodOutputTerminalInfo sourceTerminalInfo,
            NationalInstruments.Dfir.Diagram parentDiagram)
        {
            var structure = parentDiagram.ParentStructure;
            // The tunnel takes the call terminal's type unless that type is void, in which case it
            // uses the recorded property type.
            var dataType = sourceTerminalInfo.MethodTerminal.DataType.IsVoid() ? sourceTerminalInfo.DataType : sourceTerminalInfo.MethodTerminal.DataType;
            Tunnel tunnel = structure.CreateTunnel(Direction.Output, TunnelMode.Tunneled, dataType, dataType);

            WiringHelpers.WireTogether(
                sourceTerminalInfo.MethodTerminal,
                tunnel.GetInnerTerminal(0));

            var constant = Constant.CreateConstantWithDefaultValue(
                structure.Diagrams[1],
                dataType);
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(constant);

            WiringHelpers.WireTogether(
                constant.OutputTerminal,
                tunnel.GetInnerTerminal(1));

            terminalAssociator.AssociateTerminalByIdentifier(
                sourceTerminalInfo.Name,
                tunnel.GetOuterTerminal(0));
        }

        private void WireMethodCallInputs(
            UdrClass udrClass,
            IEnumerable<IUdrProperty> properties,
            NationalInstruments.Dfir.MethodCall methodCall,
            Dictionary<string, NationalInstruments.Dfir.Terminal> terminalsToInputToMethod)
        {
            // A preamble may add, replace or remove entries in the input map before anything is
            // wired.
            IUdrPropertyNodePreamble? propertyNodePreamble = GetPropertyNodePreamble(udrClass);
            
            if (propertyNodePreamble != null)
            {
                propertyNodePreamble.Decompose(
                    udrClass.GetDataTypeFromCacheOrCreate(),
                    properties,
                    methodCall.MethodSignature,
                    methodCall.TargetName.CreateExtendedQualifiedName(),
                    terminalsToInputToMethod);
            }

            // Only call inputs with an entry in the map are wired. Map keys that match no call
            // input are ignored.
            methodCall.InputTerminals.ForEach(methodTerminal =>
            {
                if (terminalsToInputToMethod.ContainsKey(methodTerminal.Identifier))
                {
                    Terminal terminal = terminalsToInputToMethod[methodTerminal.Identifier];
                    ValriTor parameterInfo = methodCall.GetParameterInfo(methodTerminal);
                    // Unset parameter info, as for the extra path and error terminals, gives an
                    // empty name, so those terminals are wired directly.
                    string name = parameterInfo.IsUnset() ? string.Empty : parameterInfo.GetName();
                    // Property value parameters may differ in type from their source, so they go
                    // through coercion. Other inputs are wired as they are.
                    if (name == "UDR_PropertyValue" || name.StartsWith("UDR_PropertyValuesVararg", StringComparison.Ordinal))
                    {
                        WireAndCoerceParameterTerminals(terminal, methodTerminal);
                    }
                    else
                    {
                        WiringHelpers.WireTogether(terminal, methodTerminal);
                    }
                }
            });
        }

        private void WireMethodCallOutputs(
            UdrClass udrClass,
            IEnumerable<IUdrProperty> properties,
            NationalInstruments.Dfir.MethodCall methodCall,
            NationalInstruments.Dfir.Diagram noErrorDiagram,
            DecompositionTerminalAssociator terminalAssociator,
            Dictionary<string, MethodOutputTerminalInfo> terminalsOutputFromMethod,
            Dictionary<string, NationalInstruments.Dfir.Terminal> sinkForTerminalsOutputFromMethod)
        {
            // A postamble may rewrite the output map, including the two error entries, before the
            // outputs are wired.
            IUdrPropertyNodePostamble? postamble = GetPropertyNodePostamble(udrClass);
            if (postamble != null)
            {
                postamble.Decompose(
                    udrClass.GetDataTypeFromCacheOrCreate(),
                    properties,
                    methodCall.MethodSignature,
                    methodCall.TargetName.CreateExtendedQualifiedName(),
                    terminalsOutputFromMethod);
            }

            foreach (var info in terminalsOutputFromMethod)
            {
                // Entries with an explicit sink, such as the two error entries feeding the merge
                // node, are wired directly to that sink.
                if (sinkForTerminalsOutputFromMethod.ContainsKey(info.Key))
                {
                    var terminal = sinkForTerminalsOutputFromMethod[info.Key];
                    WiringHelpers.WireTogether(
                        info.Value.MethodTerminal,
                        terminal);
                }
                else if (info.Key.StartsWith("UDR_PropertyValue", StringComparison.OrdinalIgnoreCase)
                    || info.Key.StartsWith("UDR_PropertyValuesVararg", StringComparison.OrdinalIgnoreCase))
                {
                    // Property value outputs leave the case through a tunnel that is bound to the
                    // node's property terminal.
                    WirePropertyValueOutput(terminalAssociator, info.Value, noErrorDiagram);
                }
                else if (!info.Key.Equals("UDR_Session"))
                {
                    Log.Assert(1893164852u, true, "terminalOutputFromMethod doesn't have a sink???");
                }
            }
        }

        /// <summary>
        /// Creates the call node on the no-error diagram. When the library path belongs on the
        /// diagram, the call gets four extra terminals placed first, "#lpi", "#lpo", "#ei" and
        /// "#eo", followed by one terminal per parameter, and their types and directions are set by
        /// index before the terminals are refreshed.
        /// </summary>
        private static NationalInstruments.Dfir.MethodCall CreateMethodCallWithErrorTerminals(NationalInstruments.Dfir.Diagram noErrDiagram, ValriTor udrMethodType)
        {
            MethodCall methodCall;
            if (NativeMethodType.GetSpecifyPathOnDiagram(udrMethodType))
            {
                string[] terminalOrder = new[]
                {
                    "#lpi",
                    "#lpo",
                    "#ei",
                    "#eo"
                }.Concat(udrMethodType.GetParameters().Select(p => p.GetName())).ToArray();

                methodCall = MethodCall.Create_IKnowWhatIAmDoing(
                  noErrDiagram,
                  udrMethodType,
                  udrMethodType.GetParameters().Count(),
                  4, // 4 extra terminals for path wiring and error wiring
                  NativeMethodType.GetExtendedQualifiedName(udrMethodType)!.CreateCompilableDefinitionName(),
                  terminalOrder);

                // Terminals 0 and 1 carry the library path in and out. Terminals 2 and 3 carry the
                // error in and out, matching the order of the array above.
                methodCall.Terminals[0].DataType = NationalInstruments.DataTypes.SolvaNia.Path;
                methodCall.Terminals[0].Direction = Direction.Input;
                methodCall.Terminals[1].DataType = NationalInstruments.DataTypes.SolvaNia.Path;
                methodCall.Terminals[1].Direction = Direction.Output;
                methodCall.Terminals[2].DataType = NationalInstruments.DataTypes.SolvaNia.Error;
                methodCall.Terminals[2].Direction = Direction.Input;
                methodCall.Terminals[3].DataType = NationalInstruments.DataTypes.SolvaNia.Error;
                methodCall.Terminals[3].Direction = Direction.Output;

                methodCall.UpdateTerminals();
            }
            else
            {
                // Without a diagram path, the standard factory adds the error terminals itself.
                methodCall = MethodCall.CreateWithErrorTerminals(noErrDiagram, udrMethodType, NativeMethodType.GetExtendedQualifiedName(udrMethodType)!.CreateCompilableDefinitionName());
            }
            return methodCall;
        }

        /// <summary>
        /// Matches the first path segment's member name against UdrIdentifier across the class and
        /// its ancestors, excluding interfaces. The first match in the order CalculateAncestors
        /// returns wins, and no match throws.
        /// </summary>
        private UdrProperty FindPropertyItem(UdrClass udrClass, PropertyItemTerminalWrapper propertyItem)
        {
            var propertyId = propertyItem.Property.Path.First().MemberName;
            var udrProperty = udrClass.CalculateAncestors(allowInterfaces: false)
                .SelectMany(c => c.Properties)
                .FirstOrDefault(p => p.UdrIdentifier == propertyId);

            if (udrProperty == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "No matching UDR property for {0}", propertyItem));
            }
            return udrProperty;
        }

        /// <summary>
        /// Trims the value and chooses base 16 when it starts with "0x" in either case, otherwise
        /// base 10. For example, "0x1F" gives 31 and " 42 " gives 42. Convert's base-16 overloads
        /// accept the 0x prefix; the numeric converters throw on values they cannot parse or that
        /// overflow the type.
        /// </summary>
        private static T ParseNumericArgumentValue<T>(Func<string, int, T> converter, string argumentValue)
        {
            argumentValue = argumentValue.Trim();
            int fromBase = argumentValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? 16 : 10;
            return converter.Invoke(argumentValue, fromBase);
        }

        /// <summary>
        /// Converts a custom argument string to a value of the given type. Null or empty strings
        /// give the type's default value. Booleans use bool.Parse, which accepts "true" or "false"
        /// in any case and throws otherwise. Strings are returned as they are.
        /// </summary>
        private static object? ParseArgumentValue(ValriTor valriTor, string argumentValue)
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
                    return bool.Parse(argumentValue);

                case ValriTorKind.String:
                    return argumentValue;

                default:
                    // Any other kind is reported internally and falls back to the type's default
                    // value instead of throwing.
                    Log.ReportErrorInternal(1293690574u, "Unknown custom argument type may not be handled properly");
                    return valriTor.CreateDefaultValue();
            }
        }

        /// <summary>
        /// Builds the call's error handling on the no-error diagram. The return value is turned
        /// into an error cluster with the item's source text, then merged with the call node's own
        /// error output into the case's output tunnel.
        /// </summary>
        private static void WireErrorOutTerminals(
            NationalInstruments.Dfir.Terminal errorSink,
            NationalInstruments.Dfir.Diagram noErrorDiagram,
            NationalInstruments.Dfir.MethodCall methodCall,
            int propertyIndex,
            Dictionary<string, MethodOutputTerminalInfo> terminalsOutputFromMethod,
            Dictionary<string, NationalInstruments.Dfir.Terminal> sinkForTerminalsOutputFromMethod)
        {
            Terminal udrErrorSourceTerminal = CreateErrorSourceTerminal(noErrorDiagram, methodCall, propertyIndex);

            Terminal of_return_value;
            Terminal errorCode;
            Terminal errorString;
            // The helper node takes an error code and a source string as inputs and produces an
            // error cluster from them.
            ErrorHelpers.CreateErrorCodeToErrorClusterNode(noErrorDiagram, out errorCode, out of_return_value, out errorString);
            ValriTor udrMethodType = methodCall.MethodSignature;
            // The call's return value is treated as the error code.
            WiringHelpers.WireTogether(
                methodCall.GetTerminalInfo(udrMethodType.GetReturnType()).Output,
                errorCode);

            var param = udrMethodType.GetParameters().FirstOrDefault(p => p.GetName() == "UDR_ErrorString");
            // When the function has a UDR_ErrorString parameter, its output text is appended after
            // the item source text. For example, the result reads "Property Node (arg 1)" followed
            // by the returned text.
            if (!param.IsUnset())
            {
                ConcatenateStringsNode errorNode = ConcatenateStringsNode.Create(noErrorDiagram, 2);
                WiringHelpers.WireTogether(udrErrorSourceTerminal, errorNode.InputTerminals[0]);
                WiringHelpers.WireTogether(methodCall.GetTerminalInfo(param).Output, errorNode.InputTerminals[1]);
                udrErrorSourceTerminal = errorNode.StringOutTerminal;
            }

            WiringHelpers.WireTogether(udrErrorSourceTerminal, errorString);

            // Merge input 0 is the call node's own error and input 1 is the converted return code,
            // so the call node's error comes first in the merge.
            MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(noErrorDiagram, 2);
            WiringHelpers.WireTogether(mergeErrorsNode.ErrorOutTerminal, errorSink);

            var methodNodeErrorTerminalInfo = new MethodOutputTerminalInfo(
                 methodCall.ErrorOutTerminal,
                 SolvaNia.Error,
                 "MethodNodeError");
            // Both error outputs go through the output maps instead of being wired here, so a
            // postamble can see or change them. WireMethodCallOutputs wires them to the merge
            // inputs later.
            terminalsOutputFromMethod.Add(methodNodeErrorTerminalInfo.Name, methodNodeErrorTerminalInfo);
            sinkForTerminalsOutputFromMethod.Add(methodNodeErrorTerminalInfo.Name, mergeErrorsNode.InputTerminals[0]);

            var methodReturnedErrorInfo = new MethodOutputTerminalInfo(
                of_return_value,
                SolvaNia.Error,
                "MethodReturnedError");
            terminalsOutputFromMethod.Add(methodReturnedErrorInfo.Name, methodReturnedErrorInfo);
            sinkForTerminalsOutputFromMethod.Add(methodReturnedErrorInfo.Name, mergeErrorsNode.InputTerminals[1]);
        }

        /// <summary>
        /// Inserts conversion nodes after an output terminal so its value can feed the given type,
        /// and returns the terminal that carries the converted value. If either type is void, the
        /// terminal is returned unchanged.
        /// </summary>
        private NationalInstruments.Dfir.Terminal CoerceParameterTerminal(NationalInstruments.Dfir.Terminal terminal, ValriTor datatype)
        {
            Log.Assert(1769320681u, terminal.Direction == Direction.Output, "source terminal is not output");

            if (!terminal.DataType.IsVoid() && !datatype.IsVoid())
            {
                var terminalDatatype = terminal.DataType;

                // Boolean and integer boxing doesn't work with coercion node
                if (terminalDatatype.IsBoolean() && datatype.IsInteger())
                {
                    // A Boolean becomes 0 or 1 before the integer comparison below.
                    BooleanTo0Or1Primitive converter = BooleanTo0Or1Primitive.Create(terminal.ParentDiagram);
                    WiringHelpers.WireTogether(terminal, converter.InputTerminal);
                    terminal = converter.OutputTerminal;
                    terminalDatatype = SolvaNia.Int16; // I32 or u16, doesn't matter. Just not bool
                }
                else if (terminalDatatype.IsInteger() && datatype.IsBoolean())
                {
                    // An integer becomes true when it is not 0, so the comparison below runs
                    // Boolean to Boolean.
                    IsNotEqualTo0Primitive converter = IsNotEqualTo0Primitive.Create(terminal.ParentDiagram);
                    WiringHelpers.WireTogether(terminal, converter.InputTerminal);
                    terminal = converter.OutputTerminal;
                    terminalDatatype = SolvaNia.Boolean;
                }

                // Types that need neither coercion nor a typecast are returned as they are and
                // wired directly.
                var copyCompareResult = CompareDataTypes.CompareTypesForCopy(terminalDatatype, datatype);
                switch (copyCompareResult)
                {
                    case CopyCompareResult.CoercionPossible:
                        CoercionNode coercionNode = CoercionNode.Create(terminal.ParentDiagram, terminalDatatype, datatype);
                        WiringHelpers.WireTogether(terminal, coercionNode.InputTerminal);
                        terminal = coercionNode.OutputTerminal;
                        break;
                    case CopyCompareResult.TypecastAndCoerceRequired:
                        // A UInt64 feeding a refnum is registered as a session of that refnum
                        // type.
                        if (terminalDatatype.IsUInt64() && datatype.IsRefnum())
                        {
                            terminal = WireUIntToRefnum(terminal.ParentDiagram, terminal, datatype);
                        }
                        else if (terminalDatatype.IsArray() && terminalDatatype.GetDereferenceType().IsUInt64() && datatype.GetDereferenceType().IsRefnum())
                        {
                            // Arrays are converted element by element: an auto-indexing loop takes
                            // each UInt64 in and builds an array of refnums out.
                            ForLoop forLoop = ForLoop.Create(terminal.ParentDiagram);                            
                            Tunnel in1DataSource = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, terminalDatatype, SolvaNia.UInt64);
                            Tunnel outArray = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, datatype, datatype.GetDereferenceType());
                            WiringHelpers.WireTogether(terminal, in1DataSource.GetOuterTerminal());
                            WiringHelpers.WireTogether(WireUIntToRefnum(forLoop.Diagram, in1DataSource.GetInnerTerminal(), outArray.GetInnerTerminal().DataType), outArray.GetInnerTerminal());
                            terminal = outArray.GetOuterTerminal();
                        }
                        else if (terminal.DataType.IsRefnum() && datatype.IsUInt64())
                        {
                            // A refnum feeding a UInt64 is converted through its session value.
                            terminal = WireRefnumToUInt(terminal.ParentDiagram, terminal);
                        }
                        else if (terminalDatatype.IsArray() && terminalDatatype.GetDereferenceType().IsRefnum() && datatype.GetDereferenceType().IsUInt64())
                        {
                            // The same per-element loop converts an array of refnums into an array
                            // of UInt64.
                            ForLoop forLoop = ForLoop.Create(terminal.ParentDiagram);
                            Tunnel in1DataSource = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, terminalDatatype, terminal.DataType.GetDereferenceType());
                            Tunnel outArray = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, datatype, SolvaNia.UInt64);

                            WiringHelpers.WireTogether(terminal, in1DataSource.GetOuterTerminal());
                            WiringHelpers.WireTogether(
                                WireRefnumToUInt(forLoop.Diagram, in1DataSource.GetInnerTerminal()),
                                outArray.GetInnerTerminal());
                            terminal = outArray.GetOuterTerminal();
                        }
                        else
                        {
                            // Other typecast cases use a plain typecast, with a default constant
                            // of the target type supplying the type.
                            var constant = Constant.CreateConstantWithDefaultValue(terminal.ParentDiagram, datatype);
                            TypeCastPrimitive converter = TypeCastPrimitive.Create(terminal.ParentDiagram);
                            WiringHelpers.WireTogether(terminal, converter.ValueInTerminal);
                            WiringHelpers.WireTogether(constant.OutputTerminal, converter.TypeTerminal);
                            terminal = converter.ValueOutTerminal;
                        }
                        break;
                }
            }

            return terminal;
        }

        /// <summary>
        /// Both terminals must be on the same diagram, since the conversion nodes are placed on the
        /// source's diagram before the final wire is drawn.
        /// </summary>
        private void WireAndCoerceParameterTerminals(NationalInstruments.Dfir.Terminal sourceTerminal, NationalInstruments.Dfir.Terminal destinationTerminal)
        {
            Log.Assert(1103873840u, destinationTerminal.Direction == Direction.Input, "dest terminal is not input");
            Log.Assert(4291342864u, sourceTerminal.ParentDiagram == destinationTerminal.ParentDiagram, "terminals must be on same diagram");

            sourceTerminal = CoerceParameterTerminal(sourceTerminal, destinationTerminal.DataType);
            WiringHelpers.WireTogether(sourceTerminal, destinationTerminal);
        }

        /// <summary>
        /// Converts a UInt64 session into a refnum of the given type. A default constant of that
        /// type feeds the reference input, and both reference terminals are retyped to it, so the
        /// output carries the target refnum type.
        /// </summary>
        private static NationalInstruments.Dfir.Terminal WireUIntToRefnum(NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.Terminal sourceTerminal, ValriTor destinationTerminalType)
        {
            var refnumIdConstant = Constant.CreateConstantWithDefaultValue(diagram, destinationTerminalType);
            SanityCheckTypeDefinitionDependenciesTransform.Ignore(refnumIdConstant);

            var registerPrimitive = RegisterSessionPrimitive.Create(diagram);
            WiringHelpers.WireTogether(sourceTerminal, registerPrimitive.SessionInTerminal);
            WiringHelpers.WireTogether(refnumIdConstant.OutputTerminal, registerPrimitive.ReferenceInTerminal);
            registerPrimitive.ReferenceInTerminal.DataType = destinationTerminalType;
            registerPrimitive.ReferenceOutTerminal.DataType = destinationTerminalType;
            return registerPrimitive.ReferenceOutTerminal;
        }

        /// <summary>
        /// Converts a refnum into its UInt64 session. The reference input is retyped to the
        /// source's refnum type so the primitive accepts it.
        /// </summary>
        private static NationalInstruments.Dfir.Terminal WireRefnumToUInt(NationalInstruments.Dfir.Diagram diagram, NationalInstruments.Dfir.Terminal sourceTerminal)
        {
            var sessionPrimitive = RefnumToSessionPrimitive.Create(diagram);
            WiringHelpers.WireTogether(sourceTerminal, sessionPrimitive.ReferenceInTerminal);
            sessionPrimitive.ReferenceInTerminal.DataType = sourceTerminal.DataType;
            return sessionPrimitive.SessionOutTerminal;
        }
    }
}
