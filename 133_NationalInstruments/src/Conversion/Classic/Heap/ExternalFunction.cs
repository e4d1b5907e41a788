/*
 * Converts a parsed heap node that calls a native library function into a method call on the
 * converted diagram. Heap tags fill in the function's cluster type, calling convention, thread
 * setting, callbacks, library path and per-parameter info. OnBinaryParsingFinished then resolves
 * the library location. In shared-library mode it also derives an .sli document path, parameter
 * types and a scheduled signature dependency. That work must come before Dependencies and
 * DoPostTraversalAsync, which read the state it sets. Post-traversal resolves the method call
 * through that dependency, maps the old terminals onto it, and retargets it once the library's
 * entry is converted; failures become placeholder nodes with logged messages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using CallingConvention = System.Runtime.InteropServices.CallingConvention;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ExternalFunction)]
    public class ExternalFunction : HGrowNode
    {
        /// <summary>
        /// Heap class number passed to the ParamInfo tag so that each list entry is read as a
        /// ParameterInfo.
        /// </summary>
        private const int ParameterInfoHeapClass = 740;

        /// <summary>
        /// One entry per element of the function's cluster type: index 0 goes with the return
        /// element and index i with parameter element i. This is why later code reads ParamInfo[i +
        /// 1] for signature parameter i.
        /// </summary>
        [HeapTagName(HeapTagName.ParamInfo)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(ParameterInfoHeapClass, typeof(ParameterInfo))]
        public List<ParameterInfo> ParamInfo { get; } = new List<ParameterInfo>();
        /// <summary>
        /// Set by OnBinaryParsingFinished and read when building dependencies. Unlike the
        /// AbsoluteLibraryPath property, with no link reference it holds LibPath's text prefixed
        /// with a backslash, and it stays null when the path is on the diagram.
        /// </summary>
        private LVPath _absoluteLibraryPath;
        /// <summary>
        /// Signature dependency on the shared-library entry point. It is created only in
        /// shared-library mode, and ConvertToMethodCall later looks up its target by this very
        /// instance.
        /// </summary>
        private ScheduledDependency _dependency;
        /// <summary>
        /// Keeps the raw library path and caches the absolute and link-save paths derived from it.
        /// It is created in the constructor so that LibPath can already be set while tags are read.
        /// </summary>
        private readonly ExternalLibraryPath _externalLibraryPath;

        public ExternalFunction()
        {
            _externalLibraryPath = new ExternalLibraryPath(this);
        }

        public bool ExternalFunctionLibraryNotFound
        {
            get { return GetFlag(BasicObjectFlag.Underlap); }
        }

        public bool ExternalFunctionNotFound
        {
            get { return GetFlag(BasicObjectFlag.Hidden); }
        }

        public bool PathOnDiagram
        {
            // Stored in the XctlHasBkupInfo flag bit. When true, parsing stops early, no
            // dependencies are produced, conversion yields a placeholder, and the public
            // MapTerminals maps the path terminals.
            get { return GetFlag(BasicObjectFlag.XctlHasBkupInfo); }
            set { SetFlag(BasicObjectFlag.XctlHasBkupInfo, value); }
        }

        public ExternalFunctionErrorLevel ErrorLevel
        {
            get
            {
                // The level is packed into two flag bits: DuplicateRadioItemMask alone gives None,
                // BadSubDDOExternalMask alone gives Maximum, neither gives Default, and both
                // together give Unknown.
                var newErrFlags = GetFlag(BasicObjectFlag.DuplicateRadioItemMask);
                var badSubDDoExternalFlags = GetFlag(BasicObjectFlag.BadSubDDOExternalMask);
                if (newErrFlags && !badSubDDoExternalFlags)
                {
                    return ExternalFunctionErrorLevel.None;
                }
                if (badSubDDoExternalFlags && !newErrFlags)
                {
                    return ExternalFunctionErrorLevel.Maximum;
                }
                if (!newErrFlags && !badSubDDoExternalFlags)
                {
                    return ExternalFunctionErrorLevel.Default;
                }
                return ExternalFunctionErrorLevel.Unknown;
            }
            set
            {
                // Unknown shares the default branch, so writing Unknown clears both bits and
                // reading the level back then yields Default.
                switch (value)
                {
                    case ExternalFunctionErrorLevel.Default:
                    default:
                        SetFlag(BasicObjectFlag.DuplicateRadioItemMask, false);
                        SetFlag(BasicObjectFlag.BadSubDDOExternalMask, false);
                        break;
                    case ExternalFunctionErrorLevel.Maximum:
                        SetFlag(BasicObjectFlag.DuplicateRadioItemMask, false);
                        SetFlag(BasicObjectFlag.BadSubDDOExternalMask, true);
                        break;
                    case ExternalFunctionErrorLevel.None:
                        SetFlag(BasicObjectFlag.DuplicateRadioItemMask, true);
                        SetFlag(BasicObjectFlag.BadSubDDOExternalMask, false);
                        break;
                }
            }
        }

        [HeapTagName(HeapTagName.ExternalFunctionDataspaceTypeIndex)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Expected to be a cluster whose element 0 is the return type and whose later elements are
        /// the parameters. SetParameterTypes does nothing when it is not a cluster, and the private
        /// MapTerminals throws.
        /// </summary>
        [HeapTagName(HeapTagName.FunctionType)]
        [TagDataType(TagDataType.TypeID)]
        public BaseType FunctionType { get; set; }

        [HeapTagName(HeapTagName.CallType)]
        [TagDataType(TagDataType.Int32)]
        public ClassicCallingConvention CallType { get; set; }

        [HeapTagName(HeapTagName.LibPath)]
        [TagDataType(TagDataType.Path)]
        public LVPath LibPath
        {
            // Each read resolves wildcards in the stored path again; the setter goes through
            // ExternalLibraryPath, which may substitute the stored path.
            get { return _externalLibraryPath.CallLibraryNodePath.ResolveWildcards(); }
            set
            {
                _externalLibraryPath.CallLibraryNodePath = value;
            }
        }

        public LVPath AbsoluteLibraryPath
        {
            get
            {
                // Computed lazily and cached by ExternalLibraryPath; its AbsoluteLibraryPath
                // property describes the lookup order.
                return _externalLibraryPath.AbsoluteLibraryPath;
            }
        }

        /// <summary>
        /// Path of the in-memory .sli document the call is resolved against. It is set only in
        /// shared-library mode, and there it is never left empty because "library.sli" is used as a
        /// last resort.
        /// </summary>
        public LVPath SharedLibraryDocumentPath { get; private set; }

        [HeapTagName(HeapTagName.ThreadInfo)]
        [TagDataType(TagDataType.Int32)]
        public ClassicThreadConfiguration ThreadInfo { get; set; }

        [HeapTagName(HeapTagName.ReserveCB)]
        [TagDataType(TagDataType.String)]
        public string ReserveCB { get; set; }

        [HeapTagName(HeapTagName.UnreserveCB)]
        [TagDataType(TagDataType.String)]
        public string UnreserveCB { get; set; }

        [HeapTagName(HeapTagName.AbortCB)]
        [TagDataType(TagDataType.String)]
        public string AbortCB { get; set; }

        /// <summary>
        /// Values other than StdCall and Cdecl map to StdCall silently;
        /// CreateNativeMethodCallBuilderFromExternalFunction makes the same choice but logs a
        /// message first.
        /// </summary>
        public CallingConvention CallingConvention
        {
            get
            {
                switch (CallType)
                {
                    case ClassicCallingConvention.StdCall:
                        return CallingConvention.StdCall;
                    case ClassicCallingConvention.Cdecl:
                        return CallingConvention.Cdecl;
                    default:
                        return CallingConvention.StdCall;
                }
            }
        }

        public NativeMethodThreadingRestriction ThreadingRestriction
        {
            get
            {
                // Any stored value other than UIThread allows any thread, with no message logged
                // here.
                switch (ThreadInfo)
                {
                    case ClassicThreadConfiguration.UIThread:
                        return NativeMethodThreadingRestriction.UIThread;
                    case ClassicThreadConfiguration.AnyThread:
                        return NativeMethodThreadingRestriction.Any;
                    default:
                        return NativeMethodThreadingRestriction.Any;
                }
            }
        }

        public NativeMethodErrorCheckingLevel ErrorCheckingLevel
        {
            get
            {
                // Unknown falls through to Default, and None maps to Disabled rather than to a
                // level named None.
                switch (ErrorLevel)
                {
                    case ExternalFunctionErrorLevel.Default:
                        return NativeMethodErrorCheckingLevel.Default;
                    case ExternalFunctionErrorLevel.Maximum:
                        return NativeMethodErrorCheckingLevel.Maximum;
                    case ExternalFunctionErrorLevel.None:
                        return NativeMethodErrorCheckingLevel.Disabled;
                    default:
                        return NativeMethodErrorCheckingLevel.Default;
                }
            }
        }

        private string ComputeConvertedLibraryPath(LVPath newAbsoluteLibraryPath, IMessageLog messageLog)
        {
            // Delegates to the nested class, which also logs the relative-path message on every
            // call.
            return _externalLibraryPath.ComputeConvertedLibraryPath(newAbsoluteLibraryPath, messageLog);
        }

        /// <summary>
        /// Determines if the library is specified by name (as opposed to by a path).
        /// </summary>
        /// <returns>True if library is specified by name.</returns>
        public bool LibraryPathIsName
        {
            get
            {
                return _externalLibraryPath.UserSpecifiedLibraryByName();
            }
        }

        /// <summary>
        /// True only when the library is given as a path rather than a bare name, and the path
        /// saved in the link record is a RelativePath.
        /// </summary>
        internal bool ReferencedLibraryByRelativePath => !_externalLibraryPath.UserSpecifiedLibraryByName() && _externalLibraryPath.LibraryLinkSaveInfoPath is RelativePath;

        /// <include file='../Conversion/Shared/Doc/Document.xml' path='docs/members/BasicObject[@name="OnBinaryParsingFinished"]/*' />
        internal override void OnBinaryParsingFinished()
        {
            // Flags are checked before the early return, so unsupported internal settings are
            // reported even for nodes whose path is on the diagram.
            base.OnBinaryParsingFinished();
            CheckInternalFlags(this);
            if (PathOnDiagram)
            {
                // Nothing below runs for a diagram path, which leaves _absoluteLibraryPath,
                // SharedLibraryDocumentPath and _dependency null; ConvertToMethodCall then builds
                // a placeholder.
                return;
            }

            // Without a link reference the library cannot be located, so a root-anchored path is
            // formed from LibPath's text. A resolve failure is logged unless LibPath is empty or
            // invalid.
            var xLinkRef = this.FindAllLinkRefs<NodeToExternalFuncLinkRef>().FirstOrDefault();
            if (xLinkRef == null)
            {
                _absoluteLibraryPath = new AbsolutePath(@"\" + LibPath);

                if (!LVPathHelper.IsInvalidOrEmpty(LibPath))
                {
                    VI.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeUnableToResolveFunction(LVPathHelper.LVPathToString(LibPath), 
                        FunctionType.Name));
                }
            }
            else
            {
                // With a link reference, the lazily computed absolute path is used, and it may
                // still be null.
                _absoluteLibraryPath = AbsoluteLibraryPath;
            }

            if (VI.Settings.ExternalFunctionConversionMode == ExternalFunctionConversionMode.ToSharedLibraryMethodCall)
            {
                LVPath libraryName;
                // Libraries given by name, or with no absolute path, take the .sli name from
                // LibPath itself; otherwise only the file name of the absolute path is kept. For
                // example "\x\a.b.dll" gives "a.b", whose ".b" extension becomes "a b", and then
                // "a b.sli".
                if (LibraryPathIsName || _absoluteLibraryPath == null)
                {
                    libraryName = !LVPathHelper.IsNullOrEmpty(LibPath) 
                        ? LVPathHelper.ChangeExtension(ModifyNameForSpecialExtensions(LibPath), ".sli") 
                        : LibPath;
                }
                else
                {
                    libraryName = LVPathHelper.ChangeExtension(ModifyNameForSpecialExtensions(
                        LVPathHelper.CreateLVPath(LVPathHelper.GetFileNameWithoutExtension(_absoluteLibraryPath))), ".sli");
                }

                // Wildcards are resolved before the in-memory path is made. An empty result is
                // replaced by the fixed "library.sli" name so that later placeholders and lookups
                // have a file name.
                SharedLibraryDocumentPath = new InMemoryFilePath(LVPathHelper.ResolveWildcards(libraryName).ToString());
                if (LVPathHelper.IsNullOrEmpty(SharedLibraryDocumentPath))
                {
                    SharedLibraryDocumentPath = new InMemoryFilePath("library.sli");
                }

                // Needs FunctionType, ParamInfo and the node's controllers already in place,
                // because it inspects the types wired into each parameter input.
                SetParameterTypes();

                // Scheduled for the Converting phase with signature usage.
                // CreateSharedLibraryEntryPointDependencies hands it out, and ConvertToMethodCall
                // finds its target later.
                _dependency = new ScheduledDependency(new SharedLibraryEntryPointDependencyIdentifier(this), Runner.ConversionPhase.Converting, DependencyTargetUsage.Signature);
            }
        }

        /// <summary>
        /// Backed by an iterator, so the checks run again each time the sequence is enumerated.
        /// </summary>
        internal override IEnumerable<FileDependency> Dependencies => CreateSharedLibraryEntryPointDependencies();

        public IEnumerable<FileDependency> CreateSharedLibraryEntryPointDependencies()
        {
            // A diagram path yields nothing, even in shared-library mode.
            if (PathOnDiagram)
            {
                yield break;
            }
            var nodeToExternalFuncLinkRef = this.FindAllLinkRefs<NodeToExternalFuncLinkRef>().FirstOrDefault();
            // The library file itself becomes a dependency only when the node has a link
            // reference, an absolute path was set during parsing, and the copy rules allow it. Its
            // dependency type comes from the link reference, and the moc is forced to normal.
            if (nodeToExternalFuncLinkRef != null && _absoluteLibraryPath != null)
            {
              if(ShouldIncludeLibraryAsDependency())
              {
                yield return new TargetedDependency(_absoluteLibraryPath, nodeToExternalFuncLinkRef.DependencyType, DependencyMoc.ForceNormal);
              }
            }

            // In shared-library mode the scheduled entry-point dependency is always reported,
            // whether or not the library file was.
            if (VI.Settings.ExternalFunctionConversionMode == ExternalFunctionConversionMode.ToSharedLibraryMethodCall)
            {
                yield return _dependency;
            }
        }

        private bool ShouldIncludeLibraryAsDependency()
        {
            // Copying is off unless the feature toggle is on. With the toggle on, copying is still
            // refused for the do-not-copy setting, a diagram path, a library given by name, or a
            // library under one of the three pseudopath roots.
            if (ConversionFeatureToggles.IsCopySharedLibrariesDuringConversionEnabled)
            {
                if (VI.Settings.DoNotCopySharedLibraries || PathOnDiagram)
                {
                    // The setting is logged for the command-line test log only on this branch.
                    TestLogger.LogCommandLine("DoNotCopySharedLibraries", VI.Settings.DoNotCopySharedLibraries);
                    return false;
                }
                if (_externalLibraryPath.UserSpecifiedLibraryByName())
                {
                    return false;
                }
                // Libraries under alriren.lib, user.lib or vi.lib are not copied during conversion.
                if (_externalLibraryPath.IsUnderAlrirenLib() || _externalLibraryPath.IsUnderUserLib()
                    || _externalLibraryPath.IsUnderVILib())
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        // there is no generically formulaic way to convert the 
        // names of custom CLFNs - see CNR110932
        private static LVPath ModifyNameForSpecialExtensions(LVPath originalPath)
        {
            // Extensions other than .dll, ".*" or none are folded into the file name, so a later
            // extension change does not drop them. For example "mylib.FRM" becomes "mylib frm"
            // (lowercased with the current culture), and a later change to ".sli" appends rather
            // than replaces.
            var modifiedPath = originalPath;
            if (!LVPathHelper.GetExtension(originalPath).Equals(".dll", StringComparison.OrdinalIgnoreCase)
                && !LVPathHelper.GetExtension(originalPath).Equals(".*", StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(LVPathHelper.GetExtension(originalPath)))
            {
                modifiedPath = LVPathHelper.CreateLVPath(LVPathHelper.GetFileNameWithoutExtension(originalPath) + 
                    LVPathHelper.GetExtension(originalPath).Replace(".", " ").ToLower(CultureInfo.CurrentCulture));
            }
            return modifiedPath;
        }

        private void CheckInternalFlags(ExternalFunction externalFunction)
        {
            // Each flag checked here marks a setting the converted call cannot represent. Only one
            // message is logged however many are set, and the controller check passes if any
            // controller has the flag.
            var settingsList = new List<BasicObjectFlag>();
            var isLoggingRequired = false;
            if (externalFunction.Controllers.Any(t => t.GetFlag(BasicObjectFlag.GrpIndependentObjectsMask)))
            {
                settingsList.Add(BasicObjectFlag.GrpIndependentObjectsMask);
                isLoggingRequired = true;
            }
            if (externalFunction.GetFlag(BasicObjectFlag.ClearColorChgMask))
            {
                settingsList.Add(BasicObjectFlag.ClearColorChgMask);
                isLoggingRequired = true;
            }
            if (externalFunction.GetFlag(BasicObjectFlag.ClusterAutoArrangeVerticalMask))
            {
                settingsList.Add(BasicObjectFlag.ClusterAutoArrangeVerticalMask);
                isLoggingRequired = true;
            }
            if (externalFunction.GetFlag(BasicObjectFlag.TabAsFlatMask))
            {
                settingsList.Add(BasicObjectFlag.TabAsFlatMask);
                isLoggingRequired = true;
            }
            if (externalFunction.GetFlag(BasicObjectFlag.PictMenuActualSize))
            {
                settingsList.Add(BasicObjectFlag.PictMenuActualSize);
                isLoggingRequired = true;
            }
            if (externalFunction.GetFlag(BasicObjectFlag.WizardObjectFlag))
            {
                settingsList.Add(BasicObjectFlag.WizardObjectFlag);
                isLoggingRequired = true;
            }
            if(isLoggingRequired)
            {
                VI.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeInternalSettingNotSupported());
            }
        }

        /// <summary>
        /// Determines whether the type is compatible with EFR.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        /// <c>true</c> if the type is compatible with EFR; otherwise, <c>false</c>.
        /// </returns>
        private bool IsCompatibleRefnumType(BaseType type)
        {
            // Int32 and UInt32 always qualify, while 64-bit integers qualify only with the
            // pointer-sized flag: an Int64 marked pointer-sized counts, a plain Int64 does not.
            // Any string or C string type also qualifies.
            if (type is NumberType baseType)
            {
                if (baseType is Int32Type || baseType is UInt32Type)
                {
                    return true;
                }
                else if (baseType is Int64Type || baseType is UInt64Type)
                {
                    if ((baseType.NumericFlags & NumericFlags.PointerSizedInteger) == NumericFlags.PointerSizedInteger)
                    {
                        return true;
                    }
                }
            }
            if (type is StringType || type is CStringType)
            {
                return true;
            }
            return false;
        }

        private void SetParameterTypes()
        {
            // Nothing is done unless the function type is a cluster; element 0 then describes the
            // return value and the rest describe parameters.
            var childFunction = FunctionType as ClusterType;

            if (childFunction == null)
            {
                return;
            }

            //We default the first parameter to binary numeric.
            //It can be changed by a user but it will never resolve an error.
            ParamInfo[0].ParameterName = childFunction.Elements[0].Name;
            ParamInfo[0].ParameterType = new SimpleParameterType(childFunction.Elements[0]);

            // adapt-to-types derive their type based on what's wired to the associated input,
            // so we need to go through all the inputs of the node and do some analysis on what types
            // are wired to the adapt-to-type inputs.
            for (int i = 1; i < Controllers.Count && i < childFunction.Elements.Count && i < ParamInfo.Count; i++)
            {
                // The loop is bounded by the shortest of the controllers, the cluster elements and
                // ParamInfo, so extra entries in any of them are left untouched. Controller i
                // lines up with element i and ParamInfo entry i.
                var paramController = Controllers[i];
                var paramInfo = ParamInfo[i];

                var parameterType = childFunction.Elements[i];
                // Adapt-to-type elements take their type from what is wired in, tested in this
                // order: external refnum, resolvable typedef, error cluster, convertible built-in
                // type, and finally the wire's own type as a typedef.
                if (IsExternalFunctionAdaptingParameterType(parameterType))
                {
                    //For each adapt-to-type input, we check the type of the associated input terminal.
                    //WireNumber is 0-based; controller 0 is the path input, so param 0 would be i - 1
                    var inputControllerTerminal = GetParameterInTerminal(i - 1);
                    // Element i belongs to parameter index i - 1, so element 1 reads the node's
                    // Terminals[6].
                    var controllerTypeBeingSent = inputControllerTerminal.Controller.Type;
                    if (controllerTypeBeingSent is ExternalRefnumType externalRefnum)
                    {
                        // pin being sent is RefNum, so we will make an EFR
                        paramInfo.ParameterType = new RefnumParameterType(externalRefnum.TypeQualifiedName, parameterType);
                    }
                    else if (TypeHasResolvableTypedefName(controllerTypeBeingSent))
                    {
                        // pin being sent is a typedef, so we will make the parameter the typedef
                        paramInfo.ParameterType = new TypedefParameterType(controllerTypeBeingSent.TypedefPath, parameterType);
                    }
                    else if (controllerTypeBeingSent.IsErrorClusterType())
                    {
                        // pin being sent is an error cluster, so we will make the parameter a generic error cluster.
                        var errorQualName = new QualifiedName(new[] { "BuiltIn", "Error" });
                        paramInfo.ParameterType = new TypedefParameterType(errorQualName, parameterType);
                    }
                    else if (TryConvertAdaptToTypeToBuiltInType(controllerTypeBeingSent, parameterType, out var convertedType))
                    {
                        // pin being sent is a built-in type, so we will convert the parameter to that type
                        paramInfo.ParameterType = new SimpleParameterType(convertedType);
                    }
                    else
                    {
                        // otherwise, we make the parameter the wire's sourcing type (which must be a dev pin of an element of a
                        // homogenous array or a custom type).
                        paramInfo.ParameterType = new TypedefParameterType(controllerTypeBeingSent, parameterType);
                    }
                }
                else if (IsCompatibleRefnumType(parameterType))
                {
                    //Find any wires attached to devPins that are of the refNumType. We will  look
                    //all the nodes connected to the LoopTunnel wires to match the underlying types.
                    var currentControllerInputs = paramController.Terminals.
                        FirstOrDefault(t => t.Direction == Direction.Input);
                    // For refnum-compatible parameters, the input terminal's signal is followed to
                    // its output-side terminal, which is the wire's source. When that source is a
                    // loop tunnel, the type inside the loop is used, and only an external refnum
                    // type changes the parameter.
                    var externalFunctionLoopTunnel = currentControllerInputs?.OwnerSignal?.Terminals.FirstOrDefault(t => t.Direction == Direction.Output);
                    if (externalFunctionLoopTunnel != null)
                    {
                        var loopTunnelDco = (externalFunctionLoopTunnel.Controller as LoopTunnel)?.InnerLoopTunnelDCO;
                        var controllerTypeBeingSent = loopTunnelDco?.Type ?? externalFunctionLoopTunnel.Controller.Type;

                        if (controllerTypeBeingSent is ExternalRefnumType externalRefnum)
                        {
                            // EFR type refNum was wired in, so set parameter to refNum.
                            paramInfo.ParameterType = new RefnumParameterType(externalRefnum.TypeQualifiedName, parameterType);
                        }
                    }
                }

                // last ditch effort
                if (paramInfo.ParameterType == null)
                {
                    // Applies only when ParameterType is still null, so a type set earlier in this
                    // iteration, or one already present, is kept.
                    paramInfo.ParameterType = new SimpleParameterType(parameterType);
                }

                var pointer = parameterType as PointerToType;
                // For pointer-to types the name of the pointed-to element is used; otherwise the
                // element's own name is used.
                paramInfo.ParameterName = pointer?.ElementType.Name ?? parameterType.Name;
            }
        }

        internal static bool IsExternalFunctionAdaptingParameterType(BaseType type)
        {
            // Void, pointer and interface-to-data types adapt to what is wired. An array data
            // pointer adapts only when its element is void, so an array data pointer to Int32 is
            // treated as fixed.
            return type is VoidType || type is PointerType || type is InterfaceToDataType 
                || type is ArrayDataPointerType adptToParamElement && adptToParamElement.ElementType is VoidType;
        }

        private bool TryConvertAdaptToTypeToBuiltInType(
            BaseType wiredInType,
            BaseType parameterType,
            out BaseType convertedBuiltInType)
        {
            // Interface-to-data parameters never convert here, so SetParameterTypes reaches its
            // last branch and uses the wire's own type as a typedef.
            if (parameterType is InterfaceToDataType)
            {
                convertedBuiltInType = null;
                return false;
            }

            switch (wiredInType)
            {
                // A scalar number or Boolean is always passed by pointer, whatever the parameter's
                // declared form.
                case NumberType _:
                case BooleanType _:
                    convertedBuiltInType = new PointerToType {ElementType = wiredInType};
                    return true;
                // For a numeric array the declared form decides the result. Void keeps the array,
                // and a pointer gives a pointer to the array. Any other form, such as an array
                // data pointer, gets a data pointer with the array's element type and dimensions.
                case ArrayType arrayType when arrayType.ElementType is NumberType:
                {
                    //when the parameterType is void, then it does not contain any pointer.
                    //so it also does not contain any level of indirection.
                    if (parameterType is VoidType)
                    {
                        convertedBuiltInType = wiredInType;
                    }
                    else if (parameterType is PointerType)
                    {
                        convertedBuiltInType = new PointerToType { ElementType = wiredInType };
                    }
                    else
                    {
                        convertedBuiltInType = new ArrayDataPointerType
                        {
                            ElementType = arrayType.ElementType,
                            Dimensions = arrayType.Dimensions
                        };
                    }

                    return true;
                }
                // Strings convert only for void or pointer parameters; any other declared form
                // reports failure with a null type.
                case StringType _:
                {
                    if (parameterType is VoidType)
                    {
                        convertedBuiltInType = wiredInType;
                    }
                    else if(parameterType is PointerType )
                    {
                        convertedBuiltInType = new PointerToType { ElementType = wiredInType };
                    }
                    else
                    {
                        convertedBuiltInType = null;
                        return false;
                    }
                    
                    return true;
                }
                // Any other wired type is not converted, and the out value is null.
                default:
                    convertedBuiltInType = null;
                    return false;
            }
        }

        /// <summary>
        /// A typedef counts as resolvable only if some link reference on the VI carries the same
        /// qualified name and the VI can resolve that reference's path. An empty typedef path
        /// returns false at once.
        /// </summary>
        private bool TypeHasResolvableTypedefName(BaseType typedefType)
        {
            // see if we can find the typedef as an external decl - if so, it will resolve to
            // a type in memory
            if (!typedefType.TypedefPath.IsEmpty)
            {
                var decl = VI.AllLinkRefs.FirstOrDefault(
                    linkref => linkref.QualifiedName == typedefType.TypedefPath);
                if (decl != null)
                {
                    return VI.TryResolvePath(decl.Path, out _);
                }
            }
            return false;
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // A null result means ConvertToMethodCall has already put a placeholder in the node's
            // place, so nothing is left to map.
            MethodCall methodCall = await ConvertToMethodCall(context);
            if (methodCall == null)
            {
                return;
            }

            // The converter context registration, link replacement and file-variant converters of the newer
            // converter framework stand in no part: the call's terminals are mapped and its library location updated.
            MapTerminals(context, methodCall);

            // This assumes the method call is a NativeMethodCall; the cast throws otherwise. Its target is described
            // by the builder this node's settings make.
            await UpdateToNewLibraryLocationAsync(context, (NationalInstruments.VI.SourceModel.NativeMethodCall)methodCall,
                CreateNativeMethodCallBuilderFromExternalFunction(context));
        }

        public async Task<MethodCall> ConvertToMethodCall(BasicObjectConversionContext context)
        {
            // Computed before the checks because both placeholder branches use the library's file
            // name.
            var libPath = SharedLibraryDocumentPath.LVPathToString();
            if (!PathOnDiagram && SharedLibraryDocumentPath != null)
            {
                // A standalone file conversion always gets a placeholder here, before any
                // dependency lookup.
                if (context.IsStandaloneFileConversion)
                {
                    ReplaceWithPlaceholderNode(context, LongPath.GetFileNameWithoutExtension(libPath),
                        ConversionMessageFactory.CallLibraryNodeNotSupportedForStandaloneVI(libPath, FunctionType.Name));
                    return null;
                }

                // The target is found by the same ScheduledDependency instance created during
                // parsing. Its signature service supplies the envoy, and the Resolution turns that
                // envoy's stable signature into a method call.
                var signatureTarget = context.ClassicConverter.ConversionEntry.FindDependencyTarget(_dependency)
                    ?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();

                return await new Resolution(context, this).CreateMethodCallAsync(signatureTarget.GetEnvoyWithStableSignatureAsync);
            }
            
            // Reached both for diagram paths and when no .sli document path was set, which happens
            // outside shared-library mode. Both cases log the path-on-diagram message.
            ReplaceWithPlaceholderNode(context, LongPath.GetFileNameWithoutExtension(libPath),
                ConversionMessageFactory.CallLibraryNodePathOnDiagramNotSupported());
            
            return null;
        }

        private void MapTerminals(
            BasicObjectConversionContext context,
            MethodCall methodCall)
        {
            if (!(FunctionType is ClusterType childFunction))
            {
                throw new InvalidStateException("Function type should be a ClusterType.");
            }

            // The method call's terminals are filled by position: parameter inputs, error in, the
            // return value if it is not void, parameter outputs, then error out. Error in and
            // error out are found by name, but error in still uses up one position.
            var nextIndex = 0;

            // Parameter index i matches element i + 1, and instance-data pointers are skipped
            // without advancing nextIndex. For elements {Int32 return, a, void*, b}, the inputs of
            // a and b take positions 0 and 1, error in takes 2, the return takes 3, and the
            // outputs of a and b take 4 and 5.
            for (var i = 0; i < childFunction.Elements.Count - 1; i++)
            {
                if (!IsInstanceDataPointer(childFunction.Elements[i + 1]))
                {
                    context.TerminalMapping.CreateTerminalMapping(GetParameterInTerminal(i), methodCall.Terminals.ElementAt(nextIndex));
                    ++nextIndex;
                }
            }

            context.TerminalMapping.CreateTerminalMapping(GetErrorInTerminal(), methodCall.GetMethodParameterTerminal("error in"));
            ++nextIndex;

            // A void return type has no output, so no position is used for it.
            if (!(childFunction.Elements[0] is VoidType))
            {
                context.TerminalMapping.CreateTerminalMapping(GetReturnOutTerminal(), methodCall.Terminals.ElementAt(nextIndex));
                ++nextIndex;
            }

            for (var i = 0; i < childFunction.Elements.Count - 1; i++)
            {
                if (!IsInstanceDataPointer(childFunction.Elements[i + 1]))
                {
                    context.TerminalMapping.CreateTerminalMapping(GetParameterOutTerminal(i), methodCall.Terminals.ElementAt(nextIndex));
                    ++nextIndex;
                }
            }

            context.TerminalMapping.CreateTerminalMapping(GetErrorOutTerminal(), methodCall.GetMethodParameterTerminal("error out"));
        }

        private bool IsInstanceDataPointer(BaseType paramType)
        {
            // A pointer to void marks instance data. ConvertParameters gives it the
            // InstanceDataPointer type, and the private MapTerminals maps no terminal for it.
            return paramType is PointerToType edit && edit.ElementType is VoidType;
        }

        private async Task UpdateToNewLibraryLocationAsync(
            BasicObjectConversionContext context,
            NationalInstruments.VI.SourceModel.NativeMethodCall methodCall, NativeMethodCallTargetBuilder builder)
        {
            // Without an absolute path, or without a conversion entry for it, the call's target is
            // left as it is.
            if (AbsoluteLibraryPath == null)
            {
                return;
            }

            var convertEntry = context.ClassicConverter.ConversionEntry;
            var externalFileEntry =
                convertEntry.ConversionEntryManager.FindEntry(AbsoluteLibraryPath);
            if (externalFileEntry != null)
            {
                // If the library entry is already converted, the target is set right away.
                // Otherwise the method waits for that phase and, only when its completion reports
                // true, sets the target in a transaction that runs when the transaction manager
                // allows.
                if (externalFileEntry.Phase.IsAfterOrEqual(ConversionPhase.Converted))
                {
                    builder.LibraryPath = ComputeConvertedLibraryPath(externalFileEntry.NextGenFilePath, context.ErrorLog);
                    methodCall.SelectedMethodCallTarget = builder.CreateNativeMethodCallTarget();
                }
                else
                {
                    if (await externalFileEntry.GetPhaseCompletion(ConversionPhase.Converted).Task)
                    {
                        // The builder is captured by the closure, so its LibraryPath is rewritten
                        // at the moment the transaction runs.
                        methodCall.TransactionManager.TransactWhenPossible($"Inner set method call to {methodCall.SelectedMethodCallTarget.Name}",
                             TransactionPurpose.LoadSave, () =>
                         {
                             builder.LibraryPath = ComputeConvertedLibraryPath(externalFileEntry.NextGenFilePath, context.ErrorLog);
                             methodCall.SelectedMethodCallTarget = builder.CreateNativeMethodCallTarget();
                         });
                    }
                }
            }
        }

        /// <summary>
        /// Terminal layout: 0 and 1 are path in and out, 2 and 3 are error in and out, 5 is the
        /// return value, and parameter k uses 6 + 2k for input and 7 + 2k for output. Parameter 2
        /// therefore uses terminals 10 and 11.
        /// </summary>
        public Terminal GetPathInTerminal()
        {
            return Terminals[0];
        }

        public Terminal GetPathOutTerminal()
        {
            return Terminals[1];
        }

        public Terminal GetErrorInTerminal()
        {
            return Terminals[2];
        }

        public Terminal GetErrorOutTerminal()
        {
            return Terminals[3];
        }

        public Terminal GetReturnOutTerminal()
        {
            return Terminals[5];
        }

        public Terminal GetParameterInTerminal(int parameterIndex)
        {
            return Terminals[parameterIndex * 2 + 6];
        }

        public Terminal GetParameterOutTerminal(int parameterIndex)
        {
            return Terminals[parameterIndex * 2 + 7];
        }

        public NativeMethodCallTargetBuilder CreateNativeMethodCallBuilderFromExternalFunction(BasicObjectConversionContext context)
        {
            // Each setting is mapped as in the matching property, except that an unsupported
            // stored value is logged before the default is used.
            CallingConvention callingConvention;
            switch (CallType)
            {
                case ClassicCallingConvention.StdCall:
                    callingConvention = CallingConvention.StdCall;
                    break;
                case ClassicCallingConvention.Cdecl:
                    callingConvention = CallingConvention.Cdecl;
                    break;
                default:
                    context.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeCallingConventionNotSupported());
                    callingConvention = CallingConvention.StdCall;
                    break;
            }

            NativeMethodThreadingRestriction threadingRestriction;
            switch (ThreadInfo)
            {
                case ClassicThreadConfiguration.UIThread:
                    threadingRestriction = NativeMethodThreadingRestriction.UIThread;
                    break;
                case ClassicThreadConfiguration.AnyThread:
                    threadingRestriction = NativeMethodThreadingRestriction.Any;
                    break;

                default:
                    context.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeThreadingConventionNotSupported());
                    threadingRestriction = NativeMethodThreadingRestriction.Any;
                    break;
            }

            NativeMethodErrorCheckingLevel errorCheckingLevel;
            switch (ErrorLevel)
            {
                case ExternalFunctionErrorLevel.Default:
                    errorCheckingLevel = NativeMethodErrorCheckingLevel.Default;
                    break;
                case ExternalFunctionErrorLevel.Maximum:
                    errorCheckingLevel = NativeMethodErrorCheckingLevel.Maximum;
                    break;
                case ExternalFunctionErrorLevel.None:
                    errorCheckingLevel = NativeMethodErrorCheckingLevel.Disabled;
                    break;
                default:
                    context.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeErrorCheckingLevelNotSupported());
                    errorCheckingLevel = NativeMethodErrorCheckingLevel.Default;
                    break;
            }

            // A missing or empty function name becomes "funcName", and null callback names become
            // empty strings. Strings are always passed as ANSI.
            var name = FunctionType?.Name;
            name = string.IsNullOrEmpty(name) ? "funcName" : name;
            var builder = new NativeMethodCallTargetBuilder(name)
                {
                    LibraryPath = LibPath.LVPathToString(),
                    NativeCallingConvention = callingConvention,
                    SpecifyPathOnDiagram = PathOnDiagram,
                    ThreadingRestriction = threadingRestriction,
                    ReserveCallbackMethodName = ReserveCB ?? string.Empty,
                    UnreserveCallbackMethodName = UnreserveCB ?? string.Empty,
                    AbortCallbackMethodName = AbortCB ?? string.Empty,
                    ErrorCheckingLevel = errorCheckingLevel,
                    StringEncoding = NativeMethodStringEncoding.Ansi,
                };
            return builder;
        }

        /// <summary>
        /// Runs at phase1 simulates the conversion on the CLFN node signature
        /// </summary>
        [ClassicSource(@"//labview/branches/2013/dev/source/diagram/extfuncdlg.cpp#5", Symbol = "SetParam", Note = "kEFAny is the type enum value for adapt to type.")]
        public void ConvertParameters(BasicObjectConversionContext context,
            ClusterType externalFunctionType, ParameterInfo[] parameterSettings, NativeMethodCallTargetBuilder builder,
            TypeConverterFunction typeConverter)
        {
            // The "called function type" of this node is a cluster which includes the function return
            // type and each of the parameter types. The first element contains the returning data type
            // and each other element contains the input/inout/output parameter types.
            var paramNumber = 0;
            // Element 0 is the return type. If it cannot be converted, a message is logged and the
            // generic placeholder type is used, so the builder still gets a return type.
            var returnType = externalFunctionType.Elements[0];
            var returnTypeResult = typeConverter(returnType);
            var returnValue = returnTypeResult.ConvertedType;
            if (!returnTypeResult.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(returnType.Name, ClassicNodeResources.ExternalFunction));
                returnValue = TypeConverter.GenericPlaceholderType;
            }
            builder.ReturnType = returnValue;
            // Elements and settings are paired by index and the return pair is skipped, so
            // settings[i] describes element i. The type tests below run in order, and the first
            // match wins.
            foreach (var typeAndParameter in EnumerableHelper.Zip(externalFunctionType.Elements, parameterSettings).Skip(1))
            {
                var childType = typeAndParameter.Key;
                ValriTor parameterType;
                string parameterName = null;
                // Adapt-to-type forms come first: void is passed as a handle by value, a pointer
                // as a pointer to a handle, and an array data pointer as an adapt-to-type array
                // data pointer.
                if (childType is VoidType)
                {
                    parameterType = NativeMethodParameterType.AdaptToTypeHandleByValue;
                    parameterName = childType.Name;
                }
                else if (childType is PointerType)
                {
                    parameterName = (childType as PointerType).Name;
                    parameterType = NativeMethodParameterType.AdaptToTypePointerToHandle;
                }
                else if (childType is ArrayDataPointerType)
                {
                    parameterType = NativeMethodParameterType.AdaptToTypeArrayDataPointer;
                    parameterName = childType.Name;
                }
                else if (childType is PointerToType)
                {
                    // Pointer-to types split three ways. A void element is instance data, a string
                    // element is a string handle pointer, and anything else is converted and made
                    // into a pointer, using Void when conversion fails.
                    var childTypeAsPointerToType = childType as PointerToType;
                    if (childTypeAsPointerToType.ElementType is VoidType)
                    {
                        parameterType = NativeMethodParameterType.InstanceDataPointer;
                        parameterName = childTypeAsPointerToType.Name;
                    }
                    else if (childTypeAsPointerToType.ElementType is StringType)
                    {
                        parameterType = NativeMethodParameterType.StringHandlePointer;
                        parameterName = childTypeAsPointerToType.ElementType.Name;
                    }
                    else
                    {
                        var underlyingInstanceType = ((childType as SingleContainerType).ElementType);
                        var convertedMemberType = typeConverter(underlyingInstanceType);
                        var convertedTargetType = convertedMemberType.ConvertedType;
                        if (!convertedMemberType.Success)
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(convertedMemberType.FirstErrorString, ClassicNodeResources.ExternalFunction));
                            convertedTargetType = SolvaNia.Void;
                        }
                        parameterType = convertedTargetType.MakePointer();
                        parameterName = underlyingInstanceType.Name;
                    }
                }
                else if (childType is CStringType)
                {
                    parameterType = NativeMethodParameterType.CString;
                    parameterName = childType.Name;
                }
                else if (childType is StringType)
                {
                    parameterType = NativeMethodParameterType.StringHandle;
                    parameterName = childType.Name;
                }
                else if (childType is PascalString)
                {
                    parameterType = NativeMethodParameterType.PascalString;
                    parameterName = childType.Name;
                }
                else if (childType is Int64Type && ((childType as Int64Type).NumericFlags & NumericFlags.PointerSizedInteger) != 0)
                {
                    // 64-bit integers with the pointer-sized flag become IntPtr or UIntPtr;
                    // without the flag they fall through to the general conversion below.
                    parameterType = SolvaNia.IntPtr;
                    parameterName = childType.Name;
                }
                else if (childType is UInt64Type && ((childType as UInt64Type).NumericFlags & NumericFlags.PointerSizedInteger) != 0)
                {
                    parameterType = SolvaNia.UIntPtr;
                    parameterName = childType.Name;
                }
                else
                {
                    // Everything else goes through the type converter; a failure is logged and the
                    // parameter uses Void instead.
                    parameterName = childType.Name;
                    var nonPointerTypeResult = typeConverter(childType);
                    var nonPointerType = nonPointerTypeResult.ConvertedType;
                    if (!nonPointerTypeResult.Success)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(nonPointerTypeResult.FirstErrorString, ClassicNodeResources.ExternalFunction));
                        nonPointerType = SolvaNia.Void;
                    }
                    parameterType = nonPointerType;
                }
                var parameterFlags = typeAndParameter.Value;
                // Every parameter is wrapped with its Constant option and its minimum size string
                // (empty when null) before it is added.
                parameterType = NativeMethodParameterType.CreateCallLibraryAttributedType(parameterType, (parameterFlags.Options & ParameterInfoFlags.Constant) != 0, parameterFlags.MinimumSize ?? string.Empty);
                // The counter advances only for unnamed parameters, so if the first and third
                // parameters are unnamed they become UnnamedParameter1 and UnnamedParameter2.
                builder.AddParameter(parameterType, parameterName ?? $"UnnamedParameter{++paramNumber}");
            }
        }

        public void MapTerminals(BasicObjectConversionContext context, NationalInstruments.VI.SourceModel.NativeMethodCall methodCall, bool mapReturn, ITerminalMapping terminalMapping, out bool outputWiringChanged)
        {
            // The node's path terminals are mapped only for a diagram path.
            if (PathOnDiagram)
            {
                terminalMapping.CreateTerminalMapping(GetPathInTerminal(), methodCall.LibraryPathInTerminal);
                terminalMapping.CreateTerminalMapping(GetPathOutTerminal(), methodCall.LibraryPathOutTerminal);
            }
            terminalMapping.CreateTerminalMapping(GetErrorInTerminal(), methodCall.ErrorInTerminal);
            terminalMapping.CreateTerminalMapping(GetErrorOutTerminal(), methodCall.ErrorOutTerminal);

            ValriTor[] parameters = methodCall.SelectedMethodCallTarget.Signature.GetParameters().ToArray();
            var originalMapping = methodCall.ParameterTerminalMapping;

            if (mapReturn)
            {
                // The return terminal is the first call terminal mapped to the signature's return
                // type, and it is mapped only when mapReturn is true.
                terminalMapping.CreateTerminalMapping(GetReturnOutTerminal(), originalMapping[methodCall.SelectedMethodCallTarget.Signature.GetReturnType()].First());
            }

            var outputWiringReplacedByDLL = false;
            // Signature parameter i is mapped to node parameter i, so node terminals are taken in
            // signature order. ParamInfo is read at i + 1 because entry 0 belongs to the return
            // value.
            for (var i = 0; i < parameters.Length; i++)
            {
                var methodCallTerms = originalMapping[parameters[i]];
                var inTerminal = GetParameterInTerminal(i);
                var outTerminal = GetParameterOutTerminal(i);
                var methodCallInTerm = methodCallTerms.FirstOrDefault(t => t.Direction == Direction.Input);
                var methodCallOutTerm = methodCallTerms.FirstOrDefault(t => t.Direction == Direction.Output);
                NodeTerminal mappedMethodCallTerm = null;
                if (inTerminal != null && methodCallInTerm != null)
                {
                    terminalMapping.CreateTerminalMapping(inTerminal, methodCallInTerm);
                    mappedMethodCallTerm = methodCallInTerm;
                }
                if (outTerminal != null && methodCallOutTerm != null)
                {
                    terminalMapping.CreateTerminalMapping(outTerminal, methodCallOutTerm);
                    mappedMethodCallTerm = methodCallOutTerm;
                }
                // When both node sides were wired but the call offers only an input, the node's
                // output is also mapped to that input and outputWiringChanged is reported as true.
                if (inTerminal?.OwnerSignal != null && outTerminal?.OwnerSignal != null && methodCallInTerm != null && methodCallOutTerm == null)
                {
                    terminalMapping.CreateTerminalMapping(outTerminal, methodCallInTerm);
                    mappedMethodCallTerm = methodCallInTerm;
                    outputWiringReplacedByDLL = true;
                }
                // The name used in messages comes from the last call terminal mapped above, or is
                // "Unknown" when none was mapped.
                string methodParamName = mappedMethodCallTerm != null ? mappedMethodCallTerm.Documentation.Name : "Unknown";

                // Minimum sizes and parameter options are not carried over, so each one is
                // reported per parameter.
                if (ParamInfo[i + 1].MinimumSize != null)
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.CallLibraryNodeMinimumSizedNotSupported(ParamInfo[i + 1].MinimumSize, methodParamName));
                }

                if (ParamInfo[i + 1].Options != 0)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeParameterOptionsNotSupported(methodParamName));
                }
            }
            outputWiringChanged = outputWiringReplacedByDLL;
        }

        /// <summary>
        /// Encapsulates the changes between classic and next-gen formats in the computed paths.
        /// This class needs to be bundled up in the ExternalFunction class because it makes heavy use
        /// of its fields.
        /// </summary>
        private sealed class ExternalLibraryPath
        {
            private readonly ExternalFunction _owningExternalFunctionNode;
            /// <summary>
            /// Raw path from the node, stored after ApplyLibraryPathHacks.
            /// </summary>
            private LVPath _originalCallLibraryNodePath;
            /// <summary>
            /// Cached result. Null means not found yet, so a failed lookup is tried again on every
            /// access.
            /// </summary>
            private LVPath _absoluteLibraryPath;
            private LVPath _libraryLinkSaveInfoPath;

            public ExternalLibraryPath(ExternalFunction owningExternalFunctionNode)
            {
                _owningExternalFunctionNode = owningExternalFunctionNode;
            }

            public LVPath CallLibraryNodePath
            {
                get
                {
                    return _originalCallLibraryNodePath;
                }

                set
                {
                    _originalCallLibraryNodePath = ApplyLibraryPathHacks(value);
                }
            }

            public LVPath AbsoluteLibraryPath
            {
                get
                {
                    if (_absoluteLibraryPath == null)
                    {
                        var hasValidLinkRef = false;
                        if (LibraryLinkSaveInfoPath != null)
                        {
                            // The FILE-LINK located in the original LINK tag follows classic LabVIEW's
                            // exterior\extllbrr.cpp (LoadLibRefInfoProc), which simply calls extpath.cpp (LVLoadPath)
                            // the classic function responsible for stringifying a classic LVPath. 
                            // LVLoadPath, in pushing the path onto the heap, will replace all instances of '\\?!'
                            // with "..\.." as part of classic LabVIEW's handling of relative paths.
                            // This replacement statement will convert the saved path into a simple, relative path.
                            // Instance:
                            //      \libDir1\libDir2\subDir\file.dll (absolute path)
                            // Relative corollary:
                            //      file.dll
                            //
                            // The secondary logic path converts an absolute path into its simple or relative
                            // equivalent. If the classic path is broken, there was a relative path within
                            // the vi.lib or alriren.lib, so we use the location of the main vi as the base.
                            _absoluteLibraryPath = ComputeAbsolutePathFromLibraryPath(LibraryLinkSaveInfoPath, false);
                            // A link-derived path counts only when, after any wildcard file name
                            // is merged in and wildcards are resolved, it is absolute and the file
                            // exists on disk.
                            if (_absoluteLibraryPath != null && !(_absoluteLibraryPath is InvalidPath))
                            {
                                _absoluteLibraryPath =
                                    MergeFilenameWithWildcardsIntoAbsolutePath(_absoluteLibraryPath).ResolveWildcards() as AbsolutePath;
                                hasValidLinkRef = _absoluteLibraryPath != null && LongPathFile.Exists(_absoluteLibraryPath.LVPathToString());
                            }
                        }

                        // When the link-derived path does not count, the node's own path is used,
                        // with the file name stripped for relative lookups. This replaces any link
                        // result, including one that was absolute but missing.
                        if (!hasValidLinkRef && CallLibraryNodePath != null)
                        {
                            _absoluteLibraryPath = ComputeAbsolutePathFromLibraryPath(CallLibraryNodePath.ResolveWildcards(), true);
                        }
                    }

                    return _absoluteLibraryPath;
                }
            }

            public LVPath LibraryLinkSaveInfoPath
            {
                get
                {
                    if (_libraryLinkSaveInfoPath == null)
                    {
                        // The link record is matched by this node's UniqueID among the block
                        // diagram links. With no match the lookup repeats on every access.
                        var linkRef = _owningExternalFunctionNode.VI.LinkRefs[LinkObjType.BlockDiagramLinkObj]
                            .OfType<NodeToExternalFuncLinkRef>()
                            .FirstOrDefault(candidate => candidate.ObjectIds.Contains(_owningExternalFunctionNode.UniqueID));

                        if (linkRef != null)
                        {
                            _libraryLinkSaveInfoPath = linkRef.Path;
                        }

                    }
                    return _libraryLinkSaveInfoPath;
                }
            }

            public bool UserSpecifiedLibraryByName()
            {
                // A relative path with no up-directory steps and no dot-slash counts as a bare
                // name, such as "foo.dll" but not "..\foo.dll". Other path kinds count when they
                // are a DLL file name.
                var path = CallLibraryNodePath as RelativePath;
                if (path != null)
                {
                    return path.UpDirectories == 0 && !path.ContainsDotSlash;
                }
                return CallLibraryNodePath.IsDLLFileName();
            }

            public bool IsUnderAlrirenLib()
            {
                // Decided by IsPathUnderPseudopath with the matching prefix, as are the two checks
                // below.
                return IsPathUnderPseudopath(PathParser.AlrirenLibPrefix);
            }

            public bool IsUnderVILib()
            {
                return IsPathUnderPseudopath(PathParser.VILibPrefix);
            }

            public bool IsUnderUserLib()
            {
                return IsPathUnderPseudopath(PathParser.UserLibPrefix);
            }

            private LVPath ApplyLibraryPathHacks(LVPath path)
            {
                // lvanlys.dll is a 'hidden' VI.lib DLL that is used to offer some
                // statistical functions (e.g. SSDeviation and SNDeviation) when
                // available (LabVIEW 6.1+), rather than using our (old) internal
                // implementation.
                // It is not intended to be shown in the call library dialog, so we 
                // specify the RefNum_Call path as lvanlys.dll in the LINK record.
                if (path.LVPathToString().EndsWith("lvanlys.dll", StringComparison.OrdinalIgnoreCase))
                {
                    // Any path ending in that file name, in any case and any folder, is replaced
                    // by the bare relative name.
                    return new RelativePath("lvanlys.dll");
                }
                return path;
            }

            /// <summary>
            /// Computes the absolute path from library path.
            /// </summary>
            /// <param name="pathToLibrary">The path to library.</param>
            /// <param name="stripOffFilenameForRelativePaths">Should strip off filename so lookup can be done correctly in vi folder.</param>
            /// <returns>The absolute path</returns>
            private LVPath ComputeAbsolutePathFromLibraryPath(LVPath pathToLibrary, bool stripOffFilenameForRelativePaths)
            {
                // Pseudopaths are resolved against the VI's host and version.
                if (pathToLibrary is Pseudopath vilibPath)
                {
                    return vilibPath.GetFullPath(new BasicPathResolver(_owningExternalFunctionNode.VI.Host,
                        _owningExternalFunctionNode.VI.Version, null));
                }

                // Relative paths are combined with the VI's location. With stripping requested, or
                // when the path contains dot-slash, the base is the VI's folder, moving up once
                // more if its extension is exactly ".llb". A VI at C:\a\b.llb\c.vi therefore gives
                // C:\a. Otherwise the VI's full file path is the base, and a relative path that is
                // not a RelativePath is read as an LLBPath.
                if (pathToLibrary.IsRelative())
                {
                    var vivPath = _owningExternalFunctionNode.VI.Path;
                    if (stripOffFilenameForRelativePaths ||
                        (pathToLibrary is RelativePath relativePath
                            ? relativePath.ContainsDotSlash
                            : ((pathToLibrary as LLBPath).PathToLLB as RelativePath).ContainsDotSlash))
                    {
                        vivPath = vivPath.GetDirectoryName();
                        if (vivPath.GetExtension().Equals(".llb"))
                        {
                            vivPath = vivPath.GetDirectoryName();
                        }
                    }

                    if (vivPath.IsRelative())
                    {
                        return vivPath.Combine(pathToLibrary);
                    }

                    return vivPath.Combine(pathToLibrary).GetFullPath();
                }
                // Paths that are neither pseudopaths nor relative come back unchanged.
                return pathToLibrary;
            }

            public string ComputeConvertedLibraryPath(LVPath newAbsoluteLibraryPath, IMessageLog messageLog)
            {
                // Even an unchanged path goes through the wildcard merge first, and the
                // relative-path message is logged every time.
                newAbsoluteLibraryPath = MergeFilenameWithWildcardsIntoAbsolutePath(newAbsoluteLibraryPath);
                messageLog.LogMessage(ConversionMessageFactory.CallLibraryNodeRelativePathNotSupported());
                return newAbsoluteLibraryPath.LVPathToString();
            }
            private LVPath MergeFilenameWithWildcardsIntoAbsolutePath(LVPath absolutePathToLibrary)
            {
                var originalPath = CallLibraryNodePath.LVPathToString();
                // Without a '*' in the node's raw path, the absolute path is kept as it is.
                if (!originalPath.Contains("*"))
                {
                    return absolutePathToLibrary;
                }

                // The last segment of the raw path replaces the file name of the absolute path;
                // the primary separator is tried first, then the alternate one. With backslashes,
                // a raw "bin\foo_*.dll" and a resolved "C:\x\foo_32.dll" give "C:\x\foo_*.dll". A
                // raw path with no separator is used whole.
                var idx = originalPath.LastIndexOf(LongPath.DirectorySeparatorChar);
                idx = idx >= 0 ? idx : originalPath.LastIndexOf(LongPath.AltDirectorySeparatorChar);
                var filename = (idx >= 0 && originalPath.Length > idx + 1) ? originalPath.Substring(idx + 1) : originalPath;

                var libraryPath = absolutePathToLibrary.LVPathToString();
                return new AbsolutePath(
                    $"{libraryPath.Substring(0, libraryPath.LastIndexOf(LongPath.DirectorySeparatorChar))}{LongPath.DirectorySeparatorChar}{filename}");

            }
            
            private bool IsPathUnderPseudopath(string prefix)
            {
                // The saved link path's pseudopath prefix decides when it is present, compared
                // ordinally. Otherwise the absolute path only has to contain the prefix's folder
                // name anywhere in its text, and with neither path the answer is false.
                if (LibraryLinkSaveInfoPath != null)
                {
                    var libPseudopathPrefix = LibraryLinkSaveInfoPath.GetPseudopathPrefix();
                    return libPseudopathPrefix != null && libPseudopathPrefix.Equals(prefix, StringComparison.Ordinal);
                }
                else if (AbsoluteLibraryPath != null)
                {
                    string libPseudopath = prefix.GetFolderNameForPseudopathPrefix();
                    return libPseudopath != null && (AbsoluteLibraryPath.LVPathToString()).Contains(libPseudopath);
                }
                return false;
            }
        }

        /// <summary>
        /// Resolves the node into a method call for an envoy. CreateMethodCall makes the node,
        /// ConfigureMethodCall maps terminals after the base configuration, and CreatePlaceholder
        /// swaps in a placeholder named after the .sli document.
        /// </summary>
        private class Resolution : ConvertedNodeMethodCallResolution
        {
            public Resolution(BasicObjectConversionContext context, ExternalFunction externalFunction)
                : base(context, externalFunction, context.VirtualInstrument.CurrentDiagram)
            {
            }

            protected override MethodCall CreateMethodCall(Envoy envoy)
            {
                var methodCall = (MethodCall) Context.VirtualInstrument.CreateNode<NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall>();
                // The call's target is the envoy's name relative to the dependency.
                methodCall.Target = envoy.MakeRelativeDependencyName();
                return methodCall;
            }

            protected override void ConfigureMethodCall(Envoy envoy, MethodCall methodCall)
            {
                base.ConfigureMethodCall(envoy, methodCall);
                ((ExternalFunction) OldNode).MapTerminals(Context, methodCall);
            }

            protected override void CreatePlaceholder()
            {
                // The message and the placeholder name both come from the .sli document path set
                // during parsing.
                var externalFunction = (ExternalFunction)OldNode;
                var message =
                    ConversionMessageFactory.CallLibraryNodeUnableToResolveFunction(externalFunction.SharedLibraryDocumentPath.LVPathToString(),
                        externalFunction.FunctionType.Name);
                externalFunction.ReplaceWithPlaceholderNode(
                    Context,
                    externalFunction.SharedLibraryDocumentPath.GetFileNameWithoutExtension(),
                    message);
            }
        }

        /// <summary>
        /// Read from Int32 heap values; any other number matches neither member and takes the
        /// StdCall default in the mapping code.
        /// </summary>
        [ClassicSource(@"//labview/branches/Orion/dev/source/include/LabVIEW/ExtFunc.h#8", FirstLine = 129, LastLine = 129)]
        public enum ClassicCallingConvention
        {
            StdCall = 0,
            Cdecl = 1,
        }

        //based off external function fields
        [ClassicSource(@"//labview/branches/Orion/dev/source/include/LabVIEW/labview.h#32", Symbol = "ThreadInfoStates")]
        public enum ClassicThreadConfiguration
        {
            UIThread = 0,
            AnyThread = 1,
        }

        /// <summary>
        /// Unknown is produced only by the ErrorLevel getter, when both flag bits are set.
        /// </summary>
        public enum ExternalFunctionErrorLevel
        {
            None,
            Default,
            Maximum,
            Unknown
        }
    }
}
