using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using NationalInstruments.SourceModel.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.CoreRuntime;
using TypeCode = System.TypeCode;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler
{
    /// <summary>
    /// This class enumerates through the entire DFIR, and defines storage only the first time 
    /// a DataItem is referenced.
    /// </summary>
    public class AllocatorVisitor : NodeVisitor
    {
        /// <summary>
        /// Allocator dictionary
        /// </summary>
        private AllocatorDictionary AllocatorDictionary
        {
            get { return _moduleBuilder.AllocatorDictionary; }
        }

        /// <summary>
        /// Builder for the current VI
        /// </summary>
        private ModuleBuilder _moduleBuilder;

        /// <summary>
        /// The vi builder for the current VI being visited
        /// When the allocator visitor is constructed this should be null
        /// </summary>
        private ViBuilder _viBuilder;

        /// <summary>
        /// Static tables keyed by integer TypeCode. They are rebuilt on each construction, so the
        /// last visitor constructed owns the contents.
        /// </summary>
        static Dictionary<TypeCode, object> _typeCodeToNegativeInfinity;
        static Dictionary<TypeCode, object> _typeCodeToPositiveInfinity;
        
        /// <summary>
        /// AllocatorVisitor constructor.
        /// </summary>
        /// <param name="builder">VI builder</param>
        public AllocatorVisitor(ModuleBuilder builder)
        {
            _moduleBuilder = builder;
            InitializeInfinityMaps();
        }

        /// <summary>
        /// Create the dictionaries that track mapping of TypeCode to least and greatest values.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void InitializeInfinityMaps()
        {   // create the dictionary of least values
            // The open ends of a case range map to these values. A TypeCode missing from this
            // table fails the asserts in VisitCaseStructure.
            _typeCodeToNegativeInfinity = new Dictionary<TypeCode, object>();
            _typeCodeToNegativeInfinity.Add(TypeCode.Byte, Byte.MinValue);
            _typeCodeToNegativeInfinity.Add(TypeCode.SByte, SByte.MinValue);
            _typeCodeToNegativeInfinity.Add(TypeCode.Int16, Int16.MinValue);
            _typeCodeToNegativeInfinity.Add(TypeCode.Int32, Int32.MinValue);
            _typeCodeToNegativeInfinity.Add(TypeCode.UInt16, UInt16.MinValue);
            _typeCodeToNegativeInfinity.Add(TypeCode.UInt32, UInt32.MinValue);
            // Int64 and UInt64 hold boxed 32-bit values here, so the boxed type differs from the
            // key's TypeCode. UInt64 is given UInt32.MinValue as its least value.
            _typeCodeToNegativeInfinity.Add(TypeCode.Int64, Int32.MinValue);
            _typeCodeToNegativeInfinity.Add(TypeCode.UInt64, UInt32.MinValue);
                
            // create the dictionary of greatest values
            _typeCodeToPositiveInfinity = new Dictionary<TypeCode, object>(); 
            _typeCodeToPositiveInfinity.Add(TypeCode.Byte, Byte.MaxValue);
            _typeCodeToPositiveInfinity.Add(TypeCode.SByte, SByte.MaxValue);
            _typeCodeToPositiveInfinity.Add(TypeCode.Int16, Int16.MaxValue);
            _typeCodeToPositiveInfinity.Add(TypeCode.Int32, Int32.MaxValue);
            _typeCodeToPositiveInfinity.Add(TypeCode.UInt16, UInt16.MaxValue);
            _typeCodeToPositiveInfinity.Add(TypeCode.UInt32, UInt32.MaxValue);
            // With this table, a range such as "5.." on an Int64 selector gets Int32.MaxValue as
            // its high bound.
            _typeCodeToPositiveInfinity.Add(TypeCode.Int64, Int32.MaxValue);
            _typeCodeToPositiveInfinity.Add(TypeCode.UInt64, UInt32.MaxValue);
        }

        /// <summary>
        /// Adds a name/data builder pair to the index.  
        /// </summary>
        /// <param name="constantName">The name of the constant to add</param>
        /// <param name="type">The constant's data type</param>
        /// <param name="value">The constant's value</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "type", Justification = "TODO")]
        public void AddIfNew(string constantName, IDataType type, object value)
        {
            DataBuilder dataBuilder;
            // A missing name leaves dataBuilder null, so a null test covers both the absent case
            // and a stored null.
            AllocatorDictionary.TryGetValue(constantName, out dataBuilder);

            // Only the first call for a name defines storage. Later calls with the same name keep
            // the first value and ignore the new one.
            if (dataBuilder == null)
            {   // add a new DataBuilder for constantName
                // The type argument is not used; the constant's layout comes only from value.
                dataBuilder = _moduleBuilder.DefineConstant(value);
                AllocatorDictionary.Add(constantName, dataBuilder);
            }
        }

        /// <summary>
        /// Adds a name/data builder pair to the index.  
        /// </summary>
        /// <param name="name">The name of the builder to add</param>
        /// <param name="db">The data builder to add</param>
        public void AddIfNew(string name, DataBuilder db)
        {
            DataBuilder dataBuilder;
            AllocatorDictionary.TryGetValue(name, out dataBuilder);

            // If the name is already present, db is dropped. The caller's builder has already been
            // defined in the module and is simply left unmapped.
            if (dataBuilder == null)
            {
                AllocatorDictionary.Add(name, db);
            }
        }

        #region VisitNode
        /// <summary>
        /// Visit constant
        /// </summary>
        /// <param name="constant">The constant DFIR node</param>
        protected override void VisitConstant(Constant constant)
        {
            // Unwired constants get no storage at all.
            if (constant.OutputTerminal.IsConnected) 
            {
                // Default value for a constant of reference type will be a reference to a byte block
                // with a single 0x00 byte.
                DataBuilder dataBuilder;
				// Arrays and strings are variable-sized, so they go to global storage that takes
				// the initial value. Fixed-size values share the constant region.
				if (constant.DataType.IsArray || constant.DataType == BuiltinDataType.String)
                {   // arrays and string constants are created as global data builders.
                    dataBuilder = _moduleBuilder.DefineGlobal(constant.DataType, constant.Value);
                }
                else
                {   // other constants are store in the global constant data region.
                    dataBuilder = _moduleBuilder.DefineConstant(constant.Value);
                }

                // create a mapping from constant to data builder
                AllocatorDictionary.Add(constant.Terminals[0], dataBuilder);
            }
        }

        /// <summary>
        /// Visit wire
        /// </summary>
        /// <param name="wire">The wire DFIR node</param>
        protected override void VisitWire(Wire wire)
        {
            // There should only be a single terminal with data flow in the direction
            Terminal sourceTerminal = wire.Terminals.Where(terminal => terminal.Direction == Direction.Input).Single();
            // A wire is expected to be visited after the node that drives it. The source
            // terminal's owner must already have mapped its storage.
            LogicException.Assert(sourceTerminal.ConnectedTerminal != null);
            // A source without storage, such as a sequence-wire output, ends the wire here, and
            // its sinks stay unmapped.
            DataBuilder builder = AllocatorDictionary.Find(sourceTerminal.ConnectedTerminal);
            if(null == builder)
            {
                return;
            }
            // Traverse through all the out direction terminals and map to the builder allocated by the in direction terminal.
            foreach(Terminal terminal in wire.Terminals)
            {
                if(terminal.Direction == Direction.Output && terminal.IsConnected)
                { 
                    // Every sink of a wire aliases the source's storage, so one value flows
                    // without copies. The key is the sink node's terminal, not the wire's own.
                    AllocatorDictionary.Add(terminal.ConnectedTerminal, builder);
                }
            }
        }
        
        /// <summary>
        /// Visit Case Selector
        /// </summary>
        /// <param name="caseSelector">Node that represents the selector of the case structure.</param>
        protected override void VisitCaseSelector(CaseSelector caseSelector)
        {
            DataBuilder selectorDataBuilder;
            foreach (Terminal terminal in caseSelector.Terminals)
            {
                if (terminal.Direction == Direction.Output)
                {
                    // Every output of the selector reuses the storage of the outer input terminal
                    // 0, so inner diagrams read the selector value in place.
                    selectorDataBuilder = AllocatorDictionary.Find(caseSelector.GetOuterTerminal(0));
                    AllocatorDictionary.Add(terminal, selectorDataBuilder);
                }
            }
        }

        /// <summary>
        /// Visit <see cref="FormatIntoStringNode"/>
        /// </summary>
        /// <param name="formatIntoStringNode">Node that represents FormatIntoString node</param>
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // Allocator does not allocate storage for wire in and out parameter.
            // Needs to correctly allocate output string buffer
            DataBuilder dataBuilder = _viBuilder.DefineLocal(formatIntoStringNode.OutputTerminal.DataType, string.Empty);
            // The output buffer starts as an empty string.
            AllocatorDictionary.Add(formatIntoStringNode.OutputTerminal, dataBuilder);
        }

        /// <summary>
        /// Visit the <see cref="ScanFromStringNode"/>
        /// </summary>
        /// <param name="scanFromStringNode">The scan from string node</param>
        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // Error-typed terminals get neither a default global nor a local.
            foreach (Terminal terminal in scanFromStringNode.Terminals)
            {
                // top side non-connected in terminal or bottom side out terminal
                if (terminal.Direction == Direction.Input && 
                    !terminal.IsConnected && 
                    terminal.DataType != BuiltinDataType.FromType(typeof(Error)))
                {
                    // Define the constant global value with a default value
                    DataBuilder builder = _moduleBuilder.DefineGlobal(terminal.DataType, null);
                    AllocatorDictionary.Add(terminal, builder);
                }
                else if (terminal.Direction == Direction.Output && terminal.DataType != BuiltinDataType.FromType(typeof(Error)))
                {
                    // Allocates a temp for each out terminal on the node
                    DataBuilder terminalDataBuilder = _viBuilder.DefineLocal(terminal.DataType);
                    AllocatorDictionary.Add(terminal, terminalDataBuilder);
                }
            }
        }

        /// <summary>
        /// Visit node
        /// </summary>
        /// <param name="node">The node DFIR node</param>
        protected override void VisitNode(Node node)
        {
            foreach (Terminal terminal in node.Terminals)
            {
                // An unwired input still needs a value to read, so it gets a global holding the
                // type's default.
                if (terminal.Direction == Direction.Input && !terminal.IsConnected)
                {
                    // Define the constant global value with a default value
                    DataBuilder builder = _moduleBuilder.DefineGlobal(terminal.DataType, null);
                    AllocatorDictionary.Add(terminal, builder);
                }
                else if (terminal.Direction == Direction.Output)
                {
                    // Allocates a temp for each out terminal on the node
                    DataBuilder terminalDataBuilder = _viBuilder.DefineLocal(terminal.DataType);
                    AllocatorDictionary.Add(terminal, terminalDataBuilder);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool TreatParameterAsInOutTerminalPair(IParameterInfo parameterInfo)
        {
            // By-reference parameters appear as an input terminal plus an output terminal that
            // share one storage location.
            if (parameterInfo.ParameterType.IsByRef)
            {
                return true;
            }

            // Paramaters that are marked as InOutTerminal might not be marked as by reference
            var attributes = parameterInfo.GetCustomAttributes(typeof(InOutTerminal), false);
            // GetCustomAttributes returns an empty array when the attribute is absent, which
            // yields false.
            return attributes.Length > 0;
        }

        /// <summary>
        /// Visit method call
        /// </summary>
        /// <param name="methodCall">The method call DFIR node</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            IDataType x3SequenceWireDataType = X3SequenceWireDataType.DataType;  
            var parameterInfos = methodCall.Overloads[methodCall.ResolvedOverload].GetParameters();
            object defaultDataValue = null;
            DataBuilder inOutBuilder = null;
          
            var targetMnenomics = methodCall.Overloads[methodCall.ResolvedOverload].GetCustomAttributes(typeof(CustomTargetMnemonic), false);
            // The "as" cast yields null for an attribute of a different type, and then .Value
            // throws.
            if (targetMnenomics.Length == 1 && (targetMnenomics[0] as CustomTargetMnemonic).Value.Equals("StartBlock"))
            {
                DataBuilder dataBuilder = _moduleBuilder.DefineGlobal(BuiltinDataType.Byte, defaultDataValue);
                // The key uses the VI name and the source node id, so each start block in each VI
                // gets its own byte flag. A repeat visit keeps the first flag.
                string blockId = "StartBlock:" + methodCall.VI.Name + ":" + methodCall.SourceNodeId;
                AddIfNew(blockId, dataBuilder);

                // start block has an error output terminal that is also allocated
                foreach (Terminal terminal in methodCall.Terminals)
                {
                    if (terminal.Direction == Direction.Output && terminal.DataType != x3SequenceWireDataType)
                    {
                        // Allocates a temp for each out terminal on the node
                        DataBuilder terminalDataBuilder = _viBuilder.DefineLocal(terminal.DataType);
                        AllocatorDictionary.Add(terminal, terminalDataBuilder);
                    }
                }
            }
            else if (targetMnenomics.Length == 1 && (targetMnenomics[0] as CustomTargetMnemonic).Value.Equals("Global"))
            {
                // Setting a global names it by the value already stored for terminal 0. That
                // terminal is expected to be fed by a string constant mapped earlier. The global's
                // storage is keyed by that string, not by a terminal.
                if (methodCall.TargetName.Leaf.Equals(Globals.SetGlobalVariable))
                {
                    DataBuilder builder = _moduleBuilder.DefineGlobal(methodCall.Terminals[1].DataType, null);
                    string name = (string)AllocatorDictionary.Find(methodCall.Terminals[0]).Value;
   
                    AddIfNew(name, builder);
                }
                else
                {
                    // Any other "Global" call only maps terminal 1 to a new local.
                    DataBuilder builder = _viBuilder.DefineLocal(methodCall.Terminals[1].DataType);
                    AllocatorDictionary.Add(methodCall.Terminals[1], builder);
                }
            }
            else if(targetMnenomics.Length == 1 && 
                (targetMnenomics[0] as CustomTargetMnemonic).Value.Equals("RxeSysCall"))
            {
                // index never advances in this branch, so every terminal is checked against
                // parameter 0.
                int index = 0;
                foreach(Terminal terminal in methodCall.Terminals)
                {
                    DataBuilder builder = AllocatorDictionary.Find(terminal);

                    // inOutBuilder is computed here but never read in this branch. Every output
                    // gets a fresh local.
                    inOutBuilder = TreatParameterAsInOutTerminalPair(parameterInfos[index]) ? builder : null;

                    if (terminal.Direction == Direction.Output)
                    {
                        builder = _viBuilder.DefineLocal(terminal.DataType);
                        AllocatorDictionary.Add(terminal, builder);
                    }
                }
            }
            else
            {
                int index = 0;
                foreach (Terminal terminal in methodCall.Terminals)
                {
                    // Sequence wires carry no data, so they are skipped in both directions. Their
                    // terminals still advance index.
                    if (terminal.Direction == Direction.Input && terminal.DataType != x3SequenceWireDataType)
                    {
                        if (terminal.IsConnected)
                        {
                            DataBuilder dataBuilder = AllocatorDictionary.Find(terminal);
                            LogicException.Assert(AllocatorDictionary.Find(terminal) != null);
                            // The pairing relies on the output of a by-ref parameter coming right
                            // after its input in the terminal order. The next output then reuses
                            // the input's storage.
                            inOutBuilder = TreatParameterAsInOutTerminalPair(parameterInfos[index]) ? dataBuilder : null;
                        }
                    }
                    else if (terminal.Direction == Direction.Output && terminal.DataType != x3SequenceWireDataType)
                    {
                        DataBuilder dataBuilder;
                        if (inOutBuilder != null)
                        {
                            // The output shares the input's storage and consumes the pairing, so a
                            // later output gets its own local.
                            dataBuilder = inOutBuilder;
                            // Mark builder as consumed.
                            inOutBuilder = null;

                            // Decrement the index, since we are not allocating new storage here.
                            index--;
                        }
                        else
                        {
                            // Allocates a temporary for each out terminal on the node
                            dataBuilder = _viBuilder.DefineLocal(terminal.DataType);
                        }

                        AllocatorDictionary.Add(terminal, dataBuilder);
                    }
                    // Counts every terminal that is not a paired output, including skipped
                    // sequence wires. Terminal order has to match the parameter order.
                    index++;
                }
           
                // Mutex / Re-entrancy
                if(methodCall.Overloads[methodCall.ResolvedOverload] is NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument)
                {
                    NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument subVi = (methodCall.Overloads[methodCall.ResolvedOverload] as NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument);
                    // One mutex per subVI name: AddIfNew keeps the first, so a second call site's
                    // mutex is defined but not mapped. That second call still reassigns MyMutex
                    // below.
                    DataBuilder builder = _moduleBuilder.DefineMutex();
                    string mutexName = subVi.Name.ToString();
                    AddIfNew(mutexName, builder);

                    ViBuilder viBuilder = _moduleBuilder.CreateOrGetVI(subVi.Name.ToString(), subVi.IsReentrant);
                    // Each call site adds a UInt32 local to the subVI and overwrites
                    // CallingClumpStore, so the last call site visited wins.
                    DataBuilder indexBuilder = viBuilder.DefineLocal(BuiltinDataType.UInt32, null);
                    viBuilder.RootClump.CallingClumpStore = indexBuilder;

                    viBuilder.MyMutex = builder;
                    viBuilder.IsSubVI = true;
                }
            }
        }

        /// <summary>
        /// Visit the <see cref="VirtualInstrument" /> node.
        /// </summary>
        /// <param name="virtualInstrument">The VirtualInstrument node.</param>
        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {

            // Must run before the diagram is walked, since node visits define locals on
            // _viBuilder.
            _viBuilder = _moduleBuilder.CreateOrGetVI(virtualInstrument.Name, virtualInstrument.IsReentrant);
            
            // Only the first diagram is visited.
            virtualInstrument.Diagrams[0].AcceptVisitor(this);
        }

        /// <summary>
        /// Visit the <see cref="Diagram" /> node.
        /// </summary>
        /// <param name="diagram">The Diagram node.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (var node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visit the <see cref="Loop" /> node.
        /// </summary>
        /// <param name="loop">The Loop node.</param>
        protected override void VisitLoop(Loop loop)
        {
            VisitStructure(loop);
        }

        /// <summary>
        /// Visit the <see cref="Structure" /> node.
        /// </summary>
        /// <param name="structure">The Structure node.</param>
        protected override void VisitStructure(Structure structure)
        {
            // Incoming inner-to-outer BorderNodes
            foreach (var border in structure.BorderNodes.Where(node => node.Direction == Direction.Input))
            {
                border.AcceptVisitor(this);
            }

            // Inner diagram(s)
            foreach (var diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }

            // Outgoing outer-to-inner BorderNodes
            foreach (var border in structure.BorderNodes
                                    .Where(node => node.Direction == Direction.Output && !(node is LoopCondition)))
            {
                border.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visit the <see cref="CaseStructure" /> node.
        /// </summary>
        /// <param name="caseStructure">The CaseStructure node.</param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            foreach (CaseSelectorRange rangeIndexPair in caseStructure.Selector.Ranges)
            {
                IDataType rangeType = rangeIndexPair.Range.DataType;

                // The default case range will always unconditionally be dispatched, so we don't need
                // to allocate change constants associated with the case range itself.
                if (rangeIndexPair.DiagramIndex != caseStructure.Selector.DefaultDiagramIndex)
                {
                    // The representation of the default range is not permitted to be a value.
                    // The corresponding diagram (lowest or greatest value for the situation) uses the range to express how the selector
                    // result is mapped to the diagram.  There is no value that represents the diagram.
                    if (rangeIndexPair.Range.IsSingleValue)
                    {
                        DataBuilder lowLocationDataBuilder = null;

                        IDataType valueType = rangeIndexPair.Range.LowValue.GetDataType();
                        if (valueType.IsArray || valueType == BuiltinDataType.String)
                        {   // arrays and string constants are created as global data builders.
                            lowLocationDataBuilder = _moduleBuilder.DefineGlobal(valueType, rangeIndexPair.Range.LowValue);
                        }
                        else
                        {   // other constants are store in the global constant data region.
                            lowLocationDataBuilder = _moduleBuilder.DefineConstant(rangeIndexPair.Range.LowValue);
                        }

                        // map the low value storage to the range
                        AllocatorDictionary.Add(
                            new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(rangeIndexPair, CaseSelectorRangeBound.Low),
                            lowLocationDataBuilder);
                    }
                    else
                    {
                        // get the marked lowest value for the range data type from the dictionary
                        LogicException.Assert(_typeCodeToNegativeInfinity.ContainsKey(rangeType.TypeCode),
                                              "Range TypeCode for negative infinity is not valid integer type");
                        LogicException.Assert(_typeCodeToPositiveInfinity.ContainsKey(rangeType.TypeCode),
                                              "Range TypeCode for positive infinity is not valid integer type");

                        object rangeTypeNegativeInfinity = _typeCodeToNegativeInfinity[rangeType.TypeCode];
                        object rangeTypePositiveInfinity = _typeCodeToPositiveInfinity[rangeType.TypeCode];

                        // If this range extends from something to negative infinity, then assign the mapped value
                        // to the least value for the VM data type, otherwise assign it to specified value.
                        object low = rangeIndexPair.Range.IsRangeToNegativeInfinity ? rangeTypeNegativeInfinity : rangeIndexPair.Range.LowValue;

                        // If this range extends from something to positive infinity, then assign the mapped value
                        // to the greatest value for the VM data type, otherwise assign it to specified value.
                        object high = rangeIndexPair.Range.IsRangeToPositiveInfinity ? rangeTypePositiveInfinity : rangeIndexPair.Range.HighValue;

                        // Range bounds always go to the constant region, even for array or
                        // string-typed ranges, unlike single values.
                        DataBuilder lowLocationDataBuilder = _moduleBuilder.DefineConstant(low);
                        DataBuilder highLocationDataBuilder = _moduleBuilder.DefineConstant(high);

                        // map the low and high value storage to the range
                        AllocatorDictionary.Add(
                            new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(rangeIndexPair, CaseSelectorRangeBound.Low),
                            lowLocationDataBuilder);
                        AllocatorDictionary.Add(
                            new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(rangeIndexPair, CaseSelectorRangeBound.High),
                            highLocationDataBuilder);
                    }
                }
            }

            // Range storage is defined before the structure body is walked.
            VisitStructure(caseStructure);
        }

        /// <summary>
        /// Visit the <see cref="WhileLoop" /> node.
        /// </summary>
        /// <param name="whileLoop">The WhileLoop node.</param>
        protected override void VisitWhileLoop(WhileLoop whileLoop)
        {
            VisitLoop(whileLoop);
        }

        /// <summary>
        /// Visit the <see cref="LeftShiftRegister" /> node.
        /// </summary>
        /// <param name="leftShiftRegister">The leftShiftRegister node.</param>
        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Allocate a temp for this node - the global allocation occurs on the outer terminal of the border node
            var builder = _viBuilder.DefineLocal(leftShiftRegister.Terminals[0].DataType);

            // Outer terminal is 0-th index on border node
            AllocatorDictionary.Add(leftShiftRegister.GetInnerTerminal(0, 0), builder);
            builder = _viBuilder.DefineLocal(leftShiftRegister.Terminals[0].DataType);
            AllocatorDictionary.Add(leftShiftRegister, builder);
        }

        /// <summary>
        /// Visit the <see cref="RightShiftRegister" /> node.
        /// </summary>
        /// <param name="rightShiftRegister">The rightShiftRegister node.</param>
        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            // Couldnt do it the other way around... LoopInner is 0 which is not a valid block index
            DataBuilder dataBuilder = AllocatorDictionary.Find(rightShiftRegister.GetInnerTerminal(0,0));
            AllocatorDictionary.Add(rightShiftRegister.GetOuterTerminal(0), dataBuilder);
        }

        /// <summary>
        /// Visit the <see cref="Tunnel" /> node.
        /// </summary>
        /// <param name="tunnel">The tunnel node.</param>
        protected override void VisitTunnel(Tunnel tunnel)
        {
            if (tunnel.Direction == Direction.Input)
            {
                // Inner outputs alias the outer source, so no copy happens entering the structure.
                DataBuilder sourceDataBuilder = AllocatorDictionary.Find(tunnel.GetOuterTerminal(0));

                foreach (var terminal in tunnel.Terminals.Where(t => t.Direction == Direction.Output))
                {
                    AllocatorDictionary.Add(terminal, sourceDataBuilder);
                }
            }
            else
            {
                // Each case frame writes the same output tunnel, so it needs its own local rather
                // than aliasing one frame's value.
                if (tunnel.ParentStructure is CaseStructure)
                {   // Allocate a new tunnel result location
                    DataBuilder node0Builder = _viBuilder.DefineLocal(tunnel.Terminals[0].DataType);
                    AllocatorDictionary.Add(tunnel.GetOuterTerminal(0), node0Builder);
                }
                else
                {
                    // In loops and other structures, the outer terminal aliases the inner value.
                    DataBuilder node0Builder = AllocatorDictionary.Find(tunnel.GetInnerTerminal(0, 0));
                    AllocatorDictionary.Add(tunnel.GetOuterTerminal(0), node0Builder);
                }
            }
        }

        /// <summary>
        /// Visit the <see cref="x:DataAccessor" /> node.
        /// </summary>
        /// <param name="dataAccessor">The DataAccessor node.</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {

            // Sequence-wire data items carry no value and get no storage or parameter.
            if (dataAccessor.DataItem.DataType == X3SequenceWireDataType.DataType)
            {
                return;
            }

            DataBuilder builder;
            // Becomes false when the data item was seen before, so every accessor after the first
            // shares storage, and only the first adds a connector-pane parameter.
            bool addParameter = true;
            // first consider DataItems holding a string or an array to be global
            if (dataAccessor.Terminal.DataType.TypeCode == TypeCode.String || dataAccessor.Terminal.DataType.IsArray)
            {
                builder = AllocatorDictionary.Find(dataAccessor.DataItem);
                if (builder == null)
                {
                    // A null default falls back to the type's default value, so array and string
                    // storage always starts initialized.
                    object defaultInternalValue = dataAccessor.DataItem.DefaultValue ?? dataAccessor.Terminal.DataType.CreateDefaultValue();

                    // In a subVI, array and string items become locals instead of globals.
                    if (_viBuilder.IsSubVI)
                    {   // For subvis it is now important to handle the local variable/globals case correctly.
                        builder = _viBuilder.DefineLocal(dataAccessor.Terminal.DataType, defaultInternalValue);
                    }
                    else
                    {
                        builder = _moduleBuilder.DefineGlobal(dataAccessor.Terminal.DataType, defaultInternalValue);
                    }
                    AllocatorDictionary.Add(dataAccessor.DataItem, builder);
                }
                else
                {
                    addParameter = false;
                }
            }
            else
            {
                builder = AllocatorDictionary.Find(dataAccessor.DataItem);
                if (builder == null)
                {	// This is the first encounter of this dataitem...
                    if (dataAccessor.DataItem.DefaultValue != null)
                    {
                        builder = _viBuilder.DefineLocal(dataAccessor.Terminal.DataType, dataAccessor.DataItem.DefaultValue);
                    }
                    else
                    {
                        builder = _viBuilder.DefineLocal(dataAccessor.Terminal.DataType);
                    }
                    AllocatorDictionary.Add(dataAccessor.DataItem, builder);

                }
                else
                {
                    // != null so we've already added this parameter to the VI
                    addParameter = false;
                }
            }

            if (dataAccessor.Terminal.Direction == Direction.Input)
            {
                // Input accessors are keyed by the node, not by the terminal, unlike outputs.
                AllocatorDictionary.Add(dataAccessor, builder);
            }
            else
            {
                AllocatorDictionary.Add(dataAccessor.Terminal, builder);
            }


            // These nodes can have 0 or more terminals. Each terminal on a graphical node has a UI appearance. So, 
            // the decision to create a dispatch parameter will depend on the graphical UI.

            DataItemConnectorPaneConfiguration connectorPaneSice = dataAccessor.DataItem.ConnectorPaneConfiguration;
            if (connectorPaneSice != DataItemConnectorPaneConfiguration.None)
            {
                if (addParameter)
                {	// add the new paramter...
                    Parameter parameter = new Parameter(
                         builder,
                         builder.BuilderType,
                         dataAccessor.DataItem.ConnectorPaneIndex,
                         connectorPaneSice == DataItemConnectorPaneConfiguration.Input || connectorPaneSice == DataItemConnectorPaneConfiguration.InputOutput,
                         connectorPaneSice == DataItemConnectorPaneConfiguration.Output || connectorPaneSice == DataItemConnectorPaneConfiguration.InputOutput);

                    // only the "Main VI" should have connector pane configurations for now
                    ViBuilder mainViBuilder = _moduleBuilder.CreateOrGetVI(dataAccessor.VI.Name, dataAccessor.VI.IsReentrant);
                    // The parameter goes to the VI that owns the accessor, looked up by name.
                    mainViBuilder.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// Visit the <see cref="Primitive" /> node.
        /// </summary>
        /// <param name="primitive">The Primitive node.</param>
        protected override void VisitPrimitive(Primitive primitive)
        {
            StringSubsetPrimitive stringSubsetPrimitive = primitive as StringSubsetPrimitive;
            if (stringSubsetPrimitive != null)
            {
                // String subset doesn't have error/inout/outout terminals and needs specific lengthterminal allocation
                foreach (Terminal terminal in stringSubsetPrimitive.Terminals)
                {
                    // Unwired length keeps no storage, which leaves the emitter to pick the
                    // length.
                    if (terminal.Direction == Direction.Input && !terminal.IsConnected)
                    {
                        if (terminal != stringSubsetPrimitive.LengthTerminal)
                        {
                            // Define the constant global value with a default value
                            DataBuilder builder = _moduleBuilder.DefineGlobal(terminal.DataType, null);
                            AllocatorDictionary.Add(terminal, builder);
                        }
                    }
                    else if (terminal.Direction == Direction.Output)
                    {
                        // Allocates a temp for each out terminal on the node
                        DataBuilder terminalDataBuilder = _viBuilder.DefineLocal(terminal.DataType);
                        AllocatorDictionary.Add(terminal, terminalDataBuilder);
                    }
                }
            }
            else
            {
                VisitNode(primitive);
            }
        }

        /// <summary>
        /// Visit the <see cref="ConfigurableGlobal" /> node.
        /// </summary>
        /// <param name="configurableGlobal">The ConfigurableGlobal node.</param>
        protected override void VisitConfigurableGlobal(ConfigurableGlobal configurableGlobal)
        {
            foreach (var terminal in configurableGlobal.Terminals)
            {
                DataBuilder dataBuilder;
                // The key joins the identifier with the data type's string form, so one identifier
                // with several types gets one global per type.
                string name = configurableGlobal.Identifier + terminal.DataType;
                if(!AllocatorDictionary.TryGetValue(name, out dataBuilder))
                {
                    // Strings start empty; other types get the builder's default for a null value.
                    object defaultValue = terminal.DataType.Equals(BuiltinDataType.String) ? string.Empty : null;
                    dataBuilder = _moduleBuilder.DefineGlobal(terminal.DataType, defaultValue);
                    // The lookup just above already shows the name is absent, so this always adds
                    // it.
                    AddIfNew(name, dataBuilder);
                }

                // Outputs read into a fresh local each time; inputs use only the shared global.
                if (terminal.Direction == Direction.Output)
                {
                    DataBuilder terminalDataBuilder = _viBuilder.DefineLocal(terminal.DataType);
                    AllocatorDictionary.Add(terminal, terminalDataBuilder);
                }
            }
        }
        #endregion
    }
}
