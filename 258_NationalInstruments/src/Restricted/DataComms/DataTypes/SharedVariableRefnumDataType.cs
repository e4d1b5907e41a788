using System;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Defines a type system for shared variable engine and shared variable refnums.
    /// This creates the following data type hierarchy:
    /// VariableRefnum
    /// VariableRefnumElementType (Generic)
    /// PSPVariableRefnum
    /// PSPVariableRefnumElementType (Generic)
    /// IOVariableRefnum
    /// IOVariableRefnumElementType (Generic)
    /// VariableContainerRefnum
    /// PSPVariableContainerRefnum
    /// IOVariableContainerRefnum
    /// VariableEngineRefnum
    /// PSPVariableEngineRefnum
    /// IOVariableEngineRefnum.
    /// The reason for this hierarchical structure is to enforce a required
    /// in/out relationship amongst the variables of these custom data types.   
    /// </summary>
    internal static class SharedVariableRefnumDataType
    {
        /// <summary>
        /// The static constructor builds every type once and in dependency order. Each base typedef
        /// is created before the builders that implement it, and every private backing type is
        /// assigned before the public types rooted on it. Field-name strings and lazy interfaces
        /// come from field initializers, which run before this body, so the Build methods already
        /// see their names.
        /// </summary>
        static SharedVariableRefnumDataType()
        {
            // This must be the first step. ElementDataType has no initializer, and the generic
            // default and timestamp types below bind their DataType parameter to it. Moved later,
            // they would bind an unset type. For example, VariableGenericDefaultType becomes a
            // generic Variable refnum over Double.
            ElementDataType = PFTypes.Double;

            // All builders are created before any is filled in. The PSP and IO generic builders
            // take builderVariableGeneric itself as an implemented interface, not a finished
            // typedef, so that object has to exist first.
            var builderVariableObject = PFTypes.Factory.DefineReferenceInterface(VariableObjectInterfaceName);
            var builderVariable = PFTypes.Factory.DefineReferenceInterface(VariableInterfaceName);
            var builderPSPVariable = PFTypes.Factory.DefineReferenceInterface(PSPVariableInterfaceName);
            var builderIOVariable = PFTypes.Factory.DefineReferenceInterface(IOVariableInterfaceName);
            var builderVariableContainer = PFTypes.Factory.DefineReferenceInterface(VariableContainerInterfaceName);
            var builderPSPVariableContainer = PFTypes.Factory.DefineReferenceInterface(PSPVariableContainerInterfaceName);
            var builderIOVariableContainer = PFTypes.Factory.DefineReferenceInterface(IOVariableContainerInterfaceName);
            var builderVariableEngine = PFTypes.Factory.DefineReferenceInterface(VariableEngineInterfaceName);
            var builderPSPVariableEngine = PFTypes.Factory.DefineReferenceInterface(PSPVariableEngineInterfaceName);
            var builderIOVariableEngine = PFTypes.Factory.DefineReferenceInterface(IOVariableEngineInterfaceName);

            // generic types
            var builderVariableGeneric = PFTypes.Factory.DefineReferenceInterface(VariableGenericInterfaceName);
            var builderPSPVariableGeneric = PFTypes.Factory.DefineReferenceInterface(PSPVariableGenericInterfaceName);
            var builderIOVariableGeneric = PFTypes.Factory.DefineReferenceInterface(IOVariableGenericInterfaceName);
            var builderIOVariableContainerGeneric = PFTypes.Factory.DefineReferenceInterface(IOVariableContainerGenericInterfaceName);

            // VariableObject type
            BuildVariableObject(builderVariableObject);
            AddSharedVariableRefnumAttributesToBuilder(builderVariableObject, VariableObjectInterfaceName);
            // Derived builders implement the typedef, not the created type. Keep these typedef
            // locals until every type that derives from them has been built.
            var variableObjectTypedefType = builderVariableObject.DefineTypedef(VariableObjectInterfaceName);
            // Every typedef in this constructor, including containers and engines, goes into the
            // same namespace: the beginning segment of the VariableObject qualified name.
            variableObjectTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _variableObjectType = variableObjectTypedefType.CreateType();

            // Variable type
            BuildVariable(builderVariable, variableObjectTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderVariable, VariableInterfaceName);
            var variableTypedefType = builderVariable.DefineTypedef(VariableInterfaceName);
            variableTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _variableType = variableTypedefType.CreateType();

            // VariableGeneric type
            BuildVariableGeneric(builderVariableGeneric, variableTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderVariableGeneric, VariableInterfaceName);
            // Generic types get no typedef and no namespace name. CreateType is called straight on
            // the class builder.
            _variableGenericType = builderVariableGeneric.CreateType();

            // PSPVariable type
            BuildPSPVariable(builderPSPVariable, variableTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderPSPVariable, PSPVariableInterfaceName);
            var pspVariableTypedefType = builderPSPVariable.DefineTypedef(PSPVariableInterfaceName);
            pspVariableTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _pspVariableType = pspVariableTypedefType.CreateType();

            // PSPVariableGeneric type
            BuildPSPVariableGeneric(builderPSPVariableGeneric, pspVariableTypedefType, builderVariableGeneric);
            AddSharedVariableRefnumAttributesToBuilder(builderPSPVariableGeneric, PSPVariableInterfaceName);
            _pspVariableGenericType = builderPSPVariableGeneric.CreateType();

            // IOVariable type
            BuildIOVariable(builderIOVariable, variableTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderIOVariable, IOVariableInterfaceName);
            var ioVariableTypedefType = builderIOVariable.DefineTypedef(IOVariableInterfaceName);
            ioVariableTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _ioVariableType = ioVariableTypedefType.CreateType();

            // IOVariableGeneric
            BuildIOVariableGeneric(builderIOVariableGeneric, ioVariableTypedefType, builderVariableGeneric);
            AddSharedVariableRefnumAttributesToBuilder(builderIOVariableGeneric, IOVariableInterfaceName);
            _ioVariableGenericType = builderIOVariableGeneric.CreateType();

            // VariableContainer type
            BuildVariableContainer(builderVariableContainer, variableObjectTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderVariableContainer, VariableContainerInterfaceName);
            var variableContainerTypedefType = builderVariableContainer.DefineTypedef(VariableContainerInterfaceName);
            variableContainerTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _variableContainerType = variableContainerTypedefType.CreateType();

            // PSPVariableContainer type
            BuildPSPVariableContainer(builderPSPVariableContainer, variableContainerTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderPSPVariableContainer, PSPVariableContainerInterfaceName);
            var pspVariableContainerTypedefType = builderPSPVariableContainer.DefineTypedef(PSPVariableContainerInterfaceName);
            pspVariableContainerTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _pspVariableContainerType = pspVariableContainerTypedefType.CreateType();

            // IOVariableContainer type
            BuildIOVariableContainer(builderIOVariableContainer, variableContainerTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderIOVariableContainer, IOVariableContainerInterfaceName);
            var ioVariableContainerTypedefType = builderIOVariableContainer.DefineTypedef(IOVariableContainerInterfaceName);
            ioVariableContainerTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _ioVariableContainerType = ioVariableContainerTypedefType.CreateType();

            // IOVariableContainerGeneric type
            BuildIOVariableContainerGeneric(builderIOVariableContainerGeneric, ioVariableContainerTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderIOVariableContainerGeneric, IOVariableContainerInterfaceName);
            _ioVariableContainerGenericType = builderIOVariableContainerGeneric.CreateType();

            // VariableEngine type
            BuildVariableEngine(builderVariableEngine);
            AddSharedVariableRefnumAttributesToBuilder(builderVariableEngine, VariableEngineInterfaceName);
            var variableEngineTypedefType = builderVariableEngine.DefineTypedef(VariableEngineInterfaceName);
            variableEngineTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _variableEngineType = variableEngineTypedefType.CreateType();

            // PSPVariableEngine type
            BuildPSPVariableEngine(builderPSPVariableEngine, variableEngineTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderPSPVariableEngine, PSPVariableEngineInterfaceName);
            var pspVariableEngineTypedefType = builderPSPVariableEngine.DefineTypedef(PSPVariableEngineInterfaceName);
            pspVariableEngineTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _pspVariableEngineType = pspVariableEngineTypedefType.CreateType();

            // IOVariableEngine type
            BuildIOVariableEngine(builderIOVariableEngine, variableEngineTypedefType);
            AddSharedVariableRefnumAttributesToBuilder(builderIOVariableEngine, IOVariableEngineInterfaceName);
            var ioVariableEngineTypedefType = builderIOVariableEngine.DefineTypedef(IOVariableEngineInterfaceName);
            ioVariableEngineTypedefType.DefineNamespaceName(SharedVariableRefnumInformation.VariableObjectQualifiedName.BeginningSegment);
            _ioVariableEngineType = ioVariableEngineTypedefType.CreateType();

            // Each public type is a fresh SharedVariableTypeBuilder rooted on a private backing
            // type from above. These lines must run after every backing field has been assigned,
            // otherwise the root constraint would be an unassigned ValriTor.
            VariableObjectType = DefineVariableObjectType().CreateType();
            VariableType = DefineVariableType().CreateType();
            // The generic defaults bind their DataType parameter to ElementDataType. These three
            // and IOVariableContainerGenericDefaultType become Double refnums.
            VariableGenericDefaultType = DefineVariableGenericType().SetGenericParameter(ElementDataType).CreateType();
            PSPVariableType = DefinePSPVariableType().CreateType();
            PSPVariableGenericDefaultType = DefinePSPVariableGenericType().SetGenericParameter(ElementDataType).CreateType();
            IOVariableType = DefineIOVariableType().CreateType();
            IOVariableGenericDefaultType = DefineIOVariableGenericType().SetGenericParameter(ElementDataType).CreateType();
            VariableContainerType = DefineVariableContainerType().CreateType();
            PSPVariableContainerType = DefinePSPVariableContainerType().CreateType();
            IOVariableContainerType = DefineIOVariableContainerType().CreateType();
            IOVariableContainerGenericDefaultType = DefineIOVariableContainerGenericType().SetGenericParameter(ElementDataType).CreateType();
            VariableEngineType = DefineVariableEngineType().CreateType();
            PSPVariableEngineType = DefinePSPVariableEngineType().CreateType();
            IOVariableEngineType = DefineIOVariableEngineType().CreateType();

            // There are three families (Variable, PSP, IO), each with read, write and read-write
            // access, each plain and generic. That makes 3 × 3 × 2 = 18 types, all with
            // timestamps. Every Define call returns a new builder, so one chain never alters
            // another.
            ReadTimestampVariableReferenceDataType = DefineVariableType().AddReadAccess().AddTimestamps().CreateType();
            ReadTimestampVariableGenericReferenceDataType = DefineVariableGenericType().SetGenericParameter(ElementDataType).AddReadAccess().AddTimestamps().CreateType();
            WriteTimestampVariableReferenceDataType = DefineVariableType().AddWriteAccess().AddTimestamps().CreateType();
            WriteTimestampVariableGenericReferenceDataType = DefineVariableGenericType().SetGenericParameter(ElementDataType).AddWriteAccess().AddTimestamps().CreateType();
            ReadWriteTimestampVariableReferenceDataType = DefineVariableType().AddReadAccess().AddWriteAccess().AddTimestamps().CreateType();
            ReadWriteTimestampVariableGenericReferenceDataType = DefineVariableGenericType().SetGenericParameter(ElementDataType).AddReadAccess().AddWriteAccess().AddTimestamps().CreateType();

            ReadTimestampPSPVariableReferenceDataType = DefinePSPVariableType().AddReadAccess().AddTimestamps().CreateType();
            ReadTimestampPSPVariableGenericReferenceDataType = DefinePSPVariableGenericType().SetGenericParameter(ElementDataType).AddReadAccess().AddTimestamps().CreateType();
            WriteTimestampPSPVariableReferenceDataType = DefinePSPVariableType().AddWriteAccess().AddTimestamps().CreateType();
            WriteTimestampPSPVariableGenericReferenceDataType = DefinePSPVariableGenericType().SetGenericParameter(ElementDataType).AddWriteAccess().AddTimestamps().CreateType();
            ReadWriteTimestampPSPVariableReferenceDataType = DefinePSPVariableType().AddReadAccess().AddWriteAccess().AddTimestamps().CreateType();
            // Same chain as the neighbouring lines; the line break changes nothing.
            ReadWriteTimestampPSPVariableGenericReferenceDataType = DefinePSPVariableGenericType()
                .SetGenericParameter(ElementDataType).AddReadAccess().AddWriteAccess().AddTimestamps().CreateType();

            ReadTimestampIOVariableReferenceDataType = DefineIOVariableType().AddReadAccess().AddTimestamps().CreateType();
            ReadTimestampIOVariableGenericReferenceDataType = DefineIOVariableGenericType().SetGenericParameter(ElementDataType).AddReadAccess().AddTimestamps().CreateType();
            WriteTimestampIOVariableReferenceDataType = DefineIOVariableType().AddWriteAccess().AddTimestamps().CreateType();
            WriteTimestampIOVariableGenericReferenceDataType = DefineIOVariableGenericType().SetGenericParameter(ElementDataType)
                .AddWriteAccess().AddTimestamps().CreateType();
            ReadWriteTimestampIOVariableReferenceDataType = DefineIOVariableType().AddReadAccess().AddWriteAccess().AddTimestamps().CreateType();
            ReadWriteTimestampIOVariableGenericReferenceDataType = DefineIOVariableGenericType().SetGenericParameter(ElementDataType).AddReadAccess().AddWriteAccess().AddTimestamps().CreateType();
        }

        /// <summary>
        /// Declares the five read-only fields shared by every variable object and container: Name,
        /// ClassId and URL as strings, Readable and Writable as booleans. Every derived Build
        /// method calls this on its own builder, so each type carries the five fields itself.
        /// </summary>
        internal static void BuildVariableObject(NIClassBuilder builderVariableObject)
        {
            builderVariableObject.DefineField(PFTypes.String, NameFieldName, NIFieldAccessPolicies.ReadOnly);
            builderVariableObject.DefineField(PFTypes.String, ClassIdFieldName, NIFieldAccessPolicies.ReadOnly);
            builderVariableObject.DefineField(PFTypes.String, URLFieldName, NIFieldAccessPolicies.ReadOnly);
            builderVariableObject.DefineField(PFTypes.Boolean, ReadableFieldName, NIFieldAccessPolicies.ReadOnly);
            builderVariableObject.DefineField(PFTypes.Boolean, WritableFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// A plain Variable adds only DataType, as a Variant, on top of the VariableObject fields.
        /// </summary>
        internal static void BuildVariable(NIClassBuilder builderVariable, NITypedefBuilder variableObjectTypedefType)
        {
            builderVariable.DefineImplementedInterfaceFromExisting(variableObjectTypedefType);
            BuildVariableObject(builderVariable);

            builderVariable.DefineField(PFTypes.Variant, DataTypeFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// VariableGeneric declares the Variable typedef as an implemented interface, so a generic
        /// refnum also counts as a Variable. The generic parameter is named "DataType", the same
        /// name as the Variant field.
        /// </summary>
        internal static void BuildVariableGeneric(NIClassBuilder builderVariableGeneric, NITypedefBuilder variableTypedefBuilder)
        {
            builderVariableGeneric.DefineImplementedInterfaceFromExisting(variableTypedefBuilder);
            BuildVariableObject(builderVariableGeneric);

            builderVariableGeneric.DefineField(PFTypes.Variant, DataTypeFieldName, NIFieldAccessPolicies.ReadOnly);
            // The parameter is made after the fields here, while the PSP, IO and container generic
            // builders make it before calling BuildVariableObject.
            builderVariableGeneric.MakeGenericParameters("DataType");
        }

        /// <summary>
        /// PSP variables add four connection fields to DataType. BufferSize and ElmntsInReadBuffer
        /// are UInt32, so they can never be negative. Connected is a Boolean. Quality is an array
        /// of errors, not a single error.
        /// </summary>
        internal static void BuildPSPVariable(NIClassBuilder builderPSPVariable, NITypedefBuilder variableTypedefTypeBuilder)
        {
            builderPSPVariable.DefineImplementedInterfaceFromExisting(variableTypedefTypeBuilder);
            BuildVariableObject(builderPSPVariable);

            builderPSPVariable.DefineField(PFTypes.Variant, DataTypeFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariable.DefineField(PFTypes.UInt32, BufferSizeFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariable.DefineField(PFTypes.UInt32, ElmntsInReadBufferFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariable.DefineField(PFTypes.Boolean, ConnectedFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariable.DefineField(PFTypes.Error.MakeArray(), QualityFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// This method does not call BuildPSPVariable. Its field list repeats that method's list,
        /// so a field added to one must be added to the other by hand.
        /// </summary>
        internal static void BuildPSPVariableGeneric(NIClassBuilder builderPSPVariableGeneric, NITypedefBuilder pspVariableTypedefTypeBuilder, NIClassBuilder variableGenericTypeBuilder)
        {
            builderPSPVariableGeneric.DefineImplementedInterfaceFromExisting(pspVariableTypedefTypeBuilder);
            builderPSPVariableGeneric.DefineImplementedInterfaceFromExisting(variableGenericTypeBuilder);
            builderPSPVariableGeneric.MakeGenericParameters("DataType");
            BuildVariableObject(builderPSPVariableGeneric);

            builderPSPVariableGeneric.DefineField(PFTypes.Variant, DataTypeFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariableGeneric.DefineField(PFTypes.UInt32, BufferSizeFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariableGeneric.DefineField(PFTypes.UInt32, ElmntsInReadBufferFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariableGeneric.DefineField(PFTypes.Boolean, ConnectedFieldName, NIFieldAccessPolicies.ReadOnly);
            builderPSPVariableGeneric.DefineField(PFTypes.Error.MakeArray(), QualityFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// IO variables add only DataType and get none of the PSP connection fields.
        /// </summary>
        internal static void BuildIOVariable(NIClassBuilder builderIOVariable, NITypedefBuilder variableTypedefTypeBuilder)
        {
            builderIOVariable.DefineImplementedInterfaceFromExisting(variableTypedefTypeBuilder);
            BuildVariableObject(builderIOVariable);

            builderIOVariable.DefineField(PFTypes.Variant, DataTypeFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// Mirrors BuildPSPVariableGeneric without the connection fields: it implements the
        /// IOVariable typedef and the VariableGeneric builder, then adds DataType.
        /// </summary>
        internal static void BuildIOVariableGeneric(
            NIClassBuilder builderIOVariableGeneric,
            NITypedefBuilder ioVariableTypedefBuilder,
            NIClassBuilder variableGenericTypeBuilder)
        {
            builderIOVariableGeneric.DefineImplementedInterfaceFromExisting(ioVariableTypedefBuilder);
            builderIOVariableGeneric.DefineImplementedInterfaceFromExisting(variableGenericTypeBuilder);
            builderIOVariableGeneric.MakeGenericParameters("DataType");
            BuildVariableObject(builderIOVariableGeneric);

            builderIOVariableGeneric.DefineField(PFTypes.Variant, DataTypeFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// Containers carry only the five VariableObject fields.
        /// </summary>
        internal static void BuildVariableContainer(NIClassBuilder builderVariableContainer, NITypedefBuilder variableObjectTypedefBuilder)
        {
            builderVariableContainer.DefineImplementedInterfaceFromExisting(variableObjectTypedefBuilder);
            BuildVariableObject(builderVariableContainer);
        }

        internal static void BuildPSPVariableContainer(NIClassBuilder builderPSPVariableContainer, NITypedefBuilder variableContainerTypedefBuilder)
        {
            builderPSPVariableContainer.DefineImplementedInterfaceFromExisting(variableContainerTypedefBuilder);
            BuildVariableObject(builderPSPVariableContainer);
        }

        internal static void BuildIOVariableContainer(NIClassBuilder builderIOVariableContainer, NITypedefBuilder variableContainerTypedefBuilder)
        {
            builderIOVariableContainer.DefineImplementedInterfaceFromExisting(variableContainerTypedefBuilder);
            BuildVariableObject(builderIOVariableContainer);
        }

        /// <summary>
        /// This type is generic over "DataType" but declares no DataType field, unlike the generic
        /// variable types.
        /// </summary>
        internal static void BuildIOVariableContainerGeneric(NIClassBuilder builderIOVariableContainerGeneric, NITypedefBuilder ioVariableContainerTypedefBuilder)
        {
            builderIOVariableContainerGeneric.DefineImplementedInterfaceFromExisting(ioVariableContainerTypedefBuilder);
            builderIOVariableContainerGeneric.MakeGenericParameters("DataType");
            BuildVariableObject(builderIOVariableContainerGeneric);
        }

        /// <summary>
        /// Engines declare only ClassId and URL, with no Name, Readable or Writable. They implement
        /// no VariableObject interface, so IsVariableObjectType is false for them.
        /// </summary>
        internal static void BuildVariableEngine(NIClassBuilder builderVariableEngine)
        {
            builderVariableEngine.DefineField(PFTypes.String, ClassIdFieldName, NIFieldAccessPolicies.ReadOnly);
            builderVariableEngine.DefineField(PFTypes.String, URLFieldName, NIFieldAccessPolicies.ReadOnly);
        }

        /// <summary>
        /// PSP engines add nothing beyond the base engine fields.
        /// </summary>
        internal static void BuildPSPVariableEngine(NIClassBuilder builderPSPVariableEngine, NITypedefBuilder variableEngineTypedefBuilder)
        {
            builderPSPVariableEngine.DefineImplementedInterfaceFromExisting(variableEngineTypedefBuilder);
            BuildVariableEngine(builderPSPVariableEngine);
        }

        internal static void BuildIOVariableEngine(NIClassBuilder builderIOVariableEngine, NITypedefBuilder variableEngineTypedefBuilder)
        {
            builderIOVariableEngine.DefineImplementedInterfaceFromExisting(variableEngineTypedefBuilder);
            BuildVariableEngine(builderIOVariableEngine);

            // The three IO engine fields combine ReadOnly and ReadWrite. They are the only fields
            // in this file not marked plain read-only. If ScanPeriod is in microseconds, as its
            // name says, UInt32 caps it at 4,294,967,295 µs, about 71.6 minutes.
            builderIOVariableEngine.DefineField(PFTypes.UInt32, ScanPeriodFieldName,
                NIFieldAccessPolicies.ReadOnly | NIFieldAccessPolicies.ReadWrite);
            // ScanMode is signed Int32, unlike the unsigned ScanPeriod above.
            builderIOVariableEngine.DefineField(PFTypes.Int32, ScanModeFieldName,
                NIFieldAccessPolicies.ReadOnly | NIFieldAccessPolicies.ReadWrite);
            builderIOVariableEngine.DefineField(PFTypes.Boolean, ForcingEnabledFieldName,
                NIFieldAccessPolicies.ReadOnly | NIFieldAccessPolicies.ReadWrite);
        }

        /// <summary>
        /// Data type builder for the VariableObject family of types.  Use this builder
        /// when you need to perform some type conversion operations on a variable object type,
        /// like converting from a to a specific Variable Object type.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineVariableObjectType()
        {
            // Each Define method returns a new builder, so callers can chain access and timestamp
            // options without affecting one another. Calling any of them first runs the static
            // constructor, so the backing root type is always assigned.
            return new SharedVariableTypeBuilder().SetRootConstraint(_variableObjectType);
        }

        /// <summary>
        /// Data type builder for the VariableRefnum family of types.  This family consists
        /// of all non-generic VariableRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic VariableRefnum type, like converting
        /// from a PSPVariableRefnum to a IOVariableRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineVariableType()
        {
            // Because PSPVariable, IOVariable and VariableGeneric all implement the Variable
            // typedef, a builder rooted here is the one to use when converting among those types.
            return new SharedVariableTypeBuilder().SetRootConstraint(_variableType);
        }

        /// <summary>
        /// Data type builder for the VariableRefnum family of types.  This family consists
        /// of all 'Generic' VariableRefnum refnums.  These are refnums where the requirement
        /// for converting elements to a specific type are not statically enforced.  Use this builder
        /// when you need to perform some type conversions operations on a VariableRefnum type, like
        /// converting from a Generic PSPVariableRefnum to a IOVariableRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineVariableGenericType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_variableGenericType);
        }

        /// <summary>
        /// Data type builder for the PSPVariableRefnum family of types.  This family consists
        /// of all non-generic VariableRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic PSPVariableRefnum type, like converting
        /// from a PSPVariableRefnum to a IOVariableRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefinePSPVariableType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_pspVariableType);
        }

        /// <summary>
        /// Data type builder for the PSPVariableRefnum family of types.  This family consists
        /// of all 'Generic' PSPVariableRefnum refnums.  These are refnums where the requirement
        /// for converting elements to a specific type are not statically enforced.  Use this builder
        /// when you need to perform some type conversions operations on a PSPVariableRefnum type, like
        /// converting from a Generic PSPVariableRefnum to a IOVariableRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefinePSPVariableGenericType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_pspVariableGenericType);
        }

        /// <summary>
        /// Data type builder for the IOVariableRefnum family of types.  This family consists
        /// of all non-generic IOVariableRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic IOVariableRefnum type, like converting
        /// from a PSPVariableRefnum to a IOVariableRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineIOVariableType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_ioVariableType);
        }

        /// <summary>
        /// Data type builder for the IOVariableRefnum family of types.  This family consists
        /// of all 'Generic' IOVariableRefnum refnums.  These are refnums where the requirement
        /// for converting elements to a specific type are not statically enforced.  Use this builder
        /// when you need to perform some type conversions operations on a IOVariableRefnum type, like
        /// converting from a Generic PSPVariableRefnum to a IOVariableRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineIOVariableGenericType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_ioVariableGenericType);
        }

        /// <summary>
        /// Data type builder for the VariableContainerRefnum family of types.  This family consists
        /// of all non-generic VariableContainerRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic VariableContainerRefnum type, like converting
        /// from a Variable Container to an IO Variable Container.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineVariableContainerType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_variableContainerType);
        }

        /// <summary>
        /// Data type builder for the PSPVariableContainerRefnum family of types.  This family consists
        /// of all non-generic PSPVariableContainerRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic PSPVariableContainerRefnum type.
        /// </summary>
        public static DataCommsTypeBuilderBase DefinePSPVariableContainerType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_pspVariableContainerType);
        }

        /// <summary>
        /// Data type builder for the IOVariableContainerRefnum family of types.  This family consists
        /// of all non-generic IOVariableContainerRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic IOVariableContainerRefnum type, like converting
        /// from a PSPVariableRefnum to a IOVariableContainerRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineIOVariableContainerType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_ioVariableContainerType);
        }

        /// <summary>
        /// Data type builder for the IOVariableContainerRefnum family of types.  This family consists
        /// of all 'Generic' IOVariableContainerRefnum refnums.  These are refnums where the requirement
        /// for converting elements to a specific type are not statically enforced.  Use this builder
        /// when you need to perform some type conversions operations on a IOVariableContainerRefnum type, like
        /// converting from a Generic IOVariableContainerRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineIOVariableContainerGenericType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_ioVariableContainerGenericType);
        }

        /// <summary>
        /// Data type builder for the VariableEngine family of types.  This family consists
        /// of all non-generic VariableEngineRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic VariableEngineRefnum type, like converting
        /// from a PSPVariableEngineRefnum to a IOVariableEngineRefnum.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineVariableEngineType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_variableEngineType);
        }

        /// <summary>
        /// Data type builder for the PSPVariableEngine family of types.  This family consists
        /// of all non-generic PSPVariableEngineRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic PSPVariableEngineRefnum type.
        /// </summary>
        public static DataCommsTypeBuilderBase DefinePSPVariableEngineType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_pspVariableEngineType);
        }

        /// <summary>
        /// Data type builder for the IOVariableEngine family of types.  This family consists
        /// of all non-generic IOVariableEngineRefnum refnums.  Use this builder when you need to perform
        /// some type conversion operations on a non-generic IOVariableEngineRefnum type.
        /// </summary>
        public static DataCommsTypeBuilderBase DefineIOVariableEngineType()
        {
            return new SharedVariableTypeBuilder().SetRootConstraint(_ioVariableEngineType);
        }

        /// <summary>
        /// Every shared variable type gets the same refnum attributes and the same UDR namespace,
        /// "Variable", whatever its family. Only the UDR class, taken from className, differs
        /// between calls.
        /// </summary>
        private static void AddSharedVariableRefnumAttributesToBuilder(NIAttributedBaseBuilder typeBuilder, string className)
        {
            RefnumAttributes.AddRefnumAttributes(typeBuilder, RefnumOrTag.Refnum);
            RefnumAttributes.AddRefnumUdrNamespace(typeBuilder, VariableInterfaceName);
            RefnumAttributes.AddRefnumUdrClass(typeBuilder, className);
        }

        /// <summary>
        /// Defines the element data type of all generic sharedVariable refnums.
        /// This is used to initialize all the generic types at compile-time to
        /// Double refnums.
        /// </summary>
        private static ValriTor ElementDataType;

        #region Interface names

        /// <summary>
        /// The interface names used to represent sharedVariable refnums.  These interface names are referenced
        /// by the required VI mapping XML files so that the back-end compiler will know how to resurrect
        /// the required built-in methods and properties of shared variable refnums.
        /// Interface Name Hierarchy:
        /// VariableObject   (root level)
        ///    Variable
        ///       means used for read/write/forcing (classic variable.*)
        ///       VariableGeneric
        ///    PSPVariable
        ///       means used for psp.*
        ///       PSPVariableGeneric
        ///    IOVariable
        ///       means used for io.*
        ///       IOVariableGeneric
        /// VariableContainer
        ///    PSPVariableContainer
        ///    IOVariableContainer
        /// VariableEngine
        ///    PSPVariableEngine
        ///    IOVariableEngine
        /// </summary>
        private const string VariableObjectInterfaceName = "VariableObject";
        /// <summary>
        /// These names also serve as UDR class names through
        /// AddSharedVariableRefnumAttributesToBuilder. Renaming one changes the class a refnum maps
        /// to as well as its interface name.
        /// </summary>
        private const string VariableInterfaceName = "Variable";
        private const string VariableGenericInterfaceName = "VariableGeneric";
        private const string PSPVariableInterfaceName = "PSPVariable";
        private const string PSPVariableGenericInterfaceName = "PSPVariableGeneric";
        private const string IOVariableInterfaceName = "IOVariable";
        private const string IOVariableGenericInterfaceName = "IOVariableGeneric";
        private const string VariableContainerInterfaceName = "VariableContainer";
        private const string PSPVariableContainerInterfaceName = "PSPVariableContainer";
        private const string IOVariableContainerInterfaceName = "IOVariableContainer";
        /// <summary>
        /// This is the only generic name used to define an interface that has no matching Is method
        /// for an open generic check.
        /// </summary>
        private const string IOVariableContainerGenericInterfaceName = "IOVariableContainerGeneric";
        private const string VariableEngineInterfaceName = "VariableEngine";
        private const string PSPVariableEngineInterfaceName = "PSPVariableEngine";
        private const string IOVariableEngineInterfaceName = "IOVariableEngine";
        #endregion

        // This is the backing type for the var refnum public type
        // it's the type specified in the VIM for the refnum constant.
        private static readonly ValriTor _variableObjectType;

        private static readonly ValriTor _variableType;
        private static readonly ValriTor _variableGenericType;
        private static readonly ValriTor _pspVariableType;
        private static readonly ValriTor _pspVariableGenericType;
        private static readonly ValriTor _ioVariableType;
        private static readonly ValriTor _ioVariableGenericType;
        private static readonly ValriTor _variableContainerType;
        private static readonly ValriTor _pspVariableContainerType;
        private static readonly ValriTor _ioVariableContainerType;
        private static readonly ValriTor _ioVariableContainerGenericType;
        private static readonly ValriTor _variableEngineType;
        private static readonly ValriTor _pspVariableEngineType;
        private static readonly ValriTor _ioVariableEngineType;

        public static readonly ValriTor VariableObjectType;
        public static readonly ValriTor VariableType;
        public static readonly ValriTor VariableGenericDefaultType;
        public static readonly ValriTor PSPVariableType;
        public static readonly ValriTor PSPVariableGenericDefaultType;
        public static readonly ValriTor IOVariableType;
        public static readonly ValriTor IOVariableGenericDefaultType;
        public static readonly ValriTor VariableContainerType;
        public static readonly ValriTor PSPVariableContainerType;
        public static readonly ValriTor IOVariableContainerType;
        public static readonly ValriTor IOVariableContainerGenericDefaultType;
        public static readonly ValriTor VariableEngineType;
        public static readonly ValriTor PSPVariableEngineType;
        public static readonly ValriTor IOVariableEngineType;

        public static readonly ValriTor ReadTimestampVariableReferenceDataType;
        public static readonly ValriTor ReadTimestampVariableGenericReferenceDataType;
        public static readonly ValriTor WriteTimestampVariableReferenceDataType;
        public static readonly ValriTor WriteTimestampVariableGenericReferenceDataType;
        public static readonly ValriTor ReadWriteTimestampVariableReferenceDataType;
        public static readonly ValriTor ReadWriteTimestampVariableGenericReferenceDataType;

        public static readonly ValriTor ReadTimestampPSPVariableReferenceDataType;
        public static readonly ValriTor ReadTimestampPSPVariableGenericReferenceDataType;
        public static readonly ValriTor WriteTimestampPSPVariableReferenceDataType;
        public static readonly ValriTor WriteTimestampPSPVariableGenericReferenceDataType;
        public static readonly ValriTor ReadWriteTimestampPSPVariableReferenceDataType;
        public static readonly ValriTor ReadWriteTimestampPSPVariableGenericReferenceDataType;

        public static readonly ValriTor ReadTimestampIOVariableReferenceDataType;
        public static readonly ValriTor ReadTimestampIOVariableGenericReferenceDataType;
        public static readonly ValriTor WriteTimestampIOVariableReferenceDataType;
        public static readonly ValriTor WriteTimestampIOVariableGenericReferenceDataType;
        public static readonly ValriTor ReadWriteTimestampIOVariableReferenceDataType;
        public static readonly ValriTor ReadWriteTimestampIOVariableGenericReferenceDataType;

        #region Timestamp Interface

        /// <summary>
        /// The timestamp interface is built on first use, not in the static constructor.
        /// Lazy&lt;T&gt; in its default mode is thread-safe, so every caller sees one shared
        /// instance.
        /// </summary>
        private const string SharedVariableReadTimestampInterfaceName = "ISharedVariableReadTimestamp";
        private static System.Lazy<ValriTor> _readTimestampInterface = new System.Lazy<ValriTor>(() =>
            DataTypesUtilities.BuildInterface(SharedVariableReadTimestampInterfaceName));

        #endregion

        #region Interface to identify shared variable that can be used in the write/read generics

        private const string SharedVariableReadInterfaceName = "ISharedVariableRead";
        private const string SharedVariableWriteInterfaceName = "ISharedVariableWrite";

        /// <summary>
        /// The read and write interfaces are built lazily in the same way. Comparisons against them
        /// rely on that single shared instance.
        /// </summary>
        private static System.Lazy<ValriTor> _readInterface = new System.Lazy<ValriTor>(() =>
            DataTypesUtilities.BuildInterface(SharedVariableReadInterfaceName));

        private static System.Lazy<ValriTor> _writeInterface = new System.Lazy<ValriTor>(() =>
            DataTypesUtilities.BuildInterface(SharedVariableWriteInterfaceName));
        #endregion

        #region Field Names

        /// <summary>
        /// The field names are not localized because they are field identities, not display text.
        /// The dot in names such as "Connection.BufferSize" is part of one field name, not a path.
        /// </summary>
        private static readonly string NameFieldName = LocalizationHelpers.NotLocalized("Name");
        private static readonly string ClassIdFieldName = LocalizationHelpers.NotLocalized("ClassId");
        private static readonly string URLFieldName = LocalizationHelpers.NotLocalized("URL");
        private static readonly string ReadableFieldName = LocalizationHelpers.NotLocalized("Readable");
        private static readonly string WritableFieldName = LocalizationHelpers.NotLocalized("Writable");
        private static readonly string DataTypeFieldName = LocalizationHelpers.NotLocalized("DataType");
        private static readonly string BufferSizeFieldName = LocalizationHelpers.NotLocalized("Connection.BufferSize");
        private static readonly string ElmntsInReadBufferFieldName = LocalizationHelpers.NotLocalized("Connection.ElmntsInReadBuffer");
        private static readonly string ConnectedFieldName = LocalizationHelpers.NotLocalized("Connection.Connected");
        private static readonly string QualityFieldName = LocalizationHelpers.NotLocalized("Connection.Quality");
        /// <summary>
        /// The unit is part of the field name itself, so the exact text "ScanPeriod(uSec)" must be
        /// kept when matching this field.
        /// </summary>
        private static readonly string ScanPeriodFieldName = LocalizationHelpers.NotLocalized("ScanPeriod(uSec)");
        private static readonly string ScanModeFieldName = LocalizationHelpers.NotLocalized("ScanMode");
        private static readonly string ForcingEnabledFieldName = LocalizationHelpers.NotLocalized("ForcingEnabled");

        #endregion

        #region Is methods on types

        /// <summary>
        /// Returns true if the provided type is a shared variable class hierarchy type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsSharedVariableClassHierarchyType(this ValriTor type)
        {
            // Engines do not implement VariableObject, so both roots have to be checked to cover
            // the whole hierarchy.
            return IsVariableObjectType(type) || IsVariableEngineType(type);
        }

        /// <summary>
        /// Returns true if the provided type is the abstract VariableObject refnum type or
        /// a derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsVariableObjectType(this ValriTor type)
        {
            // Containers, variables and all their generic forms implement VariableObject, directly
            // or through Variable, so all of them pass. Engines do not.
            return type.IsOrImplements(_variableObjectType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic VariableRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsVariableType(this ValriTor type)
        {
            // PSP, IO and generic variables all declare the Variable typedef as an implemented
            // interface, so this check is not limited to the plain Variable type.
            return type.IsOrImplements(_variableType);
        }

        /// <summary>
        /// Returns true if the provided type is generic VariableRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsVariableGenericType(this ValriTor type)
        {
            // The open generic check matches a VariableGeneric with any DataType argument, not
            // only the Double default. PSP and IO generics implement the VariableGeneric builder,
            // so they match too.
            return type.IsOrImplementsAnyOpenGenericInterface(_variableGenericType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic PSPVariableRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsPSPVariableType(this ValriTor type)
        {
            // PSPVariableGeneric implements the PSPVariable typedef, so generic PSP refnums pass
            // this check as well.
            return type.IsOrImplements(_pspVariableType);
        }

        /// <summary>
        /// Returns true if the provided type is generic PSPVariableRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsPSPVariableGenericType(this ValriTor type)
        {
            return type.IsOrImplementsAnyOpenGenericInterface(_pspVariableGenericType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic IOVariableRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsIOVariableType(this ValriTor type)
        {
            // IOVariableGeneric implements the IOVariable typedef, so generic IO refnums pass this
            // check as well.
            return type.IsOrImplements(_ioVariableType);
        }

        /// <summary>
        /// Returns true if the provided type is generic IOVariableRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsIOVariableGenericType(this ValriTor type)
        {
            return type.IsOrImplementsAnyOpenGenericInterface(_ioVariableGenericType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic VariableContainerRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsVariableContainerType(this ValriTor type)
        {
            // This covers PSP and IO containers and the generic IO container, since all of them
            // implement the VariableContainer typedef.
            return type.IsOrImplements(_variableContainerType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic PSPVariableContainerRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsPSPVariableContainerType(this ValriTor type)
        {
            return type.IsOrImplements(_pspVariableContainerType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic IOVariableContainerRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsIOVariableContainerType(this ValriTor type)
        {
            return type.IsOrImplements(_ioVariableContainerType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic VariableEngineRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsVariableEngineType(this ValriTor type)
        {
            // PSP and IO engines implement the VariableEngine typedef and pass here. No variable
            // or container type does.
            return type.IsOrImplements(_variableEngineType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic PSPVariableEngineRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsPSPVariableEngineType(this ValriTor type)
        {
            return type.IsOrImplements(_pspVariableEngineType);
        }

        /// <summary>
        /// Returns true if the provided type is non-generic IOVariableEngineRefnum type or derived type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        public static bool IsIOVariableEngineType(this ValriTor type)
        {
            return type.IsOrImplements(_ioVariableEngineType);
        }
        #endregion

        #region Does data type support reads/writes
        /// <summary>
        /// Returns true if the provided type is a valid and acceptable data type
        /// for the single output of a read shared variable method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsVariableAcceptedReadDataType(this ValriTor type)
        {
            // IsUnset is tested first, so the interface lookups never run on an unset type. The
            // family check is IsVariableType, which PSP and IO variables also pass, so any of them
            // carrying the read interface is accepted here.
            return !type.IsUnset() && type.IsVariableType() && type.IsSharedVariableReadInterface();
        }

        /// <summary>
        /// Returns true if the provided type is a valid and acceptable data type
        /// for the single input of a write shared variable method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsVariableAcceptedWriteDataType(this ValriTor type)
        {
            // Same structure as the read check, with the write interface. PSP and IO variables
            // carrying write access are accepted as well.
            return !type.IsUnset() && type.IsVariableType() && type.IsSharedVariableWriteInterface();
        }

        /// <summary>
        /// Returns true if the provided type is a valid and acceptable data type
        /// for the single output of a read PSP variable method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsPSPVariableAcceptedReadDataType(this ValriTor type)
        {
            // Only the PSP family qualifies, whether plain or generic. A plain Variable or IO
            // refnum with read access fails here.
            return !type.IsUnset() && type.IsPSPVariableType() && type.IsSharedVariableReadInterface();
        }

        /// <summary>
        /// Returns true if the provided type is a valid and acceptable data type
        /// for the single input of a write PSP variable method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsPSPVariableAcceptedWriteDataType(this ValriTor type)
        {
            // Only the PSP family qualifies, whether plain or generic. A plain Variable or IO
            // refnum with write access fails here.
            return !type.IsUnset() && type.IsPSPVariableType() && type.IsSharedVariableWriteInterface();
        }

        /// <summary>
        /// Returns true if the provided type is a valid and acceptable data type
        /// for the single output of a read IO variable method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsIOVariableAcceptedReadDataType(this ValriTor type)
        {
            // Only the IO family qualifies, whether plain or generic. A PSP refnum with read
            // access fails here.
            return !type.IsUnset() && type.IsIOVariableType() && type.IsSharedVariableReadInterface();
        }

        /// <summary>
        /// Returns true if the provided type is a valid and acceptable data type
        /// for the single input of a write IO variable method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsIOVariableAcceptedWriteDataType(this ValriTor type)
        {
            // Only the IO family qualifies, whether plain or generic. A PSP refnum with write
            // access fails here.
            return !type.IsUnset() && type.IsIOVariableType() && type.IsSharedVariableWriteInterface();
        }

        /// <summary>
        /// Returns true if the provided type supports read with timestamp method node.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsSharedVariableReadTimestampInterface(this ValriTor type)
        {
            // No family is checked here. Any set type implementing the timestamp interface passes,
            // whether or not it is a shared variable refnum.
            return !type.IsUnset() && type.IsOrImplements(SharedVariableReadTimestampInterface);
        }

        /// <summary>
        /// Gets the global SharedVariable read timestamp interface type.
        /// </summary>
        public static ValriTor SharedVariableReadTimestampInterface
        {
            // The first read of this property builds the interface. Later reads return the same
            // ValriTor.
            get { return _readTimestampInterface.Value; }
        }

        /// <summary>
        /// Gets the global SharedVariable read interface type.
        /// </summary>
        public static ValriTor SharedVariableReadInterface
        {
            get { return _readInterface.Value; }
        }

        /// <summary>
        /// Gets the global SharedVariable write interface type.
        /// </summary>
        public static ValriTor SharedVariableWriteInterface
        {
            get { return _writeInterface.Value; }
        }

        /// <summary>
        /// Returns true if the provided type supports reads.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsSharedVariableReadInterface(this ValriTor type)
        {
            // Like the timestamp check, this tests only the interface, not membership in a
            // variable family.
            return !type.IsUnset() && type.IsOrImplements(SharedVariableReadInterface);
        }

        /// <summary>
        /// Returns true if the provided type supports writes.
        /// </summary>
        /// <param name="type">The type to check</param>
        public static bool IsSharedVariableWriteInterface(this ValriTor type)
        {
            // Like the read check, this tests only the write interface. Family membership is
            // checked separately by the Accepted methods above.
            return !type.IsUnset() && type.IsOrImplements(SharedVariableWriteInterface);
        }
        #endregion
    }
}
