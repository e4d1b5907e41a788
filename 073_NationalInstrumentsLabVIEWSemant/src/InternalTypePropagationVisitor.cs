namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text.RegularExpressions;
    using NationalInstruments.LabVIEW.DFIR;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using DataRange = NationalInstruments.SourceModel.Modeling.DataRange;
    using NationalInstruments.SourceModel.Naming;
    using BasicNode = NationalInstruments.LabVIEW.DFIR.Node;
    using BasicTunnel = NationalInstruments.LabVIEW.DFIR.Tunnel;
    using DataItemAccessors = System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.DataAccessor>;
    #endregion

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="TODO")]
    public class InternalTypePropagationVisitor : NodeVisitor
    {
        #region Internal Types
        /// <summary>
        /// One entangled-property step pairs the binding's control with the property that changed
        /// and its behavior. It also names the property that must follow.
        /// </summary>
        internal struct QualifiedEntangledPropertyBinding
        {
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
            public QualifiedName ControlName;

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
            public string InitialPropertyName;

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
            public PropertyBindingBehavior InitialPropertyType;

            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
            public string EntangledPropertyName;

            public QualifiedEntangledPropertyBinding(QualifiedName controlName, string initialPropertyName, PropertyBindingBehavior initialPropertyType, string entangledPropertyName)
            {
                ControlName = controlName;
                InitialPropertyName = initialPropertyName;
                InitialPropertyType = initialPropertyType;
                EntangledPropertyName = entangledPropertyName;
            }
        }
        #endregion Internal Types

        private Dictionary<DataItem, DataItemAccessors> _dataItemToAccessorMap;

        #region Constructors
        internal InternalTypePropagationVisitor(SemanticAnalyzer semanticAnalyzer)
        {
            this.CallingSemanticAnalyzer = semanticAnalyzer;
            this.TypePropPhaseAttributeToken = semanticAnalyzer.VI.CreateSparseAttributeToken<TypePropPhase>();
            this.NumberOfRetriesAttributeToken = semanticAnalyzer.VI.CreateSparseAttributeToken<uint>();
            this.SomeShiftRegisterChangedAttributeToken = semanticAnalyzer.VI.CreateSparseAttributeToken<bool>();
            this.TunnelUsesDefaultValuesForUnwiredCases = semanticAnalyzer.VI.GetOrCreateNamedSparseAttributeToken<bool>("UseDefaultValuesForTunnels");
            this.Target = semanticAnalyzer.Target;
        }
        #endregion Constructors

        public IAnalyzerTarget Target { get; private set; }

        public SemanticAnalyzer CallingSemanticAnalyzer { get; private set; }

        /// <summary>
        /// The map is built on first use by walking the whole VI once. Later changes to accessors
        /// are not picked up while this visitor is alive.
        /// </summary>
        internal Dictionary<DataItem, DataItemAccessors> DataItemToAccessorMap
        {
            get
            {
                if (this._dataItemToAccessorMap == null)
                {
                    VirtualInstrument vi = this.CallingSemanticAnalyzer.VI;
                    DataItemToAccessorMapBuilder builder = new DataItemToAccessorMapBuilder(vi);
                    vi.AcceptVisitor(builder);
                    this._dataItemToAccessorMap = builder.DataItemToAccessorMap;
                }

                return this._dataItemToAccessorMap;
            }
        }

        #region type propagation state methods

        internal enum TypePropPhase
        {
            FirstIteration,
            DiagramNextIteration,
            StructureNextIterationStart,
            StructureIterationEnd,
            StructureDone,
        }

        /// <summary>
        /// Gets the type propagation phase of the diagram containing the specified node.
        /// </summary>
        /// <param name="childNode">The child node of type that is contained by the diagram
        /// whose phase is to be returned.</param>
        /// <returns>The type propagation phase of the diagram.</returns>
        internal TypePropPhase GetDiagramTypePropPhase(BasicNode childNode)
        {
            return childNode.ParentDiagram.GetAttribute<TypePropPhase>(this.TypePropPhaseAttributeToken);
        }

        private uint GetMaximumNumberOfRetries(BasicNode node)
        {
            return node.GetAttribute<uint>(this.NumberOfRetriesAttributeToken);
        }

        private bool GetSomeShiftRegisterChanged(Structure structure)
        {
            return structure.GetAttribute<bool>(this.SomeShiftRegisterChangedAttributeToken);
        }

        private void SetSomeShiftRegisterChangedFlag(BorderNode shiftRegister)
        {
            shiftRegister.ParentStructure.SetAttribute<bool>(this.SomeShiftRegisterChangedAttributeToken, true);
        }

        private void ClearSomeShiftRegisterChangedFlag(Structure structure)
        {
            structure.SetAttribute<bool>(this.SomeShiftRegisterChangedAttributeToken, false);
        }

        private SparseAttributeToken<uint> NumberOfRetriesAttributeToken { get; set; }

        private bool RepeatTypePropagation { get; set; }

        private SparseAttributeToken<bool> SomeShiftRegisterChangedAttributeToken { get; set; }

        private SparseAttributeToken<TypePropPhase> TypePropPhaseAttributeToken { get; set; }

        private SparseAttributeToken<bool> TunnelUsesDefaultValuesForUnwiredCases { get; set; }

        /// <summary>
        /// Gets the type propagation phase of the structure containing the specified
        /// border node.  Each structure may iterate multiple times in the inner diagrams.
        /// Any structure may also iterate multiple times because of the "SN Changed" flag.
        /// </summary>
        /// <param name="borderNode">The structure's border node whose structure phase
        /// is to be returned.</param>
        /// <returns>The type propagation phase of the structure.</returns>
        internal TypePropPhase GetStructureTypePropPhase(BorderNode borderNode)
        {
            return borderNode.ParentStructure.GetAttribute<TypePropPhase>(this.TypePropPhaseAttributeToken);
        }

        private void SetMaximumNumberOfRetries(BasicNode node, uint maxNumberOfRetries)
        {
            node.SetAttribute<uint>(this.NumberOfRetriesAttributeToken, maxNumberOfRetries);
        }

        internal void SetTypePropPhase(BasicNode node, TypePropPhase phase)
        {
            node.SetAttribute<TypePropPhase>(this.TypePropPhaseAttributeToken, phase);
        }
        #endregion


        /// <summary>
        /// This is public for unit testing purposes.
        /// </summary>
        public void TypeProp()
        {
            // Clear existing type prop related messages
            NodeSemanticUserMessagesHelper.GetSemanticUserMessages(this.CallingSemanticAnalyzer.VI, this.CallingSemanticAnalyzer).ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);

            //
            // Visit the data items first to initialize for type propagation.
            //

            // Loop through the data items in the VI
            int autoAdaptDataItemCount = 0;
            foreach (DataItem dataItem in this.CallingSemanticAnalyzer.VI.DataItems)
            {
                // Visit the data item.
                VisitDataItem(dataItem, TypePropPhase.FirstIteration);

                // Check to see if this data item is an "auto adapting" item
                if (dataItem.AdaptToDiagramType)
                {
                    autoAdaptDataItemCount++;
                }
            }

            //
            // Set up repeated type prop counters
            //

            // First, one iteration to go through the VI diagram, one left over for pending
            // leftshift changes, and one for each data item that may need to change (in the
            // worse case).
            int maxNumberOfPasses = 2 + autoAdaptDataItemCount;
            int numberOfCompletedPasses = 0;

            //
            // Repeat type prop until something stops changing (the loop breaks out)
            //

            this.RepeatTypePropagation = true;
            // Only VisitDataItem, through NotifyDataAccessorsOfDataItemChange, sets
            // RepeatTypePropagation during a pass. With no auto-adapting items the loop therefore
            // runs exactly once.
            while (this.RepeatTypePropagation)
            {
                this.RepeatTypePropagation = false; // automatically true if data items need updating

                numberOfCompletedPasses++;

                // Clear out various flags and then re-visit borrder nodes, ...
                VisitStructure(this.CallingSemanticAnalyzer.VI);

                //
                // Deal with data item changes
                //

                // Loop through the data items in the VI
                if (autoAdaptDataItemCount > 0)
                {
                    foreach (DataItem dataItem in this.CallingSemanticAnalyzer.VI.DataItems)
                    {
                        VisitDataItem(dataItem, TypePropPhase.StructureIterationEnd);
                    }
                }

                // The pass counter is compared after it is incremented, so the non-convergence
                // message appears only on pass maxNumberOfPasses + 1 if a change is still pending.
                if (this.RepeatTypePropagation && numberOfCompletedPasses > maxNumberOfPasses)
                {
                    this.RepeatTypePropagation = false;
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(this.CallingSemanticAnalyzer.VI, this.CallingSemanticAnalyzer).AddMessage(VirtualInstrumentSpecificUserMessages.TypePropCouldNotConverge);
                }
            }

            //
            // Repeat any VI's type prop until all data items are done (finish any backedge loops)
            //

            // Loop through the data items in the VI
            foreach (DataItem dataItem in this.CallingSemanticAnalyzer.VI.DataItems)
            {
                VisitDataItem(dataItem, TypePropPhase.StructureDone);
            }
        }

        #region Common Type Prop
        internal static bool PullInputType(Terminal terminal)
        {
            if (terminal.IsConnected)
            {
                IDataType behindType = terminal.ConnectedTerminal.DataType;
                if (terminal.DataType != behindType)
                {
                    terminal.DataType = behindType;
                    return true;
                }

                return false;
            }

            return false;
        }

        internal static bool PullInputTypes(BasicNode node)
        {
            bool alteredType = false;

            // Look through all the node's input terminals
            foreach (Terminal terminal in node.Terminals)
            {
                if (terminal.IsConnected && Terminal.IsInput(terminal))
                {
                    alteredType |= InternalTypePropagationVisitor.PullInputType(terminal);
                }
            }

            return alteredType;
        }

        internal bool TestRequiredTerminalConnected(Terminal terminal)
        {
            if (!terminal.IsConnected)
            {
                // This is an error that is
                // clearly not the Type Prop's problem, but it needs to be seen for the
                // VI to run correctly.
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, this.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.RequiredTerminalUnconnected);
                return false;
            }

            return true;
        }

        internal bool TestRequiredTerminalsConnected(IEnumerable<Terminal> terminalList)
        {
            bool testsFailed = false;

            foreach (Terminal terminal in terminalList)
            {
                if (!terminal.IsConnected)
                {
                    // This is an error that is
                    // clearly not the Type Prop's problem, but it needs to be seen for the
                    // VI to run correctly.
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, this.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.RequiredTerminalUnconnected);
                    testsFailed = true;
                }
            }

            return !testsFailed;
        }

        /// <summary>
        /// Test a recommended terminal to see if it is connected or not
        /// </summary>
        internal bool TestRecommendedTerminalConnected(Terminal terminal)
        {
            if (!terminal.IsConnected)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, this.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.RecommendedTerminalUnconnected);
                return false;
            }

            return true;
        }
        #endregion

        #region Specific Node Type Prop

        /// <summary>
        /// Indicates if a wire connected to the given node terminal is sourced.
        /// </summary>
        /// <param name="nodeTerminal">The node terminal.</param>
        /// <returns>indicates if the wire connected to the given node terminal is sourced.</returns>
        internal bool IsWiredWithSourcedWire(Terminal nodeTerminal)
        {
            if (!nodeTerminal.IsConnected)
            {
                // Not wired.
                return false;
            }

            Wire wire = (Wire)nodeTerminal.ConnectedTerminal.ParentNode;

            // Return if the wire is sourced.
            return !NodeSemanticUserMessagesHelper.GetSemanticUserMessages(wire, this.CallingSemanticAnalyzer).IsThisMessageSet(WireSpecificUserMessages.NoSource);
        }

        internal void MarkDownstreamNodes(BasicNode node)
        {
            foreach (Terminal outputTerminal in node.Terminals.Where(Terminal.IsOutput))
            {
                if (outputTerminal.IsConnected)
                {
                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(outputTerminal.ConnectedTerminal.ParentNode);
                }
            }
        }

        /// <summary>
        /// Test to see if the given data type (converted to a member type to test if the type is
        /// an array type ) contains the void data type
        /// </summary>
        internal static bool ContainsVoid(IDataType type)
        {
            // Only one level of array is stripped. An array whose element is itself an array is
            // compared whole, not down to its innermost element.
            IDataType typeToCheck = type;

            if (type.IsArray)
            {
                typeToCheck = typeToCheck.GetElementType();
            }

            return typeToCheck.Equals(BuiltinDataType.Void);
        }

        /// <summary>
        /// Attempts to determine if a conversion is allowed between the two specified types.
        /// </summary>
        /// <param name="sourceType">The underlying type of the given source node</param>
        /// <param name="targetType">The type to convert to</param>
        /// <returns>true if the conversion is allowed; otherwise false.</returns>
        internal static bool ConvertTo(IAnalyzerTarget target, ref IDataType sourceType, IDataType targetType)
        {
            CopyCompareResult compareResult = target.CompareTypesForCopy(sourceType, targetType);

            bool converted = compareResult == CopyCompareResult.Identical || compareResult == CopyCompareResult.ConversionRequired;
            if (converted)
            {
                // save the ephemeral attribute state to restore after converting the type.
                bool isEphemeral = EphemeralDataTypeHelper.IsEphemeral(sourceType);

                // assign the destination type to the source data item to simulate type conversion.
                sourceType = targetType;

                // restore the ephemeral state.
                if (isEphemeral)
                {
                    sourceType = EphemeralDataType.MakeEphemeral(sourceType);
                }
            }

            return converted;
        }

        /// <summary>
        /// Attempts to change the given source type to an integer, if allowed.
        /// </summary>
        /// <param name="sourceType">The type to be converted.</param>
        /// <returns>true if the source type can be converted to an integer; otherwise false.</returns>
        internal static bool ConvertToInteger(IAnalyzerTarget target, ref IDataType sourceType)
        {
            if (sourceType.IsInteger())
            {
                return true;  // it's already an intger, converting it to itself is legal
            }

            if (sourceType.IsNumeric())
            {
                // any numeric can be converted to Int32
                sourceType = BuiltinDataType.Int32;
                return true;
            }

            foreach (IDataType dataType in _integerTypes)
            {
                if (InternalTypePropagationVisitor.ConvertTo(target, ref sourceType, dataType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Attempts to change the given source type to an LabVIEW numeric, if allowed.
        /// </summary>
        /// <param name="sourceType">The type to be converted.</param>
        /// <returns>true if the source type can be converted to an numeric; otherwise false.</returns>
        internal static bool ConvertToNumeric(IAnalyzerTarget target, ref IDataType sourceType)
        {
            if (sourceType.IsNumeric())
            {
                return true;  // it's already a numeric, converting it to itself is legal
            }

            foreach (IDataType dataType in _numericTypes)
            {
                if (InternalTypePropagationVisitor.ConvertTo(target, ref sourceType, dataType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Widen handles the case where we need to intelligently widen two data types
        /// </summary>
        /// <param name="type1">The first type to widen with.</param>
        /// <param name="type2">The second type to widen with.</param>
        /// <returns>Returns the assymetric widening of the two types</returns>
        internal static IDataType Widen(IDataType type1, IDataType type2)
        {
            bool dummy;
            return Widen(type1, type2, out dummy);
        }

        /// <summary>
        /// Widen handles the case where we need to intelligently widen two data types
        /// </summary>
        /// <param name="type1">The first type to widen with.</param>
        /// <param name="type2">The second type to widen with.</param>
        /// <param name="widened">An output parameter that indicates if the return type is the result of clss widening</param>
        /// <returns>Returns the assymetric widening of the two types</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        internal static IDataType Widen(IDataType type1, IDataType type2, out bool widened)
        {
            // By default, say that widening occurred.
            widened = true;

            // Handle the ephemeral attribute.
            bool isType1Ephemeral = EphemeralDataTypeHelper.IsEphemeral(type1);
            bool isType2Ephemeral = EphemeralDataTypeHelper.IsEphemeral(type2);

            // If type1 is ephemeral and type2 isn't...
            if (isType1Ephemeral && !isType2Ephemeral)
            {
                // Type2 overrides ephemeral void, but any ephemeral type will bring in the unephemeral one.
                if (type2.Equals(BuiltinDataType.Void))
                {
                    return type1;
                }

                return type2;
            }

            // If type2 is ephemeral and type1 isn't...
            if (isType2Ephemeral && !isType1Ephemeral)
            {
                // Type1 overrides ephemeral void, but any ephemeral type will bring in the unephemeral one.
                if (type1.Equals(BuiltinDataType.Void))
                {
                    return type2;
                }

                return type1;
            }

            // If one of them is of type object, the other is compatible
            // so the widening type is object.
            if (type2.Equals(BuiltinDataType.Object) || type1.Equals(BuiltinDataType.Object))
            {
                return BuiltinDataType.Object;
            }

            // if one of the types are void or they are the same, then if
            // one's void then the output will simply have the non-void
            // type, and if they are the same the result will be clear as
            // well.
            if (type1.Equals(BuiltinDataType.Void) || type1.Equals(type2))
            {
                return type2;
            }

            if (type2.Equals(BuiltinDataType.Void))
            {
                return type1;
            }

            // Standard numeric promotion rules.  Nothing gets promoted to object.
            // Pick the type that can hold any value of both types.  Since all values
            // of the smaller type fit in the larger type, this is straightforward.
            if (type1.IsNumeric() && type2.IsNumeric())
            {
                // The larger TypeCode is chosen, so Int32 with Double gives Double. Two integers
                // of mixed sign, such as UInt32 with Int32, give UInt32.
                if (type1.TypeCode <= type2.TypeCode)
                {
                    return type2;
                }
                else
                {
                    return type1;
                }
            }

            // interfaces
            if (type1.IsInterface || type2.IsInterface)
            {
                if (type1.IsInterface && type2.GetInterfaces().Contains(type1))
                {
                    return type1;
                }
                else if (type2.IsInterface && type1.GetInterfaces().Contains(type2))
                {
                    return type2;
                }
            }

            // Arrays
            else if (type1.IsArray || type2.IsArray)
            {
                if (type1.IsArray && type2.IsArray && type1.GetArrayRank() == type2.GetArrayRank())
                {
                    return DataTypeHelper.MakeArrayOrScalar(Widen(type1.GetElementType(), type2.GetElementType(), out widened), type1.GetArrayRank());
                }

                // For Whitewing only single dimensioned arrays of the same type can be widened, so return type1 for all others
                widened = false;
                return type1;
            }

            // Classes
            else if (type1.IsClass && type2.IsClass)
            {
                // We may or may not be dealing with base and derived types.
                // Walk up the base types of type2 to find one that type1 derives from, and
                // if there is none then search both arguments' interface types.
                // Return the widened Type if there exists one common interface
                // between them else return object type.
                IDataType tmp;
                // The base chain of type2 is searched for the first type that type1 equals or
                // derives from. That type is the nearest common base class.
                for (tmp = type2; tmp != BuiltinDataType.Object; tmp = tmp.BaseType)
                {
                    // It's hard to say whether equals or derived should take precedence here,
                    // so arbitrarily pick equals.
                    if (type1.IsSubclassOf(tmp) || type1.Equals(tmp))
                    {
                        widened = true;
                        return tmp;
                    }
                }

                IDataType[] interfaceList = type1.GetInterfaces();
                IDataType[] type1InterfaceList = type2.GetInterfaces();

                // Return the first match that occurs between the interfaces set of the
                // two input types.
                foreach (IDataType matchingInterface in type1InterfaceList)
                {
                    if (interfaceList.Contains(matchingInterface))
                    {
                        return matchingInterface;
                    }
                }

                if (CompareDataTypes.ImplicitConversionExists(type2, type1))
                {
                    return type1;
                }
                else if (CompareDataTypes.ImplicitConversionExists(type1, type2))
                {
                    return type2;
                }
                else
                {
                    return BuiltinDataType.Object;
                }
            }

            // Pairs that match no rule keep type1 and report no widening. Scalar with non-class,
            // for example, ends here.
            widened = false;

            return type1;
        }
        #endregion

        /// <summary>
        /// Returns false when the array input is unwired, unsourced or still void, and in that case
        /// callers build a default array type. A scalar input is promoted to an array of the
        /// requested rank.
        /// </summary>
        private bool ArrayInputCheck(Terminal arrayInTerminal, int requestedDimension)
        {
            // First, pull the type from the array in terminal for the default.
            bool wired = this.TestRequiredTerminalConnected(arrayInTerminal);

            if (!wired)
            {
                return false;
            }

            if (!IsWiredWithSourcedWire(arrayInTerminal))
            {
                return false;
            }

            PullInputType(arrayInTerminal);
            IDataType arrayInTerminalType = arrayInTerminal.DataType;

            if (ContainsVoid(arrayInTerminalType))
            {
                return false;
            }

            // Then, insure it's an array.
            if (!arrayInTerminalType.IsArray)
            {
                arrayInTerminalType = DataTypeHelper.MakeArrayOrScalar(arrayInTerminalType, requestedDimension);  // might not be exact
                arrayInTerminal.DataType = arrayInTerminalType;
            }

            return true;
        }

        #region Node Visits
        /// <summary>
        /// Element outputs are assigned per chunk. A chunk with wired indexes drops one rank per
        /// wired index. The first chunk with no wired index drops one rank, and later unwired
        /// chunks reuse the type before them.
        /// </summary>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            Terminal arrayInTerminal = arrayIndexNode.ArrayInTerminal;
            int numberOfDimensions = arrayIndexNode.NumberOfDimensions;

            // check and then pull the type off the terminal
            if (!ArrayInputCheck(arrayInTerminal, numberOfDimensions))
            {
                // guess an array type of double and rank of dimensions
                IDataType baseArrayDataType = _DefaultArrayNodeBaseType;
                if (EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType))
                {
                    baseArrayDataType = EphemeralDataType.MakeEphemeral(baseArrayDataType);
                }

                IDataType arrayInType = DataTypeHelper.MakeArrayOrScalar(baseArrayDataType, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray ? arrayInTerminal.DataType.GetArrayRank() : numberOfDimensions);
                arrayInTerminal.DataType = arrayInType;
            }

            // Force the node to update its terminals to match the array wire, may drop dimensions too expensive otherwise
            // to run on the wire set changed notification
            arrayIndexNode.UpdateFromArrayTerminal();

            // Fixup the wired dimension count
            if (arrayIndexNode.NumberOfDimensions != arrayIndexNode.NumberOfValidDimensions)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(arrayIndexNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            IDataType arrayInTerminalElementType = arrayInTerminal.DataType.GetElementType();
            IDataType arrayIndexNodeTerminalType = _ArrayNodeIndexTerminalType;
            IDataType iterativeType = BuiltinDataType.Void;
            int numberOfChunks = arrayIndexNode.NumberOfChunks;
            int validDimensions = arrayIndexNode.NumberOfDimensions;

            for (int chunkIndex = 0; chunkIndex < numberOfChunks; chunkIndex++)
            {
                // Handle the index terminals
                int indexCount = 0;
                int dimensionIndex;
                Terminal indexTerminal;
                for (dimensionIndex = 0; dimensionIndex < validDimensions; dimensionIndex++)
                {
                    indexTerminal = arrayIndexNode.GetIndexTerminal(chunkIndex, dimensionIndex);
                    if (indexTerminal.IsConnected)
                    {
                        indexCount++;
                    }

                    indexTerminal.DataType = arrayIndexNodeTerminalType;
                }

                // Handle the corresponding element terminal
                IDataType elementDataType;

                // If this isn't the first IsolatedArrayIndexScope
                // instance, and no indexes were wired, then make it an array type
                // of type unknown with dimensions down to zero.
                if ((indexCount != 0) || (chunkIndex == 0))
                {
                    // If any indexes were wired, then remove as many dims from the array
                    // as are wired.  If none were wired and its the first instance, then
                    // make it have a rank of one less than the total dimensions.
                    int dims = (indexCount != 0) ? validDimensions - indexCount : validDimensions - 1;
                    elementDataType = DataTypeHelper.MakeArrayOrScalar(arrayInTerminalElementType, dims);
                }
                else
                {
                    // We don't want the same rank array in all subsequent output wires,
                    // so we remove a dimension for each instance we iterate through after the first.
                    // But we can't just use the "previous" terminal's type because we need to consider
                    // rank when dealing with arrays of arrays.
                    elementDataType = iterativeType;
                }

                arrayIndexNode.GetElementTerminal(chunkIndex).DataType = elementDataType;
                iterativeType = elementDataType;
            }
        }

        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            Terminal arrayInTerminal = arraySubsetNode.ArrayInTerminal;
            int numberOfDimensions = arraySubsetNode.NumberOfDimensions;

            // check and then pull the type off the terminal
            if (!ArrayInputCheck(arrayInTerminal, numberOfDimensions))
            {
                // guess an array type of double and rank of dimensions
                IDataType baseArrayDataType = _DefaultArrayNodeBaseType;
                if (EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType))
                {
                    baseArrayDataType = EphemeralDataType.MakeEphemeral(baseArrayDataType);
                }

                IDataType arrayInType = DataTypeHelper.MakeArrayOrScalar(baseArrayDataType, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray ? arrayInTerminal.DataType.GetArrayRank() : numberOfDimensions);
                arrayInTerminal.DataType = arrayInType;
            }

            arraySubsetNode.UpdateFromArrayTerminal();

            // Fixup the wired dimension count
            if (arraySubsetNode.NumberOfDimensions != arraySubsetNode.NumberOfValidDimensions)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(arraySubsetNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            // Handle the index terminals
            IDataType arrayIndexNodeTerminalType = _ArrayNodeIndexTerminalType;

            for (int dimensionIndex = 0; dimensionIndex < arraySubsetNode.NumberOfDimensions; dimensionIndex++)
            {
                arraySubsetNode.GetIndexTerminal(dimensionIndex).DataType = arrayIndexNodeTerminalType;
                arraySubsetNode.GetLengthTerminal(dimensionIndex).DataType = arrayIndexNodeTerminalType;
            }

            // The output is the same type as the input
            arraySubsetNode.ArrayOutTerminal.DataType = arrayInTerminal.DataType;
        }

        protected override void VisitBorderNode(BorderNode borderNode)
        {
            if (this.CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(borderNode))
            {
                this.CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(borderNode);
                ClearTypePropRelatedNodeAndTerminalErrors(borderNode);
                borderNode.AcceptVisitor(this);
                this.CallingSemanticAnalyzer.Target.TargetCheckNode(borderNode, this);
            }
        }

        /// <summary>
        /// Build Array widens the element types of its sourced inputs and tracks their lowest and
        /// highest ranks. From those it chooses concatenation or stacking to fix the input and
        /// output ranks.
        /// </summary>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            PullInputTypes(buildArrayNode);

            // The output is the largest rank present on any terminal (had to pull types to do this)
            int lowRank = int.MaxValue, highRank = -1;
            int maxRank = -1;
            bool unwiredInputFound = false;
            IDataType elementType = BuiltinDataType.Void;

            foreach (Terminal t in buildArrayNode.Terminals.Where(Terminal.IsInput))
            {
                if (this.IsWiredWithSourcedWire(t) && !ContainsVoid(t.DataType))
                {
                    IDataType dataType = t.DataType;
                    IDataType baseType = dataType;
                    int rank = 0;
                    if (dataType.IsArray)
                    {
                        // Concatenate
                        baseType = dataType.GetElementType();
                        rank = dataType.GetArrayRank();
                    }

                    elementType = Widen(elementType, baseType);
                    lowRank = System.Math.Min(lowRank, rank);
                    highRank = System.Math.Max(highRank, rank);

                    // maxRank keeps the rank of the first sourced input rather than a true
                    // maximum. The rank arithmetic below is built on that value.
                    if (maxRank < 0)
                    {
                        maxRank = rank;
                    }
                }
                else
                {
                    unwiredInputFound = true;
                }
            }

            // If all the terminals were unwired, the max rank will be negative (one).  But
            // after the widening is done for non-wired inputs, the max rank should get kicked
            // back up to zero.
            if (maxRank < 0)
            {
                maxRank = 0;
                highRank = 0;
                lowRank = 0;
            }

            // Assume that if void is still alive, it's because type was never assigned (downstream loop)
            // Use double instead.
            if (elementType.Equals(BuiltinDataType.Void))
            {
                elementType = EphemeralDataTypeHelper.IsEphemeral(elementType) ? EphemeralDataType.MakeEphemeral(_DefaultArrayNodeBaseType) : _DefaultArrayNodeBaseType;
            }

            {
                bool useConcatenation = buildArrayNode.ConcatenateInputs;
                // With one input there is no choice, so the node stacks and the output gains one
                // rank.
                if (buildArrayNode.NumberOfInputs == 1)
                {
                    // 1 input means no choice
                    useConcatenation = false;
                }
                else if (highRank == 0)
                {
                    // If we are strung and there's no array or some unknown inputs, assume they are concat (strings greater than dims of 1 are an error condition at runtime)
                    if (unwiredInputFound && useConcatenation != false)
                    {
                        maxRank = 1; // Set the check dimension to something specific to get the inputs in.
                    }
                    else
                    {
                        useConcatenation = false;
                    }
                }
                else if (highRank != lowRank)
                {
                    // If we are strung and there's no array or some unknown inputs, concat
                    useConcatenation = true;
                }

                // The output is the max rank of the inputs in concatenation mode, and space exploration -1 in build array mode
                // Compute it now, so we can use it set the ranks for the inputs if necessary.
                int arrayResultRank = maxRank;
                int wireCheckRank = maxRank;
                int arrayOutResultRank = 0;
                // For example, in concatenation mode with maxRank 1 and matching ranks, the result
                // rank is 1, the checked input rank is 0, and the output rank is 1. In stacking
                // mode with maxRank 1, the output rank is 2.
                if (useConcatenation)
                {
                    if (lowRank < maxRank || highRank == maxRank)
                    {
                        arrayResultRank = maxRank;
                        wireCheckRank = maxRank - 1;
                    }
                    else
                    {
                        arrayResultRank = maxRank + 1;
                        wireCheckRank = maxRank;
                    }

                    arrayOutResultRank = wireCheckRank + 1;
                }
                else
                {
                    wireCheckRank = maxRank;
                    arrayOutResultRank = maxRank + 1;
                }

                // Adjust all the input terminals of the derived node that have not been set yet.
                IDataType arrayResultType = DataTypeHelper.MakeArrayOrScalar(elementType, maxRank);
                IDataType elementTerminalType = DataTypeHelper.MakeArrayOrScalar(elementType, arrayResultRank);
                IDataType wireCheckType = DataTypeHelper.MakeArrayOrScalar(elementType, wireCheckRank);
                IEnumerable<Terminal> inputTerminals = buildArrayNode.Terminals.Where(Terminal.IsInput);

                // All the terminals should be wired.
                this.TestRequiredTerminalsConnected(inputTerminals);

                foreach (Terminal t in inputTerminals)
                {
                    // Unsourced or void inputs take the array result type so that the node still
                    // has a consistent shape.
                    if (!this.IsWiredWithSourcedWire(t) || ContainsVoid(t.DataType))
                    {
                        t.DataType = arrayResultType;  // terminal is not wired, set it to the max rank
                        continue;
                    }

                    int r = 0;
                    if (t.DataType.IsArray)
                    {
                        r = t.DataType.GetArrayRank();
                    }

                    if (r == wireCheckRank)
                    {
                        t.DataType = wireCheckType;
                    }
                    else
                    {
                        t.DataType = elementTerminalType;
                    }
                }

                // Set the output type to the stated computed.
                IDataType arrayOutResultType = DataTypeHelper.MakeArrayOrScalar(elementType, arrayOutResultRank);
                buildArrayNode.ArrayOutTerminal.DataType = arrayOutResultType;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected override void VisitCaseSelector(CaseSelector caseSelector)
        {
            // The selector is typed only on the structure's first iteration. Later iterations keep
            // the type chosen here.
            if (this.GetStructureTypePropPhase(caseSelector) == TypePropPhase.FirstIteration)
            {
                // Walk through all cases.
                Terminal sin = caseSelector.GetOuterTerminal(0);
                IDataType origType = sin.DataType;

                // Type prop the selector node on the first iteration.
                // Pull the input type off of the wire.
                PullInputType(sin);
                IDataType t = sin.DataType;

                // preserve ephemeralness
                bool ephemeral = EphemeralDataTypeHelper.IsEphemeral(t);

                this.TestRequiredTerminalConnected(sin);

                // Accepted selector types are error cluster, Boolean, String, any integer, or
                // anything convertible to them in that order. A non-convertible input falls back
                // to its previous type when that is numeric, Boolean or String, and otherwise to
                // Boolean.
                if (!t.Equals(PrimitiveTypePropagation._ErrorClusterType)
                    && !t.Equals(BuiltinDataType.Boolean)
                    && !t.Equals(BuiltinDataType.String)
                    && !t.IsInteger()
                    && !InternalTypePropagationVisitor.ConvertToInteger(Target, ref t)
                    && !InternalTypePropagationVisitor.ConvertTo(Target, ref t, BuiltinDataType.Boolean)
                    && !InternalTypePropagationVisitor.ConvertTo(Target, ref t, BuiltinDataType.String)
                    && !InternalTypePropagationVisitor.ConvertTo(Target, ref t, PrimitiveTypePropagation._ErrorClusterType))
                {
                    t = origType;
                    if (!t.IsNumeric()
                        && !t.Equals(BuiltinDataType.Boolean)
                        && !t.Equals(BuiltinDataType.String))
                    {
                        t = BuiltinDataType.Boolean;
                    }
                }

                if (ephemeral)
                {
                    t = EphemeralDataType.MakeEphemeral(t);
                }

                // Floating-point selectors are forced to Int32 because case ranges are checked
                // only for integer types.
                if (t.IsNumeric() && !t.IsInteger())
                {
                    // force the selector wire to be some kind of numeric integer.
                    t = BuiltinDataType.Int32;
                }

                // Set the type on all the outter terminals
                foreach (Terminal terminal in caseSelector.Terminals)
                {
                    terminal.DataType = t;
                }

                // if the old one was a boolean or error cluster and the new one is a numeric, find a single range value of "true" and mark it as the default
                if (origType.Equals(BuiltinDataType.Boolean)
                    || origType.Equals(PrimitiveTypePropagation._ErrorClusterType))
                {
                    if (t.IsNumeric()
                        && caseSelector.DefaultDiagramIndex < 0)
                    {
                        foreach (CaseSelectorRange range in caseSelector.Ranges)
                        {
                            if (range.Range.IsSingleValue && range.Range.DataType.Equals(BuiltinDataType.Boolean) && (bool)range.Range.LowValue)
                            {
                                caseSelector.DefaultDiagramIndex = range.DiagramIndex;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The structure is visited first, and only then are the ranges checked against the
        /// selector type that settled.
        /// </summary>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            //
            // Go through the first iteration of contents, etc.
            //

            // Visit all the improtant things that are contained in a Structure
            this.VisitStructure(caseStructure);

            //
            // Additionally enforce case structure rules.  A good spot because it happens at the very end, and everything is done by now.
            //
            bool rangeSelectorTypeMismatch = false;       // there are ranges of the wrong type
            bool rangeOverlap = false;                    // there are overlapping ranges (gaps aren't an error)
            bool missingRangeValueAndNoDefault = false;   // there are gaps between the ranges and not default diagram to implement them

            CaseSelector s = caseStructure.Selector;
            IDataType t = s.GetOuterTerminal(0).DataType;

            switch (t.TypeCode)
            {
                case TypeCode.Boolean:
                    CheckBooleanCaseSelectorRanges(s, ref rangeSelectorTypeMismatch, ref rangeOverlap, ref missingRangeValueAndNoDefault);
                    break;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    CheckNumericCaseSelectorRanges(s, ref rangeSelectorTypeMismatch, ref rangeOverlap, ref missingRangeValueAndNoDefault);
                    break;
                case TypeCode.String:
                    CheckStringCaseSelectorRanges(s, ref rangeSelectorTypeMismatch, ref rangeOverlap, ref missingRangeValueAndNoDefault);
                    break;
                // An error cluster selector is checked with the Boolean rules. Any other
                // non-integer type is reported as a mismatch.
                default:
                    if (t.Equals(PrimitiveTypePropagation._ErrorClusterType))
                    {
                        CheckBooleanCaseSelectorRanges(s, ref rangeSelectorTypeMismatch, ref rangeOverlap, ref missingRangeValueAndNoDefault);
                    }
                    else
                    {
                        rangeSelectorTypeMismatch = true;
                    }

                    break;
            }

            SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(caseStructure, this.CallingSemanticAnalyzer);

            if (rangeSelectorTypeMismatch)
            {
                messages.AddMessage(StructureSpecificUserMessages.RangeCaseSelectorTypeMismatch);
            }

            if (rangeOverlap)
            {
                messages.AddMessage(StructureSpecificUserMessages.CaseRangeOverlap);
            }

            if (missingRangeValueAndNoDefault)
            {
                messages.AddMessage(StructureSpecificUserMessages.CaseMissingRangeValueAndNoDefaultDiagram);
            }

            // map diagrams with ranges
            bool[] rangeDiagramMap = new bool[caseStructure.Diagrams.Count];
            foreach (CaseSelectorRange range in s.Ranges)
            {
                rangeDiagramMap[range.DiagramIndex] = true;
            }

            // Add in the default
            if (s.DefaultDiagramIndex >= 0)
            {
                rangeDiagramMap[s.DefaultDiagramIndex] = true;
            }

            if (rangeDiagramMap.Any((bool diagram) => { return !diagram; }))
            {
                messages.AddMessage(StructureSpecificUserMessages.CaseWithNoRange);
            }
        }

        /// <summary>
        /// A range is replaced rather than edited because its data type is fixed. The replacement
        /// is appended, which changes the order of the selector's ranges.
        /// </summary>
        internal static bool ConvertDataRange(CaseSelector selector, CaseSelectorRange range, IDataType targetType)
        {
            // convert the range to the boolean type so range comparisons work correctly.
            DataRange convertedRange = DataRange.ConvertDataRange(range.Range, targetType);
            if (convertedRange != null)
            {
                // remove the faulty range and create a new boolean version, because you cannot edit the data type
                int diagramIndex = range.DiagramIndex;
                int rangeIndex = selector.Ranges.IndexOf(range);

                selector.DestroyRange(rangeIndex);
                selector.CreateRange(diagramIndex, convertedRange);
                return true;
            }

            return false;
        }

        internal static void CheckBooleanCaseSelectorRanges(CaseSelector caseSelector, ref bool rangeSelectorTypeMismatch, ref bool rangeOverlap, ref bool missingRangeValueAndNoDefault)
        {
            bool falseRangePresent = false;
            bool trueRangePresent = false;
            rangeSelectorTypeMismatch = false;       // there are ranges of the wrong type
            rangeOverlap = false;                    // there are overlapping ranges (gaps aren't an error)
            missingRangeValueAndNoDefault = false;   // there are gaps between the ranges and not default diagram to implement them

            // Iterate through all the ranges, loop goes backwards to properly delete bad types
            ReadOnlyCollection<CaseSelectorRange> ranges = caseSelector.Ranges;
            for (int i = ranges.Count - 1; i >= 0; i--)
            {
                CaseSelectorRange range = ranges[i];
                if (range.Range.DataType.Equals(BuiltinDataType.Boolean))
                {
                    // only two kinds of ranges are allowed, all true or all false
                    bool convVal = (bool)range.Range.LowValue;

                    if (convVal)
                    {
                        if (trueRangePresent)
                        {
                            rangeOverlap = true;
                        }
                        else
                        {
                            trueRangePresent = true;
                        }
                    }
                    else
                    {
                        if (falseRangePresent)
                        {
                            rangeOverlap = true;
                        }
                        else
                        {
                            falseRangePresent = true;
                        }
                    }
                }
                else
                {
                    rangeSelectorTypeMismatch = rangeSelectorTypeMismatch | (!InternalTypePropagationVisitor.ConvertDataRange(caseSelector, range, BuiltinDataType.Boolean));
                }
            }

            // default not required for a boolean, both falsebool and truebool must be present
            if (!(falseRangePresent && trueRangePresent))
            {
                if (caseSelector.DefaultDiagramIndex < 0)
                {
                    missingRangeValueAndNoDefault = true;
                }
            }
        }

        internal static void CheckNumericCaseSelectorRanges(CaseSelector caseSelector, ref bool rangeSelectorTypeMismatch, ref bool rangeOverlap, ref bool missingRangeValueAndNoDefault)
        {
            ReadOnlyCollection<CaseSelectorRange> sortedRanges = caseSelector.Ranges;
            IDataType caseSelectorType = caseSelector.GetOuterTerminal(0).DataType;
            rangeSelectorTypeMismatch = false;
            rangeOverlap = false;
            missingRangeValueAndNoDefault = false;

            // Iterate through all the ranges, loop goes backwards to properly delete bad types
            ReadOnlyCollection<CaseSelectorRange> ranges = caseSelector.Ranges;
            for (int i = ranges.Count - 1; i >= 0; i--)
            {
                CaseSelectorRange range = ranges[i];
                {
                    if (!range.Range.DataType.Equals(caseSelectorType))
                    {
                        rangeSelectorTypeMismatch = rangeSelectorTypeMismatch | (!InternalTypePropagationVisitor.ConvertDataRange(caseSelector, range, caseSelectorType));
                    }
                }
            }

            // Overlap and gap checks are skipped after a type mismatch. The three flags are then
            // only partly filled in.
            if (rangeSelectorTypeMismatch)
            {
                return;
            }

            // sort the ranges, the sorted order can be cached for other algorithms
            List<CaseSelectorRange> sortedRangeList = new List<CaseSelectorRange>(sortedRanges);
            sortedRangeList.Sort(CaseSelectorRangeComparer.CreateNumericCaseSelectorRangeComparer());

            // Walk down the list and see if there are overlaps.
            rangeOverlap = CheckNumericRangeOverlap(sortedRangeList);

            // if there are no overlaps, see if there are  gaps.
            if (caseSelector.DefaultDiagramIndex < 0 && !rangeOverlap)
            {
                missingRangeValueAndNoDefault = CheckNumericRangeGap(caseSelectorType, sortedRangeList);
            }

            return;
        }

        /// <summary>
        /// The range limits of each integer TypeCode are used by the gap check. Any non-integer
        /// TypeCode throws.
        /// </summary>
        internal static void GetNumericMinMaxValue(TypeCode numericTypeCode, out long minValue, out ulong maxValue)
        {
            switch (numericTypeCode)
            {
                case TypeCode.Byte:
                    minValue = 0;
                    maxValue = 255;
                    break;
                case TypeCode.SByte:
                    minValue = -128;
                    maxValue = 127;
                    break;
                case TypeCode.UInt16:
                    minValue = 0;
                    maxValue = 65535;
                    break;
                case TypeCode.Int16:
                    minValue = -32768;
                    maxValue = 32767;
                    break;
                case TypeCode.UInt32:
                    minValue = 0;
                    maxValue = 4294967295;
                    break;
                case TypeCode.Int32:
                    minValue = -2147483648;
                    maxValue = 2147483647;
                    break;
                case TypeCode.UInt64:
                    minValue = 0;
                    maxValue = 18446744073709551615;
                    break;
                case TypeCode.Int64:
                    minValue = -9223372036854775808;
                    maxValue = 9223372036854775807;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("numericTypeCode", "The type code must be for an integer numeric.  Current value is " + numericTypeCode);
            }
        }

        /// <summary>
        /// The list must already be sorted by the numeric comparer. With fewer than two ranges
        /// there can be no overlap.
        /// </summary>
        internal static bool CheckNumericRangeOverlap(List<CaseSelectorRange> sortedRangeList)
        {
            int count = sortedRangeList.Count;

            if (count < 2)
            {
                return false;
            }

            // After sorting, an open-low range comes first, so a second open-low range means an
            // overlap.
            if (sortedRangeList[1].Range.IsRangeToNegativeInfinity)
            {
                return true;
            }

            for (int i = 1; i < count; i++)
            {
                if (sortedRangeList[i - 1].Range.IsRangeToPositiveInfinity)
                {
                    // i-1 is illegal because it's to positive infinity, and yet we are encountering yet
                    // another range (see 'if (count <= 1) return false;' above.
                    return true;
                }

                // Ranges may not share an endpoint. For example, 1..5 followed by 5..9 overlaps,
                // while 1..5 followed by 6..9 does not.
                if (((IComparable)sortedRangeList[i - 1].Range.HighValue).CompareTo(sortedRangeList[i].Range.LowValue) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        [Todo("jdoe, asmith/bjones/cwhite", "Determine if we should be using 'current culture' or invariant for convVal.ToType() call.")]
        internal static bool CheckNumericRangeGap(IDataType caseSelectorType, List<CaseSelectorRange> sortedRangeList)
        {
            // input data is invalid, cannot be validated, (but the Cast Arrows will turn red).
            long minValue;
            ulong maxValue;
            InternalTypePropagationVisitor.GetNumericMinMaxValue(caseSelectorType.TypeCode, out minValue, out maxValue);

            // The ultimate low/high data values are dependant on selector type.
            int count = sortedRangeList.Count;
            // No ranges at all leaves every value uncovered, and that counts as a gap.
            if (count < 1)
            {
                return true;                     // no ranges at all is a gap
            }

            // If it doesn't start at "To-", then it does not reach low data value, so it's a potential gap
            if (!sortedRangeList[0].Range.IsRangeToNegativeInfinity)
            {
                if (((IConvertible)sortedRangeList[0].Range.LowValue).ToInt64(null) > minValue)
                {
                    return true;                // a gap
                }
            }

            // Check to see if any continious ranges are separated by at least one value
            if (count > 1)
            {
                // Small hack to avoid writing a bignum numerical type significant data type comparer class
                if (NumericDataTypeHelper.IsUnsignedInteger(caseSelectorType))
                {
                    for (int i = 1; i < count; i++)
                    {
                        // There should always be a span from 0 to count-1
                        if (((IConvertible)sortedRangeList[i - 1].Range.HighValue).ToUInt64(null) + 1 != ((IConvertible)sortedRangeList[i].Range.LowValue).ToUInt64(null))
                        {
                            return true;    // found a gap
                        }
                    }
                }
                else
                {
                    for (int i = 1; i < count; i++)
                    {
                        // There should always be a span from 0 to count-1
                        if (((IConvertible)sortedRangeList[i - 1].Range.HighValue).ToInt64(null) + 1 != ((IConvertible)sortedRangeList[i].Range.LowValue).ToInt64(null))
                        {
                            return true;    // found a gap
                        }
                    }
                }
            }

            // If it doesn't end at "From+", then it does not reach high data value, so it's a potential gap
            if (!sortedRangeList[count - 1].Range.IsRangeToPositiveInfinity)
            {
                IConvertible lastHighValue = (IConvertible)sortedRangeList[count - 1].Range.HighValue;
                if (NumericDataTypeHelper.IsUnsignedInteger(caseSelectorType) ? lastHighValue.ToUInt64(null) != maxValue : lastHighValue.ToInt64(null) != (long)maxValue)
                {
                    return true;                // a gap
                }
            }

            return false;
        }

        internal static void CheckStringCaseSelectorRanges(CaseSelector caseSelector, ref bool rangeSelectorTypeMismatch, ref bool rangeOverlap, ref bool missingRangeValueAndNoDefault)
        {
            ReadOnlyCollection<CaseSelectorRange> sortedRanges = caseSelector.Ranges;
            rangeSelectorTypeMismatch = false;
            rangeOverlap = false;
            missingRangeValueAndNoDefault = false;

            // Iterate through all the ranges, loop goes backwards to properly delete bad types
            ReadOnlyCollection<CaseSelectorRange> ranges = caseSelector.Ranges;
            for (int i = ranges.Count - 1; i >= 0; i--)
            {
                CaseSelectorRange range = ranges[i];
                if (!range.Range.DataType.Equals(BuiltinDataType.String))
                {
                    // the AX seams to convert things to strings well, so don't make up a strange conversion order
                    rangeSelectorTypeMismatch = rangeSelectorTypeMismatch | (!InternalTypePropagationVisitor.ConvertDataRange(caseSelector, range, BuiltinDataType.String));
                }
            }

            if (rangeSelectorTypeMismatch)
            {
                return;
            }

            // sort the ranges, the sorted order can be cached for other algorithms
            List<CaseSelectorRange> sortedRangeList = new List<CaseSelectorRange>(sortedRanges);
            sortedRangeList.Sort(CaseSelectorRangeComparer.CreateStringCaseSelectorRangeComparer(true));

            // Walk down the list and see if there are overlaps.
            bool defaultNeeded;
            rangeOverlap = CheckStringRangeOverlap(sortedRangeList, out defaultNeeded);

            if (caseSelector.DefaultDiagramIndex < 0 && !rangeOverlap)
            {
                missingRangeValueAndNoDefault = defaultNeeded;
            }
        }

        /// <summary>
        /// The list must be sorted with the case-sensitive string comparer. Overlaps are returned
        /// directly, and uncovered strings are reported through rangeGap.
        /// </summary>
        internal static bool CheckStringRangeOverlap(List<CaseSelectorRange> sortedRangeList, out bool rangeGap)
        {
            int count = sortedRangeList.Count;
            rangeGap = false;

            bool defaultRequired = false;

            // A single range leaves other strings uncovered, so it is reported as a gap.
            if (count < 2)
            {
                // If there is only one diagram, there is no default required, because it's always taken.
                rangeGap = true;
                return false;
            }

            // If there exists a string that the first range is not exclusive of, then by definition the range doesn't
            // start at "To-" and is therefore a gap.

            // We're not sure about the semantics of the first diagram yet, and we would
            // need to know a lot more "above" this visitor to determine what values are valid.  For the
            // time being, we will force a defaut diagram.
            if (sortedRangeList[1].Range.IsRangeToNegativeInfinity)
            {
                return true;
            }

            // Now, determine all the relative overlaps between ranges.
            for (int i = 1; i < count; i++)
            {
                if (sortedRangeList[i - 1].Range.IsRangeToPositiveInfinity)
                {
                    // i-1 is illegal because it's to positive infinity, and yet we are encountering yet
                    // another range (see 'if (count <= 1) return false;' above.
                    return true;
                }

                // Test to see if the two sorted string diagram ranges are contigous or not.
                int result = InternalTypePropagationVisitor.CaseSelectorRangeComparer._StringCaseSensitiveComparer.Invoke(sortedRangeList[i - 1].Range.HighValue, sortedRangeList[i].Range.LowValue);
                if (result != 0)
                {
                    // values differ, theres a gap
                    rangeGap = true;
                }

                // Equal endpoints overlap when the earlier range is a single value. This lets
                // "abc" followed by a range starting at "abc" be caught.
                if (result > 0 || (result == 0 && sortedRangeList[i - 1].Range.IsSingleValue))
                {
                    // values larger, or the same single value in both ranges, there's a definite overlap
                    return true;
                }
            }

            // The "default" value can change the semantics.
            defaultRequired = false;

            // Check the default case to see if the semantics need changed. ""->"abc", "abc"->"", "" , default),
            if (!sortedRangeList[0].Range.IsRangeToNegativeInfinity)
            {
                if (InternalTypePropagationVisitor.CaseSelectorRangeComparer._StringCaseSensitiveComparer.Invoke(sortedRangeList[0].Range.LowValue, string.Empty) != 0)
                {
                    rangeGap = true;
                }
            }

            if (!sortedRangeList[count - 1].Range.IsRangeToPositiveInfinity)
            {
                rangeGap = true;
            }

            return defaultRequired;
        }

        /// <summary>
        /// Every input becomes a String or a String array of the same rank. The output is always a
        /// scalar String.
        /// </summary>
        protected override void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            PullInputTypes(concatenateNode);

            IEnumerable<Terminal> inputTerminals = concatenateNode.Terminals.Where(Terminal.IsInput);
            this.TestRequiredTerminalsConnected(inputTerminals);

            foreach (Terminal t in inputTerminals)
            {
                IDataType currentType = t.DataType;
                if (!ConvertTo(Target, ref currentType, BuiltinDataType.String))
                {
                    if (currentType.IsArray)
                    {
                        // Keep the rank of the input.
                        currentType = DataTypeHelper.MakeArrayOrScalar(BuiltinDataType.String, currentType.GetArrayRank());
                    }
                    else
                    {
                        // Scalar means scalar!
                        currentType = BuiltinDataType.String;
                    }
                }

                t.DataType = currentType;
            }

            // concatenated string type is guarenteed to be a string
            concatenateNode.StringOutTerminal.DataType = BuiltinDataType.String;
        }

        /// <summary>
        /// A wired constant never changes type here; it only re-marks its downstream nodes.
        /// </summary>
        protected override void VisitConstant(Constant constant)
        {
            if (!constant.OutputTerminal.IsConnected)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(constant, this.CallingSemanticAnalyzer).AddMessage(ConstantUserMessages.UnwiredConstant);
                return;
            }

            this.MarkDownstreamNodes(constant);
        }

        /// <summary>
        /// Every accessor of the item is marked for revisiting, and another whole-VI pass is
        /// requested. The map lookup throws if the item has no entry in the accessor map.
        /// </summary>
        private void NotifyDataAccessorsOfDataItemChange(DataItem dataItem)
        {
            DataItemAccessors accessors = this.DataItemToAccessorMap[dataItem];
            foreach (DataAccessor accessor in accessors)
            {
                if (!this.CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(accessor))
                {
                    this.CallingSemanticAnalyzer.MarkThisNodeNeedsTypeProp(accessor);
                }
            }

            this.RepeatTypePropagation = true;
        }

        /// <summary>
        /// An accessor mirrors its data item's type. An unwired accessor is reported as an
        /// indicator when its terminal is an input, and as a control otherwise.
        /// </summary>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // Update the wires connected to the data access node per
            // type inference rules.
            if (dataAccessor.DataItem != null)
            {
                dataAccessor.Terminal.DataType = dataAccessor.DataItem.DataType;
            }
            else
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages((BasicNode)dataAccessor, this.CallingSemanticAnalyzer).AddMessage(DataAccessorAndDataItemSpecificUserMessages.NoDataItemForAccessor);
            }

            // If the terminal is not wired up, add a user message.
            if (!dataAccessor.Terminal.IsConnected)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages((BasicNode)dataAccessor, this.CallingSemanticAnalyzer).AddMessage(dataAccessor.Terminal.Direction == Direction.Input ? DataAccessorAndDataItemSpecificUserMessages.UnwiredIndicator : DataAccessorAndDataItemSpecificUserMessages.UnwiredControl);
            }
        }

        /// <summary>
        /// Two-way binding needs an exact match, same-rank arrays with acceptable elements, an
        /// object property, a subtype or implemented interface, matching history buffer generics,
        /// or an implicit conversion in both directions.
        /// </summary>
        internal static bool AcceptableTypesForTwoWayBinding(IDataType itemType, IDataType propertyType)
        {
            if (propertyType == null ||
                 propertyType.Equals(BuiltinDataType.Void))
            {
                // We don't know the type -- reject it
                return false;
            }

            // Reject the cases where the data item type can be accepted by the control property
            // but there is could be a loss of information or some implicit conversion is implied
            // (e.g. IAnalogWaveform<DoubleSource> being assigned to a double)
            if (itemType.Equals(propertyType))
            {
                return true;
            }

            if (itemType.IsArray && propertyType.IsArray)
            {
                return (itemType.GetArrayRank() == propertyType.GetArrayRank() &&
                        AcceptableTypesForTwoWayBinding(itemType.GetElementType(), propertyType.GetElementType()));
            }

            // If the control property type is System.Object, then any item type can be applied
            // without loss of information or any implied conversion.
            if (propertyType.Equals(BuiltinDataType.Object))
            {
                return true;
            }

            // Now accept all cases that are only converted from the more derived base class
            // (e.g. WaveformDataItem being assigned to an ScalarGraphWrapper)
            if (itemType.IsSubclassOf(propertyType) ||
                 (propertyType.IsInterface && itemType.GetInterfaces().Contains(propertyType)))
            {
                return true;
            }

            // Explicitly handle the IHistoryBuffer<T> and I2DHistoryBuffer<T> case
            if (propertyType.IsGenericType && itemType.IsGenericType &&
                 propertyType.GetGenericTypeDefinition().Equals(itemType.GetGenericTypeDefinition()) &&
                 (itemType.GetGenericTypeDefinition().Equals(BuiltinDataType.FromType(typeof(IHistoryBuffer<>))) ||
                   itemType.GetGenericTypeDefinition().Equals(BuiltinDataType.FromType(typeof(I2DHistoryBuffer<>)))))
            {
                return AcceptableTypesForTwoWayBinding(itemType.GetGenericArguments()[0], propertyType.GetGenericArguments()[0]);
            }

            // Now deal with the implicit conversion cases, and reject accordingly.
            if (CompareDataTypes.ImplicitConversionExists(itemType, propertyType) &&
                 CompareDataTypes.ImplicitConversionExists(propertyType, itemType))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false if any binding rejects the type. With setErrors false it stops at the
        /// first rejection and adds no messages. With setErrors true it reports every conflicting
        /// binding.
        /// </summary>
        internal bool IsDataItemTypeAcceptableToBindings(DataItem dataItem, IDataType type, bool setErrors)
        {
            bool isOk = true;
            IList<DataItemBindingInfo> bindingInfo = dataItem.BindingInfo;
            if (bindingInfo.Count > 0)
            {
                Type itemCompiledType = type.CompiledType;

                Type propertyType = itemCompiledType;

                Editor.Interfaces.PropertyBindingBehavior bindingBehavior = new Editor.Interfaces.PropertyBindingBehavior(itemCompiledType, dataItem.AdaptToDiagramType, dataItem.BufferSize);

                // If the dataItem is a buffered item, its dataItemType is the compiled, underlying element Type.
                // So transform it into the proper buffered type for all the following type comparisons.
                if (dataItem.BufferSize > 1)
                {
                    // 2D buffer won't work in DiskFormat, so don't create the elementType for it.
                    int dimensions = itemCompiledType.IsArray ? itemCompiledType.GetArrayRank() : 0;
                    if (dimensions == 2)
                    {
                        propertyType = typeof(I2DHistoryBuffer<>).MakeGenericType(itemCompiledType.GetElementType());
                    }
                    else if (dimensions == 1)
                    {
                        propertyType = typeof(IHistoryBuffer<>).MakeGenericType(itemCompiledType.GetElementType());
                    }
                    else
                    {
                        propertyType = typeof(IHistoryBuffer<>).MakeGenericType(itemCompiledType);
                    }
                }

                foreach (DataItemBindingInfo info in bindingInfo)
                {
                    IPropertyTypeModerator moderator = info.Moderator;

                    if (moderator != null)
                    {
                        // A moderator's Compatible or Incompatible answer decides the binding
                        // outright. Any other answer falls through to the structural type check
                        // below.
                        PropertyTypeCompatibility moderatorResult = moderator.IsCompatibleBehavior(info.PropertyName, bindingBehavior);

                        // If the Moderator has any opininon, use that instead.
                        if (moderatorResult == PropertyTypeCompatibility.IsCompatible)
                        {
                            continue; // Compatible, move on to the next one
                        }

                        if (moderatorResult == PropertyTypeCompatibility.IsNotCompatible)
                        {
                            isOk = false;
                            if (!setErrors)
                            {
                                break;
                            }

                            NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dataItem, this.CallingSemanticAnalyzer).AddMessage(new PropertyConflictsWithDataItemType(info.ControlName, info.PropertyName, type, dataItem.BufferSize > 1));
                            continue; // Incompatible and reported, move on to the next one
                        }
                    }

                    IDataType runtimePropertyType = info.PropertyType;
                    if (!AcceptableTypesForTwoWayBinding(BuiltinDataType.FromType(propertyType), runtimePropertyType))
                    {
                        isOk = false;
                        if (!setErrors)
                        {
                            break;
                        }

                        NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dataItem, this.CallingSemanticAnalyzer).AddMessage(new PropertyConflictsWithDataItemType(info.ControlName, info.PropertyName, type, dataItem.BufferSize > 1));
                    }
                }
            }

            return isOk;
        }

        /// <summary>
        /// Retyping a data item can change the type of entangled properties on the same control.
        /// Those are processed breadth-first through a work queue until it is empty.
        /// </summary>
        internal void UpdateDataItemWithNewType(DataItem dataItem, IDataType newItemType)
        {
            List<QualifiedEntangledPropertyBinding> updatedProperties = new List<QualifiedEntangledPropertyBinding>();
            List<QualifiedEntangledPropertyBinding> propertiesToUpdate = new List<QualifiedEntangledPropertyBinding>();

            this.UpdateDataItemWithNewTypeHelper(dataItem, newItemType, updatedProperties, propertiesToUpdate);

            while (propertiesToUpdate.Count > 0)
            {
                QualifiedEntangledPropertyBinding entangledProperty = propertiesToUpdate.First();
                propertiesToUpdate.RemoveAt(0);
                DataItemBindingInfo entangledPropertyBindingInfo;
                DataItem entangledDataItem = this.FindDataItemBoundToSpecifiedProperty(entangledProperty, out entangledPropertyBindingInfo);

                if (entangledDataItem != null)
                {
                    IPropertyTypeModerator moderator = entangledPropertyBindingInfo.Moderator;
                    if (moderator != null)
                    {
                        IDataType newDataType = BuiltinDataType.FromType(moderator.GetEntangledPropertyType(entangledProperty.InitialPropertyName, entangledProperty.InitialPropertyType, entangledProperty.EntangledPropertyName));
                        if (newDataType != entangledDataItem.DataType)
                        {
                            // If a property appears again among the already updated ones, that
                            // marks a cycle. It is reported instead of being retyped, which keeps
                            // the queue from looping forever.
                            if (ListHelper.FindIndex(updatedProperties, (QualifiedEntangledPropertyBinding p) =>
                                {
                                    return p.ControlName == entangledProperty.ControlName
                                            && p.EntangledPropertyName == entangledProperty.EntangledPropertyName;
                                }) != -1)
                            {
                                SemanticUserMessageCollection errors = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(entangledDataItem, this.CallingSemanticAnalyzer);
                                errors.AddMessage(new CycleOfEntangledProperties(entangledProperty.ControlName, entangledProperty.EntangledPropertyName));
                            }
                            else
                            {
                                // An entangled item is retyped only if all its bindings accept the
                                // new type. Otherwise a conflict is reported and that branch of
                                // the chain stops.
                                if (this.IsDataItemTypeAcceptableToBindings(entangledDataItem, newDataType, false))
                                {
                                    this.UpdateDataItemWithNewTypeHelper(entangledDataItem, newDataType, updatedProperties, propertiesToUpdate);
                                }
                                else
                                {
                                    SemanticUserMessageCollection errors = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(entangledDataItem, this.CallingSemanticAnalyzer);
                                    errors.AddMessage(new EntangledPropertyDataItemConflict(entangledProperty.ControlName, entangledProperty.EntangledPropertyName, newDataType));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This returns the first data item with a binding to the given control and property. If
        /// none is found it returns null, and the out value is then a default binding info.
        /// </summary>
        internal DataItem FindDataItemBoundToSpecifiedProperty(QualifiedEntangledPropertyBinding entangledProperty, out DataItemBindingInfo entangledPropertyBindingInfo)
        {
            entangledPropertyBindingInfo = new DataItemBindingInfo();
            foreach (DataItem dataItem in this.CallingSemanticAnalyzer.VI.DataItems)
            {
                foreach (DataItemBindingInfo info in dataItem.BindingInfo)
                {
                    if (info.ControlName.Equals(entangledProperty.ControlName) &&
                          info.PropertyName == (string)entangledProperty.EntangledPropertyName)
                    {
                        entangledPropertyBindingInfo = info;
                        return dataItem;
                    }
                }
            }

            return null;
        }

        internal void UpdateDataItemWithNewTypeHelper(DataItem dataItem, IDataType newItemType, List<QualifiedEntangledPropertyBinding> updatedProperties, List<QualifiedEntangledPropertyBinding> propertiesToUpdate)
        {
            // The default value is cleared because it may belong to the old type.
            dataItem.DataType = newItemType;
            dataItem.DefaultValue = null;

            // notify accessors that they should evaluate their types
            this.NotifyDataAccessorsOfDataItemChange(dataItem);
            PropertyBindingBehavior bindingBehavior = new PropertyBindingBehavior(newItemType.CompiledType, dataItem.AdaptToDiagramType, dataItem.BufferSize);

            foreach (DataItemBindingInfo info in dataItem.BindingInfo)
            {
                IPropertyTypeModerator moderator = info.Moderator;

                if (moderator != null)
                {
                    var entangledProperties = moderator.GetEntangledProperties(info.PropertyName);
                    if (entangledProperties != null)
                    {
                        // The changed property itself is recorded as already updated, so a chain
                        // that leads back to it is detected as a cycle.
                        updatedProperties.Add(new QualifiedEntangledPropertyBinding(info.ControlName, info.PropertyName, bindingBehavior, info.PropertyName));

                        foreach (string entangledProperty in entangledProperties)
                        {
                            if (entangledProperty != info.PropertyName)
                            {
                                propertiesToUpdate.Add(new QualifiedEntangledPropertyBinding(info.ControlName, info.PropertyName, bindingBehavior, entangledProperty));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FirstIteration only clears the data item's old messages. StructureIterationEnd may
        /// retype auto-adapting items from their wired accessors. StructureDone reports binding
        /// problems.
        /// </summary>
        internal void VisitDataItem(DataItem dataItem, TypePropPhase viPhase)
        {
            switch (viPhase)
            {
                case TypePropPhase.FirstIteration:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dataItem, this.CallingSemanticAnalyzer).ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
                    break;
                case TypePropPhase.StructureIterationEnd:
                    {
                        if (dataItem.AdaptToDiagramType)
                        {
                            // Update the wires connected to the data access node per
                            // type inference rules.
                            IDataType dataItemType = dataItem.DataType;
                            DataItemAccessors accessors = this.DataItemToAccessorMap[dataItem];
                            IDataType typeForAllAccessors = BuiltinDataType.Void;
                            foreach (DataAccessor accessor in accessors)
                            {
                                Terminal otherTerminal = accessor.Terminal.ConnectedTerminal;
                                // Only accessors whose terminal is an input fed by a sourced wire
                                // contribute. Each widening step is kept only if every binding
                                // still accepts the widened type, so a rejected step leaves the
                                // previous type in place.
                                if (Terminal.IsInput(accessor.Terminal) && this.IsWiredWithSourcedWire(accessor.Terminal))
                                {
                                    IDataType computed = Widen(typeForAllAccessors, otherTerminal.DataType);
                                    if (typeForAllAccessors != computed)
                                    {
                                        // only try and change it if type is different
                                        // only Widen if its ok
                                        if (this.IsDataItemTypeAcceptableToBindings(dataItem, computed, false))
                                        {
                                            typeForAllAccessors = computed;
                                        }
                                    }
                                }
                            }

                            // don't update the data items if nothing has changed
                            if (!(typeForAllAccessors.Equals(BuiltinDataType.Void) || typeForAllAccessors == dataItemType))
                            {
                                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dataItem, this.CallingSemanticAnalyzer).ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
                                this.UpdateDataItemWithNewType(dataItem, typeForAllAccessors);
                            }
                        }

                        break;
                    }

                case TypePropPhase.StructureDone:
                    {
                        // list of all data items with a null property type
                        List<DataItemBindingInfo> errorList = new List<DataItemBindingInfo>();

                        // check bindings on the ones that pass
                        foreach (DataItemBindingInfo entry in dataItem.BindingInfo)
                        {
                            if (entry.PropertyType == null)
                            {
                                errorList.Add(entry);
                            }
                        }

                        // check for conflicts in datatype and bindings
                        if (errorList.Count > 0)
                        {
                            // there are errors, this will supercede the bind/datatype missmatch.
                            SemanticUserMessageCollection userMessages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dataItem, this.CallingSemanticAnalyzer);

                            foreach (DataItemBindingInfo entry in errorList)
                            {
                                userMessages.AddMessage(new InvalidControlPropertyBoundToDataItemUserMessage(entry.ControlName, entry.PropertyName));
                            }
                        }
                        else
                        {
                            this.IsDataItemTypeAcceptableToBindings(dataItem, dataItem.DataType, true);

                            // AUTO changes don't bind to I/O server items well, we need to be helpful
                            if (dataItem.IsLatched)
                            {
                                this.CheckLatchedDataItems(dataItem);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// A latched item allows at most one binding and one accessor, which must be read-only, and
        /// it may not be on the connector pane. The extra-accessor error is placed on the last
        /// accessor in the list.
        /// </summary>
        private void CheckLatchedDataItems(DataItem latchedDataItem)
        {
            if (latchedDataItem.BindingInfo.Count > 1)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(latchedDataItem, this.CallingSemanticAnalyzer).AddMessage(DataAccessorAndDataItemSpecificUserMessages.TooManyBindingsOnLatchedDataItem);
            }

            List<DataAccessor> accessors = this.DataItemToAccessorMap[latchedDataItem];
            if (accessors.Count > 1)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages((BasicNode)accessors[accessors.Count - 1], this.CallingSemanticAnalyzer).AddMessage(DataAccessorAndDataItemSpecificUserMessages.TooManyDataAccessorsOnLatchedDataItem);
            }
            else if (accessors.Count == 1)
            {
                // If we don't have any invalid bindings, we need to make sure that the data accessor
                // is readonly (or invalid conditions will happen at run time).
                DataAccessor accessor = accessors[0];
                if (accessor.Terminal.Direction != Direction.Output)
                {
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages((BasicNode)accessor, this.CallingSemanticAnalyzer).AddMessage(DataAccessorAndDataItemSpecificUserMessages.LatchedDataItemAccessorMustBeReadOnly);
                }
            }

            // no con pane
            if (latchedDataItem.ConnectorPaneIndex > -1)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(latchedDataItem, this.CallingSemanticAnalyzer).AddMessage(DataAccessorAndDataItemSpecificUserMessages.LatchedDataItemCannotBeOnTheConnectorPane);
            }
        }

        /// <summary>
        /// Decimation is only defined for 1D arrays. Input arrays of any other rank are reshaped to
        /// 1D of the same element type, and every output repeats that type.
        /// </summary>
        protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode)
        {
            // Array Decimation is always 1D.
            int underlyingArrayRank = 1;

            if (!ArrayInputCheck(decimateArrayNode.ArrayInTerminal, underlyingArrayRank))
            {
                // guess an array type of double and rank of dimensions
                IDataType baseArrayDataType = _DefaultArrayNodeBaseType;
                if (EphemeralDataTypeHelper.IsEphemeral(decimateArrayNode.ArrayInTerminal.DataType))
                {
                    baseArrayDataType = EphemeralDataType.MakeEphemeral(baseArrayDataType);
                }

                IDataType arrayInType = DataTypeHelper.MakeArrayOrScalar(baseArrayDataType, underlyingArrayRank);
                decimateArrayNode.ArrayInTerminal.DataType = arrayInType;
            }
            else if (decimateArrayNode.ArrayInTerminal.DataType.GetArrayRank() != 1)
            {
                IDataType arrayInType = DataTypeHelper.MakeArrayOrScalar(decimateArrayNode.ArrayInTerminal.DataType.GetElementType(), underlyingArrayRank);
                decimateArrayNode.ArrayInTerminal.DataType = arrayInType;
            }

            // Pass along the type
            IDataType passThroughType = decimateArrayNode.ArrayInTerminal.DataType;
            foreach (Terminal t in decimateArrayNode.Terminals.Where(Terminal.IsOutput))
            {
                t.DataType = passThroughType;
            }
        }

        /// <summary>
        /// The deleted portion keeps the array's rank when a length is wired. Otherwise it is one
        /// rank lower, so a 2D input yields a 1D row.
        /// </summary>
        protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            Terminal arrayInTerminal = deleteFromArrayNode.ArrayInTerminal;
            int numberOfDimensions = deleteFromArrayNode.NumberOfDimensions;

            // check and then pull the type off the terminal
            if (!ArrayInputCheck(arrayInTerminal, numberOfDimensions))
            {
                // guess an array type of double and rank of dimensions
                IDataType baseArrayDataType = _DefaultArrayNodeBaseType;
                if (EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType))
                {
                    baseArrayDataType = EphemeralDataType.MakeEphemeral(baseArrayDataType);
                }

                IDataType arrayInType = DataTypeHelper.MakeArrayOrScalar(baseArrayDataType, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray ? arrayInTerminal.DataType.GetArrayRank() : numberOfDimensions);
                arrayInTerminal.DataType = arrayInType;
            }

            IDataType arrayInTerminalType = arrayInTerminal.DataType;

            deleteFromArrayNode.UpdateFromArrayTerminal();

            // Fixup the wired dimension count
            if (deleteFromArrayNode.NumberOfDimensions != deleteFromArrayNode.NumberOfValidDimensions)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(deleteFromArrayNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            // Handle the index terminals
            int indexCount = 0;
            for (int dimensionIndex = 0; dimensionIndex < deleteFromArrayNode.NumberOfDimensions; dimensionIndex++)
            {
                // Handle the index terminals
                Terminal indexTerminal = deleteFromArrayNode.GetIndexTerminal(dimensionIndex);
                if (indexTerminal.IsConnected)
                {
                    indexCount++;
                }

                indexTerminal.DataType = _ArrayNodeIndexTerminalType;
            }

            if (indexCount > 1)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(deleteFromArrayNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.MoreThanOneIndexIsWired);
            }

            deleteFromArrayNode.LengthTerminal.DataType = _ArrayNodeIndexTerminalType;

            // The output is the same type as the input
            deleteFromArrayNode.ArrayOutTerminal.DataType = arrayInTerminalType;

            // The deleted portion is either the same as the wire side (if the length if wired) or
            // one rank (dimension) less, if the function will delete a single element.
            if (deleteFromArrayNode.LengthTerminal.IsConnected)
            {
                deleteFromArrayNode.DeletedPortionTerminal.DataType = arrayInTerminalType;
            }
            else
            {
                deleteFromArrayNode.DeletedPortionTerminal.DataType = DataTypeHelper.MakeArrayOrScalar(arrayInTerminalType.GetElementType(), arrayInTerminalType.GetArrayRank() - 1);
            }
        }

        /// <summary>
        /// Type prop on a diagram repeats its node list until no node is marked or the retry budget
        /// runs out. Each pass visits the nodes in list order.
        /// </summary>
        protected override void VisitDiagram(Diagram diagram)
        {
            uint numberOfRetries = this.GetMaximumNumberOfRetries(diagram);
            // A value of 0 means not yet computed. The budget is two passes plus one per backedge
            // wire, so a diagram with three backedges gets 5, and the value is cached on the
            // diagram.
            if (numberOfRetries == 0)
            {
                // Compute the number of retries.  At the very least, try twice, but if
                // the diagram contains any wires that initiate backedges, include an
                // additional retry for each backedge.
                foreach (BasicNode node in diagram.Nodes)
                {
                    Wire wire = node as Wire;

                    if (wire != null && NodeSemanticUserMessagesHelper.GetSemanticUserMessages(wire, this.CallingSemanticAnalyzer).IsThisMessageSet(WireSpecificUserMessages.CycleBackedge))
                    {
                        numberOfRetries++;
                    }
                }

                numberOfRetries += 2;
                this.SetMaximumNumberOfRetries(diagram, numberOfRetries);
            }

            int retry;
            for (retry = 0; retry < numberOfRetries; retry++)
            {
                // Assume nothing will need another type propagation pass.
                bool retryTypeProp = false;

                // Walk down the list of nodes in the diagram.
                this.SetTypePropPhase(diagram, retry == 0 ? TypePropPhase.FirstIteration : TypePropPhase.DiagramNextIteration);

                foreach (BasicNode node in diagram.Nodes)
                {
                    this.VisitNode(node);
                }

                // After doing this pass, see if any node needs another pass of type prop.
                foreach (BasicNode node in diagram.Nodes)
                {
                    if (this.CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(node))
                    {
                        retryTypeProp = true;
                    }
                }

                // If no node needs another pass, we are done.
                if (!retryTypeProp)
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// A For Loop needs a count, from either a wired loop max or an auto-indexed input tunnel.
        /// Without either, it reports a missing loop limit.
        /// </summary>
        protected override void VisitForLoop(ForLoop forLoop)
        {
            this.VisitStructure(forLoop);

            bool loopMaxRequired = true;

            // Determine if either the loop max is wired
            if (forLoop.LoopMax.GetOuterTerminal(0).IsConnected)
            {
                loopMaxRequired = false;
            }

            // Determine if any tunnels are auto indexing tunnels.
            if (loopMaxRequired)
            {
                foreach (BasicTunnel tunnel in forLoop.Tunnels)
                {
                    if (BorderNode.IsInput(tunnel) && tunnel.IsAutoIndexed)
                    {
                        loopMaxRequired = false;
                        break;
                    }
                }
            }

            if (loopMaxRequired)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(forLoop, this.CallingSemanticAnalyzer).AddMessage(StructureSpecificUserMessages.NoLoopLimit);
            }
        }

        /// <summary>
        /// Element inputs outside numeric, String or Boolean, and unwired ones, fall back to
        /// Double. Required-terminal checks run per chunk after the type is set.
        /// </summary>
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            PullInputTypes(formatIntoStringNode);

            formatIntoStringNode.FormatStringTerminal.DataType = BuiltinDataType.String;
            formatIntoStringNode.InputTerminal.DataType = BuiltinDataType.String;
            formatIntoStringNode.OutputTerminal.DataType = BuiltinDataType.String;
            formatIntoStringNode.ErrorInputTerminal.DataType = PrimitiveTypePropagation._ErrorClusterType;
            formatIntoStringNode.ErrorOutputTerminal.DataType = PrimitiveTypePropagation._ErrorClusterType;

            // Chunks may not equal terminals if .auto is used, work with chunks only
            for (int chunkIndex = 0; chunkIndex < formatIntoStringNode.NumberOfChunks; chunkIndex++)
            {
                Terminal t = formatIntoStringNode.GetElementInputTerminal(chunkIndex);
                IDataType type = t.DataType;

                if (t.IsConnected)
                {
                    if (!type.IsNumeric() && !type.Equals(BuiltinDataType.String) && !type.Equals(BuiltinDataType.Boolean))
                    {
                        // if it's not a valid input, fall back to double
                        type = BuiltinDataType.Double;
                    }
                }
                else
                {
                    type = BuiltinDataType.Double;
                }

                t.DataType = type;
                TestRequiredTerminalConnected(t);
            }
        }

        /// <summary>
        /// The element input never lets void or an array through. Either falls back to Double,
        /// keeping its ephemeral state.
        /// </summary>
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            PullInputType(initializeArrayNode.ElementTerminal);
            IDataType dataType = initializeArrayNode.ElementTerminal.DataType;

            bool elementInputWired = TestRequiredTerminalConnected(initializeArrayNode.ElementTerminal);

            // Even if the input terminal is unwired, don't allow it void to propagate downstream.  Instead,
            // default it to double and provide a double error.
            if (!elementInputWired || dataType.Equals(BuiltinDataType.Void) || dataType.IsArray)
            {
                dataType = EphemeralDataTypeHelper.IsEphemeral(dataType) ? EphemeralDataType.MakeEphemeral(_DefaultArrayNodeBaseType) : _DefaultArrayNodeBaseType;
                initializeArrayNode.ElementTerminal.DataType = dataType;
            }

            bool unwiredDimensionConstant = true;
            bool wiredDimensionConstant = true;
            foreach (Terminal dimensionTerminal in initializeArrayNode.Terminals)
            {
                if (Terminal.IsInput(dimensionTerminal) && dimensionTerminal != initializeArrayNode.ElementTerminal)
                {
                    dimensionTerminal.DataType = _ArrayNodeIndexTerminalType;
                    if (dimensionTerminal.IsConnected)
                    {
                        unwiredDimensionConstant = false;
                    }
                    else
                    {
                        wiredDimensionConstant = false;
                    }
                }
            }

            // The dimension inputs are reported only when some are wired and others are not. All
            // wired or all unwired is accepted.
            if (!wiredDimensionConstant && !unwiredDimensionConstant)
            {
                this.TestRequiredTerminalsConnected(initializeArrayNode.Terminals);
            }

            IDataType iad = DataTypeHelper.MakeArrayOrScalar(dataType, initializeArrayNode.NumberOfDimensions);
            initializeArrayNode.ArrayOutTerminal.DataType = iad;
        }

        /// <summary>
        /// An unwired, non-array or ephemeral array input is guessed from the widened element
        /// inputs. Double is used when nothing is wired.
        /// </summary>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            Terminal arrayInTerminal = insertIntoArrayNode.ArrayInTerminal;
            PullInputTypes(insertIntoArrayNode);

            int numberOfDimensions = insertIntoArrayNode.NumberOfDimensions;

            bool arrayInputCheckFailed = !ArrayInputCheck(arrayInTerminal, numberOfDimensions); // check and then pull the type off the terminal
            bool requestArrayTypeForArrayInTerm = arrayInputCheckFailed;

            if (!requestArrayTypeForArrayInTerm
                && arrayInTerminal.IsConnected
                && !arrayInTerminal.ConnectedTerminal.DataType.IsArray)
            {
                // if a bad/uninitialized wire is plugged in, force it to be an array (e.g. to stop variants from being passed).
                requestArrayTypeForArrayInTerm = true;
            }

            // If the array input is not wired, guess a dataType for the arrayInTerminal by looking at element terminals 
            // to find the largest type.
            if (requestArrayTypeForArrayInTerm ||
                EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType))
            {
                // Find the largest input
                IDataType t = arrayInputCheckFailed ? BuiltinDataType.Void : arrayInTerminal.DataType.GetElementType();

                for (int chunkIndex = 0; chunkIndex < insertIntoArrayNode.NumberOfElements; chunkIndex++)
                {
                    Terminal elementTerminal = insertIntoArrayNode.GetElementTerminal(chunkIndex);
                    if (this.IsWiredWithSourcedWire(elementTerminal))
                    {
                        IDataType currentDataType = elementTerminal.DataType;
                        IDataType elementType = currentDataType.IsArray ? currentDataType.GetElementType() : currentDataType;
                        t = Widen(t, elementType);
                    }
                }

                if (t.Equals(BuiltinDataType.Void))
                {
                    t = EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType) ?
                            EphemeralDataType.MakeEphemeral(_DefaultArrayNodeBaseType) : _DefaultArrayNodeBaseType;
                }

                IDataType ad = DataTypeHelper.MakeArrayOrScalar(t, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray ? arrayInTerminal.DataType.GetArrayRank() : numberOfDimensions);
                arrayInTerminal.DataType = ad;
            }

            insertIntoArrayNode.UpdateFromArrayTerminal();

            // Fixup the wired dimension count
            if (insertIntoArrayNode.NumberOfDimensions != insertIntoArrayNode.NumberOfValidDimensions)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(insertIntoArrayNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            IDataType requestedArrayDataType = arrayInTerminal.DataType;
            IDataType requestedElementDataType = requestedArrayDataType.GetElementType();
            int requestedRank = requestedArrayDataType.GetArrayRank();
            int lowerRequestedRank = requestedRank - 1;
            IDataType scalarArrayIndexNodeTerminalType = _ArrayNodeIndexTerminalType;

            // Handle the index terminals
            int indexCount = 0;
            for (int dimensionIndex = 0; dimensionIndex < insertIntoArrayNode.NumberOfDimensions; dimensionIndex++)
            {
                Terminal indexTerminal = insertIntoArrayNode.GetIndexTerminal(dimensionIndex);
                if (indexTerminal.IsConnected)
                {
                    indexCount++;
                }

                indexTerminal.DataType = scalarArrayIndexNodeTerminalType;
            }

            if (indexCount > 1)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(insertIntoArrayNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.MoreThanOneIndexIsWired);
            }

            // Handle the element terminal(s)
            IDataType requestedScalarOrArrayDataType = DataTypeHelper.MakeArrayOrScalar(requestedElementDataType, lowerRequestedRank);
            IDataType requestedSameAsArrayInDataType = requestedArrayDataType;
            for (int chunkIndex = 0; chunkIndex < insertIntoArrayNode.NumberOfElements; chunkIndex++)
            {
                Terminal elementTerminal = insertIntoArrayNode.GetElementTerminal(chunkIndex);

                // Update all element types
                this.TestRequiredTerminalConnected(elementTerminal);

                // An element of the same rank as the array takes the array's type. Any other
                // element becomes one rank lower, for example a 1D row into a 2D array.
                if (elementTerminal.DataType.IsArray && elementTerminal.DataType.GetArrayRank() == requestedRank)
                {
                    elementTerminal.DataType = requestedSameAsArrayInDataType;
                }
                else
                {
                    elementTerminal.DataType = requestedScalarOrArrayDataType;
                }
            }

            // The output is the same type as the input
            insertIntoArrayNode.ArrayOutTerminal.DataType = requestedArrayDataType;
        }

        /// <summary>
        /// Interleave widens only the 1D array inputs. All terminals, the output included, become
        /// 1D arrays of that element type, with Double as the default.
        /// </summary>
        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            PullInputTypes(interleaveArrayNode);

            IEnumerable<Terminal> terminals = interleaveArrayNode.Terminals.Where(Terminal.IsInput);
            this.TestRequiredTerminalsConnected(terminals);

            IDataType t = BuiltinDataType.Void;
            bool ephemeral = false;
            IDataType type;
            foreach (var terminal in terminals)
            {
                type = terminal.DataType;
                if (this.IsWiredWithSourcedWire(terminal))
                {
                    if (type.IsArray && type.GetArrayRank() == 1)
                    {
                        t = Widen(t, type.GetElementType());
                    }

                    if (EphemeralDataTypeHelper.IsEphemeral(type))
                    {
                        ephemeral = true;
                    }
                }
            }

            if (t.Equals(BuiltinDataType.Void))
            {
                t = ephemeral ? EphemeralDataType.MakeEphemeral(_DefaultArrayNodeBaseType) : _DefaultArrayNodeBaseType;
            }

            IDataType td = DataTypeHelper.MakeArrayOrScalar(t, 1);

            foreach (var terminal in interleaveArrayNode.Terminals)
            {
                terminal.DataType = td;
            }
        }

        /// <summary>
        /// A left shift register seeds the loop body. On the first iteration it uses the widened
        /// type of its sourced inputs. On later iterations it takes the type its right partner
        /// produced in the previous pass.
        /// </summary>
        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            bool tellAssociatedShiftRegisterToRerun = false;
            IDataType itererationDataType = BuiltinDataType.Void;

            TypePropPhase myPhase = this.GetStructureTypePropPhase(leftShiftRegister);
            switch (myPhase)
            {
                case TypePropPhase.FirstIteration:

                    // This code works the same for both cases.  Any non-void wire is used,
                    // and any unwired terminal should take on the type of a wired one.

                    // We should work until it's stable.  I think that the only reason why a backedge
                    // wire might start and end as void is if the backedge either never changed, or
                    // if it was intended to start off undefined and then was updated by a wire from
                    // the graph that it depended on...
                    IDataType validSuccessorType = EphemeralDataType.Void;

                    {
                        IDataType initializerType = EphemeralDataType.Void;

                        // Pull on all the wires.
                        PullInputTypes(leftShiftRegister);

                        // Don't allow void to propagate into the network.  However, phase 0 is where forward
                        // wires would originate, so since void is here, use the pull backwards input.  If the
                        // pull backwards gave a void, then it will pass downstream the void, which is what it
                        // should do...downsteam, however, will detect an error because of the void.
                        foreach (Terminal terminal in leftShiftRegister.Terminals.Where(Terminal.IsInput))
                        {
                            if (this.IsWiredWithSourcedWire(terminal))
                            {
                                initializerType = Widen(initializerType, terminal.DataType);
                            }
                        }

                        // Propagate this new value...
                        tellAssociatedShiftRegisterToRerun = true;
                        validSuccessorType = initializerType;
                    }

                    itererationDataType = validSuccessorType;
                    break;
                case TypePropPhase.StructureNextIterationStart:

                    // This SR is part of a structure node and we're not in the first time
                    // through it.  The first time around, the node had our current value
                    // as an initializer, and our successor value is what we ended up with
                    // at the end of the first time through.  After the first time through,
                    // we want to use our successor terminal's type as our initializer.  If
                    // we don't do this then the connection between the two will be a static
                    // dependency rather than propagating dynamically.
                    tellAssociatedShiftRegisterToRerun = true;
                    // Taking the right shift register's inner type here closes the backedge.
                    // Without it, the initializer type would stay fixed and the loop would never
                    // adopt the body's wider type.
                    itererationDataType = leftShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0).DataType;
                    break;
                case TypePropPhase.StructureDone:

                    // Do nothing, as everything downstream is done.
                    break;
                // Any other phase re-marks the node so that it is revisited in a phase it handles.
                default:
                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(leftShiftRegister);
                    break;
            }

            // The right partner is always re-marked together with the terminal update. A change on
            // either side of the pair is therefore seen by the other side within the same
            // structure pass.
            if (tellAssociatedShiftRegisterToRerun)
            {
                // Tell the successor node to redo itself.  Depending on the situtation, one or the other
                // may become moot later, but I think having both resent will make sure that all the wires
                // stay the right data type.
                this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(leftShiftRegister.AssociatedRightShiftRegister);
                foreach (Terminal terminal in leftShiftRegister.Terminals)
                {
                    terminal.DataType = itererationDataType;
                }
            }
        }

        /// <summary>
        /// The loop condition is fixed to Boolean at iteration end. It re-marks itself in the early
        /// phases so that it is visited again in that phase.
        /// </summary>
        protected override void VisitLoopCondition(LoopCondition loopCondition)
        {
            switch (this.GetStructureTypePropPhase(loopCondition))
            {
                case TypePropPhase.StructureIterationEnd:
                    {
                        Terminal loopConditionInnerTerminal = loopCondition.GetInnerTerminal(0, 0);
                        loopConditionInnerTerminal.DataType = BuiltinDataType.Boolean;

                        // There shouldn't be a default loop condition
                        this.TestRequiredTerminalConnected(loopConditionInnerTerminal);
                        break;
                    }

                case TypePropPhase.StructureDone:
                    {
                        // Once we've got to the done phase, there's nothing to be done.
                        break;
                    }

                default:

                    // Make sure we get back to this section if required during the iterative look.
                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(loopCondition);
                    break;
            }
        }

        protected override void VisitLoopIndex(LoopIndex loopIndex)
        {
            switch (this.GetStructureTypePropPhase(loopIndex))
            {
                // The loop index is set once on the first iteration, and later phases leave it
                // alone.
                case TypePropPhase.FirstIteration:
                    {
                        Terminal loopIndexInnerTerminal = loopIndex.GetInnerTerminal(0, 0);

                        // After that, things are statically linked together so they don't need repropagation.
                        loopIndexInnerTerminal.DataType = BuiltinDataType.Int32;
                        break;
                    }
            }
        }

        protected override void VisitLoopMax(LoopMax loopMax)
        {
            // Both sides of the loop max are Int32, so any wired count needs a conversion to
            // Int32.
            switch (this.GetStructureTypePropPhase(loopMax))
            {
                case TypePropPhase.FirstIteration:
                    {
                        Terminal loopMaxInnerTerminal = loopMax.GetInnerTerminal(0, 0);
                        Terminal loopMaxOuterTerminal = loopMax.GetOuterTerminal(0);

                        // After that, things are statically linked together so they don't need repropagation.
                        loopMaxInnerTerminal.DataType = BuiltinDataType.Int32;

                        // Force a required conversion from the name that iterates the structure.
                        loopMaxOuterTerminal.DataType = BuiltinDataType.Int32;
                        break;
                    }
            }
        }

        protected override void VisitMethodCall(MethodCall methodCall)
        {
            // A negative ResolvedOverload means no overload matched. Overloads that are virtual
            // instruments skip the required-input check.
            if (methodCall.ResolvedOverload < 0)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(methodCall, this.CallingSemanticAnalyzer).AddMessage(new NoValidTargetUserMessage(methodCall.TargetName));
            }
            else
            {
                if (!methodCall.Overloads[methodCall.ResolvedOverload].IsVirtualInstrument)
                {
                    this.TestRequiredTerminalsConnected(methodCall.Terminals.Where(Terminal.IsInput));
                }

                // An ObsoleteAttribute becomes a message whose severity follows the attribute's
                // IsError flag.
                object[] attributes = ((IMemberInfo)methodCall.Overloads[methodCall.ResolvedOverload]).GetCustomAttributes(typeof(System.ObsoleteAttribute), false);
                if (attributes.Count() > 0)
                {
                    ObsoleteAttribute obsoleteAttribute = (ObsoleteAttribute)attributes[0];
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(methodCall, this.CallingSemanticAnalyzer).AddMessage(new SemanticUserMessage(obsoleteAttribute.IsError ? SemanticUserMessageSeverity.Error : SemanticUserMessageSeverity.Warning, SemanticUserMessageCategory.TypeOrSemantic, 0, "This node is marked as obsolete. " + obsoleteAttribute.Message));
                }
            }

            this.MarkDownstreamNodes(methodCall);
        }

        /// <summary>
        /// if i am wire i need to re-typeprop if my source changes
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool HasWireSourceChanged(BasicNode node)
        {
            // Only the wire's first terminal is compared with the terminal behind it. Changes seen
            // only on other terminals do not trigger this check.
            Wire wire = node as Wire;

            if (wire != null)
            {
                if (wire.Terminals.Count > 0)
                {
                    Terminal t = wire.Terminals[0];
                    Terminal behindTerminal = t.ConnectedTerminal;
                    if (behindTerminal != null)
                    {
                        if (behindTerminal.DataType != t.DataType)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A node is visited only when it is marked, or when it is a wire whose first terminal no
        /// longer matches its source's type. Its old connection, type and compile-target messages
        /// are cleared before it runs again, so stale errors do not survive.
        /// </summary>
        protected override void VisitNode(BasicNode node)
        {
            if (this.CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(node) || this.HasWireSourceChanged(node))
            {
                // clear flags
                this.CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(node);

                // clear errors 
                ClearTypePropRelatedNodeAndTerminalErrors(node);

                // do typeprop
                node.AcceptVisitor(this);

                // call vi analyzer target
                this.CallingSemanticAnalyzer.Target.TargetCheckNode(node, this);
            }
        }

        /// <summary>
        /// For structures, terminal messages are kept and only the node's own messages are cleared.
        /// For other nodes, terminals that have any message lose the same three categories.
        /// </summary>
        private void ClearTypePropRelatedNodeAndTerminalErrors(BasicNode node)
        {
            if (!(node is Structure))
            {
                // clear type terminal errors
                foreach (Terminal terminal in node.Terminals)
                {
                    SemanticUserMessageCollection semanticErrors = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, this.CallingSemanticAnalyzer);

                    // only clear things that are NOT all green
                    if (semanticErrors.AreAnyMessagesSet())
                    {
                        semanticErrors.ClearMessages(SemanticUserMessageCategory.Connection);
                        semanticErrors.ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
                        semanticErrors.ClearMessages(SemanticUserMessageCategory.CompileTarget);
                    }
                }
            }

            // clear type node errors
            SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, this.CallingSemanticAnalyzer);
            messages.ClearMessages(SemanticUserMessageCategory.Connection);
            messages.ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
            messages.ClearMessages(SemanticUserMessageCategory.CompileTarget);
        }

        /// <summary>
        /// Plugin nodes run their own type prop through an accessor that exposes only the pull
        /// helpers, the connection tests, and message posting.
        /// </summary>
        protected override void VisitPluginNode(PluginNode pluginNode)
        {
            ITypePropagationAccessor accessor = new TypePropagationAccessor(this);
            pluginNode.TypePropagationImplementation.DoTypePropagation(pluginNode, accessor);
        }

        private class TypePropagationAccessor : ITypePropagationAccessor
        {
            public TypePropagationAccessor(InternalTypePropagationVisitor typePropVisitor)
            {
                this.TypePropVisitor = typePropVisitor;
            }

            private InternalTypePropagationVisitor TypePropVisitor
            {
                get;
                set;
            }

            /// <summary>
            /// Any unknown severity is treated as an error.
            /// </summary>
            private static SemanticUserMessageSeverity ConvertSeverity(DFIR.SemanticUserMessageSeverity dfirSeverity)
            {
                switch (dfirSeverity)
                {
                    case DFIR.SemanticUserMessageSeverity.Warning:
                        return SemanticUserMessageSeverity.Warning;

                    case DFIR.SemanticUserMessageSeverity.Information:
                        return SemanticUserMessageSeverity.Information;

                    case DFIR.SemanticUserMessageSeverity.Error:
                    default:
                        return SemanticUserMessageSeverity.Error;
                }
            }

            public void AddErrorToNode(BasicNode node, DFIR.SemanticUserMessageSeverity severity, string message)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, this.TypePropVisitor.CallingSemanticAnalyzer).AddMessage(new SemanticUserMessage(ConvertSeverity(severity), SemanticUserMessageCategory.TypeOrSemantic, 0, message));
            }

            public bool PullInputType(Terminal terminal)
            {
                return InternalTypePropagationVisitor.PullInputType(terminal);
            }

            public bool PullInputTypes(BasicNode node)
            {
                return InternalTypePropagationVisitor.PullInputTypes(node);
            }

            public bool TestRecommendedTerminalConnected(Terminal terminal)
            {
                return this.TypePropVisitor.TestRecommendedTerminalConnected(terminal);
            }

            public bool TestRequiredTerminalConnected(Terminal terminal)
            {
                return this.TypePropVisitor.TestRequiredTerminalConnected(terminal);
            }
        }

        /// <summary>
        /// Inputs are pulled before the dispatch, so each primitive handler sees the upstream
        /// types.
        /// </summary>
        protected override void VisitPrimitive(Primitive primitive)
        {
            // Combine types on all the wires connected to the inputs.
            PullInputTypes(primitive);

            switch (primitive.TypeSpecificData.Proc)
            {
                case PrimitiveProc.UnaryMathAndLogic:
                    PrimitiveTypePropagation.UnaryMathAndLogicTypeProp(this, primitive);
                    break;

                case PrimitiveProc.NaryMathAndLogic:
                    PrimitiveTypePropagation.NaryMathAndLogicTypeProp(this, primitive);
                    break;

                case PrimitiveProc.Comparison:
                    PrimitiveTypePropagation.ComparisonTypeProp(this, primitive);
                    break;

                case PrimitiveProc.String:
                    PrimitiveTypePropagation.StringTypeProp(this, primitive);
                    break;

                case PrimitiveProc.Array:
                    PrimitiveTypePropagation.ArrayTypeProp(this, primitive);
                    break;

                case PrimitiveProc.ClassAndReference:
                    PrimitiveTypePropagation.ClassAndReferenceTypeProp(this, primitive);
                    break;

                case PrimitiveProc.InputOutput:
                    PrimitiveTypePropagation.InputOutputTypeProp(this, primitive);
                    break;

                case PrimitiveProc.Miscellaneous:
                    PrimitiveTypePropagation.MiscellaneousTypeProp(this, primitive);
                    break;

                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, this.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    break;
            }

            // now look at each terminal for add required and recommended terminal messages.
            int numberOfTerminals = primitive.TypeSpecificData.NumTerminals;
            // Only the first NumTerminals terminals are checked. An unwired required terminal gets
            // an error, and an unwired recommended input gets a warning.
            for (int terminalNumber = 0; terminalNumber < numberOfTerminals; terminalNumber++)
            {
                Terminal terminal = primitive.Terminals[terminalNumber];

                if (!terminal.IsConnected)
                {
                    if (primitive.GetTypeSpecificTerminalData(terminalNumber).Required)
                    {
                        NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, this.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.RequiredTerminalUnconnected);
                    }

                    if (Terminal.IsInput(terminal) && primitive.GetTypeSpecificTerminalData(terminalNumber).Recommended)
                    {
                        NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, this.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.RecommendedTerminalUnconnected);
                    }
                }
            }
        }

        /// <summary>
        /// Each chunk's element rank is the array rank minus its wired indexes. A chunk with no
        /// wired index counts one index on chunk 0 and otherwise repeats the previous chunk's
        /// count.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            Terminal arrayInTerminal = replaceArraySubsetNode.ArrayInTerminal;
            PullInputTypes(replaceArraySubsetNode);

            int numberOfDimensions = replaceArraySubsetNode.NumberOfDimensions;

            bool arrayInputCheckFailed = !ArrayInputCheck(arrayInTerminal, numberOfDimensions); // check and then pull the type off the terminal
            bool requestArrayTypeForArrayInTerm = arrayInputCheckFailed;

            if (!requestArrayTypeForArrayInTerm
                && arrayInTerminal.IsConnected
                && !arrayInTerminal.ConnectedTerminal.DataType.IsArray)
            {
                // if a bad/uninitialized wire is plugged in, force it to be an array (e.g. to stop variants from being passed).
                requestArrayTypeForArrayInTerm = true;
            }

            // If the array input is not wired, guess a dataType for the arrayInTerminal by looking at element terminals
            // (the new subsets) to find the largest type.
            if (requestArrayTypeForArrayInTerm ||
                EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType))
            {
                // Find the largest input
                IDataType t = arrayInputCheckFailed ? BuiltinDataType.Void : arrayInTerminal.DataType.GetElementType();

                for (int chunkIndex = 0; chunkIndex < replaceArraySubsetNode.NumberOfChunks; chunkIndex++)
                {
                    Terminal elementTerminal = replaceArraySubsetNode.GetElementTerminal(chunkIndex);
                    if (this.IsWiredWithSourcedWire(elementTerminal))
                    {
                        IDataType currentDataType = elementTerminal.DataType;
                        IDataType elementType = currentDataType.IsArray ? currentDataType.GetElementType() : currentDataType;
                        t = Widen(t, elementType);
                    }
                }

                if (t.Equals(BuiltinDataType.Void))
                {
                    t = EphemeralDataTypeHelper.IsEphemeral(arrayInTerminal.DataType) ?
                            EphemeralDataType.MakeEphemeral(_DefaultArrayNodeBaseType) : _DefaultArrayNodeBaseType;
                }

                IDataType ad = DataTypeHelper.MakeArrayOrScalar(t, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray ? arrayInTerminal.DataType.GetArrayRank() : numberOfDimensions);
                arrayInTerminal.DataType = ad;
            }

            replaceArraySubsetNode.UpdateFromArrayTerminal();

            // Fixup the wired dimension count
            if (replaceArraySubsetNode.NumberOfDimensions != replaceArraySubsetNode.NumberOfValidDimensions)
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(replaceArraySubsetNode, this.CallingSemanticAnalyzer).AddMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            IDataType requestedElementDataType = arrayInTerminal.DataType.GetElementType();

            // Handle the length terminals for each chunk - with some optimization.
            int numberOfDimensionsInArray = replaceArraySubsetNode.NumberOfDimensions;
            IDataType arrayIndexNodeTerminalType = _ArrayNodeIndexTerminalType;
            int countOfIndexesUsed = 0;
            for (int chunkIndex = 0; chunkIndex < replaceArraySubsetNode.NumberOfChunks; chunkIndex++)
            {
                // Handle the index terminals for each chunk
                int indexCount = 0;
                int dimensionIndex;
                Terminal indexTerminal;
                for (dimensionIndex = 0; dimensionIndex < numberOfDimensionsInArray; dimensionIndex++)
                {
                    indexTerminal = replaceArraySubsetNode.GetIndexTerminal(chunkIndex, dimensionIndex);
                    if (indexTerminal.IsConnected)
                    {
                        indexCount++;
                    }

                    indexTerminal.DataType = arrayIndexNodeTerminalType;
                }

                // Handle the element terminal for each chunk
                Terminal elementTerminal = replaceArraySubsetNode.GetElementTerminal(chunkIndex);
                IDataType elementDataType = elementTerminal.DataType;
                int currentElementRank = elementDataType.IsArray ? elementDataType.GetArrayRank() : 0;

                // if there are as many indexes wired up as there are dimensions in the array,
                // in all cases the new elements should be wired up as the same type as the data item indexed...
                bool firstTryMatches = numberOfDimensionsInArray == currentElementRank && indexCount == 0;

                if (firstTryMatches)
                {
                    // however we can't deduce anything about the wiring yet, so we check to insure mandatory inputs are connected.
                    for (dimensionIndex = 0; dimensionIndex < numberOfDimensionsInArray; dimensionIndex++)
                    {
                        // Index terminals of the request must always be wired up.
                        this.TestRequiredTerminalConnected(replaceArraySubsetNode.GetIndexTerminal(chunkIndex, dimensionIndex));
                    }
                }

                // Again...but don't change the terminal so that we bubble the next time through.
                if (indexCount == 0)
                {
                    // Base this on the first element
                    indexCount = (chunkIndex == 0) ? 1 : countOfIndexesUsed;
                }

                int requestedRank = numberOfDimensionsInArray - indexCount;

                bool rankCountMatches = requestedRank == 0;
                bool firstElementTryMatches = requestedRank == currentElementRank;

                // base on the rank of the element being replaced
                // also check for wired array subset indexes.
                if (!firstElementTryMatches)
                {
                    // When the ranks line up to a scalar but the element already has the array's
                    // full rank, the full rank is kept, so a whole-array element is not forced
                    // down to a scalar.
                    if (rankCountMatches)
                    {
                        // this is a tricky case - we're scanning for a + terminal to be set back to
                        // a new rank.  Keep it the same if all the indexes are wired, otherwise
                        // set it back to an array to match the value given the unwired spots
                        firstElementTryMatches = replaceArraySubsetNode.NumberOfDimensions == currentElementRank;
                        if (firstElementTryMatches)
                        {
                            requestedRank = replaceArraySubsetNode.NumberOfDimensions;
                        }
                    }
                }

                // ...or if the element type is the same as the array...
                bool elementDataTypeMatches = requestedElementDataType.Equals(elementDataType.IsArray ? elementDataType.GetElementType() : elementDataType);

                // make sure they correspond correctly
                if (!firstElementTryMatches || !elementDataTypeMatches)
                {
                    IDataType newElementDataType = DataTypeHelper.MakeArrayOrScalar(requestedElementDataType, requestedRank);
                    elementTerminal.DataType = newElementDataType;
                }

                // test after the rank has stabilized.
                this.TestRequiredTerminalConnected(elementTerminal);

                // keep the "dirty" valid ranks.
                countOfIndexesUsed = indexCount;
            }

            // The output is the same type as the input
            replaceArraySubsetNode.ArrayOutTerminal.DataType = replaceArraySubsetNode.ArrayInTerminal.DataType;
        }

        /// <summary>
        /// The array input defaults to a Double array and keeps its rank when it is already an
        /// array. Every other input is an index, and the output has the node's dimension count.
        /// </summary>
        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            // This algorithm takes the data type of the array input, sets all the other
            // input terminals to the index type, and sets the output to the element type
            // with the requested number of dimensions.

            // Guess an array type of double and rank of 1.
            if (!ArrayInputCheck(reshapeArrayNode.ArrayInTerminal, 1))
            {
                IDataType arrayInTerminalType = reshapeArrayNode.ArrayInTerminal.DataType;
                int arrayInTerminalTypeRank = arrayInTerminalType.IsArray ? arrayInTerminalType.GetArrayRank() : 1;
                IDataType baseArrayDataType = EphemeralDataTypeHelper.IsEphemeral(arrayInTerminalType) ?
                            EphemeralDataType.MakeEphemeral(_DefaultArrayNodeBaseType) : _DefaultArrayNodeBaseType;
                IDataType arrayInType = DataTypeHelper.MakeArrayOrScalar(baseArrayDataType, arrayInTerminalTypeRank);
                reshapeArrayNode.ArrayInTerminal.DataType = arrayInType;
            }

            IEnumerable<Terminal> terminals = reshapeArrayNode.Terminals.Where(Terminal.IsInput);
            this.TestRequiredTerminalsConnected(terminals);

            foreach (var terminal in terminals)
            {
                if (terminal != reshapeArrayNode.ArrayInTerminal)
                {
                    terminal.DataType = _ArrayNodeIndexTerminalType;
                }
            }

            IDataType t = DataTypeHelper.MakeArrayOrScalar(reshapeArrayNode.ArrayInTerminal.DataType.GetElementType(), reshapeArrayNode.NumberOfDimensions);
            reshapeArrayNode.ArrayOutTerminal.DataType = t;
        }

        /// <summary>
        /// The right shift register reconciles the body's result with the left partner's type at
        /// iteration end, and publishes the outer type only at StructureDone.
        /// </summary>
        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            bool reprocessAssociatedLeftShiftRegister = false;

            switch (this.GetStructureTypePropPhase(rightShiftRegister))
            {
                case TypePropPhase.StructureIterationEnd:
                    {
                        // Determine that the input type is correct, and update the
                        // state of it.
                        Terminal innerTerminal = rightShiftRegister.GetInnerTerminal(0, 0);
                        IDataType type = rightShiftRegister.AssociatedLeftShiftRegister.GetInnerTerminal(0, 0).DataType;
                        IDataType typeForInner = type;

                        if (this.IsWiredWithSourcedWire(innerTerminal))
                        {
                            // Pull the data type of the successor state.  This presumes that it
                            // was stable at the time the structure BorderNode got visited last,
                            // and doesn't change during my pass.
                            PullInputType(innerTerminal);

                            // If the initializer requires a cast, use the source type and the
                            // cast table to determine the correct initializer type and then
                            // widen that with the backedge input type.  When we get another call
                            // back to resend the type propagate, it will retry the step before which should
                            // pass along the right data type.
                            if (rightShiftRegister.AssociatedLeftShiftRegister.IsInitialized)
                            {
                                // Compute the current type as a function of two more basic types, and
                                // remember what they were so we can see if we got it right after we've run through everything
                                // connected to it.
                                typeForInner = InternalTypePropagationVisitor.Widen(type, innerTerminal.DataType);
                            }
                            else
                            {
                                // Without an initializer, only the body decides the type, so the
                                // left side's current type is dropped.
                                typeForInner = innerTerminal.DataType;
                            }
                        }

                        // If either of the terminal input type isn't the right type, re-run everything so
                        // the wires are set up properly.
                        innerTerminal.DataType = typeForInner;

                        // Tell the diagram that we are here (the structure gets cleared immediately prior to iterating each diagram)
                        if (!typeForInner.Equals(type)
                            || (EphemeralDataTypeHelper.IsEphemeral(type) && !EphemeralDataTypeHelper.IsEphemeral(typeForInner)))
                        {
                            reprocessAssociatedLeftShiftRegister = true;
                        }

                        // The register re-marks itself every time so that it runs again in
                        // StructureDone and can publish its outer terminal type.
                        this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(rightShiftRegister);

                        break;
                    }

                case TypePropPhase.StructureDone:
                    {
                        // In the last stage, back propagate the type of the outer terminal to make any parental adjustments needed.
                        Terminal innerTerminal = rightShiftRegister.GetInnerTerminal(0, 0);
                        rightShiftRegister.GetOuterTerminal(0).DataType = innerTerminal.DataType;

                        this.TestRequiredTerminalConnected(innerTerminal);

                        break;
                    }

                default:
                    {
                        this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(rightShiftRegister);

                        break;
                    }
            }

            // Tell the base node that we are scheduled.
            if (reprocessAssociatedLeftShiftRegister)
            {
                // Tell the associated shift register to rerun
                this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(rightShiftRegister.AssociatedLeftShiftRegister);
                this.SetSomeShiftRegisterChangedFlag(rightShiftRegister);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // Check the input terminal
            this.TestRequiredTerminalConnected(scanFromStringNode.InputTerminal);

            // Determine how many chunks should be present.
            Constant constant = null;
            Terminal formatStringConnectedTerminal = scanFromStringNode.FormatStringTerminal;
            if (formatStringConnectedTerminal.IsConnected)
            {
                // find the terminal on the constant node that produced it
                Terminal formatStringTerminal = formatStringConnectedTerminal.ConnectedTerminal.ParentNode.Terminals[0];
                if (formatStringTerminal.IsConnected)
                {
                    constant = formatStringTerminal.ConnectedTerminal.ParentNode as Constant;
                }
            }

            object constantValue = constant != null ? constant.Value : null;

            if (constantValue != null && constantValue is string)
            {
                string formatIntoString = (string)constantValue;

                // match '{' + (#+#)? + '}', where # = digit, 0 or more times, but '{{' is escaped as a regular '{'
                MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(formatIntoString, "(?<!\\{)\\{(?!\\{)(([^}]|\\\\\\})*)\\}");
                int chunkCount = matches.Count;

                // A format string with no specifiers still gets one chunk, and the node reports
                // too few specifiers.
                if (chunkCount == 0)
                {
                    chunkCount = 1;
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(scanFromStringNode, this.CallingSemanticAnalyzer).AddMessage(StringNodesUserMessages.TooFewFormatSpecifiers);
                }

                if (!scanFromStringNode.TrySetNumberOfChunks(chunkCount))
                {
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(scanFromStringNode, this.CallingSemanticAnalyzer).AddMessage(StringNodesUserMessages.InvalidElementWired);
                }
            }

            scanFromStringNode.FormatStringTerminal.DataType = BuiltinDataType.String;
            scanFromStringNode.InputTerminal.DataType = BuiltinDataType.String;
            scanFromStringNode.OutputTerminal.DataType = BuiltinDataType.String;
            scanFromStringNode.ScanOffsetTerminal.DataType = BuiltinDataType.Int32;
            scanFromStringNode.ScanPositionTerminal.DataType = BuiltinDataType.Int32;
            scanFromStringNode.ErrorInputTerminal.DataType = PrimitiveTypePropagation._ErrorClusterType;
            scanFromStringNode.ErrorOutputTerminal.DataType = PrimitiveTypePropagation._ErrorClusterType;

            // Chunks may not equal terminals if .auto is used, work with chunks only
            int chunkCountForLoop = scanFromStringNode.NumberOfChunks;
            int chunkIndex;
            for (chunkIndex = 0; chunkIndex < chunkCountForLoop; chunkIndex++)
            {
                Terminal elementDefaultValue = scanFromStringNode.GetElementDefaultValueTerminal(chunkIndex);
                PullInputType(elementDefaultValue);

                IDataType dt = elementDefaultValue.DataType;

                // The default-value inputs fall back to Double unless they are String, Boolean or
                // numeric. Each output copies its input's type.
                if (dt.Equals(BuiltinDataType.Void) || (!dt.Equals(BuiltinDataType.String) && !dt.Equals(BuiltinDataType.Boolean) && !dt.IsNumeric()))
                {
                    // if it's not a valid input, fall back to double
                    IDataType dtr = EphemeralDataTypeHelper.IsEphemeral(dt) ? EphemeralDataType.MakeEphemeral(BuiltinDataType.Double) : BuiltinDataType.Double;
                    elementDefaultValue.DataType = dtr;
                }

                scanFromStringNode.GetElementOutputTerminal(chunkIndex).DataType = elementDefaultValue.DataType;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
        protected override void VisitStructure(Structure structure)
        {
            //
            // Handle the iteration(s) inside the structure.
            //

            // Update the maximum iterations mostly for the diagram algorithm above, only on the first iteration
            uint maxIterations = this.GetMaximumNumberOfRetries(structure);
            // With a shift register count of 1 and no loop, maxIterations becomes 1. For a loop
            // with three left shift registers it becomes 2 * 3 + 1 = 7. A loop with no shift
            // registers gets 0 + 1 = 1.
            uint shiftRegisterCount = 1; // there should always be at least two iterations to

            // check for shift register continuity, because they may rely on one another.
            if (maxIterations == 0)
            {
                Loop loopStructure = structure as Loop;
                if (loopStructure != null)
                {
                    shiftRegisterCount = (uint)loopStructure.LeftShiftRegisters.Count;

                    // dealing with the random land mine in typeprop that makes track/gate 
                    // ignore one iteration of typeprop before declaring victory.
                    maxIterations = 2 * shiftRegisterCount;
                }

                // Once to figure out everything that the wire types are going to be.
                maxIterations++;

                this.SetMaximumNumberOfRetries(structure, maxIterations);
            }

            // iterate the interior of the structure this many times.
            bool tq3 = false;
            // Each pass clears the structure's needs-type-prop mark and its shift-register-changed
            // flag first. The test after the end-of-iteration border visit then sees only what
            // this pass raised, so a stale flag cannot keep the loop running.
            for (uint retry = 0; retry < maxIterations; retry++)
            {
                // Force a reissue of type prop starting at the structure.  This will cause it to get walked and
                // for all its inputs to be pulled backwards.
                this.CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(structure);
                this.ClearSomeShiftRegisterChangedFlag(structure);

                // defines if this is the first iteration through a structure node
                this.SetTypePropPhase(structure, retry == 0 ? TypePropPhase.FirstIteration : TypePropPhase.StructureNextIterationStart);

                // Call retypeprop on the border elements
                foreach (BorderNode borderNode in structure.BorderNodes)
                {
                    this.VisitBorderNode(borderNode);
                }

                // Call retypeprop on all the diagram contents.  External BorderNodes aren't recalled unless they need to be.
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }

                // Call retypeprop on the border elements again, this allows the border elements to unify on the FBPs on tunnels, and sets all tp:needed flags
                // accurately before evaluation continues.
                this.SetTypePropPhase(structure, TypePropPhase.StructureIterationEnd);
                foreach (BorderNode borderNode in structure.BorderNodes)
                {
                    this.VisitBorderNode(borderNode);
                }

                // HERE is the real legal land mine
                // Track and Gate and other loop border nodes declare mandatory iteration in their
                // border node/unifier routines, which a loop should honor.  However, just because the border node
                // itself doesn't need anything, doesn't mean typeprop has converged or is done.  If the loop
                // is a loop (which it always is in this routine right now), infinitely repropagate until the
                // number of retry iterations is at least twice the number of shift registers.  Why, the above call logic 
                // absorbs one of the retrys, and Track/Gate runs in it's own iteration, but that's about the time that 
                // the output wire of the SR gets back to the shift register or updates its FBP type as well, so its kind to schedule an
                // iteration at the end of each potential iteration in case it's important.
                if (!(this.GetSomeShiftRegisterChanged(structure) || this.CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(structure)) || (retry >= shiftRegisterCount && tq3 == false))
                {
                    // Loop statement is a way to resolve the infinite recursion of tunnels tracking/gate and shift regs...a better way would be
                    // better, but this is a good start.
                    Loop loop = structure as Loop;
                    // tq3 makes the unephemeralize step run at most once per visit of the
                    // structure. Without it, the continue below could repeat until maxIterations
                    // runs out.
                    if (tq3 == false && loop != null)
                    {
                        tq3 = true;
                        bool someTypeUnephemeralized = false;
                        foreach (LeftShiftRegister leftShiftRegister in loop.LeftShiftRegisters)
                        {
                            IDataType outerType, optOuterType;
                            Terminal rightInnerTerm = leftShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0);
                            outerType = rightInnerTerm.DataType;

                            // this code changes the output type of the right shift register to the "unephemeral" version
                            if (EphemeralDataTypeHelper.IsEphemeral(outerType))
                            {
                                someTypeUnephemeralized = true;
                                optOuterType = EphemeralDataType.MakeUnephemeral(outerType);
                                rightInnerTerm.DataType = optOuterType;

                                this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(leftShiftRegister);
                                continue;
                            }
                        }

                        // Skipping the break gives the re-marked left shift registers one more
                        // iteration to absorb the new type. This only happens while retry is still
                        // below maxIterations.
                        if (someTypeUnephemeralized)
                        {
                            continue;
                        }
                    }

                    // Just exit out if we don't need to repropagate the structure border elements, and we are done.
                    break;
                }
            }

            // Go through the last stage
            this.SetTypePropPhase(structure, TypePropPhase.StructureDone);
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                this.VisitBorderNode(borderNode);
            }
        }

        /// <summary>
        /// Input tunnels set their inner types once, on the structure's first iteration. Output
        /// tunnels and tunnels that are neither input nor output resolve only at StructureDone, and
        /// in other phases they re-mark themselves.
        /// </summary>
        protected override void VisitTunnel(DFIR.Tunnel tunnel)
        {
            TypePropPhase phase = this.GetStructureTypePropPhase(tunnel);

            // Only check for defaults when the structure isn't the wrong Type, or set to use the defaults...
            if (!tunnel.HasAttribute<bool>(this.TunnelUsesDefaultValuesForUnwiredCases))
            {
                this.TestRequiredTerminalsConnected(tunnel.Terminals.Where(Terminal.IsInput));
            }

            if (BorderNode.IsInput(tunnel))
            {
                // Once per input tunnel (Monoinput, Multiinput, etc.)
                if (phase == TypePropPhase.FirstIteration)
                {
                    PullInputType(tunnel.GetOuterTerminal(0));
                    IDataType type = tunnel.GetOuterTerminal(0).DataType;
                    IDataType innerType = type;

                    // Extract the array portion if the tunnel is set to auto-indexed.
                    if (tunnel.IsAutoIndexed)
                    {
                        if (type.IsArray)
                        {
                            int arrayRank = type.GetArrayRank();
                            innerType = DataTypeHelper.MakeArrayOrScalar(type.GetElementType(), (arrayRank - 1));
                        }
                        else
                        {
                            type = type.MakeArrayDataType();
                            tunnel.GetOuterTerminal(0).DataType = type;
                        }
                    }

                    // set the type on all the wires from the outputs that are now set
                    foreach (Terminal terminal in tunnel.Terminals)
                    {
                        if (Terminal.IsOutput(terminal))
                        {
                            terminal.DataType = innerType;
                        }
                    }
                }
            }
            else if (BorderNode.IsOutput(tunnel))
            {
                if (phase == TypePropPhase.StructureDone)
                {
                    // Run through all the inputs, and determine what the output should be
                    // set the type to match, and then mark only it for reissue
                    IDataType narrowestType = BuiltinDataType.Void;

                    // find the narrowest type
                    foreach (Terminal terminal in tunnel.Terminals)
                    {
                        if (Terminal.IsInput(terminal) && this.IsWiredWithSourcedWire(terminal))
                        {
                            PullInputType(terminal);
                            narrowestType = Widen(narrowestType, terminal.DataType);
                        }
                    }

                    // set the type on all the wires (inputs will be overwritten with the same type),
                    // OK, only do this on the auto-indexing tunnels if this tunnel is destroyed. Our validation relies on the type of the tunnel
                    // matching the terminals of the loop.
                    foreach (Terminal terminal in tunnel.Terminals.Where(Terminal.IsInput))
                    {
                        terminal.DataType = narrowestType;
                    }

                    // Wrap the type in an array if we are an auto-indexing output tunnel.
                    IDataType returnedType = narrowestType;
                    // Auto-indexing output adds one rank. For example, a Double inside becomes
                    // Double[], and Double[] becomes a rank-2 array.
                    if (tunnel.IsAutoIndexed)
                    {
                        if (narrowestType.IsArray)
                        {
                            returnedType = narrowestType.GetElementType().MakeArrayDataType(narrowestType.GetArrayRank() + 1);
                        }
                        else
                        {
                            returnedType = narrowestType.MakeArrayDataType();
                        }
                    }

                    tunnel.GetOuterTerminal(0).DataType = returnedType;
                }
                else
                {
                    // Make sure that if we have a question about what to do, we get done.
                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(tunnel);
                }
            }
            else
            {
                // IOE Tunnel, only one iteration must be taken.
                if (phase == TypePropPhase.StructureDone)
                {
                    // Run through all the inputs, and determine what the output should be
                    // set the type to match, and then mark only it for reissue
                    IDataType widestIOEType = BuiltinDataType.Void;

                    // find the widest type
                    foreach (Terminal terminal in tunnel.Terminals)
                    {
                        PullInputType(terminal);
                        widestIOEType = Widen(widestIOEType, terminal.DataType);
                    }

                    // set the type on all the wires (inputs will be overwritten with the same type),
                    // OK, only do this on the auto-indexing tunnels if this tunnel is destroyed. Our validation relies on the type of the tunnel
                    // matching the terminals of the loop.
                    foreach (Terminal terminal in tunnel.Terminals)
                    {
                        terminal.DataType = widestIOEType;
                    }
                }
                else
                {
                    // Make sure that if we have a question about what to do, we get done.
                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(tunnel);
                }
            }
        }

        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            this.TypeProp();
        }

        /// <summary>
        /// A wire widens the types of all terminals that share the first terminal's direction. It
        /// pushes the result to the other terminals and re-marks the nodes behind them.
        /// </summary>
        protected override void VisitWire(Wire wire)
        {
            if (wire.Terminals.Count > 0)
            {
                // On the diagram's first iteration, a backedge wire starts out void and asks its downstream nodes to rerun.
                if (this.GetDiagramTypePropPhase(wire) == TypePropPhase.FirstIteration && NodeSemanticUserMessagesHelper.GetSemanticUserMessages(wire, this.CallingSemanticAnalyzer).IsThisMessageSet(WireSpecificUserMessages.CycleBackedge))
                {
                    foreach (Terminal terminal in wire.Terminals)
                    {
                        terminal.DataType = BuiltinDataType.Void;
                        if (Terminal.IsConnectedOutput(terminal))
                        {
                            this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(terminal.ConnectedTerminal.ParentNode);
                        }
                    }

                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(wire);
                    return;
                }

                PullInputTypes(wire);

                // Widen the types of the source terminals and push the result to the sink terminals.
                Direction sourceDirection = wire.Terminals[0].Direction;
                IDataType wireType = BuiltinDataType.Void;
                foreach (Terminal terminal in wire.Terminals)
                {
                    if (terminal.Direction == sourceDirection)
                    {
                        wireType = Widen(wireType, terminal.DataType);
                    }
                    else if (!Terminal.IsInput(terminal) && terminal.DataType != wireType)
                    {
                        terminal.DataType = wireType;
                        if (Terminal.IsConnectedOutput(terminal))
                        {
                            this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(terminal.ConnectedTerminal.ParentNode);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Integer types tried in order when converting to an integer
        /// </summary>
        private static IDataType[] _integerTypes = new IDataType[] { 
            BuiltinDataType.SByte, 
            BuiltinDataType.Byte, 
            BuiltinDataType.Int16, 
            BuiltinDataType.UInt16, 
            BuiltinDataType.Int32, 
            BuiltinDataType.UInt32,
            BuiltinDataType.Int64, 
            BuiltinDataType.UInt64, 
        };

        /// <summary>
        /// Numeric types tried in order when converting to a numeric
        /// </summary>
        private static IDataType[] _numericTypes = new IDataType[] { 
            BuiltinDataType.SByte, 
            BuiltinDataType.Byte, 
            BuiltinDataType.Int16, 
            BuiltinDataType.UInt16, 
            BuiltinDataType.Int32, 
            BuiltinDataType.UInt32,
            BuiltinDataType.Int64, 
            BuiltinDataType.UInt64, 
            BuiltinDataType.Single, 
            BuiltinDataType.Double,
        };

        /// <summary>
        /// Default data type for arrays
        /// </summary>
        internal static IDataType _DefaultArrayNodeBaseType = BuiltinDataType.Double;

        /// <summary>
        /// Default FBP type for indexing into arrays
        /// </summary>
        internal static IDataType _ArrayNodeIndexTerminalType = BuiltinDataType.Int32;

        /// <summary>
        /// Comparer class that allows for the CaseSelectorRange IComparable interface to be
        /// implemented for the success/failure of problems with range gaps and overlaps.
        /// </summary>
        internal class CaseSelectorRangeComparer : IComparer<CaseSelectorRange>
        {
            private CaseSelectorRangeComparer()
            {
                this._comparerDelegate = _NumericComparer;
            }

            private CaseSelectorRangeComparer(bool caseSensitive)
            {
                if (caseSensitive)
                {
                    this._comparerDelegate = _StringCaseSensitiveComparer;
                }
                else
                {
                    this._comparerDelegate = _StringCaseInsensitiveComparer;
                }
            }

            internal static CaseSelectorRangeComparer CreateStringCaseSelectorRangeComparer(bool caseSensitive)
            {
                return new CaseSelectorRangeComparer(caseSensitive);
            }

            internal static CaseSelectorRangeComparer CreateNumericCaseSelectorRangeComparer()
            {
                return new CaseSelectorRangeComparer();
            }  
            
            private DataComparer _comparerDelegate { get; set; }

            internal delegate int DataComparer(object data1, object data2);

            #region IComparer<CaseSelectorRange> Members

            #region Standard Comparison Functions
            /// <summary>
            /// The numeric comparer needs both values to be IComparable of the same runtime type,
            /// so ranges must already be converted to the selector type.
            /// </summary>
            internal static DataComparer _NumericComparer = delegate(object data1, object data2)
            {
                return ((IComparable)data1).CompareTo(data2);
            };

            internal static DataComparer _StringCaseSensitiveComparer = delegate(object data1, object data2)
            {
                return string.Compare((string)data1, (string)data2, StringComparison.Ordinal);
            };

            internal static DataComparer _StringCaseInsensitiveComparer = delegate(object data1, object data2)
            {
                return string.Compare((string)data1, (string)data2, StringComparison.OrdinalIgnoreCase);
            };
            #endregion

            /// <summary>
            /// Compare function for the case slector.
            /// </summary>
            /// <param name="range1">First range</param>
            /// <param name="range2">Second range</param>
            /// <returns>1 if range1 &gt; range2, 0 is range1 == range2, and -1 for range1 &lt; range2</returns>
            public int Compare(CaseSelectorRange range1, CaseSelectorRange range2)
            {
                #region low range comparision
                // This compares the low values first, and assumes that higher values are meant
                // to overwrite lower data points.  For example, the case structure selector wires
                // are talking to a switch statement in C.  If we were to compare by going through the
                // low values last, then case 1, followed by case 2:, would execute only case 2:.
                // By comparing higher values last, case 1, followed by case 2: will execute the case 1 only
                if (range1.Range.LowValue != range2.Range.LowValue)
                {
                    if (range1.Range.IsRangeToNegativeInfinity)
                    {
                        return -1;
                    }

                    if (range2.Range.IsRangeToNegativeInfinity)
                    {
                        return 1;
                    }

                    int result = _comparerDelegate(range1.Range.LowValue, range2.Range.LowValue);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                #endregion
                #region high range comparision
                if (range1.Range.HighValue != range2.Range.HighValue)
                {
                    if (range1.Range.IsRangeToPositiveInfinity)
                    {
                        return 1;
                    }

                    if (range2.Range.IsRangeToPositiveInfinity)
                    {
                        return -1;
                    }

                    return _comparerDelegate(range1.Range.HighValue, range2.Range.HighValue);
                }
                #endregion

                // the ranges are exactly the same
                return 0;
            }
            #endregion
        }
    }
}
