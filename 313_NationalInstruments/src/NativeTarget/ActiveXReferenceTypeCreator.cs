/*
 * Builds type-system class types for ActiveX objects from their native ActiveX library
 * descriptions. Properties become fields, methods are declared by name on the class and can also
 * be built as standalone function types, and events get parameters with passing rules.
 * CreateRefnumBuilder is the hub: it caches one class builder per omid info. Any property,
 * parameter or event type that is itself an automation refnum re-enters it, so nested and
 * self-referencing ActiveX types share one builder. For a coclass, the exposed interface is built
 * as its own class and attached as the implemented interface, and its type information supplies
 * the members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.NativeTarget;

namespace NationalInstruments.NativeTarget
{
    internal class ActiveXReferenceTypeCreator
    {
        /// <summary>
        /// The ActiveX description that CreateActiveXType and CreateActiveXMethodTypes start from.
        /// </summary>
        private readonly ActiveXOmidInfo _activeXOmidInfo;
        /// <summary>
        /// Interface Guid applied to the top-level class only; nested types reached later use their
        /// own omid interface Guid.
        /// </summary>
        private readonly Guid _activeXInterfaceTypeToExpose;
        /// <summary>
        /// One builder per omid info, shared by every CreateRefnumBuilder call on this instance.
        /// The key ignores the interface Guid, so a later request for the same omid info with
        /// another interface gets the first builder.
        /// </summary>
        private readonly Dictionary<ActiveXOmidInfo, ValriTorBuilder> _typeCache = new();
        /// <summary>
        /// Handed to NativeDataTypeToValriTorVisitor each time a type descriptor resolves to
        /// something other than an automation refnum.
        /// </summary>
        private readonly IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> _refnumHelpersForNativeDataTypeToValriTor;

        /// <summary>
        /// Resolves the omid info from the native data type through the ActiveX library singleton,
        /// then exposes that omid's own interface.
        /// </summary>
        public ActiveXReferenceTypeCreator(NativeDataType nativeDataType, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor) :
            this(NativeActiveXLibrary.Instance.GetActiveXOmidInfoFromNativeDataType(nativeDataType), refnumHelpersForNativeDataTypeToValriTor)
        { }

        /// <summary>
        /// Exposes the interface named by the omid info itself.
        /// </summary>
        public ActiveXReferenceTypeCreator(ActiveXOmidInfo info, IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor) : this(info, info.InterfaceGuid, refnumHelpersForNativeDataTypeToValriTor) { }

        public ActiveXReferenceTypeCreator(ActiveXOmidInfo info, Guid interfaceInfo,
            IEnumerable<IRefnumNativeDataTypeToValriTorExecutionHelper> refnumHelpersForNativeDataTypeToValriTor)
        {
            _activeXOmidInfo = info;
            _activeXInterfaceTypeToExpose = interfaceInfo;
            _refnumHelpersForNativeDataTypeToValriTor = refnumHelpersForNativeDataTypeToValriTor;
        }

        /// <summary>
        /// Builds the class builder for the configured omid info, or reuses the cached one, and
        /// seals it into a type.
        /// </summary>
        public ValriTor CreateActiveXType()
        {
            ValriTorBuilder result = CreateRefnumBuilder(_activeXOmidInfo, _activeXInterfaceTypeToExpose);
            return result.CreateType();
        }

        /// <summary>
        /// Builds one standalone function type per method of the configured omid info and sets
        /// declaringType as its owner. Unlike AddMethodNamesToClassType, these functions carry
        /// return types and parameters. The result is an empty list when the type has no methods.
        /// </summary>
        public IList<ValriTor> CreateActiveXMethodTypes(ValriTor declaringType)
        {
            // The type information is disposed when this block ends, so every method builder must
            // be finished inside it.
            using (var activeXTypeInfo = NativeActiveXLibrary.Instance.GetActiveXTypeInformation(_activeXOmidInfo))
            {
                var result = new List<ValriTor>();
                foreach (var methodInfo in activeXTypeInfo.MethodInformationList)
                {
                    var functionBuilder = SolvaNia.Factory.DefineFunction(methodInfo.LongName);
                    CreateActiveXMethod(methodInfo, functionBuilder);
                    functionBuilder.SetDeclaringType(declaringType);
                    result.Add(functionBuilder.CreateType());
                }
                return result;
            }
        }

        /// <summary>
        /// Passing Guid.Empty makes the builder fall back to the omid's own interface Guid; this
        /// overload serves nested types reached through properties, parameters and coclass
        /// interfaces.
        /// </summary>
        private ValriTorBuilder CreateRefnumBuilder(ActiveXOmidInfo omidInfo)
        {
            return CreateRefnumBuilder(omidInfo, Guid.Empty);
        }

        private ValriTorBuilder CreateRefnumBuilder(ActiveXOmidInfo omidInfo, Guid activeXInterfaceTypeToExpose)
        {
            // On a cache hit the stored builder is returned as is, even if it is still being
            // filled by an outer call.
            if (!_typeCache.TryGetValue(omidInfo, out var activeXType))
            {
                NIClassBuilder classBuilder = SolvaNia.Factory.DefineReferenceClass(omidInfo.ClassName);
                // An explicit Guid wins. The one-argument overload passes Guid.Empty, so a nested
                // type uses omidInfo.InterfaceGuid.
                Guid interfaceGuid = activeXInterfaceTypeToExpose == Guid.Empty ? omidInfo.InterfaceGuid : activeXInterfaceTypeToExpose;
                ActiveXNITypeHelper.AddActiveXReferenceAttributes(classBuilder,
                    omidInfo.LibraryName,
                    omidInfo.TypeLibraryGuid,
                    omidInfo.MajorVersion,
                    omidInfo.MinorVersion,
                    interfaceGuid,
                    omidInfo.CoClassGuid);

                // The builder is cached before members are added. Resolving a property or
                // parameter of this same ActiveX type re-enters CreateRefnumBuilder and must find
                // this builder, or the recursion would not end. Moving this line below the member
                // loops would break such cycles.
                _typeCache[omidInfo] = classBuilder;

                // AddImplementingInterface hands back type information that the caller owns; the
                // using block disposes it after properties, method names and events have been
                // read.
                using (var activeXTypeInformation = AddImplementingInterface(omidInfo, interfaceGuid, classBuilder))
                {
                    CreateProperties(classBuilder, activeXTypeInformation);
                    AddMethodNamesToClassType(classBuilder, activeXTypeInformation);
                    CreateEvents(classBuilder, activeXTypeInformation);
                }
                activeXType = classBuilder;
            }
            return activeXType;
        }

        private ActiveXTypeInformation AddImplementingInterface(ActiveXOmidInfo omidInfo, Guid interfaceGuid, NIClassBuilder classBuilder)
        {
            ActiveXTypeInformation retval;

            if (omidInfo.CoClassGuid != Guid.Empty) 
            {
                //if using a coclass-instance, obtain the omid information of the exposed interface and use it to create the ValriTor of the exposed class (but not save it in the cache).
                //Note that we use the guids of the interface that is supposed to be exposed.
                var fakeInterfaceOmidInfo = NativeActiveXLibrary.Instance.GetActiveXOmidInfoFromInterfaceGuid(omidInfo.TypeLibraryGuid, omidInfo.MajorVersion, omidInfo.MinorVersion, interfaceGuid);
                // Re-enters CreateRefnumBuilder with Guid.Empty, so the interface class uses its
                // own interface Guid and is looked up in and stored into _typeCache like any other
                // omid info.
                ValriTorBuilder fakeRefnumToBase = CreateRefnumBuilder(fakeInterfaceOmidInfo);
                classBuilder.DefineImplementedInterfaceFromExisting((NIClassBuilder)fakeRefnumToBase);
                // Members are read from the interface's type information, not from the coclass's.
                retval = NativeActiveXLibrary.Instance.GetActiveXTypeInformation(fakeInterfaceOmidInfo);
            }
            else
            {
                // Without a coclass, the omid info describes the interface directly.
                retval = NativeActiveXLibrary.Instance.GetActiveXTypeInformation(omidInfo);
            }

            return retval;
        }

        private void CreateProperties(NIClassBuilder classBuilder, ActiveXTypeInformation activeXTypeInformation)
        {
            foreach (var property in activeXTypeInformation.PropertyInformationList)
            {
                // A property whose type is an automation refnum recurses into CreateRefnumBuilder;
                // other property types are converted by the visitor.
                ValriTorBuilder propertyType = GetValriTorBuilderFromTdrPointer(property.PropertyTdr);
                var propertyField = classBuilder.DefineField(propertyType, property.DataName, property.ReadWritePolicy);
                // Enum-typed properties keep their field type and only gain an enum marker
                // attribute.
                if (MarshalingHelper.IsPropertyOfEnumType(property))
                {
                    ActiveXNITypeHelper.AddEnumTypeAttribute(propertyField);
                }
            }
        }

        private void AddMethodNamesToClassType(NIClassBuilder classBuilder, ActiveXTypeInformation activeXTypeInformation)
        {
            //names of methods are needed in order to add a method to a constant refnum
            foreach (var method in activeXTypeInformation.MethodInformationList)
            {
               // These function builders get only a name and an owner class; the full signatures
               // come from CreateActiveXMethodTypes.
               SolvaNia.Factory.DefineFunction(method.LongName, classBuilder);
            }
        }

        private void CreateActiveXMethod(MethodInformation methodInformation, NIFunctionBuilder functionBuilder)
        {
            // Counts parameter entries so that index 0 is treated as the method's return value. A
            // method with no parameter entries gets no return type set.
            int i = 0;
            foreach (var parameter in methodInformation.ParameterInformationList)
            {
                ValriTorBuilder parameterType = GetValriTorBuilderFromTdrPointer(parameter.ParameterTdr);
                // For example, entries [ret, a, b] give a function that returns ret and takes
                // parameters a and b.
                if (i == 0)
                {
                    // We create the method return type from Tdr.
                    ValriTorBuilder returnTypeBuilder = parameterType;
                    if (MarshalingHelper.IsParameterOfEnumType(parameter))
                    {
                        // We need to create a new attributed builder out of the builder that is sealed.
                        returnTypeBuilder = parameterType.CreateType().DefineAttributed();
                        ActiveXNITypeHelper.AddEnumTypeAttribute((NIAttributedBaseBuilder)returnTypeBuilder);
                    }
                    functionBuilder.SetReturnTypeBuilder(returnTypeBuilder);
                }
                else
                {
                    // Direction and the Required flag decide the input and output rules, as
                    // GetParameterPassingRules describes.
                    GetParameterPassingRules(parameter, out var inputPassingRule, out var outputPassingRule);
                    NIParameterBuilder parameterBuilder = functionBuilder.DefineParameter(parameterType, parameter.LongName, inputPassingRule, outputPassingRule);
                    if (MarshalingHelper.IsParameterOfEnumType(parameter))
                    {
                        ActiveXNITypeHelper.AddEnumTypeAttribute(parameterBuilder);
                    }
                }
                i++;
            }
        }

        private void CreateEvents(NIClassBuilder classBuilder, ActiveXTypeInformation activeXTypeInformation)
        {
            foreach (var eventInformation in activeXTypeInformation.EventInformationList)
            {
                // Each event gets its event code, a filter flag and its parameters, in the order
                // the type information lists them.
                NIEventBuilder eventBuilder = classBuilder.DefineEvent(eventInformation.LongName);
                // The event code is cast to uint before it is stored.
                RefnumAttributes.AddRefnumEventCode(eventBuilder, (uint)eventInformation.EventCode);
                eventBuilder.AddAttribute("NI_FilterEvent", eventInformation.IsFilterEvent, true);
                var parameterIndex = 0;
                foreach (var parameter in eventInformation.ParameterInformationList)
                {
                    ValriTorBuilder parameterType;
                    // Only the fourth entry (index 3) named CtlRef matches. For an event whose
                    // entries are A, B, C, CtlRef, the defined parameters are A, B, C, Index,
                    // CtlRef: an unsigned Index is inserted just before CtlRef, with an optional
                    // output rule.
                    if (IsActiveXInterfaceTypeParameter(parameter, parameterIndex))
                    {
                        eventBuilder.DefineParameter(SolvaNia.UInt32.DefineAttributed(), "Index", NIParameterPassingRule.Unspecified, NIParameterPassingRule.Optional);
                        // CtlRef is typed as the class's first implemented interface, which exists
                        // for coclasses; otherwise it is typed as the class itself.
                        parameterType = classBuilder.InterfaceBuilders.Any() ? classBuilder.InterfaceBuilders.First() : classBuilder;
                    }
                    else
                    {
                        parameterType = GetValriTorBuilderFromTdrPointer(parameter.ParameterTdr);
                    }
                    GetParameterPassingRules(parameter, out var inputPassingRule, out var outputPassingRule);
                    eventBuilder.DefineParameter(parameterType, parameter.LongName, inputPassingRule, outputPassingRule);
                    parameterIndex++;
                }
            }
        }

        private static bool IsActiveXInterfaceTypeParameter(ParameterInformation parameterStruct, int parameterIndex)
        {
            // Exact, case-sensitive string comparison.
            return parameterStruct.DataName.Equals("CtlRef") && parameterIndex == 3;
        }

        /// <summary>
        /// Required inputs and required outputs become Required; parameters that
        /// are not required are Optional on each side they use. A side the parameter does not use
        /// stays Unspecified. An unknown direction is reported, and both rules stay Unspecified.
        /// </summary>
        private static void GetParameterPassingRules(ParameterInformation parameter, out NIParameterPassingRule inputPassingRule, out NIParameterPassingRule outputPassingRule)
        {
            inputPassingRule = NIParameterPassingRule.Unspecified;
            outputPassingRule = NIParameterPassingRule.Unspecified;

            // input or output parameter
            if (MarshalingHelper.IsInputOutputParameter(parameter))
            {
                inputPassingRule = parameter.Required ? NIParameterPassingRule.Required : NIParameterPassingRule.Optional;
                outputPassingRule = parameter.Required ? NIParameterPassingRule.Required : NIParameterPassingRule.Optional;
            }
            else if (MarshalingHelper.IsInputParameter(parameter))
            {
                // In parameter
                inputPassingRule = parameter.Required ? NIParameterPassingRule.Required : NIParameterPassingRule.Optional;
            }
            else if (MarshalingHelper.IsOutputParameter(parameter))
            {
                // Out parameter
                outputPassingRule = parameter.Required ? NIParameterPassingRule.Required : NIParameterPassingRule.Optional;
            }
            else
            {
                Core.Log.ReportErrorInternal(3412649431, "Invalid parameter direction.");
            }
        }

        /// <summary>
        /// Converts one type descriptor into a builder. Automation refnums become ActiveX class
        /// builders through the cache, and everything else goes through the native-type visitor.
        /// </summary>
        private ValriTorBuilder GetValriTorBuilderFromTdrPointer(TdrPointer tdrPointer)
        {
            ValriTorBuilder typeBuilder;
            try
            {
                var nativeDataType = new NativeDataType(tdrPointer, NativeCompilerLibrary.Instance);
                // Only automation refnums become ActiveX class builders; other refnum flavors and
                // non-refnum types go to the visitor.
                if (nativeDataType.NativeTypeCode == NativeTypeCode.refNumCode && nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.AutoRefnumKind)
                {
                    typeBuilder = CreateRefnumBuilder(NativeActiveXLibrary.Instance.GetActiveXOmidInfoFromNativeDataType(nativeDataType));
                }
                else
                {
                    var createTypeVisitor = new NativeDataTypeToValriTorVisitor(_refnumHelpersForNativeDataTypeToValriTor);
                    createTypeVisitor.Visit(nativeDataType);
                    // DefineAttributed gives a fresh builder over the visitor's finished type, so
                    // every branch returns a builder.
                    typeBuilder = createTypeVisitor.ValriTor.DefineAttributed();
                }
                // Detaches the descriptor pointer from the native data type once the type has been
                // read; this step runs only when no exception is thrown.
                nativeDataType.SetTdrToNull();
            }
            catch (Exception ex) when (Core.ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Exceptions that pass the filter are logged and then rethrown with their original
                // stack; exceptions that fail the filter propagate without logging.
                Core.Log.ReportError(3856375334, ex, Restricted.NativeTarget.Runtime.NcgExceptions.ExceptionAcrossBoundariesErrorMessage);
                throw;
            }

            return typeBuilder;
        }
    }
}
