/*
 * Walks a DFIR graph and turns each node into Via instructions for the Vireo runtime. Each
 * terminal is resolved to a DataBuilder through the allocator dictionary of VIBuilder, and each
 * node's instruction name and ordered argument list are emitted on Generator, the code generator
 * of the current clump. Clump start and end nodes move Generator between clump builders, record in
 * a child-to-parent map where to return, and emit trigger and wait instructions for downstream
 * clumps. Structures become labels and jumps: loops keep their exit label on the Labels stack
 * until the loop condition is emitted, and case and event structures mark one label per diagram
 * and copy inner results out through border nodes. Some steps rewrite the allocator dictionary so
 * later lookups alias or snapshot a builder, which makes the emitted code depend on visit order,
 * and VIBuilder must be set before the visit because clumps, locals, constants and that dictionary
 * all come from it.
 */
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Vireo.Constants;
using NationalInstruments.VI;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.Common;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// This is the Vireo Code generation pass which produces a full cDatagen tree.
    /// Caution: This compiler only supports a subset of the full graphical language.
    /// </summary>
    /// <remarks>
    /// Usage Notes: 
    /// 1) This visitor produces a Via program for Vireo compiled from VI graphical source.
    ///
    /// 2) Before using this visitor, you must perform the IVIRequirementSupportCheck
    ///    to make sure the VI being compiled uses only features supported by Vireo
    ///    at this time. Calling GenerateVireCode() without first performing the
    ///    support check will cause unpredictable behavior.
    /// </remarks>
    internal class ViaCodeGenVisitor : NodeVisitor
    {
        /// <summary>
        /// Maps a child clump id to the id of the clump that was current when the child was
        /// entered. SetClumpToReturn adds entries and GetClumpToReturn removes them, so each
        /// recorded return is consumed once. Because Dictionary.Add throws on a duplicate key, a
        /// clump id cannot be pending twice.
        /// </summary>
        private readonly Dictionary<Int32, Int32> _childToParentClumpMap;

        /// <summary>
        /// Event type code passed for user event registrations.
        /// </summary>
        private const int UserEventTypeCode = 1000;

        /// <summary>
        /// Keep track of runtime indices for control references with event spec(s) registered.
        /// The map: Control RefNum -> runtime index.
        /// </summary>
        private readonly Dictionary<UInt32, DataBuilder> _controlIdToDataBuilderMap = new Dictionary<uint, DataBuilder>();

        /// <summary>
        /// Keep track of control references and event types that have prim to register for JS event.
        /// The value: tuple(Control RefNum, event type).
        /// </summary>
        private readonly HashSet<Tuple<uint, uint>> _controlIdAndEventTypeSet = new HashSet<Tuple<uint, uint>>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ViaCodeGenVisitor()
        {
            // Loop visits push their exit label here just before emitting the loop condition, and
            // VisitLoopCondition pops it. Labels therefore only live across that one call.
            Labels = new Stack<Label>();
            // Filled below with the twelve comparison primitives. Compare, Compare0 and the
            // user-event priority test look up their condition code here.
            ComparisonCodeMap = new Dictionary<int, ConditionCode>();
            // Maps a primitive id to a Via instruction name. Dictionary.Add throws if two of the
            // PrimIDs constants added below share a value, so every key must be distinct.
            PrimitiveCodeMap = new Dictionary<int, string>();

            // Two-input comparisons. VisitComparisonPrimitives emits these as Compare with one
            // output and two operands.
            ComparisonCodeMap.Add(PrimIDs.GreaterThanOrEqual, ConditionCode.GreaterThanOrEqualTo);
            ComparisonCodeMap.Add(PrimIDs.LessThanOrEqual, ConditionCode.LessThanOrEqualTo);
            ComparisonCodeMap.Add(PrimIDs.GreaterThan, ConditionCode.GreaterThan);
            ComparisonCodeMap.Add(PrimIDs.LessThan, ConditionCode.LessThan);
            ComparisonCodeMap.Add(PrimIDs.EqualTo, ConditionCode.EqualTo);
            ComparisonCodeMap.Add(PrimIDs.NotEqualTo, ConditionCode.NotEqualTo);

            // Comparisons against zero. These take a single operand and are emitted as Compare0;
            // VisitGenerateUserEvent also reuses the EqualTo0 entry.
            ComparisonCodeMap.Add(PrimIDs.EqualTo0, ConditionCode.EqualTo0);
            ComparisonCodeMap.Add(PrimIDs.NotEqualTo0, ConditionCode.NotEqualTo0);
            ComparisonCodeMap.Add(PrimIDs.GreaterThan0, ConditionCode.GreaterThan0);
            ComparisonCodeMap.Add(PrimIDs.GreaterThanOrEqualTo0, ConditionCode.GreaterThanOrEqualTo0);
            ComparisonCodeMap.Add(PrimIDs.LessThan0, ConditionCode.LessThan0);
            ComparisonCodeMap.Add(PrimIDs.LessThanOrEqualTo0, ConditionCode.LessThanOrEqualTo0);

            // Trigonometry primitive types
            PrimitiveCodeMap.Add(PrimIDs.Sine, "Sine");
            PrimitiveCodeMap.Add(PrimIDs.Cosine, "Cosine");
            PrimitiveCodeMap.Add(PrimIDs.Tangent, "Tangent");
            PrimitiveCodeMap.Add(PrimIDs.InverseCosine, "InverseCosine");
            PrimitiveCodeMap.Add(PrimIDs.InverseSine, "InverseSine");
            PrimitiveCodeMap.Add(PrimIDs.InverseTangent, "InverseTangent");
            PrimitiveCodeMap.Add(PrimIDs.InverseTangent2, "InverseTangent2");
            // VisitNumericPrimitives reads the rounding names from this map. The trigonometric
            // visitor writes its instruction names as literals instead.
            PrimitiveCodeMap.Add(PrimIDs.Round, "Round");
            PrimitiveCodeMap.Add(PrimIDs.RoundDown, "RoundDown");
            PrimitiveCodeMap.Add(PrimIDs.RoundUp, "RoundUp");

            // Dictionary for mapping child's clump id to its parent's clump id.
            _childToParentClumpMap = new Dictionary<Int32, Int32>();
        }

        /// <summary>
        /// Shortcut for the allocator dictionary holding di terminals to edd instances.
        /// </summary>
        private AllocatorDictionary AllocMap
        {
            // Read through VIBuilder on every access, so it always reflects the VIBuilder
            // currently assigned. With VIBuilder unset, any terminal lookup throws a
            // NullReferenceException.
            get { return VIBuilder.AllocatorDictionary; }
        }

        /// <summary>
        /// Label generation and tracking stack. Used in order to support Select nodes and
        /// loop condition terminals.
        /// </summary>
        private Stack<Label> Labels { get; }

        /// <summary>
        /// Mapping from comparison primitive ID to Via jump condition
        /// </summary>
        private Dictionary<int, ConditionCode> ComparisonCodeMap { get; }

        /// <summary>
        /// Primitive id to the name of the Via instruction that implements it.
        /// </summary>
        private Dictionary<int, string> PrimitiveCodeMap { get; }

        /// <summary>
        /// Keep track of serialized clumps, and effect returning to those clumps
        /// at their clump ends.
        /// </summary>
        private ClumpBuilder CurrentClump { get; set; }

        /// <summary>
        /// This is the generator that is currently being put code.
        /// </summary>
        protected ByteCodeGenerator Generator { get; set; }

        /// <summary>
        /// This is the VIA program that further compiled into Vireo runtime VIA.
        /// </summary>
        public VIBuilder VIBuilder { get; set; }

        #region Visit Methods

        /// <summary>
        /// Only Diagrams[0] of the root is visited. Everything else is reached from there through
        /// nested diagrams and structures.
        /// </summary>
        protected override void VisitDfirRoot(DfirRoot dfirRoot)
        {
            // Start with the outer model of computation. It is the sub-diagram of the outermost sequence structure.
            dfirRoot.Diagrams[0].AcceptVisitor(this);
        }

        /// <summary>
        /// Fallback for node kinds without their own override. It emits nothing, so an unhandled
        /// node leaves no code instead of failing.
        /// </summary>
        protected override void VisitNode(Node node)
        {
            //not all node types need to be overridden.
        }

        protected override void VisitDiagram(Diagram diagram)
        {
            // Only the top-level diagram, whose parent is the DfirRoot, starts a clump. Diagrams
            // nested in structures keep emitting into whatever clump is current.
            var isDiagramClump = diagram.ParentNode is DfirRoot;
            
            // Cache the clump to which the diagram/structure belongs
            var clumpId = diagram.GetClumpId();

            if (isDiagramClump)
            {
                // Any entry left from an earlier visit would make SetClumpToReturn throw on a
                // reused clump id, so the map starts empty at the top-level diagram.
                _childToParentClumpMap.Clear(); // Clear the map, there should be no other entries.
                // The clump builder for the top-level diagram's clump id. Code emitted before any
                // ClumpStart lands here.
                ClumpBuilder clump = VIBuilder.DefineOrGetClump(clumpId);
                // All subsequent code gets burnt to this elementClump until a return
                // to the parent clump's code generation is needed i.e. because of a 
                // structure with more than one subdiagrams.
                SwitchToClump(clump);
            }
            // Visit each node on the diagram.
            foreach (Node node in diagram.Nodes)
            {
                // Instructions are emitted in exactly this enumeration order, so the node list
                // decides the order of the generated code within a clump.
                node.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Moves code generation into the clump that begins at this node. The clump is read from
        /// the "Clumper:Clump" attribute on the node.
        /// </summary>
        protected override void VisitClumpStart(ClumpStart clumpStart)
        {
            // Get the current clump
            AttributeToken<Clump> clumpAttrKey = clumpStart.DfirRoot.GetNamedAttributeToken<Clump>(new AttributeDescriptor("Clumper:Clump", false));
            var childClump = clumpStart.GetAttribute(clumpAttrKey);
            Int32 childClumpId = clumpStart.GetClumpId();
            // For the diagram clump, the return entry is recorded by VisitClumpEnd, not here. Its
            // ClumpEnd must therefore be visited before this ClumpStart; otherwise
            // GetClumpToReturn finds no key and the dictionary indexer throws
            // KeyNotFoundException.
            if (childClump.IsDiagramClump)
            {
                // In this case the current clump is just the diagram clump, no need to emit more code seq.
                // Just return to the appropriate clump.
                SwitchToClump(GetClumpToReturn(childClumpId));
            }
            else
            {
                // Remember the current clump (which is our parent) so we can return to it.
                SetClumpToReturn(childClumpId, CurrentClump.ClumpId);
                // Switch to the child clump so subsequent code gets generated there.
                SwitchToClump(VIBuilder.DefineOrGetClump(childClumpId));
            }
        }

        /// <summary>
        /// Finishes a clump at its ClumpEnd node and moves code generation back to the parent
        /// clump.
        /// </summary>
        protected override void VisitClumpEnd(ClumpEnd clumpEnd)
        {
            AttributeToken<Clump> clumpAttrKey = clumpEnd.DfirRoot.GetNamedAttributeToken<Clump>(new AttributeDescriptor("Clumper:Clump", false));
            var childClump = clumpEnd.GetAttribute(clumpAttrKey);
            Int32 childClumpId = clumpEnd.GetClumpId();

            // Triggers and waits are emitted into the ending clump before its CodeEnd, so
            // downstream clumps are started from this clump's own code.
            TriggerAndWaitForDownstreamClumps(clumpEnd, clumpAttrKey);

            // Trace for a diagram clump with id 0: this records 0 -> current clump, and the later
            // ClumpStart for clump 0 consumes that entry to switch back. For any other clump,
            // CodeEnd closes its code and GetClumpToReturn returns to the parent recorded at its
            // ClumpStart.
            if (childClump.IsDiagramClump)
            {
                // In this case the current clump is just the diagram clump, no need to emit more code seq.
                // In this case, this is the only place we need to record the parent clump
                SetClumpToReturn(childClumpId, CurrentClump.ClumpId);
            }
            else
            {
                // Emit the end of the child clump's code
                Generator.EmitCodeEnd("CodeEnd");

                // Return to the parent clump
                SwitchToClump(GetClumpToReturn(childClumpId));
            }
        }

        /// <summary>
        /// Emits a TriggerClump for each downstream node outside the diagram clump, then a
        /// WaitForClump for each in the same order. All triggers therefore come before the first
        /// wait. Downstream nodes in the diagram clump are skipped because their code is emitted
        /// inline in that clump.
        /// </summary>
        private void TriggerAndWaitForDownstreamClumps(ClumpEnd clumpEnd, AttributeToken<Clump> clumpToken)
        {
            var waitInstructions = new List<ClumpBuilder>();
            // Every downstream node that is not in the diagram clump gets its own trigger, even
            // when two nodes name the same clump.
            foreach (Node node in clumpEnd.OrderDownstreamNodes)
            {
                if (!node.GetAttribute(clumpToken).IsDiagramClump)
                {
                    var childClump = VIBuilder.DefineOrGetClump(node.GetClumpId());
                    // Trigger instructions go into the current Generator, which at this point
                    // belongs to the clump being ended.
                    Generator.Emit("TriggerClump", childClump);

                    waitInstructions.Add(childClump);
                    
                    // Count the number of clump tails that have emitted trigger instructions
                    // for this child clump, so that the child can properly count how many
                    // triggers to wait for.
                    childClump.FireCount++;
                }
            }
            
            // Waits follow in trigger order. The ending clump blocks on each triggered child only
            // after all of them have been triggered.
            foreach (var childClump in waitInstructions)
            {
                Generator.Emit("WaitForClump", childClump);
            }
        }
        #endregion

        #region Clump Management

        /// <summary>
        /// CurrentClump and Generator always change together. Every Emit in this class goes through
        /// Generator, so after a switch all further instructions land in the new clump.
        /// </summary>
        private void SwitchToClump(ClumpBuilder clumpBuilder)
        {
            CurrentClump = clumpBuilder;
            Generator = CurrentClump.CodeGenerator;
        }

        /// <summary>
        /// Throws KeyNotFoundException when no return was recorded for clumpId. Removing the entry
        /// keeps each recorded return single-use, so a later Add for the same id is allowed again.
        /// </summary>
        private ClumpBuilder GetClumpToReturn(Int32 clumpId)
        {
            var parentClump = _childToParentClumpMap[clumpId];
            _childToParentClumpMap.Remove(clumpId);
            return VIBuilder.DefineOrGetClump(parentClump);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if clumpId already has a pending return.
        /// </summary>
        private void SetClumpToReturn(Int32 clumpId, Int32 parentClumpToReturn)
        {
            _childToParentClumpMap.Add(clumpId, parentClumpToReturn);
        }
        #endregion

        #region Call Targets
        /// <summary>
        /// Generates an appropriate DataBuilder for the parameter represented by the specified terminal, and
        /// constructs a Parameter object containing the DataBuilder.
        /// </summary>
        /// <param name="terminal">The terminal on the DFIR method call node from which to generate data.</param>
        /// <returns>A Parameter object.</returns>
        private Parameter GenerateMethodCallParameter(Terminal terminal, int connectorPaneIndex)
        {
            // The DataBuilder may be null for a generic terminal, and the Parameter is still built
            // around it. Callers therefore get a Parameter even for terminals with no storage.
            var dataBuilder = GenerateMethodCallDataBuilder(terminal);

            // The input and output flags come straight from the terminal direction. A terminal
            // whose direction is neither gets both flags false.
            return new Parameter(dataBuilder, terminal.DataType, terminal.Name, terminal.Direction == Direction.Input,
                terminal.Direction == Direction.Output, connectorPaneIndex);
        }

        /// <summary>
        /// Generates an appropriate DataBuilder for the specified terminal, which represents a parameter on a DFIR
        /// method call node.
        /// </summary>
        /// <param name="terminal">The terminal on the DFIR method call node from which to generate data.</param>
        /// <returns>The generated DataBuilder.</returns>
        private DataBuilder GenerateMethodCallDataBuilder(Terminal terminal)
        {
            DataBuilder methodCallParameterDataBuilder;
            // Wired terminals use their allocated builder. A wired terminal with no entry in the
            // allocator map yields null instead of a placeholder.
            if (terminal.IsConnected)
            {
                methodCallParameterDataBuilder = AllocMap.Find(terminal);
                if (methodCallParameterDataBuilder == null)
                {
                    // This terminal is a generic, which should not be represented by a DataBuilder.
                    return null;
                }
            }
            else
            {
                // Unwired terminals still take their positional slot, filled with a null
                // placeholder, so argument positions match the callee signature.
                methodCallParameterDataBuilder = VIBuilder.DefineNull();
            }

            return methodCallParameterDataBuilder;
        }

                
        #region Subroutine Calls

        /// <summary>
        /// Generates call via instruction for an actual subVI. This part of the visitor is for now shared with the interface
        /// methods of the VIs that are part of the Vireo runtime and for that reason is checking for two interface methods for subVIs:
        /// ExecuteVI (for actual subVIs) and a secondary interface method for the calls to VIs that implement VireoSupport assemblies.
        /// Those VIs will have different kind of interface methods for the calls and are supported with interface method of type varmult.
        /// The lineage datatype will then be something other than Cluster for the interface method itself.
        /// </summary>
        /// <param name="methodCall">MethodCall node.</param>
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            // Checked in this order: subVI, then native library call, then JavaScript call. The
            // first match wins, and any other signature throws NotSupportedException.
            var methodType = methodCall.MethodSignature;
            if (IsSubVI(methodCall))
            {
                VisitSubVICall(methodCall);
            }
            else if (NativeMethodType.IsNativeMethodType(methodType))
            {
                VisitCallLibraryFunctionNode(methodCall);
            }
            else if (JSMethodType.IsJavaScriptMethodType(methodType))
            {
                VisitJavaScriptMethodCall(methodCall);
            }
            else
            {
                throw new NotSupportedException($"Vireo - ViaCodeGenVisitor.cs: MethodCall type not supported: {methodType}.");
            }
        }

        /// <summary>
        /// A subVI is any call whose signature does implement the MoC compiler attribute, which is
        /// the negation of DoesNotImplementMocCompilerAttribute.
        /// </summary>
        private static bool IsSubVI(MethodCall methodCall)
        {
            var vireoOverload = methodCall.MethodSignature;
            return !NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(vireoOverload);
        }

        /// <summary>
        /// Generates a Vireo instruction for a subVI. This requires a call of the subVI, passing comment of the
        /// subVI and arguments. It also requires emitting sync calls to copy data between terminals in the loop.
        /// </summary>
        /// <param name="methodCall"></param>
        private void VisitSubVICall(MethodCall methodCall)
        {
            // Gather the DataBuilders for all possible parameters.
            List<Parameter> parameters = new List<Parameter>();
            // Every terminal is included, wired or not. Unwired ones carry null placeholders from
            // GenerateMethodCallDataBuilder.
            foreach (Terminal terminal in methodCall.Terminals)
            {
                var param = GenerateMethodCallParameter(terminal, methodCall.GetCallIndexFromTerminal(terminal));
                if (param != null)
                {
                    parameters.Add(param);
                }
            }

            // For strictly-typed SubVi clusters Vireo doesn't unbundle data, sorting parameters based on connector pane position
            ReadOnlyCollection<Parameter> sortedParameters = VIBuilder.SortParametersByDirectionAndConnectorPaneIndex(parameters);
            // The list is refilled from the sorted collection, so EmitMethodCall receives
            // parameters ordered by direction and then by connector pane index.
            parameters.Clear();
            foreach (var param in sortedParameters)
            {
                parameters.Add(param);
            }
            
            // The full SourceName is passed as the call target. The JavaScript path passes only
            // the last segment of the same name.
            var targetVIName = methodCall.TargetName.SourceName;

            // Emit the call instruction itself, passing a reference to the target VI.
            Generator.EmitMethodCall(targetVIName, parameters, false);
        }

        /// <summary>
        /// Copies data from input terminals on the MethodCall into output terminals, then passes outputs to the actual
        /// parameters on the call.
        /// </summary>
        /// <param name="methodCall">CallLibraryFunction instruction.</param>
        private void VisitCallLibraryFunctionNode(MethodCall methodCall)
        {
            // This emits one Copy per input/output pair before the call, so each output builder
            // already holds its input value when the call runs.
            List<Parameter> parameters = GetCallLibraryParameters(methodCall);

            // The error Parameter is appended last. When either error terminal is absent, the
            // helper returns null and that null is what gets appended.
            Parameter error = GetCallLibraryErrorTerminalAsParameterIfAvailable(methodCall);
            parameters.Add(error);

            // The final argument is true here; subVI calls pass false.
            Generator.EmitMethodCall(methodCall.TargetName.SourceName, parameters, true);
        }

        private void VisitJavaScriptMethodCall(MethodCall methodCall)
        {
            // The instance argument is a fresh local of type SolvaNia.Occurrence, defined anew for
            // each call.
            var dummyInstanceBuilder = VIBuilder.DefineLocal(SolvaNia.Occurrence);
            // If both error terminals exist, this emits Copy(error in -> error out) before the
            // call and passes the error-out builder as the error argument. Otherwise it passes
            // null.
            DataBuilder errorIn = GetCallLibraryErrorTerminalIfAvailable(methodCall);
            List<DataBuilder> argList = GetJavaScriptLibraryArguments(methodCall);
            DataBuilder returnArg = GetReturnArgument(methodCall);
            // Only the last segment of the target name becomes the JavaScript function name.
            var methodName = methodCall.TargetName.SourceName.Last;
            const bool hideOutput = false;
            // Instruction order within the clump is: error Copy (if any) first, then the invoke
            // instruction.
            Generator.EmitJavaScriptMethodCall(methodName, hideOutput, dummyInstanceBuilder, errorIn, returnArg,
                argList);
        }

        /// <summary>
        /// Collects connected input terminals, excluding error in, in terminal order. Unwired
        /// inputs are dropped rather than replaced by null, so argument positions follow only the
        /// wired inputs. For example, inputs a (wired), b (unwired), c (wired) give the list [a,
        /// c].
        /// </summary>
        private List<DataBuilder> GetJavaScriptLibraryArguments(MethodCall methodCall)
        {
            var argList = new List<DataBuilder>();
            // skip input which doesn't belong to arguments
            foreach (var input in methodCall.Terminals.Where(t => t.IsConnected && t.IsInput && t != methodCall.ErrorInTerminal))
            {
                var inputArg = GenerateMethodCallDataBuilder(input);
                argList.Add(inputArg);
                // NOTE: for JavaScript invokes there is no need to have the parameter types match. JS is weakly typed.
            }
            return argList;
        }

        /// <summary>
        /// The single non-error output becomes the return slot. With no such output the return is
        /// null, and with two or more the call is rejected.
        /// </summary>
        private DataBuilder GetReturnArgument(MethodCall methodCall)
        {
            var outputs = methodCall.Terminals.Where(t => t.IsOutput && t != methodCall.ErrorOutTerminal).ToList();
            
            // Error out is excluded before counting, so one value output plus error out still
            // counts as one.
            if (outputs.Count > 1)
            {
                throw new NotSupportedException("Output terminal on the JSLI entrypoint not supported yet.");
            }
            else if (outputs.Count == 1)
            {
                var output = outputs[0];
                var rv = GenerateMethodCallDataBuilder(output);
                return rv;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Copy inputs to outputs.
        /// </summary>
        /// <param name="methodCall">CallLibraryFunction instruction.</param>
        private List<Parameter> GetCallLibraryParameters(MethodCall methodCall)
        {
            // Pairs InputTerminals[i] with OutputTerminals[i] from index 1; pair 0 is the error,
            // handled separately. OutputTerminals must hold at least as many entries as
            // InputTerminals, or the indexer throws. Example: inputs [errIn, a, b] and outputs
            // [errOut, a', b'] emit Copy a->a' and Copy b->b', and return Parameters for a' and
            // b'.
            var parameters = new List<Parameter>();
            
            // Copy inputs to outputs.
            var inputTerminals = methodCall.InputTerminals;
            var outputTerminals = methodCall.OutputTerminals;
            // First input/output pair represents the error, so skip it.
            for (int i = 1; i < inputTerminals.Count; i++)
            {
                // The Parameter is built from the output terminal, so the call reads and writes
                // the output builder that receives the copy.
                Terminal outputFromNode = outputTerminals[i];


                // The connector pane index comes from the output terminal, not the matching input.
                var outputParam = GenerateMethodCallParameter(outputFromNode, methodCall.GetCallIndexFromTerminal(outputFromNode));
                parameters.Add(outputParam);

                Terminal inputToNode = inputTerminals[i];
                List<object> copyArgs = new List<object>();
                AddTerminal(copyArgs, inputToNode);
                AddTerminal(copyArgs, outputFromNode);
                // Copy takes the source first and the destination second, as the two AddTerminal
                // calls above order them.
                Generator.Emit("Copy", copyArgs);
            }

            return parameters;
        }

        /// <summary>
        /// Returns null when either error terminal is missing. The Copy from error in to error out
        /// has already been emitted by the helper before the Parameter is built.
        /// </summary>
        private Parameter GetCallLibraryErrorTerminalAsParameterIfAvailable(MethodCall methodCall)
        {
            DataBuilder outputError = GetCallLibraryErrorTerminalIfAvailable(methodCall);
            if (outputError == null)
            {
                return null;
            }

            // The error Parameter's type, name, direction flags and pane index all come from the
            // error-out terminal.
            Terminal error = methodCall.ErrorOutTerminal;
            return new Parameter(outputError, error.DataType, error.Name, error.Direction == Direction.Input, error.Direction == Direction.Output,
                methodCall.GetCallIndexFromTerminal(methodCall.ErrorOutTerminal));
        }

        private DataBuilder GetCallLibraryErrorTerminalIfAvailable(MethodCall methodCall)
        {
            // Both error terminals must exist. A node with only one of them gets no error argument
            // and no Copy.
            if (methodCall.ErrorInTerminal != null && methodCall.ErrorOutTerminal != null)
            {
                var outputError = GenerateMethodCallDataBuilder(methodCall.ErrorOutTerminal);
                // Receive error data on the input terminal into the output terminal.
                var argsForCopy = new List<object>();
                AddTerminal(argsForCopy, methodCall.ErrorInTerminal);
                AddTerminal(argsForCopy, methodCall.ErrorOutTerminal);

                // This Copy is emitted before the call instruction, so the call starts with the
                // incoming error already in the error-out builder.
                Generator.Emit("Copy", argsForCopy);
                return outputError;
            }
            return null;
        }

        #endregion

        #region Function Libraries
        /// Cast all arguments into specified type
        private bool CastInputArgs(List<object> args, int startindex, ValriTor buildertype)
        {
            // Every slot from startindex on must end up with this type. Slots before startindex
            // are left unchanged.
            ValriTor requiredType = buildertype;

            // Cast all of the inputs to the correct type.
            // Some incoming arguments could be constant type, therefore need to start from startindex = 2.
            for (int i = startindex; i < args.Count; i++)
            {
                // A non-DataBuilder slot stops the scan and returns false. Conversions already
                // made for earlier slots stay in args.
                DataBuilder argBuilder = args[i] as DataBuilder;
                if (argBuilder == null)
                {
                    return false;
                }
                // A mismatch emits Conversion(new local <- original) and puts the local in the
                // slot. Example: in EmitStringSubset with startindex 2 and Int32, a UInt32 offset
                // is replaced by a converted Int32 local, while an Int32 length is left as is.
                if (!requiredType.Equals(argBuilder.BuilderType))
                {
                    DataBuilder unsignedLocal = VIBuilder.DefineLocal(requiredType);
                    List<object> args2 = new List<object> { unsignedLocal, argBuilder };
                    Generator.Emit("Conversion", args2);
                    // Because the slot is replaced, the instruction emitted by the caller reads
                    // the converted local and never the original builder.
                    args[i] = unsignedLocal;
                }
            }
            return true;
        }
        #endregion

        #region Compound Arithmetic
        /// <summary>
        /// Visit the compound arithmetic node.
        /// </summary>
        /// <remarks>
        /// CompoundArithmeticNodes do not sequenceAsRuntime the inputTerminals in any order. One version of the Add on
        /// the node palette has the following behavior: Adding multiple inputTerminals in the order listed as 1,2,3,4 may
        /// account to (((5 + 9) + 2) + 0).
        /// When we perform 5 + 9 = 14 and flip the order of Y ( i.e. on inputTerminal 1) and also X ( i.e. on inputTerminal 2) if 
        /// Y is an empty array of element type U16 (here X will be 14 and Y will be <>)
        /// 1D U16 + 14 = 14 i.e. X. Next we do this 14 + 2 = 16 and also 16 + 0 = 16.
        /// </remarks>
        /// <param name="compoundArithmeticNode">CompoundArithmeticNode Node</param>
        protected override void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode)
        {
            // The output builder doubles as the accumulator for every step of the fold below.
            DataBuilder outputTerminalDataBuilder = this.TermData(compoundArithmeticNode.OutputTerminal);
            string operation;
            List<object> args;

            // Picks the instruction name once; every step of the fold and the optional output
            // inversion use the same mode.
            switch (compoundArithmeticNode.Mode)
            {
                case CompoundArithmeticNodeMode.Multiply:
                    operation = "Multiply";
                    break;
                case CompoundArithmeticNodeMode.Add:
                    operation = "Add";
                    break;
                case CompoundArithmeticNodeMode.And:
                    operation = "And";
                    break;
                case CompoundArithmeticNodeMode.Xor:
                    operation = "Xor";
                    break;
                case CompoundArithmeticNodeMode.Or:
                    operation = "Or";
                    break;
                // Modes other than the five listed throw before any instruction is emitted.
                default:
                    throw new NotImplementedException("Vireo - ViaCodeGenVisitor.cs: Mode currently not implemented " + compoundArithmeticNode.Mode);
            }

            // Add()/Multiply() call for the first two terminals.
            args = new List<object>() { outputTerminalDataBuilder,
                                        HandleInvertedInputTerminal(compoundArithmeticNode, 0),
                                        HandleInvertedInputTerminal(compoundArithmeticNode, 1) };
            // The first step combines inputs 0 and 1 into the output. A node with fewer than two
            // inputs would fail on index 1 in HandleInvertedInputTerminal.
            Generator.Emit(operation, args);

            // One Add()/Multiply() call for each additional terminal.
            for (int term = 2; term < compoundArithmeticNode.InputTerminals.Count; term++)
            {
                // Each further input is combined as op(input, accumulator) into the output.
                // Example for Add with inputs 5, 9, 2, 0: output = 5 + 9 = 14, then 2 + 14 = 16,
                // then 0 + 16 = 16.
                args = new List<object>() { outputTerminalDataBuilder,
                                            HandleInvertedInputTerminal(compoundArithmeticNode, term),
                                            outputTerminalDataBuilder };
                Generator.Emit(operation, args);
            }

            // The inversion is applied in place to the output after all inputs are folded, using
            // the same Not, Negate or Reciprocal choice as inverted inputs.
            if (compoundArithmeticNode.InvertedOutput)
            {
                args = new List<object>() { outputTerminalDataBuilder, outputTerminalDataBuilder };
                EmitInstructionForInvertedTerminal(compoundArithmeticNode, args);
            }
        }

        /// <summary>
        /// Handle inverted input terminals by defining a new DataBuilder that is the same type as the input terminal,
        /// and then applying the appropriate invert instruction to that DataBuilder using the input terminal as the input.
        /// </summary>
        /// <param name="compoundArithmeticNode">CompoundArithmeticNode node of interest</param>
        /// <param name="index">The input terminal index</param>
        /// <returns>Returns the DataBuilder corresponding with the provided index of   input terminal</returns>
        private DataBuilder HandleInvertedInputTerminal(CompoundArithmeticNode compoundArithmeticNode, int index)
        {
            // An inverted input is inverted into a fresh local of the input's type, so the input's
            // own builder is never changed.
            List<object> argList = new List<object>();
            // InvertedInputs is indexed in parallel with InputTerminals.
            if (compoundArithmeticNode.InvertedInputs[index])
            {
                DataBuilder invertedInputTerminal = VIBuilder.DefineLocal(compoundArithmeticNode.InputTerminals[index].DataType);

                argList.Add(invertedInputTerminal);
                argList.Add(TermData(compoundArithmeticNode.InputTerminals[index]));
                // The argument list is (destination local, source), matching how the output
                // inversion passes (output, output).
                EmitInstructionForInvertedTerminal(compoundArithmeticNode, argList);

                return invertedInputTerminal;
            }
            else
            {
                return TermData(compoundArithmeticNode.InputTerminals[index]);
            }
        }

        /// <summary>
        /// Determines which instruction should be used and then emits that instruction with argList as its argument list.
        /// </summary>
        /// <param name="compoundArithmeticNode">CompoundArithmeticNode node of interest</param>
        /// <param name="argList">The arguments to be used when emitting the determined instruction</param>
        private void EmitInstructionForInvertedTerminal(CompoundArithmeticNode compoundArithmeticNode, List<object> argList)
        {
            // Logic modes invert with Not, Add with Negate and Multiply with Reciprocal. No other
            // mode reaches here, because VisitCompoundArithmeticNode throws for them first.
            if (compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.And ||
                compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Or ||
                compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Xor)
            {
                Generator.Emit("Not", argList);
            }
            else if (compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Add)
            {
                Generator.Emit("Negate", argList);
            }
            else if (compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Multiply)
            {
                Generator.Emit("Reciprocal", argList);
            }
        }

        #endregion

        /// <summary>
        /// Conversion takes the destination first and the source second.
        /// </summary>
        protected override void VisitCoercionNode(CoercionNode coercionNode)
        {
            var coercArgList = new List<object> { TermData(coercionNode.OutputTerminal), TermData(coercionNode.InputTerminal) };
            Generator.Emit("Conversion", coercArgList);
        }


        /// <summary>
        /// Select which terminal to use to pass through either error or cluster data.
        /// </summary>
        /// <param name="input">The input terminal.  This may be a preallocated supply belonging to an accessor
        /// or the tail end of a terminal wiring chain (or a constant).</param>
        /// <param name="output">The output terminal that would be used by all terminals in the wiring chain which
        /// were not span optimized.</param>
        /// <returns>Either the input or the output terminal, depending on the DataBuilder situation.</returns>
        /// <remarks>This method could be extented in the case where both data do not refer to a shared DataBuilder.</remarks>
        protected Terminal SelectPassTroughTerminal(Terminal input, Terminal output)
        {
            // The returned terminal's builder is what the caller passes as the error or data slot
            // of its instruction.
            Terminal ret;
            // If there is no upstream terminal (due ot constant or absent input), then just create local for the error cluster.
            if (input.IsConnected == false)
            {
                // An unwired input gets a fresh default-valued local of the input type copied into
                // the output. The output terminal is returned, so the instruction works on a
                // builder holding that default.
                List<object> args = new List<object> { VIBuilder.DefineLocal(input.DataType) };
                AddTerminal(args, output);
                Generator.Emit("Copy", args);
                ret = output;
            }
            // Otherwise, if there is an upstream terminal with its own DataBuilder, 
            // do not propagate it.
            else
            {
                // Counts the terminals reported by GetConnectedTerminalsOnUpstreamNode for this
                // input.
                int connectedTerminalsCount = input.GetConnectedTerminalsOnUpstreamNode().Count();

                // An immutable input builder, or more than one such terminal, forces a Copy into
                // the output's own storage. Otherwise the input is returned and every terminal
                // mapped to the output's builder is remapped to the input's builder, so input and
                // output share one builder and later lookups of the output get the input's
                // builder.
                if (AllocMap[input].IsImmutable || connectedTerminalsCount > 1)
                {
                    List<object> argList = new List<object>();
                    AddTerminal(argList, input);
                    AddTerminal(argList, output);
                    Generator.Emit("Copy", argList);
                    ret = output;
                }
                else
                {
                    // We can just propagate the input terminal.
                    ret = input;

                    // All terminals which registered to use the output dataBuilder
                    // will need to be changed to use the input dataBuilder.
                    UpdateDataBuildersInAllocMap(AllocMap[output], AllocMap[input]);
                }
            }
            // Callers must do this selection before building their argument list, so any Copy
            // emitted here comes before their instruction.
            return ret;
        }

        /// <summary>
        /// Add regularTerminal
        /// </summary>
        protected void AddTerminal(List<object> argList, Terminal terminal)
        {
            // Adds whatever the allocator lookup returns. A terminal without an entry adds null,
            // as the method-call path shows by checking for it.
            argList.Add(TermData(terminal));
        }

        // Add terminal null
        protected void AddNullTerminal(List<object> argList)
        {
            // A null placeholder keeps later arguments in their expected positions.
            argList.Add(VIBuilder.DefineNull());
        }

        /// <summary>
        /// Add terminal if connected, otherwise add Null terminal
        /// </summary>
        protected void AddTerminalIfConnectedOrNull(List<object> argList, Terminal terminal)
        {
            // Unwired terminals become null placeholders, so optional inputs can be left out
            // without shifting the other arguments.
            argList.Add(terminal.IsConnected ? TermData(terminal) : VIBuilder.DefineNull());
        }

        protected void AddTerminalIfConnectedOrTypedLocal(List<object> argList, Terminal terminal, ValriTor type)
        {
            // Unwired terminals get a fresh local of the given type instead of null, for
            // instructions that need a real value of that type.
            argList.Add(terminal.IsConnected ? TermData(terminal) : VIBuilder.DefineLocal(type));

        }

        protected void AddTerminalIfConnectedOrTypedLocalWithValue(List<object> argList, Terminal terminal, ValriTor type, object value)
        {
            // Like the typed-local variant, but the local starts with the given value. Callers use
            // this to default offsets and start indexes to Int32 0.
            argList.Add(terminal.IsConnected ? TermData(terminal) : VIBuilder.DefineLocal(type, value));
        }

        protected void AddTypedLocalWithValue(List<object> argList, ValriTor type, object value)
        {
            // Always defines a new local; there is no terminal to prefer.
            argList.Add(VIBuilder.DefineLocal(type, value));
        }
        #region Primitives
        /// <summary>
        /// Adds NumericPrimitives based on their ResourceId
        /// </summary>
        private void VisitNumericPrimitives(List<object> argList, Primitive primitive)
        {
            // Each case puts the result slot and operands in the order its instruction expects,
            // then emits it. The order varies between cases.
            switch (primitive.ResourceId)
            {
                case PrimIDs.Add:
                    {
                        // Binary arithmetic puts the result first, then X, then Y.
                        var prim = (AddPrimitive)primitive;
                        argList.Add(TermData(prim.XPlusYTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        Generator.Emit("Add", argList);
                    }
                    break;
                case PrimIDs.Subtract:
                    {
                        var prim = (SubtractPrimitive)primitive;
                        argList.Add(TermData(prim.XMinusYTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        Generator.Emit("Subtract", argList);
                    }
                    break;
                case PrimIDs.Multiply:
                    {
                        var prim = (MultiplyPrimitive)primitive;
                        argList.Add(TermData(prim.XTimesYTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        Generator.Emit("Multiply", argList);
                    }
                    break;
                case PrimIDs.Divide:
                    {
                        var prim = (DividePrimitive)primitive;
                        // The Divide result slot is the terminal named XOrY.
                        argList.Add(TermData(prim.XOrYTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        Generator.Emit("Divide", argList);
                    }
                    break;
                case PrimIDs.QuotientAndRemainder:
                    {
                        var prim = (QuotientAndRemainderPrimitive)primitive;
                        // Quotient and Remainder are emitted only for wired outputs. With both
                        // wired, two instructions run on the same X and Y; with neither wired,
                        // nothing is emitted.
                        if (prim.QuotientTerminal.IsConnected)
                        {
                            argList.Add(TermData(prim.QuotientTerminal));
                            argList.Add(TermData(prim.XTerminal));
                            argList.Add(TermData(prim.YTerminal));
                            Generator.Emit("Quotient", argList);
                        }
                        // The remainder gets its own list because argList may already hold the
                        // quotient arguments.
                        if (prim.RemainderTerminal.IsConnected)
                        {
                            List<object> remainderArgList = new List<object>()
                                                                {
                                                                    TermData(prim.RemainderTerminal),
                                                                    TermData(prim.XTerminal),
                                                                    TermData(prim.YTerminal)
                                                                };
                            Generator.Emit("Remainder", remainderArgList);
                        }
                    }
                    break;
                case PrimIDs.Increment:
                    {
                        // Takes every terminal in node order, replacing argList. This relies on
                        // the primitive's terminal order matching the instruction's operand order.
                        argList = PutTerminalsInListHelper(primitive);
                        Generator.Emit("Increment", argList);
                    }
                    break;
                case PrimIDs.Decrement:
                    {
                        argList = PutTerminalsInListHelper(primitive);
                        Generator.Emit("Decrement", argList);
                    }
                    break;
                case PrimIDs.AddArrayElements:
                    {
                        var prim = (AddArrayElementsPrimitive)primitive;
                        argList.Add(TermData(prim.SumTerminal));
                        argList.Add(TermData(prim.NumericArrayTerminal));
                        Generator.Emit("AddArrayElements", argList);
                    }
                    break;
                case PrimIDs.MultiplyArrayElements:
                    {
                        var prim = (MultiplyArrayElementsPrimitive)primitive;
                        argList.Add(TermData(prim.ProductTerminal));
                        argList.Add(TermData(prim.NumericArrayTerminal));
                        Generator.Emit("MultiplyArrayElements", argList);
                    }
                    break;
                case PrimIDs.ScaleByPowerOf2:
                    {
                        var prim = (ScaleByPowerOf2Primitive)primitive;
                        argList.Add(TermData(prim.XTimesTwoToTheNTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.NTerminal));
                        // Argument order is (result, X, N).
                        Generator.Emit("Scale2X", argList);
                    }
                    break;
                case PrimIDs.Square:
                    {
                        // X squared is emitted as Multiply with X passed as both operands.
                        var prim = (SquarePrimitive)primitive;
                        argList.Add(TermData(prim.XSquaredTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Multiply", argList);
                    }
                    break;
                case PrimIDs.Negate:
                    {
                        var prim = (NegatePrimitive)primitive;
                        argList = PutTerminalsInListHelper(prim);
                        Generator.Emit("Negate", argList);
                    }
                    break;
                case PrimIDs.Reciprocal:
                    {
                        var prim = (ReciprocalPrimitive)primitive;
                        argList = PutTerminalsInListHelper(prim);
                        Generator.Emit("Reciprocal", argList);
                    }
                    break;
                case PrimIDs.Sign:
                    {
                        var prim = (SignPrimitive)primitive;
                        argList.Add(TermData(prim.Minus1ZeroOrOneTerminal));
                        argList.Add(TermData(prim.NumberTerminal));
                        Generator.Emit("Sign", argList);
                    }
                    break;
                case PrimIDs.RandomNumber0To1:
                    {
                        var prim = (RandomNumber0To1Primitive)primitive;
                        argList.Add(TermData(prim.Number0To1Terminal));
                        Generator.Emit("RandomNumber0To1", argList);
                    }
                    break;
                case PrimIDs.MaxAndMin:
                    {
                        var prim = (MaxAndMinPrimitive)primitive;
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        argList.Add(TermData(prim.MaxTerminal));
                        argList.Add(TermData(prim.MinTerminal));
                        // The aggregate form emits MaxAndMin and the element-wise form emits
                        // MaxAndMinElements. Here both inputs come before the Max and Min outputs,
                        // unlike the result-first arithmetic cases.
                        var fxnId = prim.CompareAggregates ? "MaxAndMin" : "MaxAndMinElements";
                        Generator.Emit(fxnId, argList);
                    }
                    break;
                case PrimIDs.InRangeAndCoerce:
                    {
                        var prim = (InRangeAndCoercePrimitive)primitive;
                        argList.Add(TermData(prim.UpperLimitTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.LowerLimitTerminal));
                        // The include flags are fixed at compile time and passed as Boolean locals
                        // holding the node's settings.
                        argList.Add(VIBuilder.DefineLocal(PFTypes.Boolean, prim.IncludeHigh));
                        argList.Add(VIBuilder.DefineLocal(PFTypes.Boolean, prim.IncludeLow));
                        argList.Add(TermData(prim.CoercedOfXTerminal));
                        argList.Add(TermData(prim.IsInRangeTerminal));
                        var fxnId = prim.CompareAggregates ? "InRangeAndCoerceAggregates" : "InRangeAndCoerce";
                        Generator.Emit(fxnId, argList);

                        // The aggregate form is followed by a Copy from the X builder to the
                        // coerced-output builder.
                        if (prim.CompareAggregates)
                        {
                            // This instruction changes the behavior such that the input array is
                            // modified to reflect the result of the coercion opration.
                            argList = new List<object>()
                                      {
                                          TermData(prim.XTerminal),
                                          TermData(prim.CoercedOfXTerminal)
                                      };
                            Generator.Emit("Copy", argList);
                        }
                    }
                    break;
                case PrimIDs.PowerOfX:
                    {
                        var prim = (PowerOfXPrimitive)primitive;
                        argList.Add(TermData(prim.XToTheYTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        Generator.Emit("Exponent", argList);
                    }
                    break;
                case PrimIDs.SquareRoot:
                    {
                        // All terminals in node order; the terminal list must line up with the
                        // operands of Sqrt.
                        foreach (Terminal t in primitive.Terminals)
                        {
                            argList.Add(TermData(t));
                        }
                        Generator.Emit("Sqrt", argList);
                    }
                    break;
                case PrimIDs.ABS:
                    {
                        foreach (Terminal t in primitive.Terminals)
                        {
                            argList.Add(TermData(t));
                        }
                        Generator.Emit("AbsoluteValue", argList);
                    }
                    break;
                case PrimIDs.Round:
                case PrimIDs.RoundDown:
                case PrimIDs.RoundUp:
                    {
                        // Note: The prim names are declared in via_instructions.
                        argList = PutTerminalsInListHelper(primitive);
                        // The three rounding ids are added to PrimitiveCodeMap in the constructor.
                        // Any rounding id missing from that map would make this lookup throw
                        // KeyNotFoundException.
                        var fxnId = PrimitiveCodeMap[primitive.ResourceId];
                        Generator.Emit(fxnId, argList);
                    }
                    break;
                default:
                    // An unexpected id is logged as an internal error rather than thrown, and no
                    // instruction is emitted.
                    Log.ReportErrorInternal(2617399632,
                        $"Unsupported Node {primitive.GetType().Name} found. ViaSupportedNodeCheckVisitor() must handle this");
                    break;
            }
        }

        #region Conversion Helpers

        /// <summary>
        /// Converts an Enum Terminal into an int,
        /// emits the conversion instruction
        /// and adds the resulting type to the argList.
        /// Used in the Primitive : ByteArrayToString, StringToByteArray.
        /// </summary>
        /// <param name="terminal">Enum terminal to be converted</param>
        /// <param name="argList">List to which converted terminal is added</param>
        private void InsertConversionForEnum(Terminal terminal, List<object> argList)
        {
            // The enum terminal is passed as a converted copy rather than as the enum builder
            // itself.
            ValriTor dataType = terminal.DataType;
            if (terminal.IsConnected)
            {
                // The local has the type returned by GetDataType on the enum's type, and the enum
                // value is converted into it before the instruction that receives argList.
                DataBuilder convertedDataBuilder = VIBuilder.DefineLocal(dataType.GetDataType());

                var args = new List<object>();
                args.Add(convertedDataBuilder);
                args.Add(TermData(terminal));
                Generator.Emit("Conversion", args);

                argList.Add(convertedDataBuilder);
            }
            else
            {
                // An unwired enum becomes a null placeholder, with no conversion emitted.
                argList.Add(VIBuilder.DefineNull());
            }
        }

        /// <summary>
        /// Defines a local I32, fills it with the int32 value specified and adds this local
        /// to the argList. If the terminal passed in is connected, emits the conversion instruction and
        /// also inserts the terminal to argList.
        /// </summary>
        /// <param name="terminal">Terminal to be checked on Connected state</param>
        /// <param name="argList">List to which the conversion terminal is added after the int32 value added</param>
        /// <param name="value">Int32 value to be added to the Terminal</param>
        private void GenerateConversion(Terminal terminal, List<object> argList, Int32 value)
        {
            // The local starts at the given default and is always what the instruction receives.
            // It keeps that default when the terminal is unwired.
            DataBuilder i32DataBuilder = VIBuilder.DefineLocal(PFTypes.Int32, value);
            // When wired, a Conversion overwrites the default at run time with the terminal value,
            // converted to Int32.
            if (terminal.IsConnected)
            {
                List<object> args = new List<object> { i32DataBuilder, TermData(terminal) };
                Generator.Emit("Conversion", args);
            }
            argList.Add(i32DataBuilder);
        }

        private void NumberToStringConversion(string opName, List<object> argList, Terminal stringTerminal, Terminal numberTerminal, Terminal widthTerminal)
        {
            argList.Add(TermData(stringTerminal));
            argList.Add(TermData(numberTerminal));
            // Argument order is (string out, number, width), with width defaulting to 0.
            GenerateConversion(widthTerminal, argList, 0);
            Generator.Emit(opName, argList);
        }

        private void NumberToStringConversionWithPrecision(string opName, List<object> argList, Terminal stringTerminal,
            Terminal numberTerminal, Terminal widthTerminal, Terminal precisionTerminal)
        {
            argList.Add(TermData(stringTerminal));
            argList.Add(TermData(numberTerminal));
            GenerateConversion(widthTerminal, argList, 0);
            // Precision defaults to 6 when unwired. For example, an unwired precision and a width
            // wired to 10 pass a width of 10 and a precision of 6.
            GenerateConversion(precisionTerminal, argList, 6);
            Generator.Emit(opName, argList);
        }

        private void StringToNumberConversion(string opName, List<object> argList, Terminal numberTerminal, Terminal offsetPastNumberTerminal,
            Terminal stringTerminal, Terminal offsetTerminal, Terminal defaultTerminal)
        {
            // Outputs come first: number, then offset past the number; then string, offset and
            // default.
            argList.Add(TermData(numberTerminal));
            argList.Add(TermData(offsetPastNumberTerminal));
            argList.Add(TermData(stringTerminal));
            // An unwired offset or default becomes an Int32 local holding 0.
            AddTerminalIfConnectedOrTypedLocalWithValue(argList, offsetTerminal, PFTypes.Int32, 0);
            AddTerminalIfConnectedOrTypedLocalWithValue(argList, defaultTerminal, PFTypes.Int32, 0);
            Generator.Emit(opName, argList);
        }
        #endregion

        /// <summary>
        /// Adds ConversionPrimitives based on their ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitConversionPrimitives(List<object> argList, Primitive primitive)
        {
            // Each case either builds argList and emits one instruction or delegates to a
            // conversion helper. Ids not listed fall out of the switch with no code.
            switch (primitive.ResourceId)
            {
                // Numeric conversions
                case 1140:
                case 1141:
                case 1142:
                case 1143:
                case 1144:
                case 1145:
                case 1146:
                case 1147:
                case 1149:
                case 1151:
                case 1152:
                case 1154:
                case 1155:
                case 1156:
                    {
                        // For this group, Terminals[0] is the Conversion destination and
                        // Terminals[1] its source.
                        argList.Add(TermData(primitive.Terminals[0]));
                        argList.Add(TermData(primitive.Terminals[1]));
                        // Skipped when either builder is missing or both terminals share one
                        // builder, since Conversion then has nothing to move.
                        if (argList[0] != null && argList[1] != null && argList[0] != argList[1])
                        {
                            Generator.Emit("Conversion", argList);
                        }
                    }
                    break;
                case PrimIDs.BooleanTo0Or1:
                    {
                        argList.Add(TermData(primitive.Terminals[0]));
                        argList.Add(TermData(primitive.Terminals[1]));
                        Generator.Emit("BooleanTo0Or1", argList);
                    }
                    break;
                case PrimIDs.NumberToDecimalString:
                    {
                        var prim = (NumberToDecimalStringPrimitive)primitive;
                        NumberToStringConversion("NumberToDecimalString", argList, prim.DecimalIntegerStringTerminal, prim.NumberTerminal, prim.WidthTerminal);
                    }
                    break;
                case PrimIDs.NumberToHexadecimalString:
                    {
                        var prim = (NumberToHexadecimalStringPrimitive)primitive;
                        NumberToStringConversion("NumberToHexString", argList, prim.HexIntegerStringTerminal, prim.NumberTerminal, prim.WidthTerminal);
                    }
                    break;
                case PrimIDs.NumberToOctalString:
                    {
                        var prim = (NumberToOctalStringPrimitive)primitive;
                        NumberToStringConversion("NumberToOctalString", argList, prim.OctalIntegerStringTerminal, prim.NumberTerminal, prim.WidthTerminal);
                    }
                    break;
                case PrimIDs.NumberToFractionalString:
                    {
                        var prim = (NumberToFractionalStringPrimitive)primitive;
                        // Fractional, exponential and engineering strings use the precision
                        // helper; the integer formats above take only a width.
                        NumberToStringConversionWithPrecision("NumberToFloatString", argList, prim.FractionalFormatStringTerminal,
                            prim.NumberTerminal, prim.WidthTerminal,prim.PrecisionTerminal);
                    }
                    break;
                case PrimIDs.NumberToExponentialString:
                    {
                        var prim = (NumberToExponentialStringPrimitive)primitive;
                        NumberToStringConversionWithPrecision("NumberToExponentialString", argList, prim.ExponentialFormatStringTerminal,
                            prim.NumberTerminal, prim.WidthTerminal, prim.PrecisionTerminal);
                    }
                    break;
                case PrimIDs.NumberToEngineeringString:
                    {
                        var prim = (NumberToEngineeringStringPrimitive)primitive;
                        NumberToStringConversionWithPrecision("NumberToEngineeringString", argList, prim.EngineeringStringTerminal,
                            prim.NumberTerminal, prim.WidthTerminal, prim.PrecisionTerminal);
                    }
                    break;
                case PrimIDs.StringToDecimalNumber:
                    {
                        var prim = (DecimalStringToNumberPrimitive)primitive;
                        StringToNumberConversion("DecimalStringToNumber", argList, prim.NumberTerminal, prim.OffsetPastNumberTerminal,
                            prim.StringTerminal, prim.OffsetTerminal, prim.DefaultTerminal);
                    }
                    break;
                case PrimIDs.StringToHexadecimalNumber:
                    {
                        var prim = (HexadecimalStringToNumberPrimitive)primitive;
                        StringToNumberConversion("HexStringToNumber", argList, prim.ValueOutTerminal, prim.OffsetOutTerminal,
                             prim.StringInTerminal, prim.OffsetInTerminal, prim.DefaultValueTerminal);
                    }
                    break;
                case PrimIDs.StringToOctalNumber:
                    {
                        var prim = (OctalStringToNumberPrimitive)primitive;
                        StringToNumberConversion("OctalStringToNumber", argList, prim.NumberTerminal, prim.OffsetPastNumberTerminal,
                            prim.StringTerminal, prim.OffsetTerminal, prim.DefaultTerminal);
                    }
                    break;
                case PrimIDs.StringToFractionalOrExponentialNumber:
                    {
                        var prim = (FractOrExpStringToNumberPrimitive)primitive;
                        StringToNumberConversion("ExponentialStringToNumber", argList, prim.NumberTerminal, prim.OffsetPastNumberTerminal,
                            prim.StringTerminal, prim.OffsetTerminal, prim.DefaultTerminal);
                    }
                    break;
                case PrimIDs.NumberToBooleanArray:
                    {
                        var prim = (NumberToBooleanArrayPrimitive)primitive;

                        argList.Add(TermData(prim.BooleanArrayTerminal));
                        argList.Add(TermData(prim.NumberTerminal));

                        Generator.Emit("NumberToBooleanArray", argList);
                    }
                    break;
                case PrimIDs.BooleanArrayToNumber:
                    {
                        var prim = (BooleanArrayToNumberPrimitive)primitive;

                        argList.Add(TermData(prim.NumberTerminal));
                        argList.Add(TermData(prim.BooleanArrayTerminal));

                        Generator.Emit("BooleanArrayToNumber", argList);
                    }
                    break;
                case PrimIDs.StringToByteArray:
                    {
                        var prim = (StringToByteArrayPrimitive)primitive;

                        argList.Add(TermData(prim.StringTerminal));
                        
                        // Encoding goes after the string and before the byte-array output, as a
                        // converted value or a null placeholder.
                        InsertConversionForEnum(prim.EncodingTerminal, argList);

                        argList.Add(TermData(prim.UnsignedByteArrayTerminal));
                        
                        // Selected after the earlier arguments are built but before the emit, so
                        // any Copy this emits comes before StringToByteArray.
                        var errorTerminal = SelectPassTroughTerminal(prim.ErrorInTerminal, prim.ErrorOutTerminal);
                        // The returned terminal may be the input (aliased) or the output (copied).
                        // If that terminal is unwired, the slot is null.
                        AddTerminalIfConnectedOrNull(argList, errorTerminal);
                        
                        Generator.Emit("StringToByteArray", argList);
                    }
                    break;
                case PrimIDs.ByteArrayToString:
                    {
                        var prim = (ByteArrayToStringPrimitive)primitive;

                        argList.Add(TermData(prim.UnsignedByteArrayTerminal));

                        // Same layout as StringToByteArray with input and output swapped: bytes,
                        // encoding, string, error.
                        InsertConversionForEnum(prim.EncodingTerminal, argList);

                        argList.Add(TermData(prim.StringTerminal));

                        var errorTerminal = SelectPassTroughTerminal(prim.ErrorInTerminal, prim.ErrorOutTerminal);
                        AddTerminalIfConnectedOrNull(argList, errorTerminal);

                        Generator.Emit("ByteArrayToString", argList);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds trigonometric primitives based on primitive.ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitTrigonometricPrimitives(List<object> argList, Primitive primitive)
        {
            // Single-input trigonometric cases put the result first and X second.
            switch (primitive.ResourceId)
            {
                case PrimIDs.Sine:
                    {
                        var prim = (SinePrimitive)primitive;
                        argList.Add(TermData(prim.SinOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Sine", argList);
                    }
                    break;
                case PrimIDs.Cosine:
                    {
                        var prim = (CosinePrimitive)primitive;
                        argList.Add(TermData(prim.CosOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Cosine", argList);
                    }
                    break;
                case PrimIDs.Tangent:
                    {
                        var prim = (TangentPrimitive)primitive;
                        argList.Add(TermData(prim.TanOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Tangent", argList);
                    }
                    break;
                case PrimIDs.Cosecant:
                    {
                        var prim = (CosecantPrimitive)primitive;
                        argList.Add(TermData(prim.OneDividedBySinOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Cosecant", argList);
                    }
                    break;
                case PrimIDs.Secant:
                    {
                        var prim = (SecantPrimitive)primitive;
                        argList.Add(TermData(prim.OneDividedByCosOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Secant", argList);
                    }
                    break;
                case PrimIDs.Cotangent:
                    {
                        var prim = (CotangentPrimitive)primitive;
                        argList.Add(TermData(prim.OneDividedByTanOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Cotangent", argList);
                    }
                    break;
                case PrimIDs.InverseCosecant:
                    {
                        var prim = (InverseCosecantPrimitive)primitive;
                        argList.Add(TermData(prim.ArccscOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseCosecant", argList);
                    }
                    break;
                case PrimIDs.InverseSecant:
                    {
                        var prim = (InverseSecantPrimitive)primitive;
                        argList.Add(TermData(prim.ArcsecOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseSecant", argList);
                    }
                    break;
                case PrimIDs.InverseCotangent:
                    {
                        var prim = (InverseCotangentPrimitive)primitive;
                        argList.Add(TermData(prim.ArccotOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseCotangent", argList);
                    }
                    break;
                
                case PrimIDs.InverseSine:
                    {
                        var prim = (InverseSinePrimitive)primitive;
                        argList.Add(TermData(prim.ArcsinOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseSine", argList);
                    }
                    break;
                case PrimIDs.InverseCosine:
                    {
                        var prim = (InverseCosinePrimitive)primitive;
                        argList.Add(TermData(prim.ArccosOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseCosine", argList);
                    }
                    break;
                case PrimIDs.InverseTangent:
                    {
                        var prim = (InverseTangentPrimitive)primitive;
                        argList.Add(TermData(prim.ArctanOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseTangent", argList);
                    }
                    break;
                case PrimIDs.InverseTangent2:
                    {
                        var prim = (InverseTangent2InputPrimitive)primitive;
                        // The two-input arctangent passes Y before X after the result.
                        argList.Add(TermData(prim.Atan2Terminal));
                        argList.Add(TermData(prim.YTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("InverseTangent2", argList);
                    }
                    break;
                case PrimIDs.SineAndCosinePrimitiveID:
                    {
                        var prim = (SineAndCosinePrimitive)primitive;
                        argList.Add(TermData(prim.SinOfXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        // Sine and cosine are two separate instructions on the same X. The second
                        // gets a new list because argList already holds the sine arguments.
                        Generator.Emit("Sine", argList);

                        // Flush the list so we can put some new items in
                        argList = new List<object>() { TermData(prim.CosOfXTerminal), TermData(prim.XTerminal) };
                        Generator.Emit("Cosine", argList);
                    }
                    break;
                #region Function Load Referenced by VI
                case PrimIDs.Sinc:
                    {
                        var prim = ((SincPrimitive)primitive);
                        argList.Add(TermData(prim.SinOfXOrXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Sinc", argList);
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Adds Boolean Primitives based on their ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitBooleanPrimitives(List<object> argList, Primitive primitive)
        {
            // Each case puts the result first, followed by its inputs.
            switch (primitive.ResourceId)
            {
                case PrimIDs.Not:
                    {
                        var prim = (NotPrimitive)primitive;
                        argList.Add(TermData(prim.IsNotXTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        Generator.Emit("Not", argList);
                    }
                    break;
                case PrimIDs.Implies:
                    {
                        var prim = (ImpliesPrimitive)primitive;
                        argList.Add(TermData(prim.IsXImpliesYTerminal));
                        argList.Add(TermData(prim.XTerminal));
                        argList.Add(TermData(prim.YTerminal));
                        Generator.Emit("Implies", argList);
                    }
                    break;
                case PrimIDs.AndArrayElements:
                    {
                        var prim = (AndArrayElementsPrimitive)primitive;
                        argList.Add(TermData(prim.LogicalANDTerminal));
                        argList.Add(TermData(prim.BooleanArrayTerminal));
                        Generator.Emit("AndArrayElements", argList);
                    }
                    break;
                case PrimIDs.OrArrayElements:
                    {
                        var prim = (OrArrayElementsPrimitive)primitive;
                        argList.Add(TermData(prim.LogicalORTerminal));
                        argList.Add(TermData(prim.BooleanArrayTerminal));
                        Generator.Emit("OrArrayElements", argList);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds appropriate instructions for the select primitive. Also handles generation of labels for the instructions.
        /// </summary>
        /// <param name="primitive">Select primitive to Visit</param>
        private void VisitProgramFlowPrimitives(Primitive primitive)
        {
            switch (primitive.ResourceId)
            {
                // Select becomes a branch: one path copies T into the result, the other copies F.
                case PrimIDs.Select:
                    {
                        var prim = (SelectPrimitive)primitive;
                        // Both labels are local to this primitive, so nested or repeated Select
                        // nodes never share labels.
                        Label falseLabel = Generator.DefineLabel();
                        Label exitLabel = Generator.DefineLabel();
                        // TestAndJump on S goes to falseLabel; when it does not jump, execution
                        // falls through to the T path.
                        Generator.Emit("TestAndJump", falseLabel, ConditionCode.EqualTo, TermData(prim.STerminal));
                        List<object> argList = new List<object>() { TermData(prim.TTerminal), TermData(prim.SelectTrueOrFalseTerminal) };
                        Generator.Emit("Copy", argList);
                        // Skips the F copy, so only one Copy writes the result per execution.
                        Generator.Emit("Jump", exitLabel);
                        // Jump target for the F path.
                        Generator.MarkLabel(falseLabel);
                        argList = new List<object>() { TermData(prim.FTerminal), TermData(prim.SelectTrueOrFalseTerminal) };
                        Generator.Emit("Copy", argList);
                        // Both paths meet here, after the result is written.
                        Generator.MarkLabel(exitLabel);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds Comparison primitives based on primitive.ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitComparisonPrimitives(List<object> argList, Primitive primitive)
        {
            // Two-input and zero comparisons read their operands positionally from the terminal
            // list. The rest add output then input by name.
            switch (primitive.ResourceId)
            {
                case PrimIDs.EqualTo:
                case PrimIDs.GreaterThanOrEqual:
                case PrimIDs.LessThanOrEqual:
                case PrimIDs.NotEqualTo:
                case PrimIDs.GreaterThan:
                case PrimIDs.LessThan:
                    {
                        // Terminals are taken in node order: [0] result, [1] first input, [2]
                        // second input.
                        argList = PutTerminalsInListHelper(primitive);
                        ConditionCode cond = ComparisonCodeMap[primitive.ResourceId];
                        DataBuilder out1 = (DataBuilder)argList[0];
                        DataBuilder in2 = (DataBuilder)argList[2];
                        DataBuilder in1 = (DataBuilder)argList[1];
                        
                        // Operands are passed in reverse of their terminal order. For example,
                        // terminals (out, x, y) emit Compare(cond, out, y, x).
                        Generator.Emit("Compare", cond, out1, in2, in1);
                    }
                    break;
                case PrimIDs.EqualTo0:
                case PrimIDs.GreaterThanOrEqualTo0:
                case PrimIDs.LessThanOrEqualTo0:
                case PrimIDs.NotEqualTo0:
                case PrimIDs.GreaterThan0:
                case PrimIDs.LessThan0:
                    {
                        // Zero comparisons have only [0] result and [1] input.
                        argList = PutTerminalsInListHelper(primitive);
                        DataBuilder out1 = (DataBuilder)argList[0];
                        DataBuilder in2 = (DataBuilder)argList[1];
                        ConditionCode cond = ComparisonCodeMap[primitive.ResourceId];

                        // Compare0 takes the condition, the result and the single operand.
                        Generator.Emit("Compare0", cond, out1, in2);
                    }
                    break;
                case PrimIDs.IsNotANumberOfPathOrRefnum:
                    {
                        var prim = (IsNotANumberOrPathOrRefnumPrimitive)primitive;
                        // Predicate cases put the Boolean result first and the tested value
                        // second.
                        AddTerminal(argList, prim.IsNaNOrPathOrRefnumTerminal);
                        AddTerminal(argList, prim.NumberOrPathOrRefnumTerminal);
                        Generator.Emit("IsNotANumPathRefnum", argList);
                    }
                    break;
                case PrimIDs.IsEmptyArray:
                    {
                        var prim = (IsEmptyArrayPrimitive)primitive;
                        AddTerminal(argList, prim.IsEmptyTerminal);
                        AddTerminal(argList, prim.ArrayTerminal);
                        Generator.Emit("IsEmptyArray", argList);
                    }
                    break;
                case PrimIDs.IsEmptyStringOrPath:
                    {
                        var prim = (IsEmptyStringOrPathPrimitive)primitive;
                        AddTerminal(argList, prim.IsEmptyTerminal);
                        AddTerminal(argList, prim.StringOrPathTerminal);
                        Generator.Emit("IsEmptyStringOrPath", argList);
                    }
                    break;
                case PrimIDs.IsDecimalDigit:
                    {
                        var prim = (IsDecimalDigitPrimitive)primitive;
                        AddTerminal(argList, prim.IsDigitTerminal);
                        AddTerminal(argList, prim.CharTerminal);
                        Generator.Emit("IsDecimalDigit", argList);
                    }
                    break;
                case PrimIDs.IsHexDigit:
                    {
                        var prim = (IsHexDigitPrimitive)primitive;
                        AddTerminal(argList, prim.IsHexTerminal);
                        AddTerminal(argList, prim.CharTerminal);
                        Generator.Emit("IsHexDigit", argList);
                    }
                    break;
                case PrimIDs.IsOctalDigit:
                    {
                        var prim = (IsOctalDigitPrimitive)primitive;
                        AddTerminal(argList, prim.IsOctalTerminal);
                        AddTerminal(argList, prim.CharTerminal);
                        Generator.Emit("IsOctalDigit", argList);
                    }
                    break;
                case PrimIDs.IsPrintable:
                    {
                        var prim = (IsPrintablePrimitive)primitive;
                        AddTerminal(argList, prim.IsPrintableASCIITerminal);
                        AddTerminal(argList, prim.CharTerminal);
                        Generator.Emit("IsPrintable", argList);
                    }
                    break;
                case PrimIDs.IsWhiteSpace:
                    {
                        var prim = (IsWhiteSpacePrimitive)primitive;
                        AddTerminal(argList, prim.IsSpaceHOrVTabCrLfFfTerminal);
                        AddTerminal(argList, prim.CharTerminal);
                        Generator.Emit("IsWhiteSpace", argList);
                    }
                    break;
            }
        }
        #endregion

        #region String Primitive
        /// <summary>
        /// Adds StringPrimitives based on their ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitStringPrimitives(List<object> argList, Primitive primitive)
        {
            // String cases differ in argument order; each comment below gives the order its
            // instruction receives.
            switch (primitive.ResourceId)
            {
                case PrimIDs.StringLength:
                    {
                        var prim = (StringLengthPrimitive)primitive;
                        argList.Add(TermData(prim.LengthTerminal));
                        argList.Add(TermData(prim.StringTerminal));
                        Generator.Emit("StringLength", argList);
                    }
                    break;
                case PrimIDs.StringSubset:
                    {
                        var prim = (StringSubsetPrimitive)primitive;
                        DataBuilder lengthTerminalDataBuilder = null;

                        // An unwired length is passed as null so EmitStringSubset computes it from
                        // the string length and offset.
                        if (prim.LengthTerminal.IsConnected)
                        {
                            lengthTerminalDataBuilder = TermData(prim.LengthTerminal);
                        }

                        // Argument order for the helper is string, substring out, offset, length.
                        EmitStringSubset(TermData(prim.StringTerminal), TermData(prim.SubstringTerminal),
                                         TermData(prim.OffsetTerminal), lengthTerminalDataBuilder);
                    }
                    break;
                case PrimIDs.ReplaceSubstring:
                    {
                        var prim = (ReplaceSubstringPrimitive)primitive;
                        argList.Add(TermData(prim.StringTerminal));
                        // Substring, offset and length are optional and become null placeholders
                        // when unwired.
                        AddTerminalIfConnectedOrNull(argList, prim.SubstringTerminal);
                        AddTerminalIfConnectedOrNull(argList, prim.OffsetTerminal);
                        AddTerminalIfConnectedOrNull(argList, prim.LengthTerminal);

                        argList.Add(TermData(prim.ResultStringTerminal));
                        argList.Add(TermData(prim.ReplacedSubstringTerminal));
                        // Inputs come first, then the result and replaced-substring outputs. This
                        // emit uses the overload with a trailing true.
                        Generator.Emit("ReplaceSubstring", argList, true);
                    }
                    break;
                case PrimIDs.StringToUpper:
                    {
                        var prim = (ToUpperCasePrimitive)primitive;
                        argList.Add(TermData(prim.AllUpperCaseStringTerminal));
                        argList.Add(TermData(prim.StringTerminal));
                        Generator.Emit("StringToUpper", argList);
                    }
                    break;
                case PrimIDs.StringToLower:
                    {
                        var prim = (ToLowerCasePrimitive)primitive;
                        argList.Add(TermData(prim.AllLowerCaseStringTerminal));
                        argList.Add(TermData(prim.StringTerminal));
                        Generator.Emit("StringToLower", argList);
                    }
                    break;
                case PrimIDs.RotateString:
                    {
                        var prim = (RotateStringPrimitive)primitive;
                        argList.Add(TermData(prim.FirstCharLastTerminal));
                        argList.Add(TermData(prim.StringTerminal));
                        Generator.Emit("RotateString", argList);
                    }
                    break;
                case PrimIDs.ReverseString:
                    {
                        var prim = (ReverseStringPrimitive)primitive;
                        argList.Add(TermData(prim.ReversedTerminal));
                        argList.Add(TermData(prim.StringTerminal));
                        Generator.Emit("ReverseString", argList);
                    }
                    break;
                case PrimIDs.ScanValue:
                    {
                        var prim = (ScanValuePrimitive)primitive;

                        // The value output's builder doubles as the initial value that ScanValue
                        // may overwrite.
                        var valueDataBuilder = TermData(prim.ValueTerminal);
                        if (prim.DefaultTerminal.IsConnected)
                        {
                            // Immediate must be preserved for prim input constants because ScanValue's input becomes 
                            // the output if no scan is done.
                            var preserveAsLocals = new List<object>() { TermData(prim.DefaultTerminal), valueDataBuilder };
                            Generator.Emit("Copy", preserveAsLocals);
                        }

                        // Argument order: string, remaining string out, format, value.
                        argList.Add(TermData(prim.StringTerminal));
                        argList.Add(TermData(prim.OutputStringTerminal));
                        argList.Add(TermData(prim.FormatStringTerminal));

                        argList.Add(valueDataBuilder);
                        
                        // When the default input is unwired, the value builder starts with
                        // whatever it already holds.
                        Generator.Emit("ScanValue", argList, true);
                    }
                    break;
                case PrimIDs.SearchSplitString:
                    {
                        var prim = (SearchOrSplitStringPrimitive)primitive;
                        // Inputs string, search and offset come first, then the three outputs.
                        argList.Add(TermData(prim.StringTerminal));
                        argList.Add(TermData(prim.SearchStringOrCharTerminal));
                        argList.Add(TermData(prim.OffsetTerminal));
                        argList.Add(TermData(prim.SubstringBeforeMatchTerminal));
                        argList.Add(TermData(prim.MatchPlusRestOfStringTerminal));
                        argList.Add(TermData(prim.OffsetOfMatchTerminal));
                        Generator.Emit("SearchSplitString", argList);
                    }
                    break;
                case PrimIDs.FormatValue:
                    {
                        var prim = (FormatValuePrimitive)primitive;

                        DataBuilder outputStringDataBuilder = TermData(prim.StringOutTerminal);
                        // With an initial string wired, the value is formatted into a temp local
                        // that is concatenated afterwards. Without one, it is formatted straight
                        // into the output.
                        DataBuilder formattedDataBuilder = prim.InitialStringTerminal.IsConnected ? VIBuilder.DefineLocal(outputStringDataBuilder.BuilderType) : outputStringDataBuilder;

                        argList.Add(formattedDataBuilder);
                        // An unwired format string falls back to a String local initialised to
                        // string.Empty, because a non-null default takes the fallback path.
                        argList.Add(TermData(prim.FormatStringTerminal, PFTypes.String, string.Empty));
                        argList.Add(TermData(prim.ValueInTerminal));

                        Generator.Emit("FormatValue", argList, true);

                        // Append the formatted value to the input string
                        if (prim.InitialStringTerminal.IsConnected)
                        {
                            // Concatenation order is (output, initial, formatted). For example,
                            // initial "x=" and formatted "5" give "x=5".
                            argList = new List<object> { TermData(prim.StringOutTerminal), TermData(prim.InitialStringTerminal), formattedDataBuilder };
                            Generator.Emit("StringConcatenate", argList, true);
                        }
                    }
                    break;
                case PrimIDs.FormatDateTimeString:
                    {
                        var prim = ((FormatDateTimeStringPrimitive)primitive);
                        AddTerminal(argList, prim.DateOrTimeStringTerminal);
                        // Format string, timestamp and UTC flag are optional and become null
                        // placeholders.
                        AddTerminalIfConnectedOrNull(argList, prim.TimeFormatStringTerminal);
                        AddTerminalIfConnectedOrNull(argList, prim.TimeStampTerminal);
                        AddTerminalIfConnectedOrNull(argList, prim.UTCFormatTerminal);
                        Generator.Emit("FormatDateTime", argList);
                    }
                    break;

                case PrimIDs.MatchPattern:
                    {
                        var prim = (MatchPatternPrimitive)primitive;
                        AddTerminal(argList, prim.StringTerminal);
                        AddTerminal(argList, prim.RegularExpressionTerminal);
                        // Only the offset is optional; every other slot assumes a wired terminal.
                        AddTerminalIfConnectedOrNull(argList, prim.OffsetTerminal);
                        AddTerminal(argList, prim.BeforeSubstringTerminal);
                        AddTerminal(argList, prim.MatchSubstringTerminal);
                        AddTerminal(argList, prim.AfterSubstringTerminal);
                        AddTerminal(argList, prim.OffsetPastMatchTerminal);
                        Generator.Emit("MatchPattern", argList);
                    }
                    break;
                case PrimIDs.MatchRegEx:
                    // Not yet supported
                    break;
                case PrimIDs.PickLine:
                    {
                        var prim = (PickLinePrimitive)primitive;
                        // The input string is optional; the line index and both string outputs are
                        // required.
                        AddTerminalIfConnectedOrNull(argList, prim.StringTerminal);
                        AddTerminal(argList, prim.MultiMinusLineStringTerminal);
                        AddTerminal(argList, prim.LineIndexTerminal);
                        AddTerminal(argList, prim.OutputStringTerminal);
                        Generator.Emit("StringPickLine", argList);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds array primitives based on their ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitArrayPrimitives(List<object> argList, Primitive primitive)
        {
            // Each case casts the primitive to its array type and passes the terminals in the
            // order its instruction expects.
            switch (primitive.ResourceId)
            {
                case 1809:
                    {
                        var prim = (ArraySizePrimitive)primitive;
                        argList.Add(TermData(prim.SizeTerminal));
                        argList.Add(TermData(prim.ArrayTerminal));
                        // A multi-dimensional array reports its size per dimension
                        var fxnId = prim.SizeTerminal.DataType.IsArray() ? "ArrayDimensions" : "ArraySize";
                        Generator.Emit(fxnId, argList);
                    }
                    break;
                case 1907:
                    {
                        var prim = (ArrayMaxAndMinPrimitive)primitive;
                        argList.Add(TermData(prim.ArrayTerminal));
                        argList.Add(TermData(prim.MaxValueTerminal));
                        argList.Add(TermData(prim.MaxIndexTerminal));
                        argList.Add(TermData(prim.MinValueTerminal));
                        argList.Add(TermData(prim.MinIndexTerminal));
                        Generator.Emit("ArrayMaxAndMin", argList);
                    }
                    break;
                case 1120:
                    {
                        var prim = (Sort1DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.SortedArrayTerminal));
                        argList.Add(TermData(prim.ArrayTerminal));
                        Generator.Emit("Sort1DArray", argList);
                    }
                    break;
                case 1901:
                    {
                        var prim = (Search1DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.OneDArrayTerminal));
                        argList.Add(TermData(prim.ElementTerminal));
                        // An unwired start index becomes an Int32 local holding 0.
                        AddTerminalIfConnectedOrTypedLocalWithValue(argList, prim.StartIndexTerminal, PFTypes.Int32, 0);
                        argList.Add(TermData(prim.IndexOfElementTerminal));
                        Generator.Emit("Search1DArray", argList);
                    }
                    break;
                case 1908:
                    {
                        var prim = (Split1DArrayPrimitive)primitive;
                        // Both subarray outputs come before the array and split index inputs.
                        argList.Add(TermData(prim.FirstSubarrayTerminal));
                        argList.Add(TermData(prim.SecondSubarrayTerminal));
                        argList.Add(TermData(prim.ArrayTerminal));
                        argList.Add(TermData(prim.IndexTerminal));
                        Generator.Emit("ArraySplit", argList);
                    }
                    break;
                case 1900:
                    {
                        var prim = (Reverse1DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.ReversedArrayTerminal));
                        argList.Add(TermData(prim.ArrayTerminal));
                        Generator.Emit("ArrayReverse", argList);
                    }
                    break;
                case 1906:
                    {
                        var prim = (Rotate1DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.OutputArrayTerminal));
                        argList.Add(TermData(prim.InputArrayTerminal));
                        argList.Add(TermData(prim.NTerminal));
                        Generator.Emit("ArrayRotate", argList);
                    }
                    break;
                case 1905:
                    {
                        var prim = (Interpolate1DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.YValueTerminal));
                        argList.Add(TermData(prim.ArrayOfNumbersOrPointsTerminal));
                        argList.Add(TermData(prim.FractionalIndexOrXTerminal));
                        Generator.Emit("InterpolateArray", argList);
                    }
                    break;
                case 1909:
                    {
                        var prim = (Threshold1DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.FractionalIndexOrXTerminal));
                        argList.Add(TermData(prim.ArrayOfNumbersOrPointsTerminal));
                        argList.Add(TermData(prim.ThresholdYTerminal));
                        // An unwired start index is passed as null rather than as 0.
                        AddTerminalIfConnectedOrNull(argList, prim.StartIndexTerminal);
                        Generator.Emit("ThresholdArray", argList);
                    }
                    break;
                case 1902:
                    {
                        var prim = (Transpose2DArrayPrimitive)primitive;
                        argList.Add(TermData(prim.TransposedArrayTerminal));
                        argList.Add(TermData(prim.TwoDArrayTerminal));
                        Generator.Emit("TransposeArray", argList);
                    }
                    break;
                case 1168:
                    {
                        var prim = (ArrayToClusterPrimitive)primitive;
                        argList.Add(TermData(prim.ClusterTerminal));
                        argList.Add(TermData(prim.ArrayTerminal));
                        Generator.Emit("ArrayToCluster", argList);
                    }
                    break;
                case 1169:
                    {
                        var prim = (ClusterToArrayPrimitive)primitive;
                        argList.Add(TermData(prim.ArrayTerminal));
                        argList.Add(TermData(prim.ClusterTerminal));
                        Generator.Emit("ClusterToArray", argList);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds timestamp primitives based on their ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitTimestampPrimitives(List<object> argList, Primitive primitive)
        {
            switch (primitive.ResourceId)
            {
                case 1303:
                    {
                        var prim = (GetCurrentTimePrimitive)primitive;
                        AddTerminal(argList, prim.OutputTerminal);
                        Generator.Emit("GetCurrentTime", argList);
                    }
                    break;
                case 1309:
                    {
                        var prim = (TimestampToDateOrTimePrimitive)primitive;
                        AddTerminal(argList, prim.TimeStampTerminal);
                        AddTerminalIfConnectedOrNull(argList, prim.ToUTCTerminal);
                        AddTerminal(argList, prim.DateTimeRecTerminal);
                        Generator.Emit("TimestampToDateTime", argList);
                    }
                    break;
                case 1308:
                    {
                        var prim = (DateOrTimeToTimestampPrimitive)primitive;
                        AddTerminal(argList, prim.DateTimeRecTerminal);
                        AddTerminalIfConnectedOrNull(argList, prim.IsUTCTerminal);
                        AddTerminal(argList, prim.TimeStampTerminal);
                        Generator.Emit("DateTimeToTimestamp", argList);
                    }
                    break;
                case 5560:
                    {
                        // This case builds its own list and leaves argList unused. Conversion
                        // writes the number into the timestamp output.
                        var conversionArgs = new List<object>();
                        var prim = (ToTimestampPrimitive)primitive;
                        AddTerminal(conversionArgs, prim.TimeStampTerminal);
                        AddTerminal(conversionArgs, prim.NumberTerminal);
                        Generator.Emit("Conversion", conversionArgs);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds complex number primitives based on their ResourceId
        /// </summary>
        /// <param name="argList">list to add terminals and locals created in its scope</param>
        /// <param name="primitive">Primitive to Visit</param>
        private void VisitComplexPrimitives(List<object> argList, Primitive primitive)
        {
            // Each case passes its terminals in the listed order; inputs and outputs interleave
            // differently per instruction.
            switch (primitive.ResourceId)
            {
                case 1048:
                    {
                        var prim = (ComplexConjugatePrimitive)primitive;
                        AddTerminal(argList, prim.XPlusIyTerminal);
                        AddTerminal(argList, prim.XMinusIyTerminal);
                        Generator.Emit("Conjugate", argList);
                    }
                    break;
                case 1047:
                    {
                        var prim = (PolarToComplexPrimitive)primitive;
                        AddTerminal(argList, prim.RTerminal);
                        AddTerminal(argList, prim.ThetaTerminal);
                        AddTerminal(argList, prim.RTimesEToTheITimesThetaTerminal);
                        Generator.Emit("Polar", argList);
                    }
                    break;
                case 1045:
                    {
                        var prim = (ComplexToPolarPrimitive)primitive;
                        AddTerminal(argList, prim.RTimesEToTheITimesThetaTerminal);
                        AddTerminal(argList, prim.RTerminal);
                        AddTerminal(argList, prim.ThetaTerminal);
                        Generator.Emit("ComplexToPolar", argList);
                    }
                    break;
                case 1046:
                    {
                        var prim = (ReOrImToComplexPrimitive)primitive;
                        AddTerminal(argList, prim.XTerminal);
                        AddTerminal(argList, prim.YTerminal);
                        AddTerminal(argList, prim.XPlusIyTerminal);
                        Generator.Emit("ReOrImToComplex", argList);
                    }
                    break;
                case 1044:
                    {
                        var prim = (ComplexToReOrImPrimitive)primitive;
                        AddTerminal(argList, prim.XPlusIyTerminal);
                        AddTerminal(argList, prim.XTerminal);
                        AddTerminal(argList, prim.YTerminal);
                        Generator.Emit("ComplexToReOrIm", argList);
                    }
                    break;
                case 23060:
                    {
                        var prim = (ReOrImToPolarPrimitive)primitive;
                        AddTerminal(argList, prim.XTerminal);
                        AddTerminal(argList, prim.YTerminal);
                        AddTerminal(argList, prim.RTerminal);
                        AddTerminal(argList, prim.ThetaTerminal);
                        Generator.Emit("ReOrImToPolar", argList);
                    }
                    break;
                case 23061:
                    {
                        var prim = (PolarToReOrImPrimitive)primitive;
                        AddTerminal(argList, prim.RTerminal);
                        AddTerminal(argList, prim.ThetaTerminal);
                        AddTerminal(argList, prim.XTerminal);
                        AddTerminal(argList, prim.YTerminal);
                        Generator.Emit("PolarToReOrIm", argList);
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispatches a primitive to the visit method of its family.
        /// </summary>
        protected override void VisitPrimitive(Primitive primitive)
        {
            // A fresh list for each primitive. Family visitors either fill it or replace it, so
            // nothing carries over between primitives.
            var argList = new List<object>();
            // Routes by id to a family visitor. Each family switch must also handle the ids routed
            // to it; those switches have no default, so a missing case emits nothing.
            switch (primitive.ResourceId)
            {
                case PrimIDs.Sign:
                case PrimIDs.Add:
                case PrimIDs.Subtract:
                case PrimIDs.Multiply:
                case PrimIDs.Divide:
                case PrimIDs.ABS:
                case PrimIDs.Round:
                case PrimIDs.QuotientAndRemainder:
                case PrimIDs.Increment:
                case PrimIDs.Decrement:
                case PrimIDs.Reciprocal:
                case PrimIDs.SquareRoot:
                case PrimIDs.Negate:
                case PrimIDs.RandomNumber0To1:
                case PrimIDs.ScaleByPowerOf2:
                case PrimIDs.RoundDown:
                case PrimIDs.RoundUp:
                case PrimIDs.MaxAndMin:
                case PrimIDs.InRangeAndCoerce:
                case PrimIDs.PowerOfX:
                case PrimIDs.AddArrayElements:
                case PrimIDs.MultiplyArrayElements:
                case PrimIDs.Square:
                    VisitNumericPrimitives(argList, primitive);
                    break;
                // These numeric ids must match the list in VisitConversionPrimitives exactly; a
                // mismatch produces no Conversion.
                case 1140:
                case 1141:
                case 1142:
                case 1143:
                case 1144:
                case 1145:
                case 1146:
                case 1147:
                case 1149:
                case 1151:
                case 1152:
                case 1154:
                case 1155:
                case 1156:
                case PrimIDs.BooleanTo0Or1:
                case PrimIDs.NumberToDecimalString:
                case PrimIDs.NumberToHexadecimalString:
                case PrimIDs.NumberToOctalString:
                case PrimIDs.NumberToEngineeringString:
                case PrimIDs.StringToDecimalNumber:
                case PrimIDs.StringToHexadecimalNumber:
                case PrimIDs.StringToOctalNumber:
                case PrimIDs.StringToFractionalOrExponentialNumber:
                case PrimIDs.NumberToExponentialString:
                case PrimIDs.NumberToFractionalString:
                case PrimIDs.StringToByteArray:
                case PrimIDs.ByteArrayToString:
                case PrimIDs.NumberToBooleanArray:
                case PrimIDs.BooleanArrayToNumber:
                    VisitConversionPrimitives(argList, primitive);
                    break;
                case PrimIDs.Sine:
                case PrimIDs.Cosine:
                case PrimIDs.Tangent:
                case PrimIDs.Secant:
                case PrimIDs.Cosecant:
                case PrimIDs.Cotangent:
                case PrimIDs.InverseSine:
                case PrimIDs.InverseCosine:
                case PrimIDs.InverseTangent:
                case PrimIDs.SineAndCosinePrimitiveID:
                case PrimIDs.Sinc:
                case PrimIDs.InverseTangent2:
                case PrimIDs.InverseCosecant:
                case PrimIDs.InverseSecant:
                case PrimIDs.InverseCotangent:
                    VisitTrigonometricPrimitives(argList, primitive);
                    break;
                case PrimIDs.Not:
                case PrimIDs.Implies:
                case PrimIDs.OrArrayElements:
                case PrimIDs.AndArrayElements:
                    VisitBooleanPrimitives(argList, primitive);
                    break;
                case PrimIDs.Select:
                    VisitProgramFlowPrimitives(primitive);
                    break;
                // This id is routed to the first-call handler, with a cast that requires an
                // IsFirstCallPrimitive.
                case 1083:
                    VisitFirstCallPrimitive((IsFirstCallPrimitive)primitive);
                    break;
                case PrimIDs.EqualTo:
                case PrimIDs.GreaterThanOrEqual:
                case PrimIDs.LessThanOrEqual:
                case PrimIDs.NotEqualTo:
                case PrimIDs.GreaterThan:
                case PrimIDs.LessThan:
                case PrimIDs.IsEmptyStringOrPath:
                case PrimIDs.EqualTo0:
                case PrimIDs.GreaterThanOrEqualTo0:
                case PrimIDs.LessThanOrEqualTo0:
                case PrimIDs.NotEqualTo0:
                case PrimIDs.GreaterThan0:
                case PrimIDs.LessThan0:
                case PrimIDs.IsDecimalDigit:
                case PrimIDs.IsHexDigit:
                case PrimIDs.IsPrintable:
                case PrimIDs.IsWhiteSpace:
                case PrimIDs.IsNotANumberOfPathOrRefnum:
                case PrimIDs.IsOctalDigit:
                case PrimIDs.IsEmptyArray:
                    VisitComparisonPrimitives(argList, primitive);
                    break;
                case PrimIDs.StringToUpper:
                case PrimIDs.StringToLower:
                case PrimIDs.StringLength:
                case PrimIDs.StringSubset:
                case PrimIDs.PickLine:
                case PrimIDs.FormatValue:
                case PrimIDs.ScanValue:
                case PrimIDs.MatchPattern:
                case PrimIDs.RotateString:
                case PrimIDs.ReverseString:
                case PrimIDs.SearchSplitString:
                case PrimIDs.ReplaceSubstring:
                case PrimIDs.MatchRegEx:
                case PrimIDs.FormatDateTimeString:
                    VisitStringPrimitives(argList, primitive);
                    break;
                // These ids must match the cases in VisitArrayPrimitives, which casts each to its
                // array primitive type.
                case 1120:
                case 1168:
                case 1169:
                case 1809:
                case 1900:
                case 1901:
                case 1902:
                case 1905:
                case 1906:
                case 1907:
                case 1908:
                case 1909:
                    VisitArrayPrimitives(argList, primitive);
                    break;
                case 1303:
                case 1308:
                case 1309:
                case 5560:
                    VisitTimestampPrimitives(argList, primitive);
                    break;
                case 1044:
                case 1045:
                case 1046:
                case 1047:
                case 1048:
                case 23060:
                case 23061:
                    VisitComplexPrimitives(argList, primitive);
                    break;
                default:
                    // Anything unlisted goes to the base visitor.
                    base.VisitPrimitive(primitive);
                    break;
            }
        }

        /// <summary>
        /// Outputs true on the first call only: a local flag starting as true is copied out and then cleared.
        /// </summary>
        private void VisitFirstCallPrimitive(IsFirstCallPrimitive firstCallPrimitive)
        {
            // The flag local is defined once at compile time with the value true. Each run copies
            // it to the output and then clears it, so the first run outputs true and every later
            // run outputs false while the local lives.
            Terminal firstCallTerminal = firstCallPrimitive.OutputTerminal;
            // A local rather than a constant, because the second Copy must be able to overwrite
            // it.
            DataBuilder firstCallFlag = VIBuilder.DefineLocal(PFTypes.Boolean, true);
            var argList = new List<object> { firstCallFlag, TermData(firstCallTerminal) };
            Generator.Emit("Copy", argList);
            // Runs after the output copy, so the true value reaches the output before it is
            // cleared.
            argList = new List<object> { VIBuilder.DefineConstant(PFTypes.Boolean, false), firstCallFlag };
            Generator.Emit("Copy", argList);
        }

        #region Substring Helpers

        /// <summary>
        /// Emit code for getting a substring based on optional length.
        /// </summary>
        private void EmitStringSubset(DataBuilder stringTerminalData, DataBuilder substringTerminalData, DataBuilder offsetTerminalData,
            DataBuilder lengthTerminalData)
        {
            // Argument order for StringSubset is substring out, string, offset, length.
            List<object> stringSubsetArgList = new List<object> { substringTerminalData, stringTerminalData, offsetTerminalData };

            // Without a length, the length is computed as string length minus offset. For example,
            // "hello" with offset 2 gives 5 - 2 = 3 and substring "llo".
            if (lengthTerminalData == null)
            {
                List<object> args = new List<object>();
                DataBuilder strLenB = VIBuilder.DefineLocal(PFTypes.Int32);
                DataBuilder lengthB = VIBuilder.DefineLocal(PFTypes.Int32);
                args.Add(strLenB);
                args.Add(stringTerminalData);
                // StringLength writes the input's length into strLenB.
                Generator.Emit("StringLength", args);

                args = new List<object>();
                args.Add(lengthB);
                args.Add(strLenB);
                args.Add(offsetTerminalData);

                // Converts any slot whose type differs from strLenB's Int32 type, which in
                // practice means the offset, before the Subtract reads it.
                CastInputArgs(args, 0, strLenB.BuilderType);
                // lengthB = strLenB - offset, with the result first, as in other arithmetic.
                Generator.Emit("Subtract", args);

                // Reset the lengthTerminalData to the newly calculated value
                lengthTerminalData = lengthB;
            }

            stringSubsetArgList.Add(lengthTerminalData);
            // Offset and length must be Int32 for StringSubset; slots 0 and 1 are strings and are
            // skipped.
            CastInputArgs(stringSubsetArgList, 2, PFTypes.Int32);
            Generator.Emit("StringSubset", stringSubsetArgList);
        }
        #endregion

        /// <summary>
        /// Adds FormatIntoStringNode in the format as required by the Vireo runtime
        /// </summary>
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // Argument order for StringFormat is output, format, error, then each value.
            List<object> argList = new List<object>();
            DataBuilder outputTerminalDataBuilder = TermData(formatIntoStringNode.StringOutTerminal);
            // The same temp-then-concatenate scheme as FormatValue: with an initial string wired,
            // formatting goes into a local of the output's type.
            DataBuilder outputDataBuilder = formatIntoStringNode.InitialStringTerminal.IsConnected == false ? outputTerminalDataBuilder : VIBuilder.DefineLocal(outputTerminalDataBuilder.BuilderType);

            argList.Add(outputDataBuilder);
            argList.Add(TermData(formatIntoStringNode.FormatStringTerminal, PFTypes.String, string.Empty));
            
            // Selected before the emit, so any error Copy precedes StringFormat.
            var errorTerminal = SelectPassTroughTerminal(formatIntoStringNode.ErrorInTerminal, formatIntoStringNode.ErrorOutTerminal);
            AddTerminalIfConnectedOrNull(argList, errorTerminal);
            
            // Add element input terminals
            foreach (Terminal elemInputT in formatIntoStringNode.ValueInTerminals)
            {
                argList.Add(TermData(elemInputT));
            }

            // Values follow in ValueInTerminals order and must match the format string's
            // specifiers.
            Generator.Emit("StringFormat", argList, true);
            // Append input string to the created string
            if (formatIntoStringNode.InitialStringTerminal.IsConnected == true)
            {
                // The output becomes the initial string followed by the formatted text.
                argList = new List<object> { TermData(formatIntoStringNode.StringOutTerminal), TermData(formatIntoStringNode.InitialStringTerminal), outputDataBuilder };
                Generator.Emit("StringConcatenate", argList, true);
            }
        }

        /// <summary>
        /// Scan From String Node
        /// </summary>
        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // First, prepopulate all of the unslurped inputs into the downstream locations.
            for (var elementInputIndex = 0; elementInputIndex < scanFromStringNode.DefaultValueTerminals.Count(); elementInputIndex++)
            {
                // Default i pairs with value output i. Wired defaults are copied into their
                // outputs first, so an output the scan leaves untouched keeps its default.
                Terminal inputTerminal = scanFromStringNode.DefaultValueTerminals.ElementAt(elementInputIndex);
                if (inputTerminal.IsConnected)
                {
                    // Indexes ValueOutTerminals by the same position, so both sequences must be
                    // aligned and equally long.
                    Terminal outputTerminal = scanFromStringNode.ValueOutTerminals.ElementAt(elementInputIndex);
                    List <object> copyArgs = new List<object> { TermData(inputTerminal), TermData(outputTerminal) };
                    Generator.Emit("Copy", copyArgs);
                }
            }

            DataBuilder inputString = TermData(scanFromStringNode.StringInTerminal);
            // An unwired offset falls back to a UInt32 local holding 0.
            DataBuilder scanPositionArg = TermData(scanFromStringNode.OffsetInTerminal, PFTypes.UInt32, 0);

            List<object> argList = new List<object>();
            DataBuilder scanOffsetDataBuilder = TermData(scanFromStringNode.OffsetOutTerminal);

            argList.Add(inputString);
            argList.Add(TermData(scanFromStringNode.RemainingStringTerminal));
            argList.Add(TermData(scanFromStringNode.FormatStringTerminal));
            argList.Add(scanPositionArg);
            argList.Add(scanOffsetDataBuilder);
            // Argument order: string, remaining string, format, offset in, offset out, error, then
            // each value output.
            var errorTerminal = SelectPassTroughTerminal(scanFromStringNode.ErrorInTerminal, scanFromStringNode.ErrorOutTerminal);
            AddTerminalIfConnectedOrNull(argList, errorTerminal);
            
            // Value outputs are appended after the error slot in node order.
            foreach (Terminal elementTerminal in scanFromStringNode.ValueOutTerminals)
            {
                argList.Add(TermData(elementTerminal));
            }
            Generator.Emit("ScanString", argList, true);
        }
    

        /// <summary>
        /// Concatenate 2 elements/arrays in string/path/array
        /// </summary>
        protected override void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            // The output comes first, then every input in node order.
            List<object> argList = new List<object> { TermData(concatenateNode.StringOutTerminal) };
            foreach (Terminal inputT in concatenateNode.InputTerminals)
            {
                argList.Add(TermData(inputT));
            }
            Generator.Emit("StringConcatenate", argList, true);
        }
        #endregion

        #region Build Cluster
        /// <summary>
        /// Visits the build cluster node.
        /// </summary>
        /// <param name="buildClusterNode">Build Cluster Node</param>
        protected override void VisitBuildClusterNode(BuildClusterNode buildClusterNode)
        {
            //Copy input terminal DataBuilders to the output terminal cluster fields
            DataBuilder outDB = TermData(buildClusterNode.ClusterOutTerminal);
            // The counter advances only for input terminals, so the k-th input is copied into
            // field k. For example, inputs a and b fill Fields[0] and Fields[1], and the output
            // cluster needs at least as many fields as inputs.
            int nextPaneIdxToCheck = 0;
            foreach (Terminal inputTerminal in buildClusterNode.InputTerminals)
            {
                if (inputTerminal.IsInput)
                {
                    var argList = new List<object>();
                    argList.Add(TermData(inputTerminal));
                    // Copies directly into the cluster's field builder, not into the whole
                    // cluster.
                    argList.Add(outDB.Fields[nextPaneIdxToCheck++]);
                    Generator.Emit("Copy", argList);
                }
            }
        }
        #endregion

        #region PropertyNode
        private void VisitPropertyNodeControlReference(PropertyNode propertyNode)
        {
            // With the toggle on, control-reference properties go through JavaScript invokes and
            // this path is skipped.
            if (VireoTargetFeatureToggles.IsPropertyNodeWithJSInvokeEnabled)
            {
                VisitPropertyNodeForControlReferenceWithJSRef(propertyNode);
                return;
            }

            var souce = TermData(propertyNode.InstanceInTerminal);
            var destination = TermData(propertyNode.InstanceOutTerminal);

            // The reference passes through unchanged, so the output carries the same value as the
            // input.
            var argList = new List<object>() { souce, destination };
            Generator.Emit("Copy", argList);

            foreach (var item in propertyNode.PropertyItems)
            {
                // Only the first path segment's member name is used as the property name.
                var propertyString = item.Property.Path[0].MemberName;
                argList = new List<object>() { TermData(propertyNode.InstanceInTerminal) };
                var propertyBuilder = VIBuilder.DefineConstant(PFTypes.String, propertyString);
                argList.Add(propertyBuilder);
                argList.Add(TermData(item.Terminal));
                
                if (propertyNode.HasErrorTerminals)
                {
                    // Called once per property item, so a needed pass-through Copy is emitted
                    // again for each item.
                    var errorTerminal = SelectPassTroughTerminal(propertyNode.ErrorInTerminal, propertyNode.ErrorOutTerminal);
                    AddTerminalIfConnectedOrNull(argList, errorTerminal);
                }
                else
                {
                    AddNullTerminal(argList);
                }

                // An input item is a write and an output item a read. Both use (reference, name,
                // value, error).
                var propertyNodeFxnName = item.Terminal.IsInput ? "PropertyNodeWrite" : "PropertyNodeRead";
                Generator.Emit(propertyNodeFxnName, argList);
            }
        }

        /// <summary>
        /// Codegen for PropertyNode on control reference with target of JavaScript setter/getter.
        /// </summary>
        /// <param name="propertyNode">the selected PropertyNode Node</param>
        private void VisitPropertyNodeForControlReferenceWithJSRef(PropertyNode propertyNode)
        {
            // One dummy instance local is shared by every property item of this node.
            var dummyInstanceBuilder = VIBuilder.DefineLocal(SolvaNia.Occurrence);
            VisitPropertyNodeIOForControlReferenceWithJSRef(propertyNode, dummyInstanceBuilder);
        }

        private void VisitPropertyNodeIOForControlReferenceWithJSRef(PropertyNode propertyNode, DataBuilder dummyInstanceBuilder)
        {
            // The reference is copied through before any property access is emitted.
            var argList = new List<object>() { TermData(propertyNode.InstanceInTerminal), TermData(propertyNode.InstanceOutTerminal) };
            // copy control reference input to output because both terminals are wired on the bd.
            Generator.Emit("Copy", argList);

            foreach (var item in propertyNode.PropertyItems)
            {
                var propertyString = item.Property.Path[0].MemberName;
                // Arguments start with the reference and the property name. Here the name is a
                // String local, where the non-JavaScript path uses a constant.
                var methodCallArgs = new List<DataBuilder>() {
                    TermData(propertyNode.InstanceInTerminal),
                    VIBuilder.DefineLocal(PFTypes.String, propertyString)
                };

                var propertyTerminal = TermData(item.Terminal);
                string jsPropertyNodeFxnName;
                DataBuilder jsReturn;
                if (item.Terminal.IsInput)
                {
                    // A constant value is turned into a local holding the same value before it is
                    // passed.
                    if (propertyTerminal.StorageClass == StorageClass.Constant)
                    {
                        // Don't reconstruct the static argument every iteration.
                        // Could be array(i32) or some huge cluster, save the effort!
                        propertyTerminal = VIBuilder.DefineLocal(propertyTerminal.BuilderType, propertyTerminal.Value);
                    }
                    methodCallArgs.Add(propertyTerminal);
                    jsPropertyNodeFxnName = "PropertyNode_PropertyWrite";
                    // A write returns nothing, so the return slot is null.
                    jsReturn = VIBuilder.DefineNull();
                }
                else
                {
                    jsPropertyNodeFxnName = "PropertyNode_PropertyRead";
                    // A read writes its result straight into the property terminal's builder.
                    jsReturn = propertyTerminal;
                }

                DataBuilder errorDataBuilder;
                if (propertyNode.HasErrorTerminals)
                {
                    // As in the non-JavaScript path, this runs once per item.
                    var errorTerminal = SelectPassTroughTerminal(propertyNode.ErrorInTerminal, propertyNode.ErrorOutTerminal);
                    errorDataBuilder = errorTerminal.IsConnected ? TermData(errorTerminal) : VIBuilder.DefineNull();
                }
                else
                {
                    errorDataBuilder = VIBuilder.DefineNull();
                }
                // Output is hidden here; JavaScript method calls pass false instead.
                const bool hideOutput = true;
                Generator.EmitJavaScriptMethodCall(jsPropertyNodeFxnName, hideOutput, 
                    dummyInstanceBuilder, errorDataBuilder, jsReturn, methodCallArgs);
            }
        }

        /// <summary>
        /// Visits the property node inside of some Bundle/BundleByName or Unbundle/UnbundleByName node
        /// </summary>
        /// <param name="propertyNode">the selected PropertyNode Node</param>
        private void VisitPropertyNodeHelper(PropertyNode propertyNode)
        {
            // Copies the whole instance to the output first, then reads or writes fields of the
            // output copy. Writes therefore change the output, never the input.
            var souce = TermData(propertyNode.InstanceInTerminal);
            var destination = TermData(propertyNode.InstanceOutTerminal);

            var argList = new List<object>() { souce, destination };
            Generator.Emit("Copy", argList);

            foreach (var item in propertyNode.PropertyItems)
            {
                DataBuilder splitData = null;
                // The path walk starts at the output's top-level fields.
                var fieldDataBuilders = destination.Fields;
                foreach (var path in item.Property.Path)
                {
                    var pathName = DataBuilder.GenerateEncodedName(path.MemberName);
                    // Each segment selects the field with the matching encoded name and then
                    // descends into its fields. For path x.y, the walk finds field "x", then field
                    // "y" inside it. First throws InvalidOperationException when a segment has no
                    // matching field.
                    splitData = fieldDataBuilders.First((db) => db.DefaultName == pathName);
                    // "iteratively split for nested clusters like 1 x (1.5 y)
                    fieldDataBuilders = splitData.Fields;
                }

                // A write copies the terminal into the selected field; a read copies the field
                // into the terminal.
                if (item.Terminal.IsInput)
                {
                    // This will be the case for write property node
                    argList = new List<object>() { TermData(item.Terminal), splitData };
                    Generator.Emit("Copy", argList);
                }
                if (item.Terminal.IsOutput)
                {
                    // This will be the case for read property node
                    argList = new List<object>() { splitData, TermData(item.Terminal) };
                    Generator.Emit("Copy", argList);
                }
            }
        }

        /// <summary>
        /// Visits any property node where the instance is a cluster or analog waveform
        /// </summary>
        /// <param name="propertyNode">the selected PropertyNode Node</param>
        protected override void VisitPropertyNode(PropertyNode propertyNode)
        {
            // Cluster and analog waveform instances are handled as field access, and control
            // references as property calls. Other instance types emit nothing.
            ValriTor instanceType = propertyNode.InstanceDataType;
            if (instanceType.IsCluster())
            {
                VisitPropertyNodeHelper(propertyNode);
            }
            else if (instanceType.IsAnalogWaveform())
            {
                VisitPropertyNodeHelper(propertyNode);
            }
            else if (instanceType.IsControlReference())
            {
                // Reached only when the instance is neither a cluster nor an analog waveform.
                VisitPropertyNodeControlReference(propertyNode);
            }
        }
        #endregion

        #region TickCountNode
        /// <summary>
        /// Serialize property getter into explicit semantics. In addition to getting the time stamp
        /// this also converts the units and adds the current TickCount offset to the time so if 
        /// called again it will be more accurate.
        /// </summary>
        protected override void VisitTickCountNode(TickCountNode tickCountNode)
        {
            // The only argument is the output that receives the count.
            var args = new List<object> { };
            // Time
            AddTerminal(args, tickCountNode.OutputTerminal);
            // The unit picks the instruction; any unit other than ticks, microseconds or
            // milliseconds throws.
            switch (tickCountNode.Units)
            {
                case TimingUnit.Ticks:
                    Generator.Emit("TickCount", args);
                    break;
                case TimingUnit.Microseconds:
                    Generator.Emit("TickCountUs", args);
                    break;
                case TimingUnit.Milliseconds:
                    Generator.Emit("TickCountMs", args);
                    break;
                default:
                throw new NotImplementedException("Vireo - ViaCodeGenVisitor.cs: Units currently not implemented for TickCountNode " + tickCountNode.Units);
            }
        }
        #endregion

        #region CallChain

        protected override void VisitCallChain(CallChain callChain)
        {
            // Emit the instruction with a single output terminal (the call chain reference data item).
            var args = new List<object> { };
            // The output receives the call-chain value; the instruction takes no inputs.
            AddTerminal(args, callChain.OutputTerminal);
            Generator.Emit("CallChain", args);
        }

        #endregion // CallChain

        #region WaitNode

        protected override void VisitWaitNode(WaitNode waitNode)
        {
            // The wait time comes first, and an unwired output becomes a null placeholder.
            List<object> argList = new List<object>();
            AddTerminal(argList, waitNode.InputTerminal);
            AddTerminalIfConnectedOrNull(argList, waitNode.OutputTerminal);

            // As in VisitTickCountNode, the unit picks the instruction name and other units throw.
            switch (waitNode.Units)
            {
                case TimingUnit.Ticks:
                    // tick count && ms appear 1 to 1
                    Generator.Emit("WaitTickCount", argList);
                    break;
                case TimingUnit.Microseconds:
                    Generator.Emit("WaitMicroseconds", argList);
                    break;
                case TimingUnit.Milliseconds:
                    Generator.Emit("WaitMilliseconds", argList);
                    break;
                default:
                    throw new NotImplementedException("Vireo - ViaCodeGenVisitor.cs: Units currently not implemented for WaitNode " + waitNode.Units);
            }
        }
        #endregion

        #region WaitUntilNextMultipleNode
        protected override void VisitWaitUntilNextMultipleNode(WaitUntilNextMultipleNode waitUntilNextMultipleNode)
        {
            // Same argument layout and unit dispatch as VisitWaitNode, with the multiple-based
            // instructions.
            List<object> argList = new List<object>();
            AddTerminal(argList, waitUntilNextMultipleNode.InputTerminal);
            AddTerminalIfConnectedOrNull(argList, waitUntilNextMultipleNode.OutputTerminal);

            switch (waitUntilNextMultipleNode.Units)
            {
                case TimingUnit.Ticks:
                    // tick count && ms appear 1 to 1
                    Generator.Emit("WaitUntilTickCountMultiple", argList);
                    break;
                case TimingUnit.Microseconds:
                    Generator.Emit("WaitUntilMicrosecondsMultiple", argList);
                    break;
                case TimingUnit.Milliseconds:
                    Generator.Emit("WaitUntilMillisecondsMultiple", argList);
                    break;
                default:
                    throw new NotImplementedException("Vireo - ViaCodeGenVisitor.cs: Units currently not implemented for WaitUntilNextMultipleNode " + waitUntilNextMultipleNode.Units);
            }
        }
        #endregion

        #region ArrayNodes
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            // Output first, then the fill value.
            List<object> argList = new List<object> { TermData(initializeArrayNode.ArrayOutTerminal), TermData(initializeArrayNode.ValueInTerminal) };
            // Dimension sizes are appended from the last dimension to the first. For example,
            // sizes d0 = 3 and d1 = 4 pass (out, value, 4, 3).
            for (int d = initializeArrayNode.NumberOfDimensions - 1; d >= 0; d--)
            {
                argList.Add(TermData(initializeArrayNode.GetDimensionSizeTerminal(d)));
            }
            Generator.Emit("ArrayFillNDV", argList);
        }

        #region Array Helpers

        /// <summary>
        /// Emit index based on rank. If rank more than 1 then add index and the dimension position.
        /// </summary>
        private void AddIndex(List<object> argList, int arrayRank, DataBuilder connectedIndex, DataBuilder dimensionPosition)
        {
            //Check if the array rank is greater than 1
            if (arrayRank > 1)
            {
                // Rank above 1 adds the index followed by the dimension it applies to; rank 1 adds
                // only the index.
                argList.Add(connectedIndex);
                argList.Add(dimensionPosition);
            }
            else
            {
                argList.Add(connectedIndex);
            }
        }

        /// <summary>
        /// Gets the index values from all dimensions in the array.
        /// </summary>
        /// <param name="insertIntoArrayNode">InsertIntoArray dfirNode.</param>
        /// <param name="connectedIndex">Connected index from all dimensions.</param>
        /// <param name="dimensionPosition">Dimension position where index is connected.</param>
        private void GetConnectedIndex(InsertIntoArrayNode insertIntoArrayNode, out DataBuilder connectedIndex, out DataBuilder dimensionPosition)
        {
            // Scans the dimensions for the first wired index; only that one is used.
            bool isIndexConnected = false;
            int index = 0;
            Terminal indexTerminal = null;
            // index counts the unwired dimensions before the first wired one. For example, in a 3D
            // array with only dimension 2 wired, index ends at 2.
            for (int d = 0; d < insertIntoArrayNode.NumberOfDimensions; d++)
            {
                indexTerminal = insertIntoArrayNode.GetIndexTerminal(d);
                if (indexTerminal.IsConnected == true)
                {
                    isIndexConnected = true;
                    break;
                }
                index++;
            }
            
            // Without any wired index, both outputs are null placeholders.
            if (isIndexConnected == true)
            {
                connectedIndex = TermData(indexTerminal);
                dimensionPosition = VIBuilder.DefineLocal(PFTypes.Int32, index);
            }
            else
            {
                connectedIndex = VIBuilder.DefineNull();
                dimensionPosition = VIBuilder.DefineNull();
            }
        }

        /// <summary>
        /// Adds InsertIntoArray in the format as required by the Vireo runtime
        /// </summary>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            // Argument order: array out, array in, index (and dimension), element.
            DataBuilder arrayInTerminalDataBuilder = TermData(insertIntoArrayNode.ArrayInTerminal);
            DataBuilder arrayOutTerminalDataBuilder = TermData(insertIntoArrayNode.ArrayOutTerminal);
            List<object> argList = new List<object> { arrayOutTerminalDataBuilder, arrayInTerminalDataBuilder };

            DataBuilder connectedIndex, dimensionPosition;
            GetConnectedIndex(insertIntoArrayNode, out connectedIndex, out dimensionPosition);
            // The rank is taken from the input array type.
            int arrayRank = insertIntoArrayNode.ArrayInTerminal.DataType.GetRank();
            AddIndex(argList, arrayRank, connectedIndex, dimensionPosition);

            // Only the first element terminal is used.
            Terminal elementTerminal = insertIntoArrayNode.GetElementInTerminal(0);
            AddTerminal(argList, elementTerminal);
            EmitInsertIntoArrayInstruction(argList, elementTerminal);
        }

        /// <summary>
        /// Emits the required instruction based on type of elementInput being Array or not.
        /// </summary>
        /// <param name="argList">Argument to insert array instruction.</param>
        /// <param name="elementTerminal">Element Terminal on the dfirNode.</param>
        private void EmitInsertIntoArrayInstruction(List<object> argList, Terminal elementTerminal)
        {
            // An array-typed element is inserted as a subset, anything else as a single element.
            string stringFunction = elementTerminal.DataType.IsArray() ? "ArrayInsertSubset" : "ArrayInsertElement";
            Generator.Emit(stringFunction, argList);
        }

        /// <summary>
        /// Adds DeleteFromArray in the format as required by the Vireo runtime
        /// </summary>
        protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            // Argument order: array out, deleted portion, array in, length, index, dimension.
            List<object> argList = new List<object>();
            AddTerminal(argList, deleteFromArrayNode.ArrayOutTerminal);
            AddTerminal(argList, deleteFromArrayNode.DeletedPortionTerminal);
            AddTerminal(argList, deleteFromArrayNode.ArrayInTerminal);
            AddTerminalIfConnectedOrNull(argList, deleteFromArrayNode.LengthTerminal);

            // Terminals[4] is taken as the first dimension index terminal.
            int startIndex = 4;
            if (deleteFromArrayNode.ArrayInTerminal.DataType.GetRank() > 1)
            {
                // For multi-dimensional arrays this adds the first wired index and passes, as an
                // Int32 local, the number of unwired dimensions before it. For example, rank 2
                // with only the second index wired adds that index and then dimension 1.
                int noOfnullIndexes = AddConnectedDimensionTerminal(argList, deleteFromArrayNode, startIndex);
                // Add index
                AddTypedLocalWithValue(argList, PFTypes.Int32, noOfnullIndexes);
            }
            else
            {
                // One-dimensional arrays pass the single index, or null, followed by a null
                // dimension.
                AddTerminalIfConnectedOrNull(argList, deleteFromArrayNode.Terminals[startIndex]);
                AddNullTerminal(argList);
            }

            Generator.Emit("ArrayDeleteElement", argList);
        }

        /// <summary>
        /// Gets the dimension terminal in begining.
        /// </summary>
        /// <param name="argList">Argument to insert array instruction.</param>
        /// <param name="deleteFromArrayNode">DeleteFromArrayNode.</param>
        /// <param name="dimensionStartIndex">Dimesnion start index.</param>
        /// <returns>The number of dimensions which are not connected.</returns>
        private int AddConnectedDimensionTerminal(List<object> argList, DeleteFromArrayNode deleteFromArrayNode, int dimensionStartIndex)
        {
            // Counts unwired index terminals until the first wired one is found.
            int noOfnullIndexes = 0;
            int arrayRank = deleteFromArrayNode.ArrayInTerminal.DataType.GetRank();
            // Index terminals run from dimensionStartIndex for arrayRank positions.
            for (int dimensionPosition = dimensionStartIndex; dimensionPosition < dimensionStartIndex + arrayRank; dimensionPosition++)
            {
                Terminal dimensionTerminal = deleteFromArrayNode.Terminals[dimensionPosition];
                if (dimensionTerminal.IsConnected)
                {
                    //Add the connected index
                    AddTerminal(argList, dimensionTerminal);
                    break;
                }
                else
                {
                    noOfnullIndexes++;
                }
            }

            // If index is null for all the dimensions
            if (noOfnullIndexes == arrayRank)
            {
                // When no index is wired, a null index is added and the dimension reported is 0.
                noOfnullIndexes = 0;
                AddNullTerminal(argList);
            }
            return noOfnullIndexes;
        }
        #endregion

        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            // One ArrayIndex instruction per chunk, each reading the same input array.
            for (int i = 0; i < arrayIndexNode.NumberOfChunks; i++)
            {
                List<object> argList = new List<object>();
                AddTerminal(argList, arrayIndexNode.ArrayInTerminal);
                AddTerminal(argList, arrayIndexNode.GetElementOutTerminal(i));

                // Add index. Fill 0 for dimensions not connected
                for (int d = 0; d < arrayIndexNode.NumberOfDimensions; d++)
                {
                    // Each dimension contributes its index or a null placeholder, so the
                    // instruction always gets one slot per dimension.
                    AddTerminalIfConnectedOrNull(argList, arrayIndexNode.GetIndexTerminal(i, d));
                }
                Generator.Emit("ArrayIndex", argList);
            }
        }

        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            // Argument order: array out, array in, then an index and length pair per dimension.
            DataBuilder arrayInTerminalDataBuilder = TermData(arraySubsetNode.ArrayInTerminal);
            DataBuilder arrayOutTerminalDataBuilder = TermData(arraySubsetNode.ArrayOutTerminal);

            // The inputs are the elementArray and the index (and optional length) terminals.
            List<object> argList = new List<object> { arrayOutTerminalDataBuilder, arrayInTerminalDataBuilder };

            // Add terminals pairs to the mix if they are connected
            for (int index = 2; index < arraySubsetNode.Terminals.Count; index++)
            {
                // Terminals from position 2 are read in pairs, index then length. For example, a
                // 2D node reads Terminals[2..5] as (idx0, len0) and (idx1, len1). An odd count
                // after position 2 would make the length read go past the end of the list.
                Terminal indexTerminal = arraySubsetNode.Terminals[index];
                AddTerminalIfConnectedOrNull(argList, indexTerminal);

                // The second increment of the loop variable steps over the length just read.
                index++;
                Terminal lengthTerminal = arraySubsetNode.Terminals[index];
                AddTerminalIfConnectedOrNull(argList, lengthTerminal);
            }

            Generator.Emit("ArraySubset", argList);
        }

        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            DataBuilder arrayInTerminalDataBuilder = TermData(replaceArraySubsetNode.ArrayInTerminal);
            DataBuilder arrayOutTerminalDataBuilder = TermData(replaceArraySubsetNode.ArrayOutTerminal);

            // Argument order: array out, array in, an index per dimension, new element or subset.
            List<object> argList = new List<object> { arrayOutTerminalDataBuilder, arrayInTerminalDataBuilder };

            // Add indexes
            for (int i = 0; i < replaceArraySubsetNode.NumberOfDimensions; i++)
            {
                // Only chunk 0's indexes and element are used.
                AddTerminalIfConnectedOrNull(argList, replaceArraySubsetNode.GetIndexTerminal(0, i));
            }

            AddTerminal(argList, replaceArraySubsetNode.GetElementInTerminal(0));
            Generator.Emit("ArrayReplaceSubset", argList);
        }

        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            // The output comes first, then every terminal from position 1 on.
            List<object> argList = new List<object>();
            AddTerminal(argList, interleaveArrayNode.ArrayOutTerminal);

            // Add all of the input Terminals
            for (int i = 1; i < interleaveArrayNode.Terminals.Count; i++)
            {
                // Terminal 0 is skipped; the remaining terminals are passed in node order.
                AddTerminal(argList, interleaveArrayNode.Terminals[i]);
            }
            Generator.Emit("ArrayInterleave", argList);
        }

        protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode)
        {
            List<object> argList = new List<object>();
            // The array input comes first, then every terminal from position 1 on.
            AddTerminal(argList, decimateArrayNode.ArrayInTerminal);

            // Add all of the input Terminals
            for (int i = 1; i < decimateArrayNode.Terminals.Count; i++)
            {
                AddTerminal(argList, decimateArrayNode.Terminals[i]);
            }
            
            Generator.Emit("ArrayDecimate", argList);
        }


        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            List<object> argList = new List<object>();

            // Argument order: array out, array in, then each dimension size from terminal 2 on.
            DataBuilder arrayOutTerminalDataBuilder = TermData(reshapeArrayNode.ArrayOutTerminal);
            DataBuilder arrayInTerminalDataBuilder = TermData(reshapeArrayNode.ArrayInTerminal);
            argList.Add(arrayOutTerminalDataBuilder);
            argList.Add(arrayInTerminalDataBuilder);

            // Add dimension terminals
            for (int i = 2; i < reshapeArrayNode.Terminals.Count; i++)
            {
                // Each size is passed as its terminal's builder, without conversion.
                var terminal = reshapeArrayNode.Terminals[i];
                argList.Add(TermData(terminal));
            }

            Generator.Emit("ArrayReshape", argList);
        }

        protected override void VisitBuildIndexAndBundleClusterArrayNode(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode)
        {
            List<object> argList = new List<object>();

            DataBuilder arrayOutTerminalDataBuilder = TermData(buildIndexAndBundleClusterArrayNode.ClusterArrayOutTerminal);
            argList.Add(arrayOutTerminalDataBuilder);

            // Add all of the input Terminals
            for (int i = 1; i < buildIndexAndBundleClusterArrayNode.Terminals.Count; i++)
            {
                // Terminals from position 1 on follow the output in node order; the same applies
                // to BuildClusterArray below.
                argList.Add(TermData(buildIndexAndBundleClusterArrayNode.Terminals[i]));
            }
            Generator.Emit("BuildIndexAndBundleClusterArray", argList);
        }

        protected override void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode)
        {
            List<object> argList = new List<object>();

            DataBuilder arrayOutTerminalDataBuilder = TermData(buildClusterArrayNode.ClusterArrayOutTerminal);
            argList.Add(arrayOutTerminalDataBuilder);

            // Add all of the input Terminals
            for (int i = 1; i < buildClusterArrayNode.Terminals.Count; i++)
            {
                argList.Add(TermData(buildClusterArrayNode.Terminals[i]));
            }
            Generator.Emit("BuildClusterArray", argList);
        }

        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            // The output comes first, then only the wired inputs.
            List<object> argList = new List<object> { TermData(buildArrayNode.ArrayOutTerminal) };

            // Add each connected input
            foreach (Terminal inputT in buildArrayNode.InputTerminals)
            {
                // Unwired inputs are left out rather than passed as null, so the concatenation
                // sees only wired elements.
                if (inputT.IsConnected)
                {
                    argList.Add(TermData(inputT));
                }
            }

            // Uses the overload with a trailing true, as the tunnel appends do.
            Generator.Emit("ArrayConcatenate", argList, true);
        }
#endregion ArrayNodes

        #region Error Handling

        protected override void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode)
        {
            // The error output comes first, then every error input.
            List<object> instructionArgs = new List<object>();
            AddTerminal(instructionArgs, mergeErrorsNode.ErrorOutTerminal);

            foreach (Terminal inTerminal in mergeErrorsNode.ErrorInTerminals)
            {
                // Unwired error inputs stay in position as null placeholders.
                AddTerminalIfConnectedOrNull(instructionArgs, inTerminal);
            }

            Generator.Emit("MergeErrors", instructionArgs, true);
        }

        protected override void VisitTunnel(Tunnel tunnel)
        {
            // Indexing tunnels share the same instruction for input, auto-indexing or concatenating,
            // and right shift registers.
            if (tunnel.IsAutoIndexed && tunnel.Direction == Direction.Input)
            {
                // An auto-indexed input tunnel reads element [loop index] of the outer array into
                // the inner terminal on each iteration.
                var argsList = new List<object>();
                // The cast requires the parent structure to be a Loop.
                var forLoop = (Loop)tunnel.ParentStructure;
                // Uses the loop index builder directly, not a snapshot made by
                // PreserveLoopIndexValueIfConnected.
                var index = AllocMap.Find(forLoop.LoopIndex.GetInnerTerminal(0));
                var outTerm = tunnel.GetOuterTerminal(0);
                var rank = outTerm.DataType.GetRank();
                argsList.Add(TermData(outTerm));
                argsList.Add(TermData(tunnel.GetInnerTerminal(0)));
                argsList.Add(index);
                // Only the first dimension is indexed; each further dimension gets a null slot.
                // For example, a rank 3 outer array passes (array, element, index, null, null).
                for (int i = 1; i < rank; i++)
                {
                    argsList.Add(VIBuilder.DefineNull());
                }
                Generator.Emit("ArrayIndex", argsList);
            }
            else
            {
                Label label = null;
                if (tunnel.IsAutoIndexed)
                {
                    if (tunnel.Direction == Direction.Output)
                    {
                        if (tunnel.IsConditional)
                        {
                            label = Generator.DefineLabel();
                            // Skip appending when the condition terminal is false
                            var cTerminal = AllocMap.Find(tunnel.GetInnerTerminal(0, 1));
                            // The condition comes from inner terminal (0, 1); when TestAndJump
                            // fires, execution lands past the append at the label.
                            Generator.Emit("TestAndJump", label, ConditionCode.EqualTo, cTerminal);
                        }
                        var argsList = new List<object>();
                        // ArrayConcatenate(out, out, inner) appends the inner value to the outer
                        // array in place on each iteration. The outer array is emptied before the
                        // loop by EmitInitializationForTunnelsInLoop.
                        argsList.Add(TermData(tunnel.GetOuterTerminal(0)));
                        argsList.Add(TermData(tunnel.GetOuterTerminal(0)));
                        argsList.Add(TermData(tunnel.GetInnerTerminal(0, 0)));
                        Generator.Emit("ArrayConcatenate", argsList, true);

                        if (tunnel.IsConditional)
                        {
                            Generator.MarkLabel(label);
                        }
                    }
                }
                else if (tunnel.IsConcatenating)
                {
                    if (tunnel.Direction == Direction.Output)
                    {
                        if (tunnel.IsConditional)
                        {
                            label = Generator.DefineLabel();
                            // Skip appending when the condition terminal is false
                            var cTerminal = AllocMap.Find(tunnel.GetInnerTerminal(0, 1));
                            Generator.Emit("TestAndJump", label, ConditionCode.EqualTo, cTerminal);
                        }
                        var inTerm = tunnel.GetInnerTerminal(0, 0);
                        var outTerm = tunnel.GetOuterTerminal(0);
                        // A concatenating tunnel appends only when both terminals are arrays;
                        // otherwise nothing is appended.
                        if (inTerm.DataType.IsArray() && outTerm.DataType.IsArray())
                        {
                            var argsList = new List<object>();
                            argsList.Add(TermData(outTerm));
                            argsList.Add(TermData(outTerm));
                            argsList.Add(TermData(inTerm));
                            Generator.Emit("ArrayConcatenate", argsList, true);
                        }

                        if (tunnel.IsConditional)
                        {
                            Generator.MarkLabel(label);
                        }
                    }
                }
                else if (tunnel.IsLastValue && tunnel.IsConditional)
                {
                    // conditional last value tunnel: only copy when the condition terminal is true
                    label = Generator.DefineLabel();
                    // The value is copied out only when TestAndJump does not fire, so the outer
                    // terminal keeps the last value that passed the condition.
                    var cTerminal = AllocMap.Find(tunnel.GetInnerTerminal(0, 1));
                    Generator.Emit("TestAndJump", label, ConditionCode.EqualTo, cTerminal);

                    var copyArgList = new List<object>();
                    copyArgList.Add(TermData(tunnel.GetInnerTerminal(0, 0)));
                    copyArgList.Add(TermData(tunnel.GetOuterTerminal(0)));
                    Generator.Emit("Copy", copyArgList);

                    Generator.MarkLabel(label);
                }
            }
        }
        #endregion ErrorHandling

        #region Loop

        protected override void VisitLoopCondition(LoopCondition loopCondition)
        {
            // With a null condition nothing is emitted.
            if (loopCondition != null)
            {
                // Pops the exit label that VisitLoop or VisitForLoop pushed just before this call.
                Label loopEnd = Labels.Pop();
                var condData = AllocMap.Find(loopCondition.Terminals[0]);
                // Convert any error clusters to Booleans.
                if (condData.BuilderType.IsError())
                {
                    // ConvertToBoolean takes an error cluster's first field as the Boolean.
                    condData = ConvertToBoolean(condData);
                }
                // StopIfTrue tests with EqualTo, and any other mode with NotEqualTo.
                var cond = loopCondition.LoopConditionMode == LoopConditionType.StopIfTrue ?
                    ConditionCode.EqualTo : ConditionCode.NotEqualTo;
                Generator.Emit("TestAndJump", loopEnd, cond, condData);
            }
        }

        protected override void VisitWhileLoop(WhileLoop whileLoop)
        {
            // While loops share the generic loop emission.
            VisitLoop(whileLoop);
        }

        /// <summary>
        /// The loop index is emitted by VisitLoop and VisitForLoop, so nothing is emitted here.
        /// </summary>
        protected override void VisitLoopIndex(LoopIndex loopIndex)
        {
        }

        protected override void VisitLoopMax(LoopMax loopMax)
        {
        }

        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Initialize the shift register from its outer terminal
            if (leftShiftRegister.GetOuterTerminal(0).IsConnected)
            {
                // Seeds the shift register builder from its wired outer terminal once, before the
                // loop's restart label. An unwired outer terminal leaves the builder as allocated.
                List<object> args2 = new List<object> { TermData(leftShiftRegister.GetOuterTerminal(0)), AllocMap.Find(leftShiftRegister) };
                Generator.Emit("Copy", args2);
            }
        }

        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            // Copy the value from the shift register output to the previous loop iteration
            List<object> args = new List<object> { AllocMap.Find(rightShiftRegister.Terminals[0]), AllocMap.Find(rightShiftRegister.AssociatedLeftShiftRegister) };
            Generator.Emit("Copy", args);
        }

        protected override void VisitFrame(Frame frame)
        {
            // Frames use the same border-node and diagram order as loops.
            VisitStructure(frame);
        }

        /// <summary>
        /// Visit structure node as needed in the generalized loop cases: input border nodes (except left shift
        /// registers), then the diagrams, then output border nodes (except the loop condition).
        /// </summary>
        protected override void VisitStructure(Structure structure)
        {
            // Left shift registers are skipped here because loops initialise them before the
            // restart label. Input border nodes run before the diagrams, so per-iteration tunnel
            // code, such as an auto-index read, precedes the body.
            var inputBorderNodes = structure.BorderNodes.Where(node => node.Direction == Direction.Input && !(node is LeftShiftRegister));

            foreach (var inputBorderNode in inputBorderNodes)
            {
                inputBorderNode.AcceptVisitor(this);
            }

            foreach (var diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }

            // The loop condition is skipped here because loops emit it themselves after preserving
            // the index.
            var outputBorderNodes = structure.BorderNodes.Where(node => node.Direction == Direction.Output && !(node is LoopCondition));

            foreach (var outputBorderNode in outputBorderNodes)
            {
                outputBorderNode.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visit loop in a generalized loop case.
        /// </summary>
        protected override void VisitLoop(Loop loop)
        {
            // Emission order: shift-register seeds, index = 0, tunnel initialisation, restart
            // label, body, index snapshot, condition test, max check, increment, jump back, exit
            // label.
            foreach (LeftShiftRegister leftShiftRegister in loop.LeftShiftRegisters)
            {
                VisitLeftShiftRegister(leftShiftRegister);
            }

            Terminal loopIndexTerminal = loop.LoopIndex.GetInnerTerminal(0);
            DataBuilder loopIndexDataBuilder = AllocMap.Find(loopIndexTerminal);
            // The index starts at 0, as a constant of the index terminal's type.
            List<object> startArgs = new List<object>
                                     {
                                         VIBuilder.DefineConstant(loopIndexTerminal.DataType, 0),
                                         loopIndexDataBuilder
                                     };
            Generator.Emit("Copy", startArgs);

            // Runs once before the restart label, so output arrays are emptied only once.
            EmitInitializationForTunnelsInLoop(loop.Tunnels);

            // Marked before VisitStructure, so input border nodes and diagrams are re-executed on
            // every iteration.
            Label loopRestart = Generator.DefineLabel();
            Generator.MarkLabel(loopRestart);
            VisitStructure(loop);

            // The snapshot is taken after the body and before the increment, so it holds the
            // iteration's own index.
            PreserveLoopIndexValueIfConnected(loopIndexTerminal, loopIndexDataBuilder);
            // Handle loop condition
            Label loopEnd = Generator.DefineLabel();
            Labels.Push(loopEnd);
            VisitLoopCondition(loop.LoopCondition);
            // The constant uses the index type with Int32.MaxValue. When the index equals it,
            // CompareAndJump goes back to the restart label without reaching the increment, so the
            // count stays at that value.
            var maxArgument = VIBuilder.DefineConstant(loopIndexTerminal.DataType, Int32.MaxValue);
            Generator.Emit("CompareAndJump", loopRestart, ConditionCode.EqualTo, loopIndexDataBuilder, maxArgument);

            // Increment the iteration count
            List<object> args = new List<object> { loopIndexDataBuilder, loopIndexDataBuilder };
            // Increments in place: destination and source are the same builder.
            Generator.Emit("Increment", args);
            // Unconditional back edge; the loop leaves only through the label popped by
            // VisitLoopCondition.
            Generator.Emit("Jump", loopRestart);

            // Exit point for the condition's TestAndJump.
            Generator.MarkLabel(loopEnd);
        }

        protected override void VisitForLoop(ForLoop forLoop)
        {
            foreach (LeftShiftRegister leftShiftRegister in forLoop.LeftShiftRegisters)
            {
                VisitLeftShiftRegister(leftShiftRegister);
            }

            // The index builder comes from the inner terminal of LoopIndex; loopMaxTerminal is the
            // inner count builder.
            var loopTerminal = forLoop.LoopIndex.GetInnerTerminal(0);
            var loopIndexTerminal = AllocMap.Find(loopTerminal);
            var loopMaxTerminal = AllocMap.Find(forLoop.LoopMax.GetInnerTerminal(0));
            
            var startArgs = new List<object>
                                    {
                                        VIBuilder.DefineConstant(loopTerminal.DataType, 0),
                                        loopIndexTerminal
                                    };
            // The outer count value is copied into the inner count builder once, so the bound is
            // fixed for the whole loop.
            var endValue = new List<object>
                                    {
                                        AllocMap.Find(forLoop.LoopMax.GetOuterTerminal(0)),
                                        loopMaxTerminal
                                    };
            Generator.Emit("Copy", startArgs);
            Generator.Emit("Copy", endValue);

            // Runs once before the restart label, so output arrays are emptied only once.
            EmitInitializationForTunnelsInLoop(forLoop.Tunnels);

            // Using the for loop terminal generate enough labels to make this loop happen.
            Label loopRestart = Generator.DefineLabel();
            Generator.MarkLabel(loopRestart);

            // The body runs with the current index, from 0 upward.
            VisitStructure(forLoop);

            // Snapshot taken before the increment, as in VisitLoop.
            PreserveLoopIndexValueIfConnected(loopTerminal, loopIndexTerminal);

            // Increment
            Generator.Emit("Increment", new List<object> { loopIndexTerminal, loopIndexTerminal });
            // Trace for N = 3: the body runs with index 0, 1 and 2. After the third increment the
            // index is 3, and 3 >= 3 jumps to loopExit.
            Label loopExit = Generator.DefineLabel();

            // Check against maximum iterations
            Generator.Emit("CompareAndJump", loopExit, ConditionCode.GreaterThanOrEqualTo, loopIndexTerminal, loopMaxTerminal);

            // The condition test reuses the same exit label, so either the count or the condition
            // ends the loop.
            Labels.Push(loopExit);
            VisitLoopCondition(forLoop.LoopCondition);

            // We need to restart the loop to get through the backend of the loop.
            Generator.Emit("Jump", loopRestart);
            // Continue past the tail of the loop and loopRestart check
            Generator.MarkLabel(loopExit);
        }

        /// <summary>
        /// When the index terminal is wired, copies the index into a new local and remaps every
        /// entry that pointed at the index builder to that local. Later lookups then see the
        /// snapshot, while the increment and compare keep the original builder held by the caller.
        /// For example, at the end of iteration 4 the snapshot holds 4 and the index then becomes
        /// 5.
        /// </summary>
        private void PreserveLoopIndexValueIfConnected(Terminal indexTerminal, DataBuilder index)
        {
            // An unwired index needs no snapshot, so nothing is emitted.
            if (indexTerminal.IsConnected)
            {
                var actual = VIBuilder.DefineLocal(index.BuilderType);
                Generator.Emit("Copy", new List<object> { index, actual });
                UpdateDataBuildersInAllocMap(index, actual);
            }
        }

        /// <summary>
        /// Runs once before the loop body's label, preparing tunnel storage for the iterations that
        /// follow.
        /// </summary>
        private void EmitInitializationForTunnelsInLoop(IEnumerable<Tunnel> loopTunnels)
        {
            foreach (var tunnel in loopTunnels)
            {
                // Conditional tunnels are included alongside indexing and concatenating ones, so a
                // conditional output tunnel is also reset.
                var isAutoIndexedOrConcatenated = tunnel.IsAutoIndexed || tunnel.IsConcatenating || tunnel.IsConditional;
                var isOutput = tunnel.Direction == Direction.Output;
                if (isAutoIndexedOrConcatenated && isOutput)
                {
                    var outTerm = tunnel.GetOuterTerminal(0);
                    // A typed constant with a null value is copied over the outer builder so
                    // appends start from an empty array.
                    var targetEmpty = VIBuilder.DefineConstant(outTerm.DataType, null);
                    Generator.Emit("Copy", new List<object> { targetEmpty, TermData(outTerm) });
                }
                // Initialize dead terminals to a default value that cannot be used to access an undefined memory location.
                else if (tunnel.IsLastValue && tunnel.Direction == Direction.Input && !AllocMap[tunnel.GetOuterTerminal(0)].IsImmutable)
                {
                    List<object> args = new List<object>();
                    var node = tunnel.GetInnerTerminal(0);
                    args.Add(TermData(node));

                    // The inner terminal's builder is copied into a fresh local of the inner type;
                    // this applies only when the outer builder is not immutable.
                    var copy = VIBuilder.DefineLocal(node.DataType);
                    args.Add(copy);
                    Generator.Emit("Copy", args);
                }
            }
        }
        #endregion ForLoop

        #region CaseStructure

        /// <summary>
        /// Convert any error clusters to Booleans, but no need to convert numeric not terminals.
        /// </summary>
        private DataBuilder ConvertToBoolean(DataBuilder dataBuilder)
        {
            // Booleans are returned unchanged; any other type is turned into a new Boolean local.
            DataBuilder convBool = dataBuilder;

            // Only non-Boolean input gets a new local and an instruction.
            if (!dataBuilder.BuilderType.IsBoolean())
            {
                convBool = VIBuilder.DefineLocal(PFTypes.Boolean);
                var argList = new List<object>();
                // An error cluster is reduced by copying its first field; any other type goes
                // through Conversion.
                if (dataBuilder.BuilderType.IsError())
                {
                    argList.Add(dataBuilder.Fields[0]);
                    argList.Add(convBool);
                    Generator.Emit("Copy", argList);
                }
                else
                {
                    argList.Add(convBool);
                    argList.Add(dataBuilder);
                    Generator.Emit("Conversion", argList);
                }
            }
            return convBool;
        }

        private void VisitSingleValueSelector(DataBuilder inputDataBuilder, Label diagramLabel,
            CaseSelectorRange range)
        {
            // The expected value is looked up by the pair (range, Low bound).
            DataBuilder expected = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low));

            var expectedType = expected.BuilderType;
            // A Boolean case is tested with Xor: equal values give false, which TestAndJump then
            // tests. For example, expected true and selector true give false.
            if (expectedType.IsBoolean())
            {
                var condB = ConvertToBoolean(inputDataBuilder);
                var equTemp = VIBuilder.DefineLocal(PFTypes.Boolean);
                List<object> args = new List<object> { equTemp, expected, condB };
                // The selector is converted first, so error clusters and numbers can select
                // Boolean cases.
                Generator.Emit("Xor", args);
                Generator.Emit("TestAndJump", diagramLabel, ConditionCode.EqualTo, equTemp);
            }
            else 
            {
                // Convert a constant selector value to the input's type
                if(expected.BuilderType != inputDataBuilder.BuilderType
                    && expected.StorageClass == StorageClass.Constant)
                {
                    // A constant of a different type is re-created as a constant of the selector's
                    // type, so both operands share one type. A non-constant mismatch is passed as
                    // is.
                    expected = VIBuilder.DefineConstant(inputDataBuilder.BuilderType, expected.Value);
                }
                
                Generator.Emit("CompareAndJump", diagramLabel, ConditionCode.EqualTo, inputDataBuilder, expected);
            }
        }

        private void VisitRangeToNegativeInfinitySelector(DataBuilder inputDataBuilder, Label diagramLabel, CaseSelectorRange range)
        {
            // A range open downward has only a High bound.
            DataBuilder high = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.High));
            if (high.BuilderType != inputDataBuilder.BuilderType && high.StorageClass == StorageClass.Constant)
            {
                // Convert a constant selector value to the input's type
                high = VIBuilder.DefineConstant(inputDataBuilder.BuilderType, high.Value);
            }
            
            // Holds the comparison result that TestAndJump then tests.
            var equ = VIBuilder.DefineLocal(PFTypes.Boolean);
            var cond = ConditionCode.GreaterThanOrEqualTo;
            if (inputDataBuilder.BuilderType.IsString())
            {
                cond = ConditionCode.GreaterThan;
            }

            // String selectors use strict GreaterThan, other types GreaterThanOrEqualTo. The bound
            // is passed before the selector.
            Generator.Emit("Compare", cond, equ, high, inputDataBuilder);
            Generator.Emit("TestAndJump", diagramLabel, ConditionCode.NotEqualTo, equ);
        }

        private void VisitRangeToPositiveInfinitySelector(DataBuilder inputDataBuilder, Label diagramLabel, CaseSelectorRange range)
        {
            // A range open upward has only a Low bound; it is converted like the High bound above.
            var low = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low));
            if (low.BuilderType != inputDataBuilder.BuilderType && low.StorageClass == StorageClass.Constant)
            {
                // Convert a constant selector value to the input's type
                low = VIBuilder.DefineConstant(inputDataBuilder.BuilderType, low.Value);
            }

            var equ = VIBuilder.DefineLocal(PFTypes.Boolean);
            // Compares the low bound with the selector using LessThanOrEqualTo, for every selector
            // type.
            Generator.Emit("Compare", ConditionCode.LessThanOrEqualTo, equ, low, inputDataBuilder);
            Generator.Emit("TestAndJump", diagramLabel, ConditionCode.NotEqualTo, equ);
        }

        private void VisitRangeSelector(DataBuilder inputDataBuilder, Label diagramLabel, CaseSelectorRange range)
        {
            // A closed range needs both bounds.
            var low = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low));
            var high = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.High));

            // Only the low bound's type decides the conversion. Both bounds are then re-created as
            // the selector's type. For example, U8 constants 3..7 with an I32 selector become I32
            // constants 3 and 7.
            if (low.BuilderType != inputDataBuilder.BuilderType)
            {
                if (low.StorageClass == StorageClass.Constant && high.StorageClass == StorageClass.Constant)
                {
                    // Convert constant selector values to the input's type
                    low = VIBuilder.DefineConstant(inputDataBuilder.BuilderType, low.Value);
                    high = VIBuilder.DefineConstant(inputDataBuilder.BuilderType, high.Value);
                }
                else
                {
                    // A mismatch on a non-constant bound throws InvalidStateException.
                    throw new InvalidStateException("The selector range value should always be constant.");
                }
            }

            var equ1 = VIBuilder.DefineLocal(PFTypes.Boolean);
            Generator.Emit("Compare", ConditionCode.LessThanOrEqualTo, equ1, low, inputDataBuilder);
            var equ3 = VIBuilder.DefineLocal(PFTypes.Boolean);
            var cond = ConditionCode.GreaterThanOrEqualTo;
            if (inputDataBuilder.BuilderType.IsString())
            {
                cond = ConditionCode.GreaterThan;
            }
            // Same strict-or-inclusive choice for strings as in the downward range.
            Generator.Emit("Compare", cond, equ3, high, inputDataBuilder);
            var equ4 = VIBuilder.DefineLocal(PFTypes.Boolean);
            List<object> argList = new List<object> { equ4, equ1, equ3 };
            // Both bound tests are combined with And before the single TestAndJump.
            Generator.Emit("And", argList);
            Generator.Emit("TestAndJump", diagramLabel, ConditionCode.NotEqualTo, equ4);

        }

        /// <summary>
        /// After emitting the diagram, copies each output border node's inner terminal for this
        /// diagram into its outer terminal. Non-output border nodes are ignored.
        /// </summary>
        private void VisitDiagram(Diagram diagram, IEnumerable<BorderNode> borderNodes)
        {
            diagram.AcceptVisitor(this);

            foreach (BorderNode node in borderNodes)
            {
                // Only outputs copy; inputs are already read through their shared builders.
                if (node.Direction == Direction.Output)
                {

                    DataBuilder outer = TermData(node.GetOuterTerminal(0));
                    DataBuilder inner = TermData(node.GetInnerTerminal(diagram.Index));
                    // When inner and outer are the same builder instance, no Copy is needed.
                    if (!object.ReferenceEquals(outer, inner))
                    {
                        List<object> argList = new List<object> { inner, outer };
                        Generator.Emit("Copy", argList);
                    }
                }
            }
        }

        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // One label per diagram index; several ranges selecting the same diagram share it.
            var diagramLabelDictionary = new Dictionary<int, Label>();

            Label structureEndLabel = Generator.DefineLabel();
            Label diagramLabel;

            // The selector value is read from the outer terminal of the selector node.
            Terminal selectorTerminal = caseStructure.Selector.GetOuterTerminal(0);
            DataBuilder selectorDataBuilder = TermData(selectorTerminal);

            // With case ignored, the selector is upper-cased into a local once, and every range
            // test compares against that copy.
            if (selectorDataBuilder.BuilderType.IsString() && caseStructure.IgnoreUpperLowercase == true)
            {
                DataBuilder upperCaseString = VIBuilder.DefineLocal(selectorDataBuilder.BuilderType);
                List<object> args2 = new List<object> { upperCaseString, selectorDataBuilder };
                Generator.Emit("StringToUpper", args2);
                selectorDataBuilder = upperCaseString;
            }

            foreach (CaseSelectorRange range in caseStructure.Selector.Ranges)
            {
                // Ranges are tested in Selector.Ranges order, and the first jump taken wins.
                if (!diagramLabelDictionary.TryGetValue(range.DiagramIndex, out diagramLabel))
                {
                    diagramLabel = Generator.DefineLabel();
                    diagramLabelDictionary.Add(range.DiagramIndex, diagramLabel);
                }
                // The range shape picks the test; each test jumps to the diagram's label on a
                // match.
                if (range.Range.IsSingleValue)
                {
                    VisitSingleValueSelector(selectorDataBuilder, diagramLabel, range);
                }
                else if (range.Range.IsRangeToNegativeInfinity)
                {
                    VisitRangeToNegativeInfinitySelector(selectorDataBuilder, diagramLabel, range);
                }
                else if (range.Range.IsRangeToPositiveInfinity)
                {
                    VisitRangeToPositiveInfinitySelector(selectorDataBuilder, diagramLabel, range);
                }
                else
                {
                    VisitRangeSelector(selectorDataBuilder, diagramLabel, range);
                }
            }

            // The default diagram gets a label even when no range points to it.
            if (!diagramLabelDictionary.TryGetValue(caseStructure.Selector.DefaultDiagramIndex, out diagramLabel))
            {
                diagramLabel = Generator.DefineLabel();
                diagramLabelDictionary.Add(caseStructure.Selector.DefaultDiagramIndex, diagramLabel);
            }
            // Reached only when no range jumped, so unmatched selectors run the default diagram.
            Generator.Emit("Jump", diagramLabel);

            // Diagrams are laid out in Diagrams order, each after its label and ending with a jump
            // past the structure.
            foreach (Diagram diagram in caseStructure.Diagrams)
            {
                diagramLabelDictionary.TryGetValue(diagram.Index, out diagramLabel);
                Generator.MarkLabel(diagramLabel);
                
                VisitDiagram(diagram, caseStructure.BorderNodes);

                Generator.Emit("Jump", structureEndLabel);
            }

            Generator.MarkLabel(structureEndLabel);
        }

        protected override void VisitDisableStructure(DisableStructure disableStructure)
        {
            // Takes the first frame whose condition evaluates true; only that frame's diagram
            // produces code.
            Diagram selectedDiagram = null;
            foreach (DisableFrame frame in disableStructure.Frames)
            {
                if (frame.DisableCondition.EvaluatesToTrue)
                {
                    selectedDiagram = frame.Diagram;
                    break;
                }
            }
            // The default frame is used only for a conditional disable structure.
            if (selectedDiagram == null && disableStructure.IsConditionalDisableStructure)
            {
                selectedDiagram = disableStructure.DefaultFrame.Diagram;
            }

            // With no selected diagram, nothing is emitted, including the border-node copies.
            if (selectedDiagram != null)
            {
                VisitDiagram(selectedDiagram, disableStructure.BorderNodes);
            }
        }
        #endregion CaseStructure

        #region Flat Sequence

        protected override void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame)
        {
            // Each frame's diagram goes into the current clump with no labels or jumps.
            Diagram diagram = flatSequenceFrame.Diagram;

            if (flatSequenceFrame.NextFrame != null)
            {
                // If this is not the last diagram in the sequence, simply emit it's next diagram code into the current clump
                diagram.AcceptVisitor(this);
            }
            else
            {
                // If this is the last diagram in the sequence, must emit a copy for each sibling tunnel
                List<BorderNode> borderNodes = new List<BorderNode>();
                // Only the last frame copies sibling tunnels out, so the outer terminals get the
                // values after the whole sequence.
                foreach (var siblingTunnel in flatSequenceFrame.SiblingTunnels)
                {
                    borderNodes.Add(siblingTunnel);
                }
                VisitDiagram(diagram, borderNodes);
            }
        }
        #endregion Flat Sequence

        #region Protected Methods
        // initializes latched booleans to their default values
        private static bool IsLatchedBoolean(DataAccessor dataAccessor)
        {
            // True only for a Boolean, latched data item accessed through an output terminal.
            return dataAccessor.Terminal.Direction == Direction.Output &&
                            dataAccessor.DataItem.DataType.IsBoolean() && dataAccessor.DataItem.IsLatched;
        }

        private List<object> GetArgListForDataAccessor(DataAccessor dataAccessor)
        {
            // Uses the map indexer rather than Find for both the terminal and the data item.
            List<object> argList = new List<object>();
            // input to copy
            DataBuilder terminalDataBuilder = AllocMap[dataAccessor.Terminal];
            // output to copy to
            DataBuilder dataItemDataBuilder = AllocMap[dataAccessor.DataItem];

            // The list is (data item, terminal); the input path reverses it before copying.
            argList.Add(dataItemDataBuilder);
            argList.Add(terminalDataBuilder);
            return argList;
        }

        private void EmitForConnectedInputTerminal(DataAccessor dataAccessor)
        {
            List<object> argList = GetArgListForDataAccessor(dataAccessor);
            // Reversing puts the terminal's builder first and the data item second, the opposite
            // of the output case.
            argList.Reverse();
            Generator.Emit("Copy", argList);
            // A data item with more than one buffer slot also gets an FPSync carrying its compiled
            // name as a constant.
            if (dataAccessor.DataItem.BufferSize > 1)
            {
                List<object> args2 = new List<object> { VIBuilder.DefineConstant(dataAccessor.DataItem.CompiledName.GetValriTor(), dataAccessor.DataItem.CompiledName) };
                Generator.Emit("FPSync", args2);
            }
        }

        private void EmitCopyForConnectedOutputTerminal(DataAccessor dataAccessor)
        {
            List<object> argList = GetArgListForDataAccessor(dataAccessor);
            // The output case copies with (data item, terminal) in that order.
            Generator.Emit("Copy", argList);
        }

        private void EmitCopyAndResetForLatchBoolean(DataAccessor dataAccessor)
        {
            var argList = GetArgListForDataAccessor(dataAccessor);
            // CopyAndReset gets (data item, terminal, default), with the data item's default value
            // as a Boolean constant.
            argList.Add(VIBuilder.DefineConstant(PFTypes.Boolean, dataAccessor.DataItem.DefaultValue));
            Generator.Emit("CopyAndReset", argList);
        }
        #endregion Protected Methods

        #region Data Item
        /// <summary>
        /// Visit DataAccessor to generated code for data items
        /// </summary>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // Only wired terminals copy; direction picks the copy order.
            if (dataAccessor.Terminal.IsConnected)
            {
                switch (dataAccessor.Terminal.Direction)
                {
                    case Direction.Input:
                        // copy data item to terminal
                        EmitForConnectedInputTerminal(dataAccessor);
                        break;
                    case Direction.Output:
                        // copy terminal to data item
                        // latched booleans do not require copying
                        if (!IsLatchedBoolean(dataAccessor)) 
                        {
                            EmitCopyForConnectedOutputTerminal(dataAccessor);
                        }
                        else // the latched boolean has to reset after it latches
                        {
                            EmitCopyAndResetForLatchBoolean(dataAccessor);
                        }
                        break;
                    default:
                        break;
                }
            }
            else // latched booleans have to reset even if they're not connected
            {
                // An unwired latched Boolean still gets its CopyAndReset.
                if (IsLatchedBoolean(dataAccessor))
                {
                    EmitCopyAndResetForLatchBoolean(dataAccessor);
                }
            }
        }
        #endregion DataItem

        #region Wires

        /// <summary>
        /// Handles only wires whose first input terminal is fed by a left shift register.
        /// </summary>
        protected override void VisitWire(Wire wire)
        {
            // Z^-1
            var firstAccepted = wire.InputTerminals.First();
            // First throws when the wire has no input terminals; a null connected terminal skips
            // the copy.
            if (firstAccepted.ConnectedTerminal?.ParentNode is LeftShiftRegister)
            {
                // Copies the register's storage, keyed by the node itself, into the connected
                // terminal's builder.
                List<object> args = new List<object> { AllocMap.Find(firstAccepted.ConnectedTerminal.ParentNode), TermData(firstAccepted.ConnectedTerminal) };
                Generator.Emit("Copy", args);
            }
        }
        #endregion Wires

        #region Event Structure
        protected override void VisitEventStructure(EventStructure eventStructure)
        {
            // Builds one WaitForEventsAndDispatch argument list: timeout, registration or null,
            // structure index, then a (spec index, event data, label) triple per spec.
            var diagramLabelDictionary = new Dictionary<int, Label>();

            Label structureEndLabel = Generator.DefineLabel();
            Label diagramLabel;
            // The index returned here ties the runtime event specs to this structure's dispatch.
            int eventStructureIndex = VIBuilder.Events.AddEventStructure();

            // Timeout.
            var argList = new List<object>();
            // An unwired timeout becomes a null placeholder.
            AddTerminalIfConnectedOrNull(argList, eventStructure.Timeout.InputTerminals[0]);

            // Add dynamic event registration refnum (if any).
            if (eventStructure.LeftDynamicEventRegistration != null)
            {
                // An unwired dynamic registration passes null, the same as having none.
                AddTerminalIfConnectedOrNull(argList, eventStructure.LeftDynamicEventRegistration.InputTerminals[0]);
            }
            else
            {
                AddNullTerminal(argList);
            }

            // The event structure index which will be passed to the dispatch instruction.  This is the instruction that blocks on all events registered.
            argList.Add(VIBuilder.DefineConstant(PFTypes.Int32, eventStructureIndex));

            // The spec index counts specs in EventSpecs order, independently of diagram indexes.
            Int32 specIndex = 0;
            foreach (var eventSpec in eventStructure.EventSpecs)
            {
                if (!diagramLabelDictionary.TryGetValue(eventSpec.DiagramIndex, out diagramLabel))
                {
                    diagramLabel = Generator.DefineLabel();
                    diagramLabelDictionary.Add(eventSpec.DiagramIndex, diagramLabel);
                }

                // Registers the spec with VIBuilder in the same order as its triple in the
                // argument list.
                VisitEventSpec(eventStructureIndex, eventSpec, eventStructure);

                // Event spec index corresponds to the diagram index.  This index is used to put the index of the matching event case into next PC.
                argList.Add(VIBuilder.DefineConstant(PFTypes.Int32, specIndex));

                // Event data border node inner terminal index is the same as diagram index, which should be the event spec index.
                argList.Add(AllocMap.Find(eventStructure.EventDataBorderNode.Terminals[eventSpec.DiagramIndex]));

                // Diagram label is used in the dispatch instruction for next PC when there's a match in the spec registry.
                argList.Add(diagramLabel);

                // If the event has a control ref, register for JSEvent.
                if (VireoTargetFeatureToggles.IsPropertyNodeWithJSInvokeEnabled)
                {
                    RegisterEventWithControlReference(eventSpec, eventStructureIndex, specIndex);
                }

                // Increments only after the triple and any JavaScript registration use the current
                // value.
                specIndex++;
            }

            // Dispatch instruction.
            Generator.Emit("WaitForEventsAndDispatch", argList);

            // Reached when dispatch does not jump to a case label, and skips every case diagram.
            Generator.Emit("Jump", structureEndLabel);

            foreach (Diagram diagram in eventStructure.Diagrams)
            {
                // The indexer throws KeyNotFoundException for a diagram that no spec selects.
                diagramLabel = diagramLabelDictionary[diagram.Index];

                Generator.MarkLabel(diagramLabel);

                // Event filter border nodes are excluded from the output copies.
                VisitDiagram(diagram, eventStructure.BorderNodes.Where(b => !(b is EventFilterBorderNode)));

                Generator.Emit("Jump", structureEndLabel);
            }

            Generator.MarkLabel(structureEndLabel);
        }

        private void VisitEventSpec(int eventStructureIndex, EventSpec eventSpec, EventStructure eventStructure)
        {
            // Timeout event
            if (eventSpec.EventCode == 1073741825u)
            {
                // The timeout spec is defined with fixed arguments instead of values read from the
                // spec.
                VIBuilder.DefineEventSpec(eventStructureIndex, 0, 1, 0, 0, eventSpec.EventDataType);
            }
            else
            {
                // Other specs pass their runtime kind, event code, source id and dynamic index.
                var eventDynamicIndex = (uint)eventSpec.GetRuntimeDynamicIndex(eventStructure);
                VIBuilder.DefineEventSpec(eventStructureIndex, (uint)eventSpec.GetRuntimeEventKindCode(), eventSpec.EventCode,
                    (uint)eventSpec.PanelEventSourceId, eventDynamicIndex, eventSpec.EventDataType);
            }
        }
        #endregion Event Structure

        #region User Events
        protected override void VisitCreateUserEvent(CreateUserEvent node)
        {
            // Selected before the list is built, so any error Copy precedes the instruction.
            var errorTerminal = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            var args = new List<object>();
            AddTerminal(args, node.UserEventOutTerminal);
            AddTerminal(args, errorTerminal);

            Generator.Emit("CreateUserEvent", args);
        }

        protected override void VisitDestroyUserEvent(DestroyUserEvent node)
        {
            var errorTerminal = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            var args = new List<object>();
            AddTerminal(args, node.EventInTerminal);
            AddTerminal(args, errorTerminal);

            Generator.Emit("DestroyUserEvent", args);
        }

        protected override void VisitGenerateUserEvent(GenerateUserEvent node)
        {
            var errorTerminal = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            // The event refnum passes through the same way as the error.
            var eventTerminal = SelectPassTroughTerminal(node.EventInTerminal, node.EventOutTerminal);
            DataBuilder priorityTerminal;
            // A wired priority becomes a Boolean that is true when the value equals zero; unwired
            // gives false. For example, priority 0 gives true.
            if (node.PriorityTerminal.IsConnected)
            {
                var cond = ComparisonCodeMap[PrimIDs.EqualTo0];
                priorityTerminal = VIBuilder.DefineLocal(PFTypes.Boolean);
                Generator.Emit("Compare0", cond, priorityTerminal, AllocMap.Find(node.PriorityTerminal));
            }
            else
            {
                priorityTerminal = VIBuilder.DefineConstant(PFTypes.Boolean, false);
            }
            
            var args = new List<object>();
            AddTerminal(args, eventTerminal);
            AddTerminal(args, node.EventDataTerminal);
            // Argument order: event, data, priority flag, error.
            args.Add(priorityTerminal);
            AddTerminal(args, errorTerminal);

            Generator.Emit("GenerateUserEvent", args);
        }

        protected override void VisitRegisterForEvents(RegisterForEvents node)
        {
            // The error pass-through is selected first, so its Copy comes before the refnum's.
            var errorTerminal = SelectPassTroughTerminal(node.ErrorIn, node.ErrorOut);
            var args = new List<object>();
            // If a refnum is specified, it passes through, otherwise allocate a ref from the output wire.
            if (node.EventRegistrationRefnumIn.IsConnected)
            {
                var passThroughRefnum = SelectPassTroughTerminal(node.EventRegistrationRefnumIn, node.EventRegistrationRefnumOut);
                AddTerminal(args, passThroughRefnum);
            }
            else
            {
                AddTerminal(args, node.EventRegistrationRefnumOut);
            }
            AddTerminal(args, errorTerminal);
            // Each growable terminal is preceded by the UserEventTypeCode constant, giving (code,
            // event) pairs.
            foreach (var terminal in node.GrowableTerminals)
            {
                // Right now only user event registrations are supported as growable ports.
                args.Add(VIBuilder.DefineConstant(PFTypes.Int32, UserEventTypeCode));
                AddTerminal(args, terminal);
            }

            Generator.Emit("RegisterForEvents", args);
        }

        protected override void VisitUnregisterForEvents(UnregisterForEvents node)
        {
            // Argument order: registration refnum, error.
            var errorTerminal = SelectPassTroughTerminal(node.ErrorInTerminal, node.ErrorOutTerminal);
            var args = new List<object>();
            AddTerminal(args, node.ReferenceInTerminal);
            AddTerminal(args, errorTerminal);

            Generator.Emit("UnregisterForEvents", args);
        }

        protected override void VisitAutomaticErrorHandlerNode(AutomaticErrorHandlerNode automaticErrorHandlerNode)
        {
            // Emits nothing unless the toggle is on.
            if (VireoTargetFeatureToggles.IsUnhandledErrorPrintingEnabled)
            {
                DataBuilder dummyInstanceBuilder = VIBuilder.DefineLocal(SolvaNia.Occurrence);
                DataBuilder errIn = VIBuilder.DefineNull();

                var errorInputTerminal = TermData(automaticErrorHandlerNode.ErrorInTerminal);
                // Status, code and source are looked up by encoded field name; GetClusterField
                // throws if one is missing.
                var func_status = GetClusterField(errorInputTerminal, "status");
                var func_code = GetClusterField(errorInputTerminal, "code");
                var func_source = GetClusterField(errorInputTerminal, "source");

                List<DataBuilder> methodCallArgs = new List<DataBuilder>
                {
                    func_status,
                    func_code,
                    func_source
                };
                // No error input and no return, with output hidden.
                Generator.EmitJavaScriptMethodCall("LogLabVIEWError", true, dummyInstanceBuilder, errIn, null, methodCallArgs);
            }
        }
        #endregion

        #region JS Event

        private void RegisterEventWithControlReference(EventSpec eventSpec, int eventStructureIndex, int specIndex)
        {
            // A source id of 0 means no control is tied to the spec, and nothing is emitted.
            var controlRefId = (UInt32)eventSpec.PanelEventSourceId;
            if (controlRefId != 0)
            {
                // The control reference type is derived from the event's data type.
                var controlRefDatatype = VIBuilder.GetControlReferenceTypeFromEventType(eventSpec.EventDataType);
                DataBuilder controlRef = EmitGetControlReference(controlRefId, controlRefDatatype);
                EmitConfigureEventSpecJSRef(controlRef, eventStructureIndex, specIndex);
                EmitRegisterForJSEvent(controlRef, controlRefId, eventSpec.EventCode);
            }
        }

        /// <summary>
        /// One reference local per control id. The first use registers the GetControlObject
        /// pre-instruction, and later uses reuse the same local.
        /// </summary>
        private DataBuilder EmitGetControlReference(uint controlRuntimeId, ValriTor controlRefDatatype)
        {
            DataBuilder controlRef;
            // The cache lasts for this visitor instance, across all event structures it visits.
            if (_controlIdToDataBuilderMap.ContainsKey(controlRuntimeId))
            {
                // Reuse the DataBuilder if it's been already used to host the same control.
                controlRef = _controlIdToDataBuilderMap[controlRuntimeId];
            }
            else
            {
                // Emit instruction if it's the first time referencing this control.
                controlRef = VIBuilder.DefineLocal(controlRefDatatype);
                EmitGetControlReference(controlRef, controlRuntimeId);
                _controlIdToDataBuilderMap.Add(controlRuntimeId, controlRef);
            }
            return controlRef;
        }

        /// <summary>
        /// Emit GetControlReference instruction.
        /// Only for event struct.
        /// </summary>
        protected void EmitGetControlReference(DataBuilder controlRef, uint controlRuntimeId)
        {
            // in_instance_1
            var dummyInstanceBuilder = VIBuilder.DefineLocal(SolvaNia.Occurrence);
            
            // error_io_1
            DataBuilder errorDataBuilder = VIBuilder.DefineLocal(PFTypes.Error);
            
            // js_vi_id_1
            DataBuilder controlRuntimeIdBuilder = VIBuilder.DefineLocal(PFTypes.UInt32, controlRuntimeId);

            // js_ref_1
            var viRefDataBuilder = VIBuilder.VINameDataBuilder;
            // The instruction receives the VI's name builder and the control's runtime id.
            var instructionArgs = new List<DataBuilder>
            {
                viRefDataBuilder,       // vi_refnum - the runtime id of the VI
                controlRuntimeIdBuilder // control_label - the runtime id of the control
            };

            // The error and instance locals are fresh for each control, and the result lands in
            // controlRef.
            var controlReferenceInstruction = new JavaScriptInvokeInstruction(
                "ControlReference_GetControlObject",
                true,
                dummyInstanceBuilder,
                errorDataBuilder,
                controlRef,
                instructionArgs);

            // Registered as a pre-instruction on VIBuilder rather than emitted into the current
            // clump.
            VIBuilder.RegisterPreInstruction(controlReferenceInstruction);
        }

        private void EmitRegisterForJSEvent(DataBuilder controlRef, uint controlRuntimeId, uint eventCode)
        {
            // Tuple equality is by value, so the same control and event code match across specs
            // and structures.
            var controlIdAndEventType = new Tuple<uint, uint>(controlRuntimeId, eventCode);
            // Each (control, event code) pair registers only once per visitor.
            if (!_controlIdAndEventTypeSet.Contains(controlIdAndEventType))
            {
                _controlIdAndEventTypeSet.Add(controlIdAndEventType);

                var argList = new List<object>
                {
                    controlRef,
                    VIBuilder.DefineConstant(PFTypes.UInt32, eventCode)
                };

                VIBuilder.RegisterPreInstruction("RegisterForJSEvent", argList);
            }
        }

        /// <summary>
        /// Runs for every spec tied to a control, with no deduplication, because each (structure,
        /// spec) pair is distinct.
        /// </summary>
        private void EmitConfigureEventSpecJSRef(DataBuilder controlRef, int eventStructureIndex, int specIndex)
        {
            var argList = new List<object>
            {
                VIBuilder.DefineConstant(PFTypes.Int32, eventStructureIndex),
                VIBuilder.DefineConstant(PFTypes.Int32, specIndex),
                controlRef
            };

            // Registered as a pre-instruction, alongside GetControlObject and RegisterForJSEvent.
            VIBuilder.RegisterPreInstruction("ConfigureEventSpecJSRef", argList);
        }
        #endregion

        #region Helpers
        #region Allocator Helpers
        /// <summary>
        /// This method globally replaces all DataBuilders which are used as keys in the AllocMap that are
        /// using a given data builder,
        /// For optimization in certain cases.
        /// </summary>
        /// <param name="oldDataBuilder">The old data builder that is currently used to allocate some terminal.</param>
        /// <param name="newDataBuilder">The new data builder that is to be used to fulfill that allocation.
        /// </param>
        protected void UpdateDataBuildersInAllocMap(DataBuilder oldDataBuilder, DataBuilder newDataBuilder)
        {
            // The keys are copied to a list first, so the loop does not enumerate the collection
            // it reassigns.
            var mappedItems = AllocMap.Keys.ToList();
            foreach (var v in mappedItems)
            {
                // Reference equality: only entries holding exactly this builder instance are
                // remapped, even if another builder looks the same.
                if (object.ReferenceEquals(AllocMap[v], oldDataBuilder))
                {
                    AllocMap[v] = newDataBuilder;
                }
            }
        }
        #endregion Allocator Helpers
        protected List<object> PutTerminalsInListHelper(Node node)
        {
            // Returns one builder per terminal in node order, including nulls for terminals
            // without an entry.
            List<object> argList = new List<object>();
            foreach (Terminal t in node.Terminals)
            {
                argList.Add(TermData(t));
            }
            return argList;
        }

        protected DataBuilder TermData(Terminal t)
        {
            // Find returns null for a terminal without an allocated builder, as the method-call
            // path checks.
            return AllocMap.Find(t);
        }

        protected DataBuilder TermData(Terminal terminal, ValriTor type, object defaultValue)
        {
            // A null default means no fallback, so a missing builder stays null.
            if (defaultValue == null)
            {
                return TermData(terminal);
            }

            // When the terminal has no builder, a local of the given type holding the default is
            // returned instead. For example, an unwired scan offset becomes a UInt32 local holding
            // 0.
            DataBuilder dataBuilder = AllocMap.Find(terminal);
            if (dataBuilder == null)
            {
                dataBuilder = VIBuilder.DefineLocal(type, defaultValue);
            }
            return dataBuilder;
        }

        private DataBuilder GetClusterField(DataBuilder cluster, string fieldName)
        {
            // Matches on the encoded name; First throws InvalidOperationException when no field
            // matches.
            var pathName = DataBuilder.GenerateEncodedName(fieldName);
            return cluster.Fields.First((db) => db.DefaultName == pathName);
        }
        #endregion Helpers
    }
}
