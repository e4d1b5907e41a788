using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.CommonModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Types;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using ConnectorPane = NationalInstruments.SourceModel.ConnectorPane;
using VITypes = NationalInstruments.VI.VITypes;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Converts LabVIEW classic types to LabVIEW.
    /// </summary>
    public sealed class TypeConverter : IBaseTypeVisitor<Task<ValriTor>>, ITypeConverter
    {
        #region Members

        /// <summary>
        /// Type that TypeConverter returns when it can't determine a type.
        /// </summary>
        public static readonly ValriTor GenericPlaceholderType = SolvaNia.GenericRefnum;

        /// <summary>
        /// Namespace used for defining placeholder typedefs used by TypeConverter.
        /// </summary>
        internal static readonly QualifiedName PlaceholderTypedefNamespace = new QualifiedName("InvalidTypeDefinition");

        internal static readonly string FixedPointValueName = "value";
        internal static readonly string FixedPointOverflowName = "overflow";

        private TypeResolutionOptions _typedefResolutionOptions;
        private ITypeDefinitionResolver _typeDefinitionResolver;
        private IRefnumTypeCache _refnumTypeCache;

        private IRefnumTypeCache RefnumTypeCache
        {
            get
            {
                // The cache is fetched from the host on first use when none was supplied.
                // ConvertTypeAsync may assign null, which leaves it lazy.
                if (_refnumTypeCache == null)
                {
                    _refnumTypeCache = _host.GetSharedExportedValue<RefnumTypeCache>();
                }
                return _refnumTypeCache;
            }

            set { _refnumTypeCache = value; }
        }

        private readonly IMessageLog _errorLog;
        private readonly List<TypeConversionError> _conversionErrors = new List<TypeConversionError>();
        private readonly ICompositionHost _host;

        #endregion

        #region Constructors

        private TypeConverter(IMessageLog errorLog, ICompositionHost host)
        {
            _errorLog = errorLog;
            _host = host;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This is the single entry point for every nested element type, so typedef handling
        /// applies at every depth and not just at the root. Resolving typedefs without a resolver
        /// is rejected up front, before any type is inspected.
        /// </summary>
        private async Task<ValriTor> ResolveTypedefOrAcceptVisitorAsync(BaseType typedefOrType)
        {
            if (_typedefResolutionOptions.ResolveAny && _typeDefinitionResolver == null)
            {
                throw new InvalidOperationException("Attempted to resolve a type name without providing an ITypeDefinitionResolver.");
            }

            if (typedefOrType.IsTypedef)
            {
                QualifiedName typedefPath = typedefOrType.TypedefPath;
                // Async channel typedefs are converted structurally into channel wire types before
                // any resolution is attempted. This path ignores the resolution options and never
                // consults the resolver. A typedef path with only one identifier never takes this
                // route.
                if (typedefPath.NumberOfIdentifiers > 1 && CustomControl.IsAsyncChannelTypedefFileName(typedefPath.Last))
                {
                    if (typedefOrType is QueueRefnumType queueType)
                    {
                        return await NextGenChannelWireTypeFromCurGenChannelWireTypeAsync(typedefPath, queueType);
                    }
                }
                
                // When typedef resolution is off, the type stored inside the typedef is converted
                // as-is, and no error is recorded.
                if (!_typedefResolutionOptions.ResolveTypedefs)
                {
                    return await typedefOrType.AcceptVisitor(this);
                }

                TypeNameStrategy typedefNameStrategy = _typeDefinitionResolver.GetTypedefNameStrategy(typedefPath);

                if (typedefNameStrategy is DoNotResolveTypeName)
                {
                    return await typedefOrType.AcceptVisitor(this);
                }

                // A strategy that resolves, or that returns its placeholder because converted
                // files or mappings are disabled, ends the lookup here. Only a strategy that
                // yields nothing falls through to the checks below.
                if (await TryResolveTypeWithStrategyAsync(typedefNameStrategy) is ValriTor resolvedType)
                {
                    return resolvedType;
                }

                // Refnum strategies fall back to their own placeholder rather than to a
                // placeholder typedef. Because of this, no UnresolvedTypedefError is added on this
                // path.
                if (typedefNameStrategy is RefnumTypeStrategy)
                {
                    return typedefNameStrategy.PlaceholderType;
                }

                return await ConvertUnresolvedTypedefAsync(typedefOrType, typedefPath);
            }

            return await typedefOrType.AcceptVisitor(this);
        }

        private async Task<ValriTor> ConvertUnresolvedTypedefAsync(BaseType typedefOrType, QualifiedName typedefPath)
        {
            // The error is recorded before the inner type is visited, so it precedes any errors
            // found inside the typedef's contents.
            _conversionErrors.Add(new UnresolvedTypedefError(typedefPath));

            // the typedef couldn't be resolved so we should just write out the representation
            // of the type that was stored inside of it.
            ValriTor unresolvedTypedef = await typedefOrType.AcceptVisitor(this);

            // The placeholder typedef keeps the original file name with a .gtype extension. It is
            // placed in PlaceholderTypedefNamespace so it can be told apart from real definitions.
            // For example, a last identifier "Data.ctl" becomes "Data.gtype".
            string typedefRelativeFilePath = LongPath.ChangeExtension(typedefPath.Last, ".gtype");
            ValriTor placeholderTypedef = unresolvedTypedef.MakeTypedef(typedefRelativeFilePath).AddNamespaceName(PlaceholderTypedefNamespace);

            return UseResolvedTypeDefinition(placeholderTypedef, typedefPath);
        }

        private async Task<ValriTor?> TryResolveTypeWithStrategyAsync(TypeNameStrategy typedefNameStrategy)
        {
            // we prefer converted files to mapping targets because the converted file is more likely to be accurate
            if (typedefNameStrategy is IResolveToConversionEntry)
            {
                // When converted files are disabled, the strategy's placeholder is returned at
                // once. In that case the mapping lookup is never tried, even for a strategy that
                // also supports mappings.
                if (!_typedefResolutionOptions.UseConvertedFiles)
                {
                    return typedefNameStrategy.PlaceholderType;
                }
                
                var typeDef = await typedefNameStrategy.ResolveTypeDefinitionAsync(_typeDefinitionResolver);
                if (!typeDef.IsUnset())
                {
                    LogMappingTargetWarning(typedefNameStrategy);

                    return UseResolvedTypeDefinition(typeDef, typedefNameStrategy.TypeName);
                }
            }

            if (typedefNameStrategy is IResolveToMappingTarget)
            {
                if (!_typedefResolutionOptions.UseMappings)
                {
                    return typedefNameStrategy.PlaceholderType;
                }
                
                var typeDef = await typedefNameStrategy.ResolveTypeDefinitionAsync(_typeDefinitionResolver);
                if (!typeDef.IsUnset())
                {
                    LogMappingTargetWarning(typedefNameStrategy);

                    return UseResolvedTypeDefinition(typeDef, typedefNameStrategy.TypeName);
                }
            }

            // A null result means neither lookup produced a type. Callers use this to choose their
            // own fallback.
            return null;
        }

        private async Task<ValriTor> NextGenChannelWireTypeFromCurGenChannelWireTypeAsync(QualifiedName typedefPath, QueueRefnumType queueType)
        {
            // The element type is converted first, so any errors from it are recorded before the
            // channel type is built.
            ValriTor datatype = await ResolveTypedefOrAcceptVisitorAsync(queueType.SubType);

            // The channel label is the file name, without extension, of the second-to-last path
            // identifier.
            string label = LongPath.GetFileNameWithoutExtension(typedefPath.BeginningSegment.Last);

            uint asyncChannelFlags = 0;
            uint channelType = 0;
            // Typedef file names that do not start with this prefix get both the flag and the
            // channel type set to 1. Names that start with it get channel type 1 only when their
            // parent directory is an Event Messenger directory.
            if (!typedefPath.Last.StartsWith("))", StringComparison.OrdinalIgnoreCase))
            {
                asyncChannelFlags = 1;
                channelType = 1;
            }
            else
            {
                if (IsEventMessengerTypedefPath(typedefPath))
                {
                    channelType = 1;
                }
            }

            return DfirTypes.MakeAsyncChannel(datatype, label, asyncChannelFlags, channelType);
        }

        private static bool IsEventMessengerTypedefPath(QualifiedName typedefPath)
        {
            // This takes the second identifier counting from the end, which is the directory
            // holding the typedef file. Only the text before the first '-' is compared, so "Event
            // Messenger-2" also matches.
            string directoryName = typedefPath.Identifiers.Reverse().ElementAt(1);
            return directoryName.Split('-').FirstOrDefault() == "Event Messenger";
        }

        private ValriTor UseResolvedTypeDefinition(ValriTor typeDefinition, QualifiedName originalTypedefName)
        {
            // Any unset definition passed through here is reported as unresolved under the
            // original name. The unset value is still returned to the caller.
            if (typeDefinition.IsUnset())
            {
                _conversionErrors.Add(new UnresolvedTypedefError(originalTypedefName));
            }

            return typeDefinition;
        }
        #endregion

        #region IBaseTypeVisitor Implementation

        /// <summary>
        /// Converts aligned block types.
        /// </summary>
        /// <param name="type">AlignedBlockType to resolve.</param>
        /// <returns>Resolved representation of the AlignedBlockType.</returns>
        public Task<ValriTor> VisitAlignedBlockType(AlignedBlockType type)
        {
            return Task.FromResult(UnsupportedType(typeof(AlignedBlockType).Name));
        }

        /// <summary>
        /// Converts array types.
        /// </summary>
        /// <param name="type">ArrayType to resolve.</param>
        /// <returns>Resolved representation of the ArrayType.</returns>
        public async Task<ValriTor> VisitArrayType(ArrayType type)
        {
            var baseType = await ResolveTypedefOrAcceptVisitorAsync(type.ElementType);
            return type.MakeValriTorOfArray(baseType).ConvertedType;
        }

        /// <summary>
        /// Converts array-data-pointer types
        /// </summary>
        /// <param name="type">ArrayDataPointerType to resolve</param>
        /// <returns>Resolved representation of the ArrayDataPointerType.</returns>
        public Task<ValriTor> VisitArrayDataPointerType(ArrayDataPointerType type)
        {
            return VisitArrayType(type);
        }

        /// <summary>
        /// Converts analog waveform types.
        /// </summary>
        /// <param name="type">AnalogWaveformType to resolve.</param>
        /// <returns>Resolved representation of the AnalogWaveformType.</returns>
        public Task<ValriTor> VisitAnalogWaveformType<T>(AnalogWaveformType<T> type) where T : NumberType, new()
        {
            // The checks use IsAssignableFrom, so the first listed base type that T derives from
            // decides the result. Reordering them could change which waveform a subclass maps to.
            if (typeof(Int8Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.Int8AnalogWaveform);
            }
            if (typeof(Int16Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.Int16AnalogWaveform);
            }
            if (typeof(Int32Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.Int32AnalogWaveform);
            }
            if (typeof(Int64Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.Int64AnalogWaveform);
            }
            if (typeof(UInt8Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.UInt8AnalogWaveform);
            }
            if (typeof(UInt16Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.UInt16AnalogWaveform);
            }
            if (typeof(UInt32Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.UInt32AnalogWaveform);
            }
            if (typeof(UInt64Type).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.UInt64AnalogWaveform);
            }
            if (typeof(SingleType).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.SingleAnalogWaveform);
            }
            if (typeof(DoubleType).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.DoubleAnalogWaveform);
            }
            if (typeof(ExtendedType).IsAssignableFrom(typeof(T)))
            {
                // Extended precision is narrowed to double, and this is logged as a message.
                // Unlike VisitExtendedType, no conversion error is added here.
                _errorLog.LogMessage(ConversionMessageFactory.ExtendedChangedToDouble());
                return Task.FromResult(SolvaNia.DoubleAnalogWaveform);
            }
            if (typeof(ComplexSingleType).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.ComplexSingleAnalogWaveform);
            }
            if (typeof(ComplexDoubleType).IsAssignableFrom(typeof(T)))
            {
                return Task.FromResult(SolvaNia.ComplexDoubleAnalogWaveform);
            }
            if (typeof(ComplexExtendedType).IsAssignableFrom(typeof(T)))
            {
                _errorLog.LogMessage(ConversionMessageFactory.ComplexExtendedChangedToComplexDouble());
                return Task.FromResult(SolvaNia.ComplexDoubleAnalogWaveform);
            }
            return Task.FromResult(UnsupportedType("Analog Waveform of Type " + typeof(T).Name));
        }

        /// <summary>
        /// Converts block-container types.
        /// </summary>
        /// <param name="type">BlockContainerType to resolve.</param>
        /// <returns>Resolved representation of the BlockContainerType.</returns>
        public Task<ValriTor> VisitBlockContainerType(BlockContainerType type)
        {
            return Task.FromResult(UnsupportedType(typeof(BlockContainerType).Name));
        }

        /// <summary>
        /// Converts block types.
        /// </summary>
        /// <param name="type">BlockType to resolve.</param>
        /// <returns>Resolved representation of the BlockType.</returns>
        public Task<ValriTor> VisitBlockType(BlockType type)
        {
            return Task.FromResult(UnsupportedType(typeof(BlockType).Name));
        }

        /// <summary>
        /// Converts boolean types.
        /// </summary>
        /// <param name="type">BooleanType to resolve.</param>
        /// <returns>Resolved representation of the BooleanType.</returns>
        public Task<ValriTor> VisitBooleanType(BooleanType type)
        {
            return Task.FromResult(SolvaNia.Boolean);
        }

        /// <summary>
        /// Converts cluster types.
        /// </summary>
        /// <param name="type">ClusterType to resolve.</param>
        /// <returns>Resolved representation of the ClusterType.</returns>
        public async Task<ValriTor> VisitClusterType(ClusterType type)
        {
            // The array is sized from the elements before the special cases. Error and digital
            // graph clusters return early without filling it.
            ClusterField[] clusterFields = new ClusterField[type.Elements.Count()];

            // Error clusters are never converted field by field. A mapped BuiltIn Error type is
            // preferred when mappings are enabled; otherwise the built-in SolvaNia.Error is used.
            if (type.IsErrorClusterType())
            {
                if (_typedefResolutionOptions.ResolveTypedefs && _typedefResolutionOptions.UseMappings)
                {
                    var errorClusterStrategy = RefnumTypeCache.GetRefnumTypeStrategy(new QualifiedName("BuiltIn", "Error"));

                    if (await TryResolveTypeWithStrategyAsync(errorClusterStrategy) is ValriTor resolvedErrorType)
                    {
                        return resolvedErrorType;
                    }
                }

                return SolvaNia.Error;
            }
            
            if (type.IsDigitalGraphClusterType())
            {
                return SolvaNia.DigitalWaveform;
            }
            
            int i = 0;
            foreach (BaseType fieldType in type.Elements)
            {
                var valriTor = await ResolveTypedefOrAcceptVisitorAsync(fieldType);

                clusterFields[i] = new ClusterField
                {
                    Name = fieldType.Name,
                    DataType = valriTor
                };

                i++;
            }

            // Name conflicts are resolved only after every field is converted, because uniqueness
            // depends on the full list of field names.
            ClusterFieldExtensions.ResolveNameConflicts(clusterFields);

            return clusterFields.ToClusterValriTor();
        }

        /// <summary>
        /// Converts container types.
        /// </summary>
        /// <param name="type">ContainerType to resolve.</param>
        /// <returns>Resolved representation of the ContainerType.</returns>
        public Task<ValriTor> VisitContainerType(ContainerType type)
        {
            return Task.FromResult(UnsupportedType(typeof(ContainerType).Name));
        }

        /// <summary>
        /// Converts single types.
        /// </summary>
        /// <param name="type">SingleType to resolve.</param>
        /// <returns>Resolved representation of the SingleType.</returns>
        public Task<ValriTor> VisitSingleType(SingleType type)
        {
            return Task.FromResult(SolvaNia.Single);
        }

        /// <summary>
        /// Converts double types.
        /// </summary>
        /// <param name="type">DoubleType to resolve.</param>
        /// <returns>Resolved representation of the DoubleType.</returns>
        public Task<ValriTor> VisitDoubleType(DoubleType type)
        {
            return Task.FromResult(SolvaNia.Double);
        }

        /// <summary>
        /// Converts extended types.
        /// </summary>
        /// <param name="type">ExtendedType to resolve.</param>
        /// <returns>Resolved representation of the ExtendedType.</returns>
        public Task<ValriTor> VisitExtendedType(ExtendedType type)
        {
            _errorLog.LogMessage(ConversionMessageFactory.ExtendedChangedToDouble());
            // Narrowing extended to double is both logged and recorded as a replaced type.
            _conversionErrors.Add(new TypeReplacedWithDifferentType());

            return Task.FromResult(SolvaNia.Double);
        }

        /// <summary>
        /// Converts function types.
        /// </summary>
        /// <param name="type">FunctionType to resolve.</param>
        /// <returns>Resolved representation of the FunctionType.</returns>
        public async Task<ValriTor> VisitFunctionType(FunctionType type)
        {
            ConnectorPaneConverter connectorPaneConverter = _host.GetSharedExportedValue<ConnectorPaneConverter>();
            ConnectorPaneForCache connectorPaneForCache = new ConnectorPaneForCache(type, _host.GetSharedExportedValue<ConvertSettings>().UpdateAccessorNames);
            ConnectorPane convertedConnectorPane = connectorPaneConverter.ConvertConnectorPanePattern(type.Pattern);
            Dictionary<byte, ConnectorPaneTerminal> connectorPaneMap = connectorPaneConverter.UpdatePatternAndGetTerminalMap(connectorPaneForCache, convertedConnectorPane);
            var functionBuilder = SolvaNia.Factory.DefineFunction(type.Name ?? String.Empty);
            // The connector pane index advances for every parameter, including skipped void ones.
            // This keeps the index aligned with the terminal map built from the pattern. Moving
            // the increment inside the if block would shift every later parameter onto the wrong
            // terminal.
            byte conPaneIndex = 0;
            List<FunctionTypeParameter> functionTypeParameters = new List<FunctionTypeParameter>();
            foreach (KeyValuePair<BaseType, ParameterFlags> parameterPair in type.Elements.Zip(type.ParameterFlags))
            {
                //Void types in the function signature indicate that the connector pane has an unwired terminal
                //(as opposed to a wired-to-nothing terminal).  In DFIR, the order of left/right input/outputs
                //infers their terminal assignment; for front panel nodes, the connector pane mask also infers
                //this assignment.  The converted connector pane pattern lacks type information, which is the
                //reason for skipping here instead of using the default handler which calls into ResolveTypedefOrAcceptVisitorAsync.
                if (parameterPair.Key is VoidType == false)
                {
                    var valriTor = await ResolveTypedefOrAcceptVisitorAsync(parameterPair.Key);
                    bool isInput = (parameterPair.Value & ParameterFlags.IndicatorOnly) == 0;
                    NIParameterPassingRule parameterPassingRule;
                    // The flags are tested in a fixed precedence order. If several flags are set,
                    // Recommended wins over Required, and Required wins over DynamicDispatch. A
                    // parameter with none of these flags is Optional.
                    if ((parameterPair.Value & ParameterFlags.RecommendedConnection) != 0)
                    {
                        parameterPassingRule = NIParameterPassingRule.Recommended;
                    }
                    else if ((parameterPair.Value & ParameterFlags.RequiredConnection) != 0)
                    {
                        parameterPassingRule = NIParameterPassingRule.Required;
                    }
                    else if ((parameterPair.Value & ParameterFlags.DynamicDispatchConnection) != 0)
                    {
                        parameterPassingRule = NIParameterPassingRule.DynamicDispatch;
                    }
                    else
                    {
                        parameterPassingRule = NIParameterPassingRule.Optional;
                    }
                    // This indexer throws if the pattern's terminal map has no entry for this
                    // index. The map must therefore cover every non-void element of the signature.
                    functionTypeParameters.Add(new FunctionTypeParameter(connectorPaneMap[conPaneIndex].GetSideIndex(), parameterPair.Key.Name, isInput, parameterPassingRule, valriTor));
                }
                conPaneIndex++;
            }
            
            // Parameters are collected first and defined only afterwards in canonical order. The
            // order in which the builder defines parameters determines their terminal assignment,
            // not the order of the source elements.
            foreach (FunctionTypeParameter parameter in functionTypeParameters.CanonicalFunctionParameterOrder())
            {
                // Each parameter carries its passing rule on only one side. Inputs get the rule on
                // the caller side and NotAllowed on the callee side, and outputs get the reverse.
                functionBuilder.DefineParameter(parameter.DataType,
                    parameter.SideIndex.ToString(),
                    parameter.IsInput ? parameter.ParameterPassingRule : NIParameterPassingRule.NotAllowed,
                    parameter.IsInput ? NIParameterPassingRule.NotAllowed : parameter.ParameterPassingRule,
                    parameter.UserFacingName);
            }
            // This must be set after all parameters are defined, because dynamic dispatch is
            // detected from the parameters already on the builder.
            functionBuilder.IsStatic = !functionBuilder.IsDynamicDispatchMethod();
            return functionBuilder.CreateType();
        }

        /// <summary>
        /// Converts int16 types.
        /// </summary>
        /// <param name="type">Int16Type to resolve.</param>
        /// <returns>Resolved representation of the Int16Type.</returns>
        public Task<ValriTor> VisitInt16Type(Int16Type type)
        {
            return Task.FromResult(SolvaNia.Int16);
        }

        /// <summary>
        /// Converts int32 types.
        /// </summary>
        /// <param name="type">Int32Type to resolve.</param>
        /// <returns>Resolved representation of the Int32Type.</returns>
        public Task<ValriTor> VisitInt32Type(Int32Type type)
        {
            return Task.FromResult(SolvaNia.Int32);
        }

        /// <summary>
        /// Converts int64 types.
        /// </summary>
        /// <param name="type">Int64Type to resolve.</param>
        /// <returns>Resolved representation of the Int64Type.</returns>
        public Task<ValriTor> VisitInt64Type(Int64Type type)
        {
            return Task.FromResult(SolvaNia.Int64);
        }

        /// <summary>
        /// Converts int8 types.
        /// </summary>
        /// <param name="type">Int8Type to resolve.</param>
        /// <returns>Resolved representation of the Int8Type.</returns>
        public Task<ValriTor> VisitInt8Type(Int8Type type)
        {
            return Task.FromResult(SolvaNia.Int8);
        }

        /// <summary>
        /// Converts interface-to-data types.  Kind of like a variant, but with the ability to transform to a
        /// supertype (say, an instance of Path becomes an instance of Item).
        /// </summary>
        /// <param name="type">InterfaceToDataType to resolve.</param>
        /// <returns>Resolved representation of the InterfaceToDataType.</returns>
        public Task<ValriTor> VisitInterfaceToDataType(InterfaceToDataType type)
        {
            return Task.FromResult(UnsupportedType(type.Name));
        }

        /// <summary>
        /// Converts complex single types.
        /// </summary>
        /// <param name="type">ComplexSingleType to resolve.</param>
        /// <returns>Resolved representation of the ComplexSingleType.</returns>
        public Task<ValriTor> VisitComplexSingleType(ComplexSingleType type)
        {
            return Task.FromResult(SolvaNia.ComplexSingle);
        }

        /// <summary>
        /// Converts complex double types.
        /// </summary>
        /// <param name="type">ComplexDoubleType to resolve.</param>
        /// <returns>Resolved representation of the ComplexDoubleType.</returns>
        public Task<ValriTor> VisitComplexDoubleType(ComplexDoubleType type)
        {
            return Task.FromResult(SolvaNia.ComplexDouble);
        }

        /// <summary>
        /// Converts complex extended .
        /// </summary>
        /// <param name="type">ComplexExtendedType to resolve.</param>
        /// <returns>Resolved representation of the ComplexExtendedType.</returns>
        public Task<ValriTor> VisitComplexExtendedType(ComplexExtendedType type)
        {
            _errorLog.LogMessage(ConversionMessageFactory.ComplexExtendedChangedToComplexDouble());
            return Task.FromResult(SolvaNia.ComplexDouble);
        }

        /// <summary>
        /// Converts multi-container types.
        /// </summary>
        /// <param name="type">MultiContainerType to resolve.</param>
        /// <returns>Resolved representation of the MultiContainerType.</returns>
        public Task<ValriTor> VisitMultiContainerType(MultiContainerType type)
        {
            return Task.FromResult(UnsupportedType(typeof(MultiContainerType).Name));
        }

        /// <summary>
        /// Converts picture types.
        /// </summary>
        /// <param name="type">PictureType to resolve.</param>
        /// <returns>Resolved representation of the PictureType.</returns>
        public Task<ValriTor> VisitPictureType(PictureType type)
        {
            return Task.FromResult(SolvaNia.String);
        }

        /// <summary>
        /// Converts pointer-to-code types.
        /// </summary>
        /// <param name="type">PointerToType to resolve.</param>
        /// <returns>Resolved representation of the PointerToType.</returns>
        public async Task<ValriTor> VisitPointerToCodeType(PointerToType type)
        {
            NumberType? baseType = type.ElementType as NumberType;
            // A pointer-sized integer maps to IntPtr or UIntPtr by signedness. Any other width is
            // reported as unsupported.
            if (baseType != null && (baseType.NumericFlags & NumericFlags.PointerSizedInteger) == NumericFlags.PointerSizedInteger)
            {
                if (baseType is Int32Type || baseType is Int64Type)
                {
                    return SolvaNia.IntPtr;
                }
                else if (baseType is UInt32Type || baseType is UInt64Type)
                {
                    return SolvaNia.UIntPtr;
                }
                //Default to treating the DFIR item as a block of unformatted bytes because we don't know the
                //size of the referenced memory.  We report an error about UnsupportedType, but continue with
                //the rest of the conversion process.
                return UnsupportedType(type.GetType().Name + ", pointer sized integer of " + baseType.GetType().Name);
            }
            // Other pointers convert their element type and wrap it in a pointer.
            ValriTor valriTor = await ResolveTypedefOrAcceptVisitorAsync(type.ElementType);
            return valriTor.MakePointer();
        }

        /// <summary>
        /// Converts pointer types.
        /// </summary>
        /// <param name="type">PointerType to resolve.</param>
        /// <returns>Resolved representation of the PointerType.</returns>
        public Task<ValriTor> VisitPointerType(PointerType type)
        {
            //Type cannot be resolved since pointer types are used to describe unstructured/unformatted data.
            return Task.FromResult(UnsupportedType(typeof(PointerType).Name));
        }

        /// <summary>
        /// Converts repeated-block types.
        /// </summary>
        /// <param name="type">RepeatedBlockType to resolve.</param>
        /// <returns>Resolved representation of the RepeatedBlockType.</returns>
        public Task<ValriTor> VisitRepeatedBlockType(RepeatedBlockType type)
        {
            return Task.FromResult(UnsupportedType(typeof(RepeatedBlockType).Name));
        }

        /// <summary>
        /// Converts single-container types.
        /// </summary>
        /// <param name="type">SingleContainerType to resolve.</param>
        /// <returns>Resolved representation of the SingleContainerType.</returns>
        public Task<ValriTor> VisitSingleContainerType(SingleContainerType type)
        {
            return Task.FromResult(UnsupportedType(typeof(SingleContainerType).Name));
        }

        /// <summary>
        /// Converts sized-block types.
        /// </summary>
        /// <param name="type">SizedBlockType to resolve.</param>
        /// <returns>Resolved representation of the SizedBlockType.</returns>
        public Task<ValriTor> VisitSizedBlockType(SizedBlockType type)
        {
            return Task.FromResult(UnsupportedType(typeof(SizedBlockType).Name));
        }

        /// <summary>
        /// Converts string types.
        /// </summary>
        /// <param name="type">StringType to resolve.</param>
        /// <returns>Resolved representation of the StringType.</returns>
        public Task<ValriTor> VisitStringType(StringType type)
        {
            return Task.FromResult(SolvaNia.String);
        }

        /// <summary>
        /// Converts path types.
        /// </summary>
        /// <param name="type">PathType to resolve.</param>
        /// <returns>Resolved representation of the PathType.</returns>
        public Task<ValriTor> VisitPathType(PathType type)
        {
            return Task.FromResult(SolvaNia.Path);
        }

        /// <summary>
        /// Converts uint16 types.
        /// </summary>
        /// <param name="type">UInt16Type to resolve.</param>
        /// <returns>Resolved representation of the UInt16Type.</returns>
        public Task<ValriTor> VisitUInt16Type(UInt16Type type)
        {
            if (IsEnumType(type))
            {
                return Task.FromResult(ConvertEnumType(type, SolvaNia.UInt16));
            }
            else
            {
                return Task.FromResult(SolvaNia.UInt16);
            }
        }

        /// <summary>
        /// Converts uint32 types.
        /// </summary>
        /// <param name="type">UInt32Type to resolve.</param>
        /// <returns>Resolved representation of the UInt32Type.</returns>
        public Task<ValriTor> VisitUInt32Type(UInt32Type type)
        {
            if (IsEnumType(type))
            {
                return Task.FromResult(ConvertEnumType(type, SolvaNia.UInt32));
            }
            else
            {
                return Task.FromResult(SolvaNia.UInt32);
            }
        }

        /// <summary>
        /// Converts uint64 types.
        /// </summary>
        /// <param name="type">UInt64Type to resolve.</param>
        /// <returns>Resolved representation of the UInt64Type.</returns>
        public Task<ValriTor> VisitUInt64Type(UInt64Type type)
        {
            return Task.FromResult(SolvaNia.UInt64);
        }

        /// <summary>
        /// Converts uint8 types.
        /// </summary>
        /// <param name="type">UInt8Type to resolve.</param>
        /// <returns>Resolved representation of the UInt8Type.</returns>
        public Task<ValriTor> VisitUInt8Type(UInt8Type type)
        {
            if (IsEnumType(type))
            {
                return Task.FromResult(ConvertEnumType(type, SolvaNia.UInt8));
            }
            else
            {
                return Task.FromResult(SolvaNia.UInt8);
            }
        }

        /// <summary>
        /// Converts variant types.
        /// </summary>
        /// <param name="type">VariantType to resolve.</param>
        /// <returns>Resolved representation of the VariantType.</returns>
        public Task<ValriTor> VisitVariantType(VariantType type)
        {
            return Task.FromResult(SolvaNia.Variant);
        }

        /// <summary>
        /// Converts void types.
        /// </summary>
        /// <param name="type">VoidType to resolve.</param>
        /// <returns>Resolved representation of the VoidType.</returns>
        public Task<ValriTor> VisitVoidType(VoidType type)
        {
            return Task.FromResult(SolvaNia.Void);
        }

        /// <summary>
        /// Converts alignment marker types.
        /// </summary>
        /// <param name="type">AlignmentMarkerType to resolve.</param>
        /// <returns>Resolved representation of the AlignmentMarkerType.</returns>
        public Task<ValriTor> VisitAlignmentMarkerType(AlignmentMarkerType type)
        {
            return Task.FromResult(UnsupportedType(typeof(AlignmentMarkerType).Name));
        }

        /// <summary>
        /// Converts automation refnum types.
        /// </summary>
        /// <param name="type">AutomationRefnumType to resolve.</param>
        /// <returns>Resolved representation of the AutomationRefnumType.</returns>
        public Task<ValriTor> VisitAutomationRefnumType(AutomationRefnumType type)
        {
            // Convert Type Libraries and Python Components
            if (_host.GetSharedExportedValue<ConvertSettings>().ShouldConvertActiveX())
            {
                ValriTor activeXType;

                // An invalid interface goes straight to the empty ActiveX type without recording
                // an error.
                if (!type.RepresentsValidInterface)
                {
                    activeXType = ActiveXNITypeHelper.EmptyActiveXType;
                }
                else
                {
                    var manager = _host.GetActiveXLibraryManager();
                    activeXType = manager.CreateValriTorForActiveXClass(type.TypeLibraryGuid, type.ClassGuid,
                        type.InterfaceGuid);

                    // If the class lookup fails, a second lookup is tried with an empty class
                    // GUID, relying on the library and interface alone.
                    if (activeXType == ValriTor.Unset)
                    {
                        activeXType = manager.CreateValriTorForActiveXClass(type.TypeLibraryGuid, Guid.Empty,
                            type.InterfaceGuid);
                    }
                }

                // When both lookups fail, the empty ActiveX type is used and an unsupported type
                // error is recorded.
                if (activeXType == ValriTor.Unset)
                {
                    _conversionErrors.Add(new UnsupportedTypeError(typeof(AutomationRefnumType).Name));
                    activeXType = ActiveXNITypeHelper.EmptyActiveXType;
                }

                return Task.FromResult(activeXType);
            }
            return Task.FromResult(UnsupportedType(typeof(AutomationRefnumType).Name));
        }

        /// <summary>
        /// Converts bluetooth refnum types.
        /// </summary>
        /// <param name="type">BluetoothRefnumType to resolve.</param>
        /// <returns>Resolved representation of the BluetoothRefnumType.</returns>
        public Task<ValriTor> VisitBluetoothRefnumType(BluetoothRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(BluetoothRefnumType).Name));
        }

        /// <summary>
        /// Converts byte stream refnum types.
        /// </summary>
        /// <param name="type">ByteStreamRefnumType to resolve.</param>
        /// <returns>Resolved representation of the ByteStreamRefnumType.</returns>
        public Task<ValriTor> VisitByteStreamRefnumType(ByteStreamRefnumType type)
        {
            return Task.FromResult(VITypes.ByteStreamFileRefnum);
        }

        /// <summary>
        /// Converts callback refnum types.
        /// </summary>
        /// <param name="type">CallbackRefnumType to resolve.</param>
        /// <returns>Resolved representation of the CallbackRefnumType.</returns>
        public Task<ValriTor> VisitCallbackRefnumType(CallbackRefnumType type)
        {
            return Task.FromResult(DfirTypes.EventCallbackReference);
        }

        /// <summary>
        /// Converts container refnum types.
        /// </summary>
        /// <param name="type">ContainerRefnumType to resolve.</param>
        /// <returns>Resolved representation of the ContainerRefnumType.</returns>
        public Task<ValriTor> VisitContainerRefnumType(ContainerRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(ContainerRefnumType).Name));
        }

        /// <summary>
        /// Converts C-string types.
        /// </summary>
        /// <param name="type">CStringType to resolve.</param>
        /// <returns>Resolved representation of the CStringType.</returns>
        public Task<ValriTor> VisitCStringType(CStringType type)
        {
            return Task.FromResult(UnsupportedType(typeof(CStringType).Name));
        }

        /// <summary>
        /// Converts data-log refnum types.
        /// </summary>
        /// <param name="type">DataLogRefnumType to resolve.</param>
        /// <returns>Resolved representation of the DataLogRefnumType.</returns>
        public Task<ValriTor> VisitDataLogRefnumType(DataLogRefnumType type)
        {
            return Task.FromResult(SolvaNia.Int32);
        }

        /// <summary>
        /// Converts data-socket refnum types.
        /// </summary>
        /// <param name="type">DataSocketRefnumType to resolve.</param>
        /// <returns>Resolved representation of the DataSocketRefnumType.</returns>
        public Task<ValriTor> VisitDataSocketRefnumType(DataSocketRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(DataSocketRefnumType).Name));
        }

        /// <summary>
        /// Converts data-value refnum types.
        /// </summary>
        /// <param name="type">DataValueRefnumType to resolve.</param>
        /// <returns>Resolved representation of the DataValueRefnumType.</returns>
        public async Task<ValriTor> VisitDataValueRefnumType(DataValueRefnumType type)
        {
            var valriTor = await ResolveTypedefOrAcceptVisitorAsync(type.SubType);
            // The external flag chooses between the two kinds of data value reference. Both wrap
            // the converted sub type.
            return type.IsExternal ? valriTor.MakeExternalDataValueReference() : valriTor.MakeDataValueReference();
        }

        /// <summary>
        /// Converts device refnum types.
        /// </summary>
        /// <param name="type">DeviceRefnumType to resolve.</param>
        /// <returns>Resolved representation of the DeviceRefnumType.</returns>
        public Task<ValriTor> VisitDeviceRefnumType(DeviceRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(DeviceRefnumType).Name));
        }

        /// <summary>
        /// Converts digital table types.
        /// </summary>
        /// <param name="type">DigitalTableType to resolve.</param>
        /// <returns>Resolved representation of the DigitalTableType.</returns>
        public Task<ValriTor> VisitDigitalTableType(DigitalTableType type)
        {
            return Task.FromResult(SolvaNia.DigitalTable);
        }

        /// <summary>
        /// Converts digital waveform types.
        /// </summary>
        /// <param name="type">DigitalWaveformType to resolve.</param>
        /// <returns>Resolved representation of the DigitalWaveformType.</returns>
        public Task<ValriTor> VisitDigitalWaveformType(DigitalWaveformType type)
        {
            return Task.FromResult(SolvaNia.DigitalWaveform);
        }

        /// <summary>
        /// Converts DotNet refnum types.
        /// </summary>
        /// <param name="type">DotNetRefnumType to resolve.</param>
        /// <returns>Resolved representation of the DotNetRefnumType.</returns>
        public Task<ValriTor> VisitDotNetRefnumType(DotNetRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(DotNetRefnumType).Name));
        }

        /// <summary>
        /// Converts event registration reference types.
        /// </summary>
        /// <param name="type">EventRegistrationReferenceType to resolve.</param>
        /// <returns>Resolved representation of the EventRegistrationReferenceType.</returns>
        public async Task<ValriTor> VisitEventRegistrationReferenceType(EventRegistrationReferenceType type)
        {
            var eventRegistrationTypeBuilder = EventDataTypes.DefineEventRegistrationClass();

            foreach (EventRegistrationReferenceIdEntry eventEntry in type.Entries)
            {
                ValriTor eventType = await ResolveTypedefOrAcceptVisitorAsync(eventEntry.SubType);
                // An entry with an empty field name is converted but not added to the registration
                // class.
                string eventFieldName = String.Empty;
                // User events have their own refnum, add their name to the class
                if (eventEntry.SubType is UserEventRefnumType)
                {
                    // For in's and out's from other classes not defining the event, we will have a null value as the type.  Don't add those.
                    if (eventType.IsEvent())
                    {
                        eventFieldName = EventDataTypes.MakeEventRegistrationClassFieldNameUnique(eventType.GetName(), eventRegistrationTypeBuilder);
                    }
                    else
                    {
                        _conversionErrors.Add(new UnsupportedTypeError("Cannot add non-event type to event registration type"));
                    }
                }
                // If the EventRegistrationRefnum didn't convert correctly and ended up with a GenericRefnum causing the type to be an
                // External dynamic event registration ref, just skip updating the type
                else if (eventEntry.SubType is ExternalRefnumType)
                {
                    // No-Op
                }
                // Cluster events's names are not saved in the source, so we must construct the names from the event types
                else if (eventEntry.SubType is ClusterType)
                {
                    eventFieldName = EventDataTypes.MakeEventRegistrationClassFieldNameUnique(EventDataTypes.GetEventNameFromClusterEvents(eventType), eventRegistrationTypeBuilder);
                }
                // Array of events
                else if (eventEntry.SubType is ArrayType && eventType.IsArray())
                {
                    eventFieldName = EventDataTypes.MakeEventRegistrationClassFieldNameUnique(eventType.GetElementType().GetName(), eventRegistrationTypeBuilder);
                }

                if (!String.IsNullOrEmpty(eventFieldName))
                {
                    // Typedefs are unwrapped, so each field stores the underlying event type.
                    eventRegistrationTypeBuilder.DefineField(eventType.IsTypedef() ? eventType.GetUnderlyingType() : eventType, eventFieldName,
                        NIFieldAccessPolicies.ReadWrite).CreateType();
                }
            }

            return EventDataTypes.FinalizeEventRegistrationClass(eventRegistrationTypeBuilder);
        }

        /// <summary>
        /// Converts express types.
        /// </summary>
        /// <param name="type">ExpressType to resolve.</param>
        /// <returns>Resolved representation of the ExpressType.</returns>
        public Task<ValriTor> VisitExpressType(ExpressType type)
        {
            // This cast throws if the element of an express type is not an array.
            return VisitArrayType((ArrayType)type.ElementType);
        }

        /// <summary>
        /// Converts external data types.
        /// </summary>
        /// <param name="type">ExternalDataType to resolve.</param>
        /// <returns>Resolved representation of the ExternalDataType.</returns>
        public Task<ValriTor> VisitExternalDataType(ExternalDataType type)
        {
            return Task.FromResult(UnsupportedType(typeof(ExternalDataType).Name));
        }

        /// <summary>
        /// Converts external refnum types.
        /// </summary>
        /// <param name="type">ExternalRefnumType to resolve.</param>
        /// <returns>Resolved representation of the ExternalRefnumType.</returns>
        public Task<ValriTor> VisitExternalRefnumType(ExternalRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(ExternalRefnumType).Name));
        }

        /// <summary>
        /// Converts fixed-point types.
        /// </summary>
        /// <param name="type">FixedPointType to resolve.</param>
        /// <returns>Resolved representation of the FixedPointType.</returns>
        public Task<ValriTor> VisitFixedPointType(FixedPointType type)
        {
            // The word length is cast to uint. The integer word length is passed unchanged and may
            // be negative or larger than the word length.
            ValriTor valriTor = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(type.IsSigned, (uint)type.WordLength, type.IntegerWordLength);
            
            // With overflow status, the value becomes a cluster of the fixed-point value and a
            // Boolean named by FixedPointValueName and FixedPointOverflowName. These names are
            // internal static so other code can read the fields back.
            if (type.HasOverflowStatus)
            {
                valriTor = new[]
                {
                    new ClusterField {Name = FixedPointValueName, DataType = valriTor},
                    new ClusterField
                    {Name = FixedPointOverflowName, DataType = SolvaNia.Boolean}
                }.ToClusterValriTor();

                //Fxp address space changed from WordLength=wordlength,IntegerWordLength=wordlength-16 to WordLength=53,IntegerWordLength=53-16.
                //Change the target replaced with DifferentType error to MRE so we can change the severity back to error later.
                _conversionErrors.Add(new TypeReplacedWithDifferentType());
            }
            
            return Task.FromResult(valriTor);
        }

        /// <summary>
        /// Converts generic refnum types.
        /// </summary>
        /// <param name="type">GenericRefnumType to resolve.</param>
        /// <returns>Resolved representation of the GenericRefnumType.</returns>
        public Task<ValriTor> VisitGenericRefnumType(GenericRefnumType type)
        {
            return Task.FromResult(SolvaNia.GenericRefnum);
        }

        /// <summary>
        /// Converts IMAQ refnum types.
        /// </summary>
        /// <param name="type">IMAQRefnumType to resolve.</param>
        /// <returns>Resolved representation of the IMAQRefnumType.</returns>
        public Task<ValriTor> VisitIMAQRefnumType(IMAQRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts I/O refnum types.
        /// </summary>
        /// <param name="type">IORefnumType to resolve.</param>
        /// <returns>Resolved representation of the IORefnumType.</returns>
        public Task<ValriTor> VisitIORefnumType(IORefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(IORefnumType).Name));
        }

        /// <summary>
        /// Converts IrDA refnum types.
        /// </summary>
        /// <param name="type">IrDARefnumType to resolve.</param>
        /// <returns>Resolved representation of the IrDARefnumType.</returns>
        public Task<ValriTor> VisitIrDARefnumType(IrDARefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(IrDARefnumType).Name));
        }

        /// <summary>
        /// Converts IVI refnum types.
        /// </summary>
        /// <param name="type">IVIRefnumType to resolve.</param>
        /// <returns>Resolved representation of the IVIRefnumType.</returns>
        public Task<ValriTor> VisitIVIRefnumType(IVIRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts LabVIEW object refnums, specifically control and VI references.
        /// </summary>
        /// <param name="type">LabVIEWObjectRefnumType to resolve.</param>
        /// <returns>Resolved representation of the LabVIEWObjectRefnumType.</returns>
        public async Task<ValriTor> VisitLabVIEWObjectRefnumType(LabVIEWObjectRefnumType type)
        {
            //Some ref types are both a control-reference-type and a typed-ref-type.  First, see if there's a 1:1 mapping with native UI controls.
            if (type.IsNumericControlReferenceType)
            {
                // The sub type is ignored here, so the value property uses the default describer
                // rather than the converted sub type.
                ValriTor convertedControlReference = await ConvertControlReferenceTypeAsync(type, useConvertedSubType: false);
                if (!convertedControlReference.IsUnset())
                {
                    return convertedControlReference;
                }
                else //otherwise, treat it as a typed-ref-type
                {
                    return await ConvertRefnumTypeWithPluginAsync(type);
                }
            }

            //We've excluded control-reference-types, so we know we're converting one of the targetted ref-types.
            switch (type.ClassID)
            {
                case LabVIEWClassID.App:
                    //VSER support is late in development; disable this UX conversion in production builds.
                    if (VIFeatureToggles.IsVIServerRemoteExecutionEnabled)
                    {
                        return VITypes.ApplicationRefnum;
                    }
                    else
                    {
                        return UnsupportedType(typeof(LabVIEWObjectRefnumType).Name + ": " + type.ClassID);
                    }
                case LabVIEWClassID.VI:
                    // A VI reference with a sub type becomes a strictly typed reference. Without a
                    // sub type it stays a generic VI reference.
                    if (type.SubType != null)
                    {
                        var valriTor = await ResolveTypedefOrAcceptVisitorAsync(type.SubType);
                        return DfirTypes.MakeStrictVIReference(valriTor);
                    }
                    else
                    {
                        return DfirTypes.VIReference;
                    }
                default:
                    ValriTor convertedControlReference = await ConvertControlReferenceTypeAsync(type, useConvertedSubType: true);
                    if (!convertedControlReference.IsUnset())
                    {
                        return convertedControlReference;
                    }

                    return await ConvertRefnumTypeWithPluginAsync(type);
                    
            }
        }

        private async Task<ValriTor> ConvertControlReferenceTypeAsync(LabVIEWObjectRefnumType type, bool useConvertedSubType)
        {
            //Control references each have a 1:1 mapping with a native UI control.
            //Example: A refnum to a double that refers to a Single graph gets converted to a native SGL graph.
            var controlReferenceTarget = 
                _host.GetSharedExportedValue<MappingManager>()
                     .FindTypeMappings(type)
                     .OfType<ControlReferenceTypeTarget>()
                     .FirstOrDefault();

            // When a mapping exists but its .NET type cannot be loaded, this returns the
            // unsupported placeholder rather than Unset. Callers therefore do not fall back to the
            // plug-in path in that case.
            if (controlReferenceTarget != null)
            {
                Type controlProxyType = Type.GetType(controlReferenceTarget.TypeName, throwOnError: false);
                if (controlProxyType != null)
                {
                    //The proxy type has a placeholder for the type of the control's Value.
                    //If there's a SubType, we use that.  Otherwise the value property has type pointer-sized address space.
                    var describer = useConvertedSubType && type.SubType != null 
                        ? (IDescribePropertyType)new ValueTypeDescribePropertyType(await ResolveTypedefOrAcceptVisitorAsync(type.SubType))
                        : DefaultPropertyTypeDescriber.Instance;
                        
                    return DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(
                                controlProxyType, describer, _host);
                }
                
                return UnsupportedType(typeof(LabVIEWObjectRefnumType).Name + ": " + type.ClassID);
            }

            // Unset means no control reference mapping was found. Callers use this to try other
            // conversions.
            return ValriTor.Unset;
        }

        /// <summary>
        /// Converts menu refnum types.
        /// </summary>
        /// <param name="type">MenuRefnumType to resolve.</param>
        /// <returns>Resolved representation of the MenuRefnumType.</returns>
        public Task<ValriTor> VisitMenuRefnumType(MenuRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(MenuRefnumType).Name));
        }

        /// <summary>
        /// Converts notifier refnum types.
        /// </summary>
        /// <param name="type">NotifierRefnumType to resolve.</param>
        /// <returns>Resolved representation of the NotifierRefnumType.</returns>
        public async Task<ValriTor> VisitNotifierRefnumType(NotifierRefnumType type)
        {
            var valriTor = await ResolveTypedefOrAcceptVisitorAsync(type.SubType);
            return valriTor.MakeNotifier();
        }

        /// <summary>
        /// Converts occurrence refnum types.
        /// </summary>
        /// <param name="type">OccurrenceRefnumType to resolve.</param>
        /// <returns>Resolved representation of the OccurrenceRefnumType.</returns>
        public Task<ValriTor> VisitOccurrenceRefnumType(OccurrenceRefnumType type)
        {
            return Task.FromResult(SolvaNia.Occurrence);
        }

        /// <summary>
        /// Converts pascal string types.
        /// </summary>
        /// <param name="type">PascalString to resolve.</param>
        /// <returns>Resolved representation of the PascalString.</returns>
        public Task<ValriTor> VisitPascalString(PascalString type)
        {
            return Task.FromResult(SolvaNia.String);
        }

        /// <summary>
        /// Converts Python refnum types.
        /// </summary>
        /// <param name="type">PythonSessionRefnumType to resolve.</param>
        /// <returns>Resolved representation of the PythonSessionRefnumType.</returns>
        public Task<ValriTor> VisitPythonSessionRefnumType(PythonSessionRefnumType type)
        {
            if (!NativeTargetVIFeatureToggles.IsPythonInteropNodesEnabled)
            {
                return Task.FromResult(UnsupportedType(typeof(PythonSessionRefnumType).Name));
            }
            return Task.FromResult(PythonTypes.PythonSessionReference);
        }

        /// <summary>
        /// Converts Transport Layer Security (TLS) refnum types.
        /// </summary>
        /// <param name="type">TransportLayerSecurityConfigurationRefnumType to resolve.</param>
        /// <returns>Resolved representation of the TransportLayerSecurityConfigurationRefnumType.</returns>
        public Task<ValriTor> VisitTransportLayerSecurityConfigurationRefnumType(TransportLayerSecurityConfigurationRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(TransportLayerSecurityConfigurationRefnumType).Name));
        }

        /// <summary>
        /// Converts queue refnum types.
        /// </summary>
        /// <param name="type">QueueRefnumType to resolve.</param>
        /// <returns>Resolved representation of the QueueRefnumType.</returns>
        public async Task<ValriTor> VisitQueueRefnumType(QueueRefnumType type)
        {
            var valriTor = await ResolveTypedefOrAcceptVisitorAsync(type.SubType);
            return valriTor.MakeQueue();
        }

        /// <summary>
        /// Converts simple refnum types.
        /// </summary>
        /// <param name="type">SimpleRefnumType to resolve.</param>
        /// <returns>Resolved representation of the SimpleRefnumType.</returns>
        public Task<ValriTor> VisitSimpleRefnumType(SimpleRefnumType type)
        {
            return Task.FromResult(UnsupportedType(typeof(SimpleRefnumType).Name));
        }

        /// <summary>
        /// Converts sub-array types.
        /// </summary>
        /// <param name="type">SubArrayType to resolve.</param>
        /// <returns>Resolved representation of the SubArrayType.</returns>
        public Task<ValriTor> VisitSubArrayType(SubArrayType type)
        {
            return VisitArrayType(type);
        }

        /// <summary>
        /// Substrings are strings.
        /// </summary>
        /// <param name="type">SubstringType to resolve.</param>
        /// <returns>Resolved representation of the SubstringType.</returns>
        public Task<ValriTor> VisitSubstringType(SubstringType type)
        {
            return Task.FromResult(SolvaNia.String);
        }

        /// <summary>
        /// Converts tag types.
        /// </summary>
        /// <param name="type">TagType to resolve.</param>
        /// <returns>Resolved representation of the TagType.</returns>
        public Task<ValriTor> VisitTagType(TagType type)
        {
            return ConvertTagTypeWithPluginAsync(type, typeof(TagType).Name + ": " + type.SubTypeCode);
        }

        /// <summary>
        /// Converts TCP refnum types.
        /// </summary>
        /// <param name="type">TCPRefnumType to resolve.</param>
        /// <returns>Resolved representation of the TCPRefnumType.</returns>
        public Task<ValriTor> VisitTCPRefnumType(TCPRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts TDMS file refnum types.
        /// </summary>
        /// <param name="type">TDMSFileRefnumType to resolve.</param>
        /// <returns>Resolved representation of the TDMSFileRefnumType.</returns>
        public Task<ValriTor> VisitTDMSFileRefnumType(TDMSFileRefnumType type)
        {
            return Task.FromResult(VITypes.TDMSFileRefnum);
        }

        /// <summary>
        /// Converts timestamp types.
        /// </summary>
        /// <param name="type">TimestampType to resolve.</param>
        /// <returns>Resolved representation of the TimestampType.</returns>
        public Task<ValriTor> VisitTimestampType(TimestampType type)
        {
            return Task.FromResult(SolvaNia.Timestamp);
        }

        /// <summary>
        /// Converts UDP refnum types.
        /// </summary>
        /// <param name="type">UDPRefnumType to resolve.</param>
        /// <returns>Resolved representation of the UDPRefnumType.</returns>
        public Task<ValriTor> VisitUDPRefnumType(UDPRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts user-defined class instance refnum types.
        /// </summary>
        /// <param name="type">UserDefinedClassInstanceRefnumType to resolve.</param>
        /// <returns>Resolved representation of the UserDefinedClassInstanceRefnumType.</returns>
        public async Task<ValriTor> VisitUserDefinedClassInstanceRefnumType(UserDefinedClassInstanceRefnumType type)
        {
            // Class refnums resolve only when the host supports object-oriented types and opaque
            // types are enabled. Otherwise they return the generic placeholder without recording
            // an error.
            if (!_host.IsObjectOrientedProgrammingSupported() || !_typedefResolutionOptions.ResolveOpaqueTypes)
            {
                return GenericPlaceholderType;
            }
            var className = type.LibraryName;
            // A single-identifier "LabVIEW Object" class maps directly to the common base object
            // type, without a resolver lookup.
            if( className.NumberOfIdentifiers == 1 && className.First == "LabVIEW Object")
            {
                return TargetCommonTypes.GObject;
            }

            var typedefNameStrategy = _typeDefinitionResolver.GetTypedefNameStrategy(className);

            if(await TryResolveTypeWithStrategyAsync(typedefNameStrategy) is ValriTor resolvedType)
            {
                return resolvedType;
            }

            // The specific interface error replaces the generic unresolved typedef error. Exactly
            // one of the two is added before the placeholder is returned.
            if (_typeDefinitionResolver is ClassicTypedefResolver classicTypedefResolver && classicTypedefResolver.HasUnsupportedInterfaceTypedefError(className))
            {
                _conversionErrors.Add(new UnsupportedInterfaceTypeError());
            }
            else
            {
                _conversionErrors.Add(new UnresolvedTypedefError(className));
            }
            // This can add a second UnresolvedTypedefError if the strategy's placeholder is itself
            // unset.
            return UseResolvedTypeDefinition(typedefNameStrategy.PlaceholderType, className);
        }

        internal static bool TryFindRefnumConverter(ICompositionHost host, RefnumType? refnumType, out IRefnumConverter converter)
        {
            if (refnumType is IQualifiedNameType qualifiedNameType && qualifiedNameType.TypeQualifiedName is var typeName
                && !typeName.IsEmpty)
            {
                string refnumClassName;
                string refnumClassNamespace;
                // For names with one or two identifiers, the last one is treated as the namespace
                // and no class name is passed. For longer names, the second and third identifiers
                // are used and any later ones are ignored. For example, A.B.C.D gives namespace
                // "B" and class "C".
                if (typeName.NumberOfIdentifiers <= 2)
                {
                    refnumClassNamespace = typeName.Last;
                    refnumClassName = null;
                }
                else
                {
                    refnumClassNamespace = typeName.Identifiers.ElementAt(1);
                    refnumClassName = typeName.Identifiers.ElementAt(2);
                }

                // The first export that reports support wins, so the order of exports decides
                // between overlapping converters.
                var refnumConverter = host.GetExports<IRefnumConverter>().FirstOrDefault(import =>
                    ConverterSupportsRefnumType(import, refnumClassName, refnumClassNamespace));

                if (refnumConverter != null)
                {
                    converter = refnumConverter.Value;
                    return true;
                }
            }

            converter = null;
            return false;
        }

        private static bool ConverterSupportsRefnumType(Lazy<IRefnumConverter> converter, string className, string typeName)
        {
            // A converter that throws while checking support is treated as not supporting the
            // type, so a faulty plug-in does not stop the search.
            try
            {
                return converter.Value.SupportsRefnumType(className, typeName);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                return false;
            }
        }

        private async Task<ValriTor> ConvertRefnumTypeWithPluginAsync(RefnumType baseRefnumType)
        {
            if (TryFindRefnumConverter(_host, baseRefnumType, out var converter))
            {
                // if one has been found then convert using it.
                var typeConversion = await converter.ConvertRefnumTypeAsync(baseRefnumType, this, _errorLog);
                // Plug-in errors are kept even when the plug-in still produces a type.
                _conversionErrors.AddRange(typeConversion.Errors);

                if (!typeConversion.ConvertedType.IsUnset())
                {
                    return typeConversion.ConvertedType;
                }

                // A matching plug-in that returns Unset is reported as unsupported. The refnum
                // type cache is not consulted in that case.
                return UnsupportedType(baseRefnumType.GetType().Name);
            }

            if (baseRefnumType is IQualifiedNameType qualifiedNameType &&
                RefnumTypeCache.GetRefnumTypeStrategy(qualifiedNameType.TypeQualifiedName) is RefnumTypeStrategy refnumTypeStrategy)
            {
                // Opaque type resolution is tried only when enabled. Otherwise, or if resolution
                // fails, the cached strategy's placeholder is returned without recording an error.
                if (_typedefResolutionOptions.ResolveOpaqueTypes && await TryResolveTypeWithStrategyAsync(refnumTypeStrategy) is ValriTor resolvedType)
                {
                    return resolvedType;
                }

                return refnumTypeStrategy.PlaceholderType;
            }

            // if no type was found, then report the error
            ConversionEventSource.Log.NoMappingsWereFoundForType(LVPathHelper.CreateLVPath(String.Empty), baseRefnumType);
            return UnsupportedType(baseRefnumType.GetType().Name);
        }

        internal static bool TryFindTagConverter(ICompositionHost host, UserDefinedTagType userDefinedTagType, out IUserDefinedTagConverter tagConverter)
        {
            var tagConverterImports = host.GetExports<IUserDefinedTagConverter>();
            // A null tag, which happens when the tag type is not user defined, skips the plug-in
            // search entirely.
            var import = userDefinedTagType != null ? tagConverterImports.FirstOrDefault(i => i.Value.SupportsTagType(userDefinedTagType.ClassName)) : null;
            if (import != null)
            {
                tagConverter = import.Value;
                return true;
            }
            
            tagConverter = null;
            return false;
        }

        private async Task<ValriTor> ConvertTagTypeWithPluginAsync(TagBaseType tagType, string tagTypeKind)
        {
            // Check if a plugin is installed and use it
            UserDefinedTagType tag = tagType as UserDefinedTagType;
            IUserDefinedTagConverter tagConverter;
            if (TryFindTagConverter(_host, tag, out tagConverter))
            {
                ValriTor tagValriTor = tagConverter.ConvertTagType(tag, _errorLog);
                // An unset plug-in result falls through to the refnum cache, unlike the refnum
                // path, which reports the type as unsupported straight away.
                if (!tagValriTor.IsUnset())
                {
                    return tagValriTor;
                }
            }

            if (tagType is IQualifiedNameType qualifiedNameType &&
                RefnumTypeCache.GetRefnumTypeStrategy(qualifiedNameType.TypeQualifiedName) is RefnumTypeStrategy refnumTypeStrategy)
            {
                if (_typedefResolutionOptions.ResolveOpaqueTypes && await TryResolveTypeWithStrategyAsync(refnumTypeStrategy) is ValriTor resolvedType)
                {
                    return resolvedType;
                }

                return refnumTypeStrategy.PlaceholderType;
            }
            else
            {
                // if no type was found, then report the error
                ConversionEventSource.Log.NoMappingsWereFoundForType(LVPathHelper.CreateLVPath(String.Empty), tagType);
                return UnsupportedType(tagTypeKind);
            }
        }

        private void LogMappingTargetWarning(TypeNameStrategy typeNameStrategy)
        {
            // The warning is logged only when both mappings and converted files are enabled.
            if (typeNameStrategy.Warning != MappingTargetWarning.NoWarning && _typedefResolutionOptions.UseMappings &&
                _typedefResolutionOptions.UseConvertedFiles)
            {
                _errorLog.LogMessage(
                    ConversionMessageFactory.ConversionWarningMessage(typeNameStrategy.Warning, typeNameStrategy.TypeName.Last));
            }
        }

        internal static ValriTor DefineNewTypeFromTypeMapping(TypeQualifiedNameTarget typeQualifiedNameTarget)
        {
            return DefineNewPlaceholderRefnum(typeQualifiedNameTarget.NewTypeKind,
                typeQualifiedNameTarget.QualifiedName.BeginningSegment, typeQualifiedNameTarget.QualifiedName.Last);
        }

        internal static ValriTor DefineNewPlaceholderRefnum(RefnumOrTag refnumOrTag, QualifiedName namespaceName, string className)
        {
            // The placeholder refnum is a reference class tagged with refnum attributes naming its
            // namespace and class. It is wrapped in a typedef of the class name inside the given
            // namespace.
            var classBuilder = SolvaNia.Factory.DefineReferenceClass(className).CreateType().DefineAttributed();
            RefnumAttributes.AddRefnumAttributes(classBuilder, refnumOrTag);
            RefnumAttributes.AddRefnumUdrNamespace(classBuilder, namespaceName.Last);
            RefnumAttributes.AddRefnumUdrClass(classBuilder, className);
            return classBuilder.CreateType().MakeTypedef(className).AddNamespaceName(namespaceName);
        }

        /// <summary>
        /// Converts user-defined refnum types.
        /// </summary>
        /// <param name="type">UserDefinedRefnumType to resolve.</param>
        /// <returns>Resolved representation of the UserDefinedRefnumType.</returns>
        public Task<ValriTor> VisitUserDefinedRefnumType(UserDefinedRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts user-defined tag flatten refnum types.
        /// </summary>
        /// <param name="type">UserDefinedTagFlattenRefnumType to resolve.</param>
        /// <returns>Resolved representation of the UserDefinedTagFlattenRefnumType.</returns>
        public Task<ValriTor> VisitUserDefinedTagFlattenRefnumType(UserDefinedTagFlattenRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts user-defined tag refnum types.
        /// </summary>
        /// <param name="type">UserDefinedTagRefnumType to resolve.</param>
        /// <returns>Resolved representation of the UserDefinedTagRefnumType.</returns>
        public Task<ValriTor> VisitUserDefinedTagRefnumType(UserDefinedTagRefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts user-defined tag types.
        /// </summary>
        /// <param name="type">UserDefinedTagType to resolve.</param>
        /// <returns>Resolved representation of the UserDefinedTagType.</returns>
        public Task<ValriTor> VisitUserDefinedTagType(UserDefinedTagType type)
        {
            return ConvertTagTypeWithPluginAsync(type, "UserDefinedTagType");
        }

        /// <summary>
        /// Converts user-event refnum types.
        /// </summary>
        /// <param name="type">UserEventRefnumType to resolve.</param>
        /// <returns>Resolved representation of the UserEventRefnumType.</returns>
        public async Task<ValriTor> VisitUserEventRefnumType(UserEventRefnumType type)
        {
            var valriTor = await ResolveTypedefOrAcceptVisitorAsync(type.SubType);
            // The event is named after the sub type, or empty if it has no name.
            return valriTor.MakeEvent(type.SubType.Name ?? String.Empty);
        }

        /// <summary>
        /// Converts VISA refnum types.
        /// </summary>
        /// <param name="type">VISARefnumType to resolve.</param>
        /// <returns>Resolved representation of the VISARefnumType.</returns>
        public Task<ValriTor> VisitVISARefnumType(VISARefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts FIFO refnum types.
        /// </summary>
        /// <param name="type">FIFORefnumType to resolve.</param>
        /// <returns>Resolved representation of the FIFORefnumType.</returns>
        public Task<ValriTor> VisitFIFORefnumType(FIFORefnumType type)
        {
            return ConvertRefnumTypeWithPluginAsync(type);
        }

        /// <summary>
        /// Converts null types.
        /// </summary>
        /// <param name="type">NullType to resolve.</param>
        /// <returns>Resolved representation of the NullType.</returns>
        public Task<ValriTor> VisitNullType(NullType type)
        {
            return Task.FromResult(UnsupportedType(typeof(NullType).Name));
        }

        /// <summary>
        /// Converts void-block types.
        /// </summary>
        /// <param name="type">VoidBlockType to resolve.</param>
        /// <returns>Resolved representation of the VoidBlockType.</returns>
        public Task<ValriTor> VisitVoidBlockType(VoidBlockType type)
        {
            return Task.FromResult(UnsupportedType(typeof(VoidBlockType).Name));
        }

        /// <summary>
        /// Converts polymorphic VI types.
        /// </summary>
        /// <param name="type">PolyVIType to resolve.</param>
        /// <returns>Resolved representation of the PolyVIType.</returns>
        public Task<ValriTor> VisitPolyVIType(PolyVIType type)
        {
            return Task.FromResult(UnsupportedType(typeof(PolyVIType).Name));
        }

        /// <summary>
        /// Converts map collection types
        /// </summary>
        /// <param name="type">MapCollectionType to resolve.</param>
        /// <returns>Resolved representation of the MapCollectionType.</returns>
        public Task<ValriTor> VisitMapCollectionType(MapCollectionType type)
        {
            return Task.FromResult(UnsupportedType(typeof(MapCollectionType).Name));
        }

        /// <summary>
        /// Converts set collection types
        /// </summary>
        /// <param name="type">SetCollectionType to resolve.</param>
        /// <returns>Resolved representation of the SetCollectionType.</returns>
        public Task<ValriTor> VisitSetCollectionType(SetCollectionType type)
        {
            return Task.FromResult(UnsupportedType(typeof(SetCollectionType).Name));
        }

        /// <summary>
        /// Every unsupported type records its name as an error and continues with the generic
        /// refnum placeholder, so conversion never stops on an unknown type.
        /// </summary>
        private ValriTor UnsupportedType(string name)
        {
            _conversionErrors.Add(new UnsupportedTypeError(name));
            return GenericPlaceholderType;
        }
        #endregion

        #region API Methods

        // In debugging cases, we are unsure of the types of things like Indicator and Data Name.  This function creates the
        // appropriate type by parsing the buffer and determining the variant type.
        // This class has to live in TypeConverter, because it uses a bunch of private APIs to the TypeConverter class that
        // should not be exposed through an ITypeConverter interface. Anything that returns an abstract interface, is left
        // as a public function on a class that implements that interface.
        /// <summary>
        /// Gets the BaseType representation of an LV Object.
        /// </summary>
        /// <param name="buffer">Buffer of the instance of an LV Object.</param>
        /// <param name="bufferVersionNumber">Version number of file with the buffer.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="stringEncoding">Encoding of strings in the buffer.</param>
        /// <param name="errorLog">The error log we will store errors in while doing this conversion.
        /// (Out of Scope) - Feature not supported.  Report an error.
        /// (Path) - Nas not determined how best to implement this feature.  Report an error.
        /// (Timestamp) - No way to get time added to the Y2K constant.  Report Error so the user knows to live with this problem.
        /// (UserDefinedRefnumType) - There is no way to resolve the underlying class information from just the buffer.  Since
        /// we are doing raw buffer conversion, and we have discussed fixing the errors afterwards, report an error here informing
        /// the user there could be problems.  Once the node converter has been completed we can look at this again.
        /// (IMAQImageTypeRefnum, IVIRefnumType, CallbackRefnumType, LabVIEWRefnum, DotNetRefnum, UserDefinedRefnum) - This refnum type is
        /// otherwise impossible to resolve without more information, so if our mapping functionality is enabled, create a mapping error on
        /// these types.
        /// </param>
        /// <returns>BaseType representation of the encoded string.</returns>
        public static BaseType ParseBaseTypeFromVariantInstanceBuffer(Byte[] buffer, LabVIEWVersion bufferVersionNumber, ICompositionHost host, Encoding stringEncoding, IMessageLog errorLog)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                return CreateTypeParserInstance(bufferVersionNumber, host, stringEncoding, memoryStream).ParseRawVariant().InnerType;
            }
        }

        /// <summary>
        /// Parses a non-flattened variant (instance)
        /// </summary>
        /// <param name="buffer">Buffer containing non-flattened data.</param>
        /// <param name="bufferVersionNumber">Version number of the file containing the buffer.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="stringEncoding">Encoding of strings in the buffer.</param>
        /// <param name="errorLog">Place to log errors that may occur when converting this structure.  See
        /// ParseBaseTypeFromVariantInstanceBuffer for a list.
        /// </param>
        /// <returns>Parsed iVariant.</returns>
        public static ValriTor ParseTypeFromVariantInstanceBuffer(Byte[] buffer, LabVIEWVersion bufferVersionNumber, ICompositionHost host, Encoding stringEncoding, IMessageLog errorLog)
        {
            return ParseVariantInstanceBuffer(buffer, bufferVersionNumber, host, stringEncoding, errorLog).InnerType;
        }

        /// <summary>
        /// Get Variant instance value.
        /// </summary>
        /// <param name="buffer">Buffer containing non-flattened data.</param>
        /// <param name="bufferVersionNumber">Version number of the file containing the buffer.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="stringEncoding">Encoding of strings in the buffer.</param>
        /// <param name="errorLog">Place to log errors that may occur when converting this structure.  See
        /// ParseBaseTypeFromVariantInstanceBuffer for a list.
        /// </param>
        /// <returns>Parsed iVariant.</returns>
        public static NIVariant ParseVariantInstanceBuffer(Byte[] buffer, LabVIEWVersion bufferVersionNumber, ICompositionHost host, Encoding stringEncoding, IMessageLog errorLog)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                return CreateTypeParserInstance(bufferVersionNumber, host, stringEncoding, memoryStream).ParseVariantInstance();
            }
        }

        private static TypeParser CreateTypeParserInstance(LabVIEWVersion bufferVersionNumber, ICompositionHost host,
                                             Encoding stringEncoding, MemoryStream memoryStream)
        {
            // Buffers are always read as big-endian, whatever the platform.
            UncompressedBitConverter bitConverter = host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(host.GetSharedExportedValue<FromBigEndian>());
            EndianBinaryReader reader = host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, bitConverter, stringEncoding);
            return host.GetSharedExportedValue<TypeParserFactory>().CreateInstance(reader, new VersionFeatures(bufferVersionNumber));
        }

        /// <summary>
        /// Converts a classic type using the default type resolution options.
        /// </summary>
        /// <param name="baseType">Type to convert.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="errorLog">The error log.</param>
        /// <returns>The converted type and the errors encountered.</returns>
        public static TypeConversionResult TryConvert(BaseType baseType, ICompositionHost host, IMessageLog errorLog)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            // This blocks on the asynchronous conversion. It uses default options with no resolver
            // and no refnum cache, so the cache is fetched lazily from the host.
            return ConvertTypeAsync(baseType, new TypeResolutionOptions(), host, errorLog, null, null).GetAwaiter().GetResult();
        }

        internal static async Task<TypeConversionResult> ConvertTypeAsync(BaseType baseType, TypeResolutionOptions typeResolutionOptions, ICompositionHost host, IMessageLog errorLog, ITypeDefinitionResolver resolver, IRefnumTypeCache refnumTypeCache = null)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            // Each call builds a new converter, so the error list collects errors for this
            // conversion only.
            var converter = new TypeConverter(errorLog, host)
            {
                _typedefResolutionOptions = typeResolutionOptions,
                _typeDefinitionResolver = resolver,
                RefnumTypeCache = refnumTypeCache
            };
            return await converter.ConvertTypeAsync(baseType);
        }

        Task<TypeConversionResult> ITypeConverter.ConvertTypeAsync(BaseType baseType)
        {
            return ConvertTypeAsync(baseType);
        }

        private async Task<TypeConversionResult> ConvertTypeAsync(BaseType baseType)
        {
            ValriTor convertedType = await ResolveTypedefOrAcceptVisitorAsync(baseType);
            // The result holds the converter's own error list rather than a copy.
            return new TypeConversionResult(convertedType, _conversionErrors);
        }
        #endregion

        #region Public and Private Methods
        /// <summary>
        /// Determines whether the given type is an enumeration
        /// </summary>
        /// <param name="sourceType">
        /// The source type.
        /// </param>
        /// <returns>
        /// Returns true/false if type is/not enumeration.
        /// </returns>
        private bool IsEnumType(NumberType? sourceType)
        {
            // A number type counts as an enum only when it has at least one enumeration string. An
            // empty array converts as a plain number.
            return sourceType.EnumerationStrings != null &&
                   sourceType.EnumerationStrings.Length > 0;
        }

        /// <summary>
        /// Converts an enum type.
        /// </summary>
        /// <param name="sourceType">Source type to convert.</param>
        /// <param name="convertedNumberType">The converted number type.</param>
        /// <returns>Converted enum type.</returns>
        private ValriTor ConvertEnumType(NumberType? sourceType, ValriTor convertedNumberType)
        {
            var enumDefinitionBuilder = convertedNumberType.DefineEnumeration();            
            bool sourceContainedSpecialCharacters = false;
            bool sourceContainedDuplicateItems = false;
            HashSet<String> encounteredElements = new HashSet<string>(StringComparer.Ordinal);
            // Each member's value is its position in the source list, not a running count of kept
            // members, so renaming a cleaned or duplicate member never shifts the values. For
            // example, source strings "A", "A", "B" become members "A"=0, "A" made unique=1,
            // "B"=2.
            for (uint memberIndex = 0; memberIndex < sourceType.EnumerationStrings.Length; ++memberIndex)
            {
                string element = sourceType.EnumerationStrings[memberIndex];
                string cleaned;
                if (TryCleanEnumeration(element, out cleaned))
                {
                    sourceContainedSpecialCharacters = true;
                    element = cleaned;
                }
                // Duplicates are detected after cleaning, so "X\t" and "X" collide once the tab is
                // removed. The unique name is also added to the set so that a later member with
                // that same name gets renamed in turn.
                if (!encounteredElements.Add(element))
                {
                    sourceContainedDuplicateItems = true;
                    element = NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(encounteredElements, element);
                    encounteredElements.Add(element);
                }

                enumDefinitionBuilder.DefineEnumerationMember(element, memberIndex);
            }

            TypeNameChangedReasons reasons = TypeNameChangedReasons.None;
            // Only one reason is recorded even if both happened. Special characters take
            // precedence over duplicates in the reported TypeNameChanged error.
            if (sourceContainedSpecialCharacters)
            {
                reasons |= TypeNameChangedReasons.SpecialCharactersNotAllowed;
            }
            else if (sourceContainedDuplicateItems)
            {
                reasons |= TypeNameChangedReasons.DuplicateItemNamesNotAllowedForEnums;
            }

            if (sourceContainedDuplicateItems || sourceContainedSpecialCharacters)
            {
                _conversionErrors.Add(new TypeNameChanged(reasons));
            }
            return enumDefinitionBuilder.CreateType();
        }

        /// <summary>
        /// Clean up the enum element names (i.e., remove tab and cr/lf characters)
        /// </summary>
        /// <param name="element">
        /// Enum item as read from LV file.
        /// </param>
        /// <param name="clean">
        /// Cleaned version of element.
        /// </param>
        /// <returns>
        /// True if some clean up was required
        /// </returns>
        private static bool TryCleanEnumeration(string element, out string clean)
        {
            // The flag is computed before any replacement so that it reflects the original string.
            // The replacements then strip every listed sequence, so the cleaned name can be empty
            // if the element held only these characters.
            bool cleaned = element.Contains("\t") ||
                           element.Contains("\r\n") ||
                           element.Contains("\n") ||
                           element.Contains("\r");
            element = element.Replace("\r\n", String.Empty);
            element = element.Replace("\t", String.Empty);
            element = element.Replace("\n", String.Empty);
            element = element.Replace("\r", String.Empty);
            clean = element;
            return cleaned;
        }
        #endregion

        internal static ValriTor DefineEmptyClass(QualifiedName className)
        {
            // The placeholder class derives from the common base object type, so it can stand in
            // where a class is expected.
            var unconvertedClass = SolvaNia.Factory.DefineValueClass(className.Last);
            unconvertedClass.DefineBaseClassFromExisting(TargetCommonTypes.GObject);
            return unconvertedClass.CreateType().AddNamespaceName(className.BeginningSegment);
        }

        internal static ValriTor DefineEmptyTypedef(QualifiedName typedefName)
        {
            // The empty typedef wraps the generic refnum placeholder.
            return GenericPlaceholderType.MakeTypedef(typedefName.Last).AddNamespaceName(typedefName.BeginningSegment);
        }

        private class FunctionTypeParameter : IFunctionParameter
        {
            public FunctionTypeParameter(SideIndex sideIndex,
                string userFacingName,
                bool isInput,
                NIParameterPassingRule parameterPassingRule,
                ValriTor dataType)
            {
                SideIndex = sideIndex;
                UserFacingName = userFacingName;
                IsInput = isInput;
                ParameterPassingRule = parameterPassingRule;
                DataType = dataType;
            }

            public SideIndex SideIndex { get; }
            public string UserFacingName { get; }
            public bool IsInput { get; }

            ParameterCallDirection IFunctionParameter.CallDirection
            {
                get
                {
                    return IsInput
                        ? ParameterCallDirection.Input
                        : ParameterCallDirection.Output;
                }
            }

            public NIParameterPassingRule ParameterPassingRule { get; }
            public ValriTor DataType { get; }
        }

        private class ValueTypeDescribePropertyType : IDescribePropertyType
        {
            private readonly ValriTor _valueType;

            public ValueTypeDescribePropertyType(ValriTor valueType)
            {
                _valueType = valueType;
            }

            public IEnumerable<ValriTor> DependentTypes => _valueType.ToEnumerable();

            public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName) => _valueType;
        }
    }
}
