/*
 * Allocates Vireo storage for a DFIR diagram before code is generated, by walking the node tree
 * and recording which storage each terminal, data item, shift register or case range uses.
 * VisitDfirRoot must run first: it creates the VIBuilder, and the AllocatorDictionary property
 * reads through it, so any visit before that dereferences a null builder. Nodes that produce
 * values define locals or constants, and wires, tunnels and shift registers mostly reuse the
 * builder already stored for their source instead of copying. Because reuse depends on Find, a
 * source must be allocated before the terminals that read from it are visited.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Allocator visitor for DFIR to Vireo transform.
    /// </summary>
    internal class AllocatorVisitor : NationalInstruments.Dfir.NodeVisitor
    {
        /// <summary>
        /// The dictionary belongs to the current VIBuilder, so each VisitDfirRoot call starts with
        /// the dictionary of the new builder it creates.
        /// </summary>
        private AllocatorDictionary AllocatorDictionary => VIBuilder.AllocatorDictionary;

        /// <summary>
        /// Gets the VIBuilder harness.
        /// </summary>
        public VIBuilder VIBuilder { get; protected set; }

        /// <summary>
        ///  Constructor for allocator visitor.
        /// </summary>
        /// <param name="viToCompileAsTopLevel">Name of VI being compiled.</param>
        public AllocatorVisitor(NationalInstruments.Core.QualifiedName viToCompileAsTopLevel)
        {
        }

        #region Constant/Wire/Tunnel

        /// <inheritdoc />
        protected override void VisitConstant(Constant constant)
        {
            // Unconnected constants get no storage at all, since no wire could look them up.
            if (constant.OutputTerminal.IsConnected)
            {
                var vireoConst = this.VIBuilder.DefineConstant(constant.DataType, constant.Value);
                // The constant is keyed on its first terminal; VisitWire later finds it through
                // the wire's connected terminal.
                this.AllocatorDictionary.Add(constant.Terminals.First(), vireoConst);
            }
        }

        /// <inheritdoc />
        protected override void VisitWire(Wire wire)
        {
            // First with a predicate throws if the wire has no input-direction terminal.
            Terminal inputTerminal = wire.Terminals.First(terminal => terminal.Direction == NationalInstruments.Dfir.Direction.Input);
            if (inputTerminal.ConnectedTerminal == null)
                return;

            // A null result means the source had no allocation when the wire was visited; the wire
            // then maps nothing, so downstream terminals stay unallocated unless another visit
            // adds them.
            var builder = this.AllocatorDictionary.Find(inputTerminal.ConnectedTerminal);
            if (builder == null)
                return;

            // reuse the target allocation for all connected Output terminals
            foreach (var terminal in wire.Terminals)
            {
                if (terminal.Direction == NationalInstruments.Dfir.Direction.Output && terminal.IsConnected)
                {
                    // Each sink terminal is keyed to the same builder as the source, so one
                    // storage slot flows along the wire with no copy.
                    this.AllocatorDictionary.Add(terminal.ConnectedTerminal, builder);
                }
            }
        }

        /// <inheritdoc />
        protected override void VisitCaseSelector(CaseSelector caseSelector)
        {
            foreach (var caseSelectorTerminal in caseSelector.Terminals)
            {
                if (caseSelectorTerminal.Direction == NationalInstruments.Dfir.Direction.Output) // These are the only terminals relevant when visiting CaseSelectors
                {
                    // Every output terminal of the selector shares the allocation of outer
                    // terminal 0, so each frame reads the selector value from the same storage.
                    var allocatorBuilder = this.AllocatorDictionary.Find(caseSelector.GetOuterTerminal(0));
                    this.AllocatorDictionary.Add(caseSelectorTerminal, allocatorBuilder);
                }
            }
        }

        /// <inheritdoc />
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // The string output starts as an empty string, while the error output gets a plain
            // allocation; inputs are left to VisitWire.
            this.AllocatorDictionary.AddTerminalWithValue(formatIntoStringNode.StringOutTerminal, string.Empty);
            this.AllocatorDictionary.AddTerminal(formatIntoStringNode.ErrorOutTerminal);
        }

        /// <inheritdoc />
        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            foreach (var terminal in scanFromStringNode.Terminals)
            {
                if (terminal.Direction == Direction.Input && !terminal.IsConnected)
                {
                    // An unconnected input still needs an argument, so it gets an allocation with
                    // a null value; connected inputs are skipped and take their storage from the
                    // wire.
                    this.AllocatorDictionary.AddTerminalWithValue(terminal, null);
                }
                else if (terminal.Direction == Direction.Output)
                {
                    this.AllocatorDictionary.AddTerminal(terminal);
                }
            }
        }

        #endregion

        #region Nodes

        /// <inheritdoc />
        protected override void VisitNode(Node node)
        {
            // Default handling for any node without a specific visit: every terminal goes through
            // AllocateTerminal, which allocates outputs and adds nothing for inputs.
            foreach (var terminal in node.Terminals)
            {
                AllocateTerminal(terminal);
            }
        }

        private void AllocateTerminal(Terminal terminal)
        {
            if (terminal.Direction == Direction.Input)
            {
                if (terminal.IsConnected)
                {
                    this.AllocatorDictionary.Find(terminal);
                }
            }
            else if (terminal.Direction == Direction.Output)
            {
                // Static control reference nodes are handled apart from other outputs; the feature
                // toggle decides whether the output is ordinary storage or a fixed constant.
                if (terminal.ParentNode is VI.Dfir.WebStaticControlReferenceNode)
                {
                    var webControlReference = (VI.Dfir.WebStaticControlReferenceNode)terminal.ParentNode;

                    if (FeatureToggles.VireoTargetFeatureToggles.IsPropertyNodeWithJSInvokeEnabled)
                    {
                        this.VIBuilder.AllocatorDictionary.AddTerminal(webControlReference.OutputTerminal);
                    }
                    else
                    {
                        // Add a constant control reference entry into the dictionary so that downstream nodes using the control reference output
                        var controlReferenceTerminal = webControlReference.OutputTerminal;
                        // For a RuntimeId of 12 the value is the text ControlReference("12"),
                        // stored as the initial value of the output terminal.
                        var controlReferenceValue = string.Format("ControlReference(\"{0}\")", webControlReference.RuntimeId);
                        this.AllocatorDictionary.AddTerminalWithValue(controlReferenceTerminal, controlReferenceValue);
                    }
                }
                else
                {
                    this.AllocatorDictionary.AddTerminal(terminal);
                }
            }
        }

        /// <inheritdoc />
        protected override void VisitDfirRoot(DfirRoot dfirRoot)
        {
            // The builder is named after the source name and marked reentrant for any Reentrancy
            // other than None.
            VIBuilder viBuilder = new VIBuilder(dfirRoot.Name.SourceName, dfirRoot.Reentrancy != Reentrancy.None);
            this.VIBuilder = viBuilder;
            // Only the first diagram of the root is traversed.
            dfirRoot.Diagrams.First().AcceptVisitor(this);
        }

        /// <inheritdoc />
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (var node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
        }

        #endregion

        #region Structures

        /// <inheritdoc />
        protected override void VisitLoop(Loop loop)
        {
            VisitStructure(loop);
        }

        /// <inheritdoc />
        protected override void VisitStructure(Structure structure)
        {
            // Visit input border nodes
            foreach (var node in structure.BorderNodes.Where(node => node.Direction == Direction.Input))
            {
                node.AcceptVisitor(this);
            }

            // Visit Diagrams
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }

            // Visit output border nodes (do not visit the counter, left SR, or left DynamicEvent)
            // Right DynamicEvent is not a data output
            foreach (var node in structure.BorderNodes.Where(node => node.Direction == Direction.Output && !(node is LoopCondition)))
            {
                node.AcceptVisitor(this);
            }
        }

        /// <inheritdoc />
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // Iterate through the Selector to get the supporting data items
            foreach (var value in caseStructure.Selector.Ranges)
            {
                VisitCaseSelectorRange(value, caseStructure.IgnoreUpperLowercase);
            }

            // Manually invoke the base VisitStructure() in a Structure
            VisitStructure(caseStructure);
        }

        /// <inheritdoc />
        protected override void VisitWhileLoop(WhileLoop whileLoop)
        {
            VisitLoop(whileLoop);
        }

        /// <inheritdoc />
        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // The local's type comes from the first terminal of the register.
            var type = leftShiftRegister.Terminals.First().DataType;
            var terminal = leftShiftRegister.GetInnerTerminal(0, 0);
            // Two separate locals of the same type are created: one for the inner terminal read
            // inside the loop, and one keyed on the register node itself.
            var builder = this.VIBuilder.DefineLocal(type);
            this.AllocatorDictionary.Add(terminal, builder);

            builder = this.VIBuilder.DefineLocal(type);
            this.AllocatorDictionary.Add(leftShiftRegister, builder);
        }

        /// <inheritdoc />
        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            // The outer terminal shares the inner terminal's storage, so the value after the loop
            // is whatever the last iteration wrote there; this relies on the diagram having been
            // visited first, as VisitStructure does.
            var builder = this.AllocatorDictionary.Find(rightShiftRegister.GetInnerTerminal(0, 0));
            this.AllocatorDictionary.Add(rightShiftRegister.GetOuterTerminal(0), builder);
        }

        /// <inheritdoc />
        protected override void VisitTunnel(Tunnel tunnel)
        {
            // Auto-indexed tunnels get fresh storage for their outputs instead of sharing the
            // array's storage.
            if (tunnel.IsAutoIndexed)
            {
                // We want to create a new DataItem for index since within a for-loop
                //  [index] + count != count + [index]
                AllocateOutputTerminals(tunnel);
                return;
            }

            if (tunnel.IsConcatenating)
            {
                var innerTerminal = tunnel.GetInnerTerminal(0, 0);
                var outerTerminal = tunnel.GetOuterTerminal(0);

                // Only an output concatenating tunnel with array types on both sides gets storage;
                // other concatenating tunnels return without allocating anything.
                if (tunnel.Direction == Direction.Output &&
                    innerTerminal.DataType.IsArray() &&
                    outerTerminal.DataType.IsArray())
                {
                    AllocateOutputTerminals(tunnel);
                    return;
                }

                return;
            }
            else if (tunnel.IsConditional)
            {
                AllocateOutputTerminals(tunnel);
                return;
            }

            if (tunnel.Direction == Direction.Input)
            {
                // An input tunnel gives every inner output terminal, one per frame, the outer
                // source's allocation.
                var builder = this.AllocatorDictionary.Find(tunnel.GetOuterTerminal(0));

                foreach (Terminal innerTerminal in tunnel.OutputTerminals)
                {
                    this.AllocatorDictionary.Add(innerTerminal, builder);
                }
            }
            else
            {
                // In a multi-diagram structure several frames write the same outer terminal, so it
                // gets its own local instead of the storage of one frame's inner terminal.
                if (tunnel.ParentStructure.IsMultiDiagramStructure())
                {
                    var type = tunnel.Terminals.First().DataType;
                    var builder = this.VIBuilder.DefineLocal(type);
                    this.AllocatorDictionary.Add(tunnel.GetOuterTerminal(0), builder);
                }
                else
                {
                    // With a single diagram the outer terminal simply reuses the inner terminal's
                    // storage.
                    var builder = this.AllocatorDictionary.Find(tunnel.GetInnerTerminal(0, 0));
                    this.AllocatorDictionary.Add(tunnel.GetOuterTerminal(0), builder);
                }
            }
        }

        #endregion

        #region DataAccesors/DataItems

        /// <inheritdoc />
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            var defineParameterReference = true;
            // The data item is allocated once, by the first accessor that reaches it; later
            // accessors find it and only add their own local.
            var builder = this.AllocatorDictionary.Find(dataAccessor.DataItem);

            // If we haven't seen this dataItem before, allocate it now and save it in the allocator dictionary
            if (builder == null)
            {
                // A data item with a default value gets a local initialized to that value;
                // otherwise the local is defined without one.
                if (dataAccessor.DataItem.DefaultValue == null)
                {
                    builder = this.VIBuilder.DefineLocal(dataAccessor.Terminal.DataType);
                }
                else
                {
                    builder = this.VIBuilder.DefineLocal(dataAccessor.Terminal.DataType, dataAccessor.DataItem.DefaultValue);
                }

                this.AllocatorDictionary.Add(dataAccessor.DataItem, builder);
            }
            else
            {
                defineParameterReference = false;
            }

            // Allocate a new local variable for this data-accessor
            var dataAccessorBuilder = this.VIBuilder.DefineLocal(dataAccessor.Terminal.DataType);

            // Track allocation of local variables
            if (dataAccessor.Terminal.Direction == Direction.Input)
            {
                this.AllocatorDictionary.Add(dataAccessor, dataAccessorBuilder);
            }
            else
            {
                this.AllocatorDictionary.Add(dataAccessor.Terminal, dataAccessorBuilder);
            }

            // Check if we need to convert this DataItem to a parameter reference
            var configuration = dataAccessor.DataItem.ConnectorPaneConfiguration;
            // defineParameterReference is false for every accessor after the first, so a connector
            // pane item read and written by several accessors becomes only one parameter.
            if ((configuration != DataItemConnectorPaneConfiguration.None) && defineParameterReference)
            {
                // We have a valid order index defined for this parameter reference
                var order = dataAccessor.DataItem.ConnectorPaneIndex;

                // Add the parameter with the correct orderindex, and whether it's an input or output
                var paramReference = new Parameter(builder, builder.BuilderType, dataAccessor.DataItem.Name,
                    configuration == DataItemConnectorPaneConfiguration.Input || configuration == DataItemConnectorPaneConfiguration.InputOutput,
                    configuration == DataItemConnectorPaneConfiguration.Output || configuration == DataItemConnectorPaneConfiguration.InputOutput,
                    order);
                this.VIBuilder.AddParameter(paramReference);
            }

            // Each accessor sets the compiled name on the shared data-item builder, so it ends up
            // with the data item's CompiledName whatever order accessors arrive in.
            this.AllocatorDictionary.Find(dataAccessor.DataItem).SetName(dataAccessor.DataItem.CompiledName);
        }

        #endregion

        #region Primitive

        /// <inheritdoc />
        protected override void VisitPrimitive(Primitive primitive)
        {
            // Two string primitives are special-cased: unconnected inputs get null constants,
            // outputs get new locals, and connected inputs are left to VisitWire.
            if (primitive is SearchOrSplitStringPrimitive)
            {
                foreach (var terminal in primitive.Terminals)
                {
                    if (terminal.Direction == Direction.Input && !terminal.IsConnected)
                    {
                        var builder = this.VIBuilder.DefineConstant(terminal.DataType, null);
                        this.AllocatorDictionary.Add(terminal, builder);
                    }
                    else if (terminal.Direction == Direction.Output)
                    {
                        var builder = this.VIBuilder.DefineLocal(terminal.DataType);
                        this.AllocatorDictionary.Add(terminal, builder);
                    }
                }
            }
            else if (primitive is StringSubsetPrimitive)
            {
                foreach (var terminal in primitive.Terminals)
                {
                    // An unconnected LengthTerminal is excluded, so it receives no constant and no
                    // entry in the dictionary.
                    if (terminal.Direction == Direction.Input && !terminal.IsConnected && terminal != ((StringSubsetPrimitive)primitive).LengthTerminal)
                    {
                        var builder = this.VIBuilder.DefineConstant(terminal.DataType, null);
                        this.AllocatorDictionary.Add(terminal, builder);
                    }
                    else if (terminal.Direction == Direction.Output)
                    {
                        var builder = this.VIBuilder.DefineLocal(terminal.DataType);
                        this.AllocatorDictionary.Add(terminal, builder);
                    }
                }
            }
            else
            {
                // All other primitives use the generic per-terminal allocation.
                VisitNode(primitive);
            }
        }

        #endregion

        #region Dynamic Events

        /// <inheritdoc />
        protected override void VisitLeftDynamicEventRegistrationNode(LeftDynamicEventRegistrationNode node)
        {
            // The outer terminal is passed through AllocateTerminal first, and every frame's inner
            // terminal 0 then shares that same builder.
            AllocateTerminal(node.GetOuterTerminal(0));
            var builder = this.AllocatorDictionary.Find(node.GetOuterTerminal(0));
            for (int i = 0; i < node.ParentStructure.Diagrams.Count; i++)
            {
                this.AllocatorDictionary.Add(node.GetInnerTerminal(i, 0), builder);
            }
        }

        /// <inheritdoc />
        protected override void VisitEventStructure(EventStructure eventStructure)
        {
            // Allocate the event data variable for each event notification spec other than the timeout.
            // Timeout does not have data, and the UI event node-result sources are not relevant.
            foreach (var eventSpec in eventStructure.EventSpecs.Where(es => es.EventKind != EventKind.Timeout && es.EventCode != 1073741825u))
            {
                // Create a dynamic cluster since the event data type is a dynamic cluster
                var customEventTypeBuilder = PFTypes.Factory.DefineCluster();

                foreach (var dataField in GetNonDefaultEventDataFields(eventSpec.EventDataType))
                {
                    customEventTypeBuilder.DefineField(dataField.GetDataType(), dataField.GetName());
                }

                // Build the custom event type
                var eventDataBuilder = this.VIBuilder.DefineLocal(customEventTypeBuilder.CreateType());

                // Rename the cluster variable from "Local_*" to "EventId_PanelEventSourceId" and add a comment with the event data type name
                var clusterVariableName = DataBuilder.GenerateEncodedName(
                    string.Format(CultureInfo.InvariantCulture, "{0}_{1}", eventSpec.EventId, eventSpec.PanelEventSourceId));
                eventDataBuilder.SetName(clusterVariableName);
                // The comment records the name of the full event data type, since the cluster
                // holds only part of its fields.
                eventDataBuilder.Comment = eventSpec.EventDataType.GetName();
            }

            base.VisitEventStructure(eventStructure);
        }

        /// <inheritdoc />
        protected override void VisitRightDynamicEventRegistrationNode(RightDynamicEventRegistrationNode node)
        {
            // Create the data builder for the Unregistration ID
            var dataBuilder = this.VIBuilder.DefineLocal(node.GetOuterTerminal(0).DataType);
            this.AllocatorDictionary.Add(node.GetOuterTerminal(0), dataBuilder);

            // Add an unconnected inner terminal's allocation and associate it with the left-side so the Unreg ID can be propagated to other frames
            var leftSide = (EventStructure)node.ParentStructure;
            var builder = this.AllocatorDictionary.Find(leftSide.LeftDynamicEventRegistration.GetOuterTerminal(0));
            for (int i = 0; i < node.ParentStructure.Diagrams.Count; i++)
            {
                // Frames that leave their inner terminal unwired share the left registration's
                // outer allocation, so the value passes through those frames unchanged.
                if (!node.GetInnerTerminal(i, 0).IsConnected)
                {
                    this.AllocatorDictionary.Add(node.GetInnerTerminal(i, 0), builder);
                }
            }
        }

        #endregion

        #region Helper Methods

        private void AllocateOutputTerminals(Tunnel tunnel)
        {
            foreach (var terminal in tunnel.OutputTerminals)
            {
                AllocateTerminal(terminal);
            }
        }

        /// <summary>
        /// String values are unescaped first, then, when case is ignored, stored as their
        /// ToUpperInvariant form, so "Abc" becomes "ABC"; other types pass the value through
        /// unchanged.
        /// </summary>
        private DataBuilder DefineLowerCaseConstantIfRequired(ValriTor valriTor, object rangeValue, bool ignoreUpperLowercase, bool shouldUnescapeString)
        {
            if (valriTor.IsString() && shouldUnescapeString)
            {
                rangeValue = StringUtilities.UnescapeString((string)rangeValue);
            }

            DataBuilder dataBuilder;

            if (valriTor.IsString() && ignoreUpperLowercase)
            {
                string lowerCaseRangeValue = ((string)rangeValue).ToUpperInvariant();
                dataBuilder = this.VIBuilder.DefineConstant(valriTor, lowerCaseRangeValue);
            }
            else
            {
                dataBuilder = this.VIBuilder.DefineConstant(valriTor, rangeValue);
            }

            return dataBuilder;
        }

        private void VisitCaseSelectorRange(CaseSelectorRange value, bool ignoreUpperLowercase)
        {
            // Range bounds are defined with the selector's own type unless a single value is a
            // string or array.
            var caseSelectorValriTor = value.Range.DataType;

            if (value.Range.IsSingleValue)
            {
                // case where there are no ranges, constants are integers or like inputs
                var rangeValriTor = value.Range.LowValue.GetValriTor();

                // A numeric or other scalar single value takes the selector's type, so a literal 5
                // becomes a constant of the same type as the selector; strings and arrays keep
                // their own type.
                if (!rangeValriTor.IsArray() && !rangeValriTor.IsString())
                {
                    // If the range and case selector are both strings or arrays, you are going to compare them
                    // If they don't match you need to pick the right op, but we've lost the primitives here
                    rangeValriTor = caseSelectorValriTor;
                }

                var dataBuilder = DefineLowerCaseConstantIfRequired(rangeValriTor, value.Range.LowValue, ignoreUpperLowercase, true);
                // Every entry is keyed by the pair of range and bound, so one range can hold
                // separate Low and High constants.
                this.AllocatorDictionary.Add(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(value, CaseSelectorRangeBound.Low), dataBuilder);
            }
            else
            {
                // An open range stores only its finite bound: a range down to 5 stores High 5, a
                // range from 5 up stores Low 5, and a range 3 to 7 stores Low 3 and High 7.
                if (value.Range.IsRangeToNegativeInfinity)
                {
                    var builder = DefineLowerCaseConstantIfRequired(caseSelectorValriTor, value.Range.HighValue, ignoreUpperLowercase, true);
                    this.AllocatorDictionary.Add(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(value, CaseSelectorRangeBound.High), builder);
                }
                else if (value.Range.IsRangeToPositiveInfinity)
                {
                    var builder = DefineLowerCaseConstantIfRequired(caseSelectorValriTor, value.Range.LowValue, ignoreUpperLowercase, true);
                    this.AllocatorDictionary.Add(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(value, CaseSelectorRangeBound.Low), builder);
                }
                else
                {
                    var lowDataBuilder = DefineLowerCaseConstantIfRequired(caseSelectorValriTor, value.Range.LowValue, ignoreUpperLowercase, true);
                    var highDataBuilder = DefineLowerCaseConstantIfRequired(caseSelectorValriTor, value.Range.HighValue, ignoreUpperLowercase, true);
                    this.AllocatorDictionary.Add(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(value, CaseSelectorRangeBound.Low), lowDataBuilder);
                    this.AllocatorDictionary.Add(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(value, CaseSelectorRangeBound.High), highDataBuilder);
                }
            }
        }

        private IEnumerable<ValriTor> GetNonDefaultEventDataFields(ValriTor eventType)
        {
            // A member is dropped when a default event data member has both the same name and the
            // same data type, so a field sharing a default name but with another type is kept; the
            // four reference fields are dropped by name alone.
            return eventType.GetElementType().GetMembers().Where(member =>
            {
                var name = member.GetName();
                // default event data doesn't have the same name, data, type pair as a custom event data field
                return !EventDataTypes.DefaultEventData.GetMembers().Any(defaultMember => defaultMember.GetName() == name && defaultMember.GetDataType() == member.GetDataType()) &&
                       name != "Ref Id" && name != "Panel Reference" && name != "Control Reference" && name != "Window Reference";
            });
        }

        #endregion
    }
}
