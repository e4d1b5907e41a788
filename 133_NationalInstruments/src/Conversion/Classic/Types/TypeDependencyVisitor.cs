/*
 * Walks a classic type's structure and collects the named items its signature depends on, as
 * scheduled dependencies for conversion. Each visit method returns a sequence for one kind of
 * type. Leaf types return nothing, container types recurse into their element, key/value or sub
 * types, and named or opaque types yield a dependency on their qualified name.
 * VisitTypedefOrAcceptVisitor is the single recursion point: it adds a typedef's own name before
 * its contents, so deeper dependencies follow the names that enclose them. The usage phase and
 * resolution options are fixed at construction and shared by every step of one walk.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Implements the base type visitor, so that BaseType.AcceptVisitor dispatches to the matching
    /// Visit method. It also implements ITypeDependencyVisitor, so refnum converters handed this
    /// instance can recurse back into the same walk with the same phase and options.
    /// </summary>
    internal class TypeDependencyVisitor : IBaseTypeVisitor<IEnumerable<ScheduledDependency>>, ITypeDependencyVisitor
    {
        /// <summary>
        /// Composition host used to look up refnum converters, the shared MappingManager, and
        /// whether object-oriented programming is supported.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// Phase given to every dependency this visitor creates, both through
        /// CreateTypeNameDependency and in the error cluster case.
        /// </summary>
        private readonly ConversionPhase _usagePhase;
        /// <summary>
        /// Flags read during the walk: ResolveTypedefs gates typedef name dependencies,
        /// ResolveOpaqueTypes gates opaque and class names, and UseMappings takes part in the error
        /// cluster case.
        /// </summary>
        private readonly TypeResolutionOptions _typeResolutionOptions;

        /// <summary>
        /// Private, so callers start a walk through the static FindTypeSignatureDependencies, which
        /// always enters at VisitTypedefOrAcceptVisitor.
        /// </summary>
        private TypeDependencyVisitor(
            ICompositionHost host,
            ConversionPhase usagePhase,
            TypeResolutionOptions typeResolutionOptions)
        {
            _host = host;
            _usagePhase = usagePhase;
            _typeResolutionOptions = typeResolutionOptions;
        }

        /// <summary>
        /// Builds a fresh visitor for one root type. Entering through VisitTypedefOrAcceptVisitor
        /// rather than AcceptVisitor makes a typedef at the root contribute its name as well as its
        /// contents.
        /// </summary>
        public static IEnumerable<ScheduledDependency> FindTypeSignatureDependencies(
            BaseType type,
            ICompositionHost host,
            ConversionPhase usagePhase,
            TypeResolutionOptions typeResolutionOptions)
        {
            var typeDependencyVisitor = new TypeDependencyVisitor(host, usagePhase, typeResolutionOptions);
            return typeDependencyVisitor.VisitTypedefOrAcceptVisitor(type);
        }

        /// <summary>
        /// Explicit interface entry used by collaborators that hold this visitor, such as refnum
        /// converters called from FindRefnumTypeDependencies. It resolves typedefs exactly as the
        /// static entry does.
        /// </summary>
        IEnumerable<ScheduledDependency> ITypeDependencyVisitor.FindTypeSignatureDependencies(BaseType type)
        {
            return VisitTypedefOrAcceptVisitor(type);
        }

        /// <summary>
        /// Every nested type is routed through here, so a typedef at any depth is handled the same
        /// way. For example, when ResolveTypedefs is on and the type is a typedef cluster holding a
        /// queue refnum, the result is the typedef name first, followed by whatever the queue's
        /// subtype yields. When ResolveTypedefs is off, or the typedef's last path segment is an
        /// async channel typedef file name, no name dependency is added and only the structural
        /// walk runs.
        /// </summary>
        private IEnumerable<ScheduledDependency> VisitTypedefOrAcceptVisitor(BaseType type)
        {
            if (type.IsTypedef && _typeResolutionOptions.ResolveTypedefs)
            {
                if (!CustomControl.IsAsyncChannelTypedefFileName(type.TypedefPath.Last))
                {
                    // The typedef's own name goes first, ahead of the dependencies found inside
                    // its definition.
                    var retList = new List<ScheduledDependency>
                    {
                        CreateTypeNameDependency(type.TypedefPath)
                    };

                    // AcceptVisitor dispatches on the type's concrete kind rather than its typedef
                    // status, so this does not loop back into the typedef branch for the same
                    // type.
                    retList.AddRange(type.AcceptVisitor(this));
                    return retList;
                }
            }

            return type.AcceptVisitor(this);
        }

        /// <summary>
        /// Wraps a qualified name as a signature-usage dependency in the walk's phase. Most of the
        /// dependencies this class creates come from here.
        /// </summary>
        private ScheduledDependency CreateTypeNameDependency(QualifiedName typeName)
        {
            return new ScheduledDependency(
                new QualifiedNameDependencyIdentifier(typeName), _usagePhase, DependencyTargetUsage.Signature);
        }

        public IEnumerable<ScheduledDependency> VisitAlignedBlockType(AlignedBlockType type)
        {
            // aligned block uses fp coercion symbols, but they're just piped in from the data type, no names or CHNs.
            return Enumerable.Empty<ScheduledDependency>();
        }

        /// <summary>
        /// Yields nothing for every TData, since the element number type is not visited.
        /// </summary>
        public IEnumerable<ScheduledDependency> VisitAnalogWaveformType<TData>(AnalogWaveformType<TData> type)
            where TData : NumberType, new()
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        /// <summary>
        /// The element type goes through the typedef check, so an array of a typedef element yields
        /// that typedef's name and then the element's own dependencies.
        /// </summary>
        public IEnumerable<ScheduledDependency> VisitArrayType(ArrayType type)
        {
            return VisitTypedefOrAcceptVisitor(type.ElementType);
        }

        public IEnumerable<ScheduledDependency> VisitArrayDataPointerType(ArrayDataPointerType type)
        {
            return VisitTypedefOrAcceptVisitor(type.ElementType);
        }

        public IEnumerable<ScheduledDependency> VisitBlockContainerType(BlockContainerType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitBlockType(BlockType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitBooleanType(BooleanType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitClusterType(ClusterType type)
        {
            // Added this check because error clusters have a couple of string rings and strings varying in size from 4 to 512 bytes
            // RSF's cannot be used for all these sizes since that would include 512 RSFs and 250 useless others.
            // RepeatedBlock dependencies do not seem to work in UIE apps.
            // This solution adds a dependency from the default error cluster on BuiltIn:Error to avoid
            // all unnecessary scheduling.
            if (type.IsErrorClusterType())
            {
                // Both ResolveTypedefs and UseMappings must be on to get the single BuiltIn:Error
                // dependency. In either case the cluster's elements are not visited, so the string
                // and ring parts of an error cluster add nothing.
                return _typeResolutionOptions.ResolveTypedefs && _typeResolutionOptions.UseMappings ? 
                    new[]
                    {
                        new ScheduledDependency(
                            new QualifiedNameDependencyIdentifier(new QualifiedName("BuiltIn", "Error")),
                            _usagePhase, 
                            DependencyTargetUsage.Signature)
                    }
                    :
                    Enumerable.Empty<ScheduledDependency>();
            }
            // Digital graph clusters are also cut off before element traversal and yield nothing.
            if (type.IsDigitalGraphClusterType())
            {
                return Enumerable.Empty<ScheduledDependency>();
            }
            // SelectMany is deferred, so nested elements are visited only when the caller
            // enumerates the result, and enumerating it again repeats the walk. The result keeps
            // element order, and an empty cluster gives an empty sequence.
            return type.Elements.SelectMany(VisitTypedefOrAcceptVisitor);
        }

        public IEnumerable<ScheduledDependency> VisitContainerType(ContainerType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }
        
        public IEnumerable<ScheduledDependency> VisitSingleType(SingleType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDoubleType(DoubleType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitExtendedType(ExtendedType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        /// <summary>
        /// A function type's elements are walked the same way as a cluster's, in order, without the
        /// error or digital graph special cases.
        /// </summary>
        public IEnumerable<ScheduledDependency> VisitFunctionType(FunctionType type)
        {
            return type.Elements.SelectMany(VisitTypedefOrAcceptVisitor);
        }

        public IEnumerable<ScheduledDependency> VisitInt16Type(Int16Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitInt32Type(Int32Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitInt64Type(Int64Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitInt8Type(Int8Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitInterfaceToDataType(InterfaceToDataType type)
        {
            // These types do not require dependencies for now.
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitMultiContainerType(MultiContainerType type)
        {
            // multi container pipes in the type signatures of all its types, but it has no names or CHNs of its own.
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitNumberType(NumberType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitPictureType(PictureType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        /// <summary>
        /// Element types flagged as pointer-sized integers stop the walk. The bitmask test requires
        /// the PointerSizedInteger bit, whatever other flags are set.
        /// </summary>
        public IEnumerable<ScheduledDependency> VisitPointerToCodeType(PointerToType type)
        {
            var numberType = type.ElementType as NumberType;
            if (numberType != null && (numberType.NumericFlags & NumericFlags.PointerSizedInteger) == NumericFlags.PointerSizedInteger)
            {
                return Enumerable.Empty<ScheduledDependency>();
            }
            else
            {
                // Any other element, including a non-numeric one, is walked for its own
                // dependencies.
                return VisitTypedefOrAcceptVisitor(type.ElementType);
            }
        }

        public IEnumerable<ScheduledDependency> VisitPointerType(PointerType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitRepeatedBlockType(RepeatedBlockType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitSingleContainerType(SingleContainerType type)
        {
            // single container pipes in the type signatures of all its types, but it has no names or CHNs of its own.
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitSizedBlockType(SizedBlockType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitStringType(StringType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitUInt16Type(UInt16Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitUInt32Type(UInt32Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitUInt64Type(UInt64Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitUInt8Type(UInt8Type type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitVoidType(VoidType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitComplexDoubleType(ComplexDoubleType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitComplexSingleType(ComplexSingleType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitComplexExtendedType(ComplexExtendedType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitPathType(PathType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitVariantType(VariantType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitAlignmentMarkerType(AlignmentMarkerType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitAutomationRefnumType(AutomationRefnumType type)
        {
            // The automation refnum's type name is always emitted, regardless of the resolution
            // options.
            return new[] { CreateTypeNameDependency(type.TypeQualifiedName) };
        }

        public IEnumerable<ScheduledDependency> VisitBluetoothRefnumType(BluetoothRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitByteStreamRefnumType(ByteStreamRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitCallbackRefnumType(CallbackRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitContainerRefnumType(ContainerRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitCStringType(CStringType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDataLogRefnumType(DataLogRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDataSocketRefnumType(DataSocketRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDataValueRefnumType(DataValueRefnumType type)
        {
            // A data value reference contributes only what its referenced subtype yields.
            return VisitTypedefOrAcceptVisitor(type.SubType);
        }

        public IEnumerable<ScheduledDependency> VisitDeviceRefnumType(DeviceRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDigitalTableType(DigitalTableType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDigitalWaveformType(DigitalWaveformType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitDotNetRefnumType(DotNetRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitEventRegistrationReferenceType(EventRegistrationReferenceType type)
        {
            // Flattens the dependencies of each registration entry's subtype, entry by entry in
            // order. Like SelectMany, this query is deferred until enumeration.
            return from entry in type.Entries
                   from dependency in VisitTypedefOrAcceptVisitor(entry.SubType)
                   select dependency;
        }

        public IEnumerable<ScheduledDependency> VisitExpressType(ExpressType type)
        {
            // An express type defers entirely to its element type.
            return VisitTypedefOrAcceptVisitor(type.ElementType);
        }

        public IEnumerable<ScheduledDependency> VisitExternalDataType(ExternalDataType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitExternalRefnumType(ExternalRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitFixedPointType(FixedPointType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitGenericRefnumType(GenericRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitIMAQRefnumType(IMAQRefnumType type)
        {
            // IMAQ, IVI, VISA and the user-defined refnum kinds share the lookup in
            // FindRefnumTypeDependencies.
            return FindRefnumTypeDependencies(type);
        }

        /// <summary>
        /// Tries, in order, a converter that computes its own dependencies, then the refnum's
        /// qualified name, then nothing. A converter that is found but does not implement
        /// IRefnumConverterWithDependencies falls through to the name check, exactly as if no
        /// converter had been found.
        /// </summary>
        private IEnumerable<ScheduledDependency> FindRefnumTypeDependencies(RefnumType type)
        {
            IRefnumConverter refnumConverter;
            if(TypeConverter.TryFindRefnumConverter(_host, type, out refnumConverter))
            {
                var refnumConverterWithDependencies = refnumConverter as IRefnumConverterWithDependencies;
                if(refnumConverterWithDependencies != null)
                {
                    // Passing this lets the converter recurse into subtypes through
                    // ITypeDependencyVisitor, with the same phase and options. Whatever the
                    // converter returns replaces the qualified-name fallback entirely.
                    return refnumConverterWithDependencies.FindTypeSignatureDependencies(
                        this,
                        type,
                        _usagePhase);
                }
            }

            var qualifiedNameType = type as IQualifiedNameType;
            // The name fallback applies only to refnums that expose a qualified name, and only
            // when ResolveOpaqueTypes is on.
            if (qualifiedNameType != null && _typeResolutionOptions.ResolveOpaqueTypes)
            {
                return new[] { CreateTypeNameDependency(qualifiedNameType.TypeQualifiedName) };
            }

            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitIORefnumType(IORefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitIrDARefnumType(IrDARefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitIVIRefnumType(IVIRefnumType type)
        {
            return FindRefnumTypeDependencies(type);
        }

        /// <summary>
        /// Numeric control references yield only their type name. App references yield nothing. VI
        /// references yield only their subtype's dependencies, with no name for the refnum itself.
        /// Every other class yields its name, plus its subtype's dependencies in the mapping case
        /// below.
        /// </summary>
        public IEnumerable<ScheduledDependency> VisitLabVIEWObjectRefnumType(LabVIEWObjectRefnumType type)
        {
            // Checked before ClassID, so a numeric control reference never reaches the switch.
            if (type.IsNumericControlReferenceType)
            {
                return new[] { CreateTypeNameDependency(type.TypeQualifiedName) };
            }

            switch (type.ClassID)
            {
                case LabVIEWClassID.App:
                    {
                        return Enumerable.Empty<ScheduledDependency>();
                    }

                case LabVIEWClassID.VI:
                    {
                        // A VI reference without a subtype gives an empty sequence rather than
                        // failing on null.
                        return type.SubType != null ? VisitTypedefOrAcceptVisitor(type.SubType) : Enumerable.Empty<ScheduledDependency>();
                    }
            }

            var retList = new List<ScheduledDependency> ();
            // The name dependency is added first, so any subtype dependencies follow it in the
            // result.
            retList.Add(CreateTypeNameDependency(type.TypeQualifiedName));
            // The subtype is walked only when some mapping for this refnum type targets a
            // ControlReferenceTypeTarget and a subtype is present. The MappingManager is fetched
            // from the host on each visit that reaches this line.
            if (_host.GetSharedExportedValue<MappingManager>().FindTypeMappings(type).OfType<ControlReferenceTypeTarget>().Any()
                && type.SubType != null)
            {
                retList.AddRange(VisitTypedefOrAcceptVisitor(type.SubType));
            }

            return retList;
        }

        public IEnumerable<ScheduledDependency> VisitMenuRefnumType(MenuRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitNotifierRefnumType(NotifierRefnumType type)
        {
            // Notifier, queue and user event refnums carry their element type as SubType and
            // contribute only that subtype's dependencies.
            return VisitTypedefOrAcceptVisitor(type.SubType);
        }

        public IEnumerable<ScheduledDependency> VisitOccurrenceRefnumType(OccurrenceRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitPascalString(PascalString type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitPythonSessionRefnumType(PythonSessionRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitTransportLayerSecurityConfigurationRefnumType(TransportLayerSecurityConfigurationRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitQueueRefnumType(QueueRefnumType type)
        {
            return VisitTypedefOrAcceptVisitor(type.SubType);
        }

        public IEnumerable<ScheduledDependency> VisitSimpleRefnumType(SimpleRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitSubArrayType(SubArrayType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitSubstringType(SubstringType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitTagType(TagType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitTCPRefnumType(TCPRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitTDMSFileRefnumType(TDMSFileRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitTimestampType(TimestampType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitUDPRefnumType(UDPRefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitUserDefinedClassInstanceRefnumType(
            UserDefinedClassInstanceRefnumType type)
        {
            // Class references need both object-oriented programming support on the host and
            // ResolveOpaqueTypes. Without either, they add nothing.
            if (!_host.IsObjectOrientedProgrammingSupported() || !_typeResolutionOptions.ResolveOpaqueTypes)
            {
                return Enumerable.Empty<ScheduledDependency>();
            }

            var classPath = type.LibraryName;
            // Only a one-identifier path exactly equal to "LabVIEW Object" under ordinal
            // comparison is skipped. A path with two identifiers whose first is "LabVIEW Object",
            // or one with different casing, still yields a name dependency.
            return classPath.NumberOfIdentifiers == 1 && classPath.First.Equals("LabVIEW Object", System.StringComparison.Ordinal) ?
                Enumerable.Empty<ScheduledDependency>() :
                new [] { CreateTypeNameDependency(classPath) };
        }

        public IEnumerable<ScheduledDependency> VisitUserDefinedRefnumType(UserDefinedRefnumType type)
        {
            return FindRefnumTypeDependencies(type);
        }

        public IEnumerable<ScheduledDependency> VisitUserDefinedTagFlattenRefnumType(UserDefinedTagFlattenRefnumType type)
        {
            return FindRefnumTypeDependencies(type);
        }

        public IEnumerable<ScheduledDependency> VisitUserDefinedTagRefnumType(UserDefinedTagRefnumType type)
        {
            return FindRefnumTypeDependencies(type);
        }

        public IEnumerable<ScheduledDependency> VisitUserDefinedTagType(UserDefinedTagType type)
        {
            // Unlike VisitAutomationRefnumType, the tag type's name is gated by
            // ResolveOpaqueTypes.
            if (!_typeResolutionOptions.ResolveOpaqueTypes)
            {
                return Enumerable.Empty<ScheduledDependency>();
            }

            return new[] { CreateTypeNameDependency(type.TypeQualifiedName) };
        }

        public IEnumerable<ScheduledDependency> VisitUserEventRefnumType(UserEventRefnumType type)
        {
            return VisitTypedefOrAcceptVisitor(type.SubType);
        }

        public IEnumerable<ScheduledDependency> VisitVISARefnumType(VISARefnumType type)
        {
            return FindRefnumTypeDependencies(type);
        }

        public IEnumerable<ScheduledDependency> VisitFIFORefnumType(FIFORefnumType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitNullType(NullType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitVoidBlockType(VoidBlockType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitPolyVIType(PolyVIType type)
        {
            return Enumerable.Empty<ScheduledDependency>();
        }

        public IEnumerable<ScheduledDependency> VisitMapCollectionType(MapCollectionType type)
        {
            // Key dependencies come before value dependencies. Both are deferred until
            // enumeration, and a name used by both the key and the value appears twice because
            // nothing removes duplicates.
            return VisitTypedefOrAcceptVisitor(type.KeyType)
                .Concat(VisitTypedefOrAcceptVisitor(type.ValueType));
        }

        public IEnumerable<ScheduledDependency> VisitSetCollectionType(SetCollectionType type)
        {
            //Set Element might contain opaque references as well;
            return VisitTypedefOrAcceptVisitor(type.ElementType);
        }
    }
}
