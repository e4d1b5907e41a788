using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Represents a collection of expressions representing a Vireo function in VI text (a Vireo context)
    /// </summary>
    [Serializable]
    public class VIBuilder
    {
        private readonly List<Parameter> _parameters;

        private readonly List<DataBuilder> _locals;

        /// <summary>
        /// The Vireo Compiler reserves 1 as the ID for the
        /// clump of instructions outside top-level/mouse-down
        /// event structures.
        /// </summary>
        private const int RootClumpId = 1;

        internal EventSpecsDataBuilders Events { get; }

        /// <summary>
        /// List of parameters in this VI.
        /// </summary>
        public IReadOnlyList<Parameter> Parameters => _parameters;

        /// <summary>
        /// Add a parameter to the VI
        /// </summary>
        public void AddParameter(Parameter parameter)
        {
            _parameters.Add(parameter);
        }

        /// <summary>
        /// The name of the VI
        /// </summary>
        public QualifiedName Name { get; }

        /// <summary>
        /// List of local variables in the VI
        /// </summary>
        public IReadOnlyList<DataBuilder> Locals => _locals;

        /// <summary>
        /// Instrumentation phase needs a data builder that represents the name of the VI.
        /// </summary>
        public DataBuilder VINameDataBuilder { get; }

        /// <summary>
        /// Indicates that the VI is a subVI that can have its entry point at any location.
        /// </summary>
        public bool IsSubVI { get; set; }

        /// <summary>
        /// The top-level clump - containing instructions
        /// that exist outside the event structures.
        /// </summary>
        internal ClumpBuilder RootClump { get; }

        internal AllocatorDictionary AllocatorDictionary { get; }

        /// <summary>
        /// A potential way in the future to do some extra optimization
        /// with the compiler and allow for reentrancy of certain VIs.
        /// 
        /// We could also potentially use this for debugging/profiling later
        /// to let the user be able to visualize when reentrancy is occuring
        /// </summary>
        public bool IsReentrant { get; }

        internal Dictionary<int, ClumpBuilder> ClumpDictionary { get; set; }

        /// <summary>
        /// Constructor intializes the basic data required to build up the VI
        /// and prepares it for building with more instructions
        /// </summary>
        /// <param name="name">name of the VI</param>
        /// <param name="isReentrant">whether this VI should have reentrant allocation (not currently implemented)</param>
        public VIBuilder(QualifiedName name, bool isReentrant)
        {
            // Order matters here. ClumpDictionary must exist before the root clump is defined, and
            // both _locals and Name must be set before the VI name local is defined.
            AllocatorDictionary = new AllocatorDictionary(this);
            _locals = new List<DataBuilder>();

            Events = new EventSpecsDataBuilders();

            ClumpDictionary = new Dictionary<int, ClumpBuilder>();
            _parameters = new List<Parameter>();
            RootClump = DefineOrGetClump(RootClumpId);

            this.Name = name;
            // This is always the first entry in the locals list.
            this.VINameDataBuilder = DefineLocal(PFTypes.String, NationalInstruments.SourceModel.QualifiedNameHelpers.AbsoluteQualifiedNameToQualifiedName(this.Name).ToUserVisibleString());
            this.IsReentrant = isReentrant;
        }

        private static int CompareByConnectorPaneIndex(Parameter parameterA, Parameter parameterB)
        {
            var left = parameterA.ConnectorPaneIndex;
            var right = parameterB.ConnectorPaneIndex;

            // This isn't pretty but it is correct as the inputs and outputs
            // could interleave on the connector pane in weird ways - i.e. input at 4, output at 1, hidden outputs at 2 and 3
            // and we need to make sure the inputs and outputs stay interleaved that way.  Hidden values technically do not
            // exist - so we ignore the ordering of those going past their side's total.
            if (parameterA.IsOutput)
            {
                // Outputs move to (index + 1) * 100, so an output at 0 becomes 100 and one at 1
                // becomes 200, while an input at 4 stays 4. Inputs with an index below 100
                // therefore sort ahead of every output, and each side keeps its own index order.
                left = (left + 1) * 100;
            }
            if (parameterB.IsOutput)
            {
                right = (right + 1) * 100;
            }
            // List.Sort is not stable, so two parameters with the same key may come out in either
            // order.
            if (left == right)
            {
                return 0;
            }
            return left < right ? -1 : 1;
        }

        /// <summary>
        /// Returns a read-only copy of the parameter list, sorted by direction and connector pane index
        /// </summary>
        public ReadOnlyCollection<Parameter> SortParametersByDirectionAndConnectorPaneIndex(IReadOnlyList<Parameter> parameters)
        {
            // don't change the real list of parameters - use temporary
            var parametersByIndex = new List<Parameter>(parameters.Count);
            // The caller's list is copied so that sorting never reorders it.
            foreach (var param in parameters)
            {
                parametersByIndex.Add(param);
            }

            // sort into order so zero parameter is first
            parametersByIndex.Sort(CompareByConnectorPaneIndex);

            // The wrapper is over the private copy, so the caller's list and this result stay
            // independent.
            return parametersByIndex.AsReadOnly();
        }

        /// <summary>
        /// Define a parameter or local variable that exists in the compiled code.
        /// </summary>
        internal DataBuilder DefineLocal(ValriTor type)
        {
            return DefineLocal(type, null);
        }

        internal DataBuilder DefineLocal(ValriTor type, object value)
        {
            var local = new DataBuilder(type, value, StorageClass.Local);
            _locals.Add(local);
            return local;
        }

        /// <summary>
        /// Define an event specification that takes all the information from a VIA
        /// and converts it to a Vireo form that can parsed and run at runtime
        /// </summary>
        /// <param name="eventStructureIndex">unique id assigned by the compiler per event structure</param>
        /// <param name="eventSource">unique id of the control associated with the event data</param>
        /// <param name="eventType">type of event (off of eventinfo, much like eventSource)</param>
        /// <param name="controlUID">reference to the control this event is associated with</param>
        /// <param name="dynamicIndex">dynamic instructions use this as a unique ID per event within an event structure</param>
        /// <param name="eventDataType">the ValriTor of the data</param>
        public virtual DataBuilder DefineEventSpec(int eventStructureIndex, uint eventSource, uint eventType, uint controlUID, uint dynamicIndex, ValriTor eventDataType)
        {
            // The control reference form is used only when controlUID is nonzero and the toggle is
            // off. A zero controlUID always gets the plain all-UInt32 cluster.
            var eventSpecData = (controlUID != 0 && !VireoTargetFeatureToggles.IsPropertyNodeWithJSInvokeEnabled) ? CreateControlEventSpecData(eventSource, eventType, controlUID, dynamicIndex, 
                GetControlReferenceTypeFromEventType(eventDataType)) : 
                CreateEventSpecData(eventSource, eventType, controlUID, dynamicIndex);
            // The index must come from AddEventStructure; an index that was never added throws.
            // The event spec is not added to the locals list.
            Events.AddEventSpecDataBuilder(eventStructureIndex, eventSpecData);
            return eventSpecData;
        }

        /// <summary>
        /// One static instance is shared by every VIBuilder. It is never added to any locals list
        /// and has storage class None.
        /// </summary>
        private static readonly DataBuilder _nullDataBuilder = new DataBuilder(PFTypes.Int32, null, StorageClass.None);

        internal DataBuilder DefineNull()
        {
            return _nullDataBuilder;
        }
        
        /// <summary>
        /// The Vireo Engine has compile-time restrictions when it comes to parsing roundtripped numerics - this converts all numerics 
        /// to their real CLR types so Vireo doesn't choke on them
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object ConvertNumericToType(ValriTor dataType, object value)
        {
            // Convert throws OverflowException when the value does not fit, for example 300 into
            // Byte. String values are parsed with the invariant culture, so "1.5" becomes 1.5 for
            // Double.
            Type runtimeType = PFTypes.ValriTorToRuntimeType(dataType);

            switch (Type.GetTypeCode(runtimeType))
            {
                case TypeCode.SByte:
                    return Convert.ToSByte(value, CultureInfo.InvariantCulture);
                case TypeCode.Byte:
                    return Convert.ToByte(value, CultureInfo.InvariantCulture);
                case TypeCode.Int16:
                    return Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case TypeCode.UInt16:
                    return Convert.ToUInt16(value, CultureInfo.InvariantCulture);
                case TypeCode.Int32:
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case TypeCode.UInt32:
                    return Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                case TypeCode.Int64:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case TypeCode.UInt64:
                    return Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                case TypeCode.Single:
                    return Convert.ToSingle(value, CultureInfo.InvariantCulture);
                case TypeCode.Double:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                // Numeric types without a primitive type code pass through unchanged.
                case TypeCode.Object:
                    return value;
                // Boolean, Decimal, String and the other remaining type codes end up here.
                default:
                    throw new InvalidOperationException("Reference type must be numeric");
            }
        }

        /// <summary>
        /// When there are constants defined in VI text, they must have an associated vireo 'data location'.
        /// This method defines one of those data locations.
        /// </summary>
        public DataBuilder DefineConstant(ValriTor dataType, object value)
        {
            // A refnum never keeps the supplied value. It becomes a default Local rather than a
            // Constant.
            if (dataType.IsRefnum())
            {
                // Refnums have special restrictions for assignment/creation.
                // User-visible code cannot change/fabricate refnums.
                return DefineLocal(dataType);
            }

            if (dataType.IsNumeric())
            {
                value = ConvertNumericToType(dataType, value);
            }

            // Constants share the locals list with ordinary locals and differ only in storage
            // class.
            var local = new DataBuilder(dataType, value, StorageClass.Constant);
            _locals.Add(local);
            return local;
        }

        /// <summary>
        /// Get the non-parameter locals
        /// </summary>
        public ReadOnlyCollection<DataBuilder> GetNonParameterLocals()
        {
            // Except works as a set difference, so duplicate locals collapse into one and order
            // follows their first appearance. Parameter data builders that are not locals have no
            // effect.
            var nonParameterLocals = this.Locals.Except(this.Parameters.Select(param => param.DataBuilder)).ToList().AsReadOnly();
            return nonParameterLocals;
        }

        internal ClumpBuilder DefineOrGetClump(int id)
        {
            // Asking again for the same id returns the same builder, so id 1 always yields the
            // root clump.
            if (ClumpDictionary.ContainsKey(id))
            {
                return ClumpDictionary[id];
            }
            var clumpBuilder = new ClumpBuilder(this, id);
            ClumpDictionary.Add(id, clumpBuilder);
            return clumpBuilder;
        }

        /// <summary>
        /// Creates an Event Spec specified as a cluster of fields
        /// </summary>
        protected DataBuilder CreateEventSpecData(uint eventSource, uint eventType, uint controlUID, uint dynamicIndex)
        {
            var eventSpecValue = CreateEventSpecCluster(EventSpecType, eventSource, eventType, controlUID, dynamicIndex);
            return new DataBuilder(EventSpecType, eventSpecValue, StorageClass.Local);
        }

        /// <summary>
        /// Creates an Event Spec specified as a cluster of fields, one of them being a control reference
        /// </summary>
        protected DataBuilder CreateControlEventSpecData(uint eventSource, uint eventType, uint controlUID, uint dynamicIndex, ValriTor controlType)
        {
            // A new cluster type is built on every call. The field names must match the ones
            // CreateEventSpecCluster looks up.
            var ebuilder = PFTypes.Factory.DefineCluster();
            ebuilder.DefineField(PFTypes.UInt32, "eventSource");
            ebuilder.DefineField(PFTypes.UInt32, "eventType");
            ebuilder.DefineField(controlType, "controlUID");
            ebuilder.DefineField(PFTypes.UInt32, "dynamicIndex");
            var eventSpecType = ebuilder.CreateType();

            // this is extremely hacky - but this is how we roundtrip control references in Vireo
            var constructedControlReferenceString = string.Format("ControlReference(\"{0}\")", controlUID);
            var eventSpecValue = CreateEventSpecCluster(eventSpecType, eventSource, eventType, constructedControlReferenceString, dynamicIndex);
            return new DataBuilder(eventSpecType, eventSpecValue, StorageClass.Local);
        }

        private static object CreateEventSpecCluster(ValriTor clusterType, object eventSource, object eventType, object controlUID, object dynamicIndex)
        {
            // Each field is set by name. A name missing from the cluster gives IndexOf -1, so the
            // lookup fails instead of silently skipping the field.
            var eventSpecValue = (ICluster)clusterType.CreateDefaultValue();
            eventSpecValue[eventSpecValue.Names.IndexOf("eventSource")] = eventSource;
            eventSpecValue[eventSpecValue.Names.IndexOf("eventType")] = eventType;
            eventSpecValue[eventSpecValue.Names.IndexOf("controlUID")] = controlUID;
            eventSpecValue[eventSpecValue.Names.IndexOf("dynamicIndex")] = dynamicIndex;
            return eventSpecValue;
        }

        /// <summary>
        /// These type manipulations are kind of kludgy, but retrieves the control reference type from
        /// the event data type (cluster of control reference + extra junk)
        /// </summary>
        internal static ValriTor GetControlReferenceTypeFromEventType(ValriTor eventType)
        {
            var eventCluster = eventType.GetElementType();
            // First throws if none of the three reference members is present. The event data type
            // must be a collection whose element is a cluster.
            return eventCluster.GetMembers().First(member => member.GetName() == "Control Reference" || member.GetName() == "Panel Reference" || member.GetName() == "Window Reference").GetDataType();
        }

        /// <summary>
        /// Lazy-load and retrieve the event spec that is a control + event information for runtime event data
        /// </summary>
        public static ValriTor EventSpecType
        {
            get
            {
                // The type is built once, on first read, and cached for all builders.
                if (_eventSpecType.IsUnset())
                {
                    var builder = PFTypes.Factory.DefineCluster();
                    builder.DefineField(PFTypes.UInt32, "eventSource");
                    builder.DefineField(PFTypes.UInt32, "eventType");
                    builder.DefineField(PFTypes.UInt32, "controlUID");
                    builder.DefineField(PFTypes.UInt32, "dynamicIndex");
                    _eventSpecType = builder.CreateType();
                }

                return _eventSpecType;
            }
        }

        [NonSerialized]
        private static ValriTor _eventSpecType;

        internal void RegisterPreInstruction(string opName, IReadOnlyList<object> arguments)
        {
            // Pre-instructions always go to the root clump, whatever clump is being built.
            RootClump.CodeGenerator.RegisterPreInstruction(opName, arguments);
        }

        internal void RegisterPreInstruction(Instruction instruction)
        {
            RootClump.CodeGenerator.RegisterPreInstruction(instruction);
        }

        [Serializable]
        internal class EventSpecsDataBuilders
        {
            private readonly List<List<DataBuilder>> _eventSpecDataBuilders;

            public EventSpecsDataBuilders()
            {
                _eventSpecDataBuilders = new List<List<DataBuilder>>();
            }

            public int Count()
            {
                return _eventSpecDataBuilders.Count;
            }

            public int AddEventStructure()
            {
                // Indices are handed out in order 0, 1, 2 and equal each structure's position in
                // the outer list.
                var eventStructureIndex = _eventSpecDataBuilders.Count;
                _eventSpecDataBuilders.Add(new List<DataBuilder>());
                return eventStructureIndex;
            }

            public List<DataBuilder> GetEventSpecDataBuilders(int eventStructureIndex)
            {
                // This returns the live list, so changes made through it affect the stored specs.
                return _eventSpecDataBuilders[eventStructureIndex];
            }

            public void AddEventSpecDataBuilder(int eventStructureIndex, DataBuilder eventSpecDataBuilder)
            {
                _eventSpecDataBuilders[eventStructureIndex].Add(eventSpecDataBuilder);
            }
        }
    }


    /// <summary>
    /// Keeps track of Dfir objects and what is the associated allocation.
    /// </summary>
    [Serializable]
    internal class AllocatorDictionary : Dictionary<object, DataBuilder>
    {
        /// <summary>
        /// This is only the starting capacity. The dictionary still grows past it.
        /// </summary>
        private const int InitialSize = 200; // arbitrary

        private VIBuilder VIBuilder { get; }

        public AllocatorDictionary(VIBuilder viBuilder) : base(InitialSize)
        {
            this.VIBuilder = viBuilder;
        }

        /// <summary>
        /// Get assocated data builder of a constant or local
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public DataBuilder Find(Terminal terminal)
        {
            DataBuilder dataBuilder;
            // If the key is absent, TryGetValue leaves dataBuilder null, so every Find returns
            // null rather than throwing.
            TryGetValue(terminal, out dataBuilder);
            return dataBuilder;
        }

        /// <summary>
        /// get associated data builder of a for loop or while loop
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public DataBuilder Find(Node node)
        {
            DataBuilder dataBuilder;
            TryGetValue(node, out dataBuilder);
            return dataBuilder;
        }

        /// <summary>
        /// Get the associated data builder of a case selector range terminal
        /// </summary>
        /// <param name="caseSelectorPair"></param>
        /// <returns></returns>
        public DataBuilder Find(KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound> caseSelectorPair)
        {
            DataBuilder dataBuilder;
            // The key is a struct pair and matches by the equality of both its range and its
            // bound.
            TryGetValue(caseSelectorPair, out dataBuilder);
            return dataBuilder;
        }

        /// <summary>
        /// Get the associated data builder of a data item terminal
        /// </summary>
        /// <param name="dataItem"></param>
        /// <returns></returns>
        public DataBuilder Find(DataItem dataItem)
        {
            DataBuilder dataBuilder;
            TryGetValue(dataItem, out dataBuilder);
            return dataBuilder;
        }

        /// <summary>
        /// Add allocation for a terminal
        /// </summary>
        /// <param name="terminal"></param>
        public void AddTerminal(Terminal terminal)
        {
            // Each call also appends a new local to the VI.
            var defaultDataBuilder = this.VIBuilder.DefineLocal(terminal.DataType);
            Debug.Assert(defaultDataBuilder != null);
            // Add throws if the terminal already has an allocation.
            Add(terminal, defaultDataBuilder);
        }

        /// <summary>
        /// Add terminal with value
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="value"></param>
        public void AddTerminalWithValue(Terminal terminal, object value)
        {
            var defaultDataBuilder = this.VIBuilder.DefineLocal(terminal.DataType, value);
            Add(terminal, defaultDataBuilder);
        }
    }
}
