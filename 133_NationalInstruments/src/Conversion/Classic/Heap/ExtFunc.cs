namespace NationalInstruments.Conversion.Classic.Heap
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Threading.Tasks;
	using Core;
	using Core.IO;
	using DataTypes;
	using FeatureToggles;
	using NationalInstruments.Restricted.Conversion.Classic.Heap;
	using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
	using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
	using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
	using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
	using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
	using Reporting;
	using Resources;
	using Runner;
	using Types;
	using SourceModel;
	using SourceModel.Envoys;
	using ConvertersImplementation = NationalInstruments.Conversion.Classic.Converters;
	using MocCommonNodes = NationalInstruments.MocCommon.SourceModel;
	using NativeMethodCall = NationalInstruments.VI.SourceModel.NativeMethodCall;

	/// <summary>
	/// Provides access to a call library node which due to type name (ExtFunc) can be deserialized from heap.
	/// </summary>
	[ClassID(ClassID.ExtFunc)]
	public class ExtFunc : HGrowNode
	{
		private LVPath _absoluteLibraryPath;
		private ScheduledDependency _dependency;
		private readonly ExternalLibraryPath _externalLibraryPath;

		public ExtFunc()
		{
			_externalLibraryPath = new ExternalLibraryPath(this);
		}

		#region Helper Types

		[ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/ExtFunc.h#8", FirstLine = 129, LastLine = 129)]
		public enum ClassicCallingConvention
		{
			StdCall,
			Cdecl,
		}

		/// <summary>
		/// Call Library Node supports call back setting (CLFN_ON_THREADS_ANY).
		/// </summary>
		[ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/labview.h#32", Symbol = "ThreadInfoStates")]
		public enum ClassicThreadConfiguration
		{
			/// <summary>
			/// No callback setting values for Call Library Node, only support running on UI and call back thread.
			/// </summary>
			UIThread,

			/// <summary>
			/// Allows Call Library Node to be called on any thread.
			/// </summary>
			AnyThread
		}

		public enum ExternalFunctionErrorLevel
		{
			None,
			Default,
			Maximum,
			Unknown
		}
		#endregion
		#region Flags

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
			get { return GetFlag(BasicObjectFlag.XctlHasBkupInfo); }
			set { SetFlag(BasicObjectFlag.XctlHasBkupInfo, value); }
		}

		public ExternalFunctionErrorLevel ErrorLevel
		{
			get
			{
				// Two flags encode the error level: only the first set means None, only the second
				// set means Maximum, and neither set means Default. Both set is not a defined
				// state and reads as Unknown.
				if ((GetFlag(BasicObjectFlag.DuplicateRadioItemMask)) && !GetFlag(BasicObjectFlag.BadSubDDOExternalMask))
				{
					return ExternalFunctionErrorLevel.None;
				}

				if ((GetFlag(BasicObjectFlag.BadSubDDOExternalMask)) && !GetFlag(BasicObjectFlag.DuplicateRadioItemMask))
				{
					return ExternalFunctionErrorLevel.Maximum;
				}

				if ((!GetFlag(BasicObjectFlag.DuplicateRadioItemMask)) && !GetFlag(BasicObjectFlag.BadSubDDOExternalMask))
				{
					return ExternalFunctionErrorLevel.Default;
				}

				return ExternalFunctionErrorLevel.Unknown;
			}

			set
			{
				switch (value)
				{
					case ExternalFunctionErrorLevel.None:
						SetFlag(BasicObjectFlag.DuplicateRadioItemMask, true);
						SetFlag(BasicObjectFlag.BadSubDDOExternalMask, false);
						break;
					case ExternalFunctionErrorLevel.Default:
					default:
						SetFlag(BasicObjectFlag.DuplicateRadioItemMask, false);
						SetFlag(BasicObjectFlag.BadSubDDOExternalMask, false);
						break;
					case ExternalFunctionErrorLevel.Maximum:
						SetFlag(BasicObjectFlag.DuplicateRadioItemMask, false);
						SetFlag(BasicObjectFlag.BadSubDDOExternalMask, true);
						break;
				}
			}
		}

		#endregion
		#region Heap Attributes

		[HeapTagName(HeapTagName.ExternalFunctionDataspaceTypeIndex)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
		public int DataspaceTypeIndex { get; set; }

		[HeapTagName(HeapTagName.FunctionType)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.TypeID)]
		public BaseType FunctionType { get; set; }

		[HeapTagName(HeapTagName.CallType)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
		public ClassicCallingConvention CallType { get; set; }

		[HeapTagName(HeapTagName.LibPath)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Path)]
		public LVPath LibPath
		{
			get { return LVPathHelper.ResolveWildcards(_externalLibraryPath.CallLibraryNodePath); }
			set { _externalLibraryPath.CallLibraryNodePath = value; }
		}

		public LVPath AbsoluteLibraryPath
		{
			get
			{
				return _externalLibraryPath.AbsoluteLibraryPath;
			}
		}

		public LVPath SharedLibraryDocumentPath { get; private set; }

		[HeapTagName(HeapTagName.ThreadInfo)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
		public ClassicThreadConfiguration ThreadInfo { get; set; }

		[HeapTagName(HeapTagName.ReserveCB)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
		public string ReserveCB { get; set; }

		[HeapTagName(HeapTagName.UnreserveCB)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
		public string UnreserveCB { get; set; }

		[HeapTagName(HeapTagName.AbortCB)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
		public string AbortCB { get; set; }

		#endregion

		[HeapTagName(HeapTagName.ParamInfo)]
		[TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
		public List<ParameterInfo> ParamInfo { get; } = new List<ParameterInfo>();

		public CallingConvention CallingConvention
		{
			get
			{
				// An out-of-range stored value falls back to StdCall, without logging.
				// CreateNativeMethodCallBuilderFromExternalFunction is the path that logs it.
				switch (CallType)
				{
					default:
					case ClassicCallingConvention.StdCall:
						return CallingConvention.StdCall;
					case ClassicCallingConvention.Cdecl:
						return CallingConvention.Cdecl;
				}
			}
		}

		public NativeMethodThreadingRestriction ThreadingRestriction
		{
			get
			{
				// An out-of-range stored value is treated as allowing any thread.
				switch (ThreadInfo)
				{
					case ClassicThreadConfiguration.UIThread:
						return NativeMethodThreadingRestriction.MainThreadAffinitized;
					default:
					case ClassicThreadConfiguration.AnyThread:
						return NativeMethodThreadingRestriction.Any;
				}
			}
		}

		public NativeMethodErrorCheckingLevel ErrorCheckingLevel
		{
			get
			{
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

		/// <summary>
		/// Resolves the library path as it will be after conversion, given where the library file
		/// ends up in the converted project.
		/// </summary>
		private string ComputeConvertedLibraryPath(LVPath newAbsoluteLibraryPath, IMessageLog messageLog)
		{
			return _externalLibraryPath.ComputeConvertedLibraryPath(newAbsoluteLibraryPath, messageLog);
		}

		public bool LibraryPathIsName
		{
			get
			{
				return _externalLibraryPath.UserSpecifiedLibraryByName();
			}
		}

		internal bool ReferencedLibraryByRelativePath
		{
			get
			{
				return !_externalLibraryPath.UserSpecifiedLibraryByName() && _externalLibraryPath.LibraryLinkSaveInfoPath is RelativePath;
			}
		}

		internal override void OnBinaryParsingFinished()
		{
			base.OnBinaryParsingFinished();

			// Unsupported flags are reported before any path work, so the message is logged even
			// when no library can be resolved.
			CheckInternalFlags(this);
			
			// If it is in case that the external file is moved to the other place is existing, 
			// then use the real path by scanning the call library node linkref
			if (!PathOnDiagram)
			{
				var libRef = BasicObjectExtensions.FindAllLinkRefs<NodeToExternalFuncLinkRef>(this).FirstOrDefault();
				if (libRef == null)
				{
					// With no link reference, the configured path is made absolute by prefixing a
					// separator. A message is logged only if that path is non-empty, because an
					// empty path has nothing to resolve.
					_absoluteLibraryPath = new AbsolutePath("\\" + LibPath);
					
					if (!LVPathHelper.IsInvalidOrEmpty(LibPath))
					{
						VI.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeUnableToResolveFunction(LVPathHelper.LVPathToString(LibPath), FunctionType.Name));
					}
				}
				else
				{
					_absoluteLibraryPath = AbsoluteLibraryPath;
				}

				if (VI.Settings.ExtFuncConversionMode == ExtFuncConversionMode.NewGeneratedSharedLibrary)
				{
					LVPath sharedLibraryPath;

					// A library given by name, or one with no absolute path, names the document
					// after the configured path. Otherwise only the file name of the resolved
					// library is used, so the folder does not carry into the document name.
					if (LibraryPathIsName || _absoluteLibraryPath == null)
					{
						sharedLibraryPath = LVPathHelper.IsNullOrEmpty(LibPath) ? LibPath : LVPathHelper.ChangeExtension(
							ModifyNameForSpecialExtensions(LibPath), ".sli");
					}
					else
					{
						sharedLibraryPath = LVPathHelper.ChangeExtension(ModifyNameForSpecialExtensions(LVPathHelper.CreateLVPath(LVPathHelper.GetFileNameWithoutExtension(_absoluteLibraryPath))), ".sli");
					}

					// Falls back to a fixed document name so that a node whose path is empty still
					// gets a document to attach its entry point to.
					SharedLibraryDocumentPath = new InMemoryFilePath(LVPathHelper.ResolveWildcards(sharedLibraryPath).ToString());
					if (LVPathHelper.IsNullOrEmpty(SharedLibraryDocumentPath))
					{
						SharedLibraryDocumentPath = new InMemoryFilePath("library.sli");
					}

					// Parameter types must be filled in before the dependency is created, because
					// that dependency is resolved for its signature during conversion.
					SetParameterTypes();

					_dependency = new ScheduledDependency(new SharedLibraryEntryPointDependencyIdentifier(this), ConversionPhase.Converting, DependencyTargetUsage.Signature);
				}
			}
		}

		internal override IEnumerable<FileDependency> Dependencies
		{
			get
			{
				return CreateSharedLibraryEntryPointDependencies();
			}
		}

		public IEnumerable<FileDependency> CreateSharedLibraryEntryPointDependencies()
		{
			if (!PathOnDiagram)
			{
				NodeToExternalFuncLinkRef libRef =
					this.FindAllLinkRefs<NodeToExternalFuncLinkRef>().FirstOrDefault();

				// The library file itself is listed only when a link reference exists and the
				// library qualifies for copying. The generated entry point is yielded
				// independently of that.
				if (libRef != null && _absoluteLibraryPath != null && ShouldIncludeLibraryAsDependency())
				{
					yield return new TargetedDependency(_absoluteLibraryPath, libRef.DependencyType,
						DependencyMoc.ForceNormal);
				}

				if (VI.Settings.ExtFuncConversionMode == ExtFuncConversionMode.NewGeneratedSharedLibrary)
				{
					yield return _dependency;
				}
			}
		}

		private bool ShouldIncludeLibraryAsDependency()
		{
			// Copying applies only with the feature toggle on. Even then, libraries given by name,
			// and those under alriren.lib, user.lib or vi.lib, stay external references.
			if (FeatureToggles.ConversionFeatureToggles.IsCopySharedLibrariesDuringConversionEnabled)
			{
				if (VI.Settings.DoNotCopySharedLibraries || PathOnDiagram)
				{
					TestLogger.LogCommandLine("DoNotCopySharedLibraries", VI.Settings.DoNotCopySharedLibraries);
					return false;
				}

				// User has specified the Library by name (Library.dll) -> reference external dependency
				if (_externalLibraryPath.UserSpecifiedLibraryByName())
				{
					return false;
				}

				// The Library is under alriren.lib, user.lib or vi.lib -> reference external dependency
				if (_externalLibraryPath.IsUnderAlrirenLib() || _externalLibraryPath.IsUnderUserLib() || _externalLibraryPath.IsUnderVILib())
				{
					return false;
				}

				// Library is elsewhere -> copy library into Shared_Libraries folder
				return true;
			}

			return false;
		}

		private static LVPath ModifyNameForSpecialExtensions(LVPath originalPath)
		{
			LVPath modifiedPath = originalPath;
			// Turns a non-DLL extension into part of the name, so that changing the extension to
			// ".sli" does not clash with a DLL of the same stem. For example, "foo.so" becomes
			// "foo so" and then "foo so.sli", while "foo.dll" becomes "foo.sli". An extension of
			// ".*" or no extension is kept.
			if (!LVPathHelper.GetExtension(originalPath).Equals(".dll", StringComparison.OrdinalIgnoreCase)
				&& !LVPathHelper.GetExtension(originalPath).Equals(".*", StringComparison.OrdinalIgnoreCase)
				&& !string.IsNullOrEmpty(LVPathHelper.GetExtension(originalPath)))
			{
				modifiedPath =
					LVPathHelper.CreateLVPath(LVPathHelper.GetFileNameWithoutExtension(originalPath) +
											  LVPathHelper.GetExtension(originalPath).Replace(".", " ").ToLower(CultureInfo.CurrentCulture));
			}

			return modifiedPath;
		}

		/// <summary>
		/// Logs a message when flag settings that the CLFN does not support are set, they are:
		/// 1. ClearColorChg : the control is defined as a master control for creating relative color palette.
		/// 2. ClustAutoArngV : clear auto arrange attribute (LabVIEW internal use only).
		/// 3. TabAsFlat : tab control behaves like a flat rectangle container instead of raised one.
		/// 4. PictMenuActualSive :  a special picture option that shows the actual picture size in menu
		/// 5. WizardObjectFlag : An instruemnt driver wizard object or control
		/// </summary>
		private void CheckInternalFlags(ExtFunc extFunc)
		{
			// The controller check and the node-flag checks feed one combined message, logged once
			// no matter how many unsupported flags are found.
			List<BasicObjectFlag> operationsNotSupported = new List<BasicObjectFlag>();

			bool foundInternalFlags = false;
			bool hasFeatures = extFunc.Controllers.Any(t => t.GetFlag(BasicObjectFlag.GrpIndependentObjectsMask));
			if (hasFeatures)
			{
				operationsNotSupported.Add(BasicObjectFlag.GrpIndependentObjectsMask);
				foundInternalFlags = true;
			}

			if (extFunc.GetFlag(BasicObjectFlag.ClearColorChgMask))
			{
				operationsNotSupported.Add(BasicObjectFlag.ClearColorChgMask);
				foundInternalFlags = true;
			}

			if (extFunc.GetFlag(BasicObjectFlag.ClustAutoArngVMask))
			{
				operationsNotSupported.Add(BasicObjectFlag.ClustAutoArngVMask);
				foundInternalFlags = true;
			}

			if (extFunc.GetFlag(BasicObjectFlag.TabAsFlatMask))
			{
				operationsNotSupported.Add(BasicObjectFlag.TabAsFlatMask);
				foundInternalFlags = true;
			}

			if (extFunc.GetFlag(BasicObjectFlag.PictMenuActualSize))
			{
				operationsNotSupported.Add(BasicObjectFlag.PictMenuActualSize);
				foundInternalFlags = true;
			}

			if (extFunc.GetFlag(BasicObjectFlag.WizardObjectFlag))
			{
				operationsNotSupported.Add(BasicObjectFlag.WizardObjectFlag);
				foundInternalFlags = true;
			}

			if (foundInternalFlags == true)
			{
				VI.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeInternalSettingNotSupported());
			}
		}

		private bool IsCompatibleRefnumType(BaseType type)
		{
			// A refnum can only travel through 32-bit integers, pointer-sized 64-bit integers, or
			// strings. A plain 64-bit integer does not qualify.
			if (type is NumberType numberType)
			{
				if (numberType is Int32Type || numberType is UInt32Type)
				{
					return true;
				}

				if (numberType is Int64Type || numberType is UInt64Type)
				{
					if ((numberType.NumericFlags & NumericFlags.PointerSizedInteger) == NumericFlags.PointerSizedInteger)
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
			// Only a cluster-typed function signature can be split into parameters. Any other type
			// leaves ParamInfo unchanged.
			if (!(FunctionType is ClusterType extFuncType))
			{
				return;
			}

			// Explicit handling of the error cluster.
			ParamInfo[0].ParameterName = extFuncType.Elements[0].Name;
			ParamInfo[0].ParameterType = new SimpleParameterType(extFuncType.Elements[0]);

			// Element 0 of the function cluster and ParamInfo[0] are the return value. That is why
			// the loop starts at 1 and the wired terminal is looked up with parameterIndex - 1.
			for (int parameterIndex = 1; parameterIndex < Controllers.Count && parameterIndex < extFuncType.Elements.Count && parameterIndex < ParamInfo.Count; parameterIndex++)
			{
				DataController controller = Controllers[parameterIndex];
				var parameterSettings = ParamInfo[parameterIndex];

				BaseType parameterType = extFuncType.Elements[parameterIndex];
				// Void, pointer, interface and void-array parameters take their real type from
				// whatever is wired in. The checks below therefore run in priority order: refnum,
				// resolvable typedef, error cluster, built-in conversion, and finally a typedef
				// built from the wired type.
				if (IsExtFuncAdaptingParameterType(parameterType))
				{
					// In special cases except basic c type, invoke factory method to create refNum or 
					// adapt to type typedef type which will consume the converted value from wired datatype. 
					BaseType wiredInType = GetParameterInTerminal(parameterIndex - 1).Controller.Type;
					if (wiredInType is ExternalRefnumType externalRefnumType)
					{
						parameterSettings.ParameterType = new RefnumParameterType(
						externalRefnumType.TypeQualifiedName, parameterType);
					}
					else if (TypeHasResolvableTypedefName(wiredInType))
					{
						parameterSettings.ParameterType = new TypedefParameterType(
							wiredInType.TypedefPath, parameterType);
					}
					else if (wiredInType.IsErrorClusterType())
					{
						// There is no LabVIEW type equivalent to the C Dataspace struct across all schemas.
						// Thus, express this pointer type as an error cluster typedef.
						parameterSettings.ParameterType = new TypedefParameterType(new QualifiedName("BuiltIn", "Error"), parameterType);
					}
					else if (TryConvertAdaptToTypeToBuiltInType(wiredInType, parameterType, out BaseType convertedBuiltinType))
					{
						parameterSettings.ParameterType = new SimpleParameterType(convertedBuiltinType);
					}
					else
					{
						// Otherwise create an adapt to type typedef parameter from the wired type.
						parameterSettings.ParameterType = new TypedefParameterType(wiredInType, parameterType);
					}
				}
				else if (IsCompatibleRefnumType(parameterType))
				{
					// Follows the wire from the parameter's input back to its source. When the
					// source is a loop tunnel, the inner tunnel's type is used so that a refnum
					// carried through a loop is still recognised.
					var terminal = controller.Terminals.FirstOrDefault(t => t.Direction == Direction.Input)?.OwnerSignal?.Terminals.FirstOrDefault(t => t.Direction == Direction.Output);
					if (terminal != null)
					{
						if ((((terminal.Controller as LoopTunnel)?.InnerLoopTunnelDCO?.Type ?? terminal.Controller.Type) is ExternalRefnumType gob))
						{
							parameterSettings.ParameterType = new RefnumParameterType(gob.TypeQualifiedName, parameterType);
						}
					}
				}

				// If we don't have an explicitly computed parameterType yet just create a simple version.
				if (parameterSettings.ParameterType == null)
				{
					parameterSettings.ParameterType = new SimpleParameterType(parameterType);
				}

				// Create a parameter name from the parameter type: Including pointers.
				var pointerType = parameterType as PointerToType;
				// For a pointer parameter the name comes from the pointed-to element, not from the
				// pointer itself.
				parameterSettings.ParameterName = pointerType?.ElementType.Name ?? parameterType.Name;
			}
		}

		internal static bool IsExtFuncAdaptingParameterType(BaseType type)
		{
			// Defines which parameter kinds adapt to the wired type. SetParameterTypes and related
			// code depend on this exact set.
			return type is VoidType || type is PointerType || type is InterfaceToDataType || (type is ArrayDataPointerType arrayType && arrayType.ElementType is VoidType);
		}

		private bool TryConvertAdaptToTypeToBuiltInType(BaseType wiredInType, BaseType parameterType, out BaseType convertedBuiltinType)
		{
			// An interface parameter is never converted to a built-in type.
			if (parameterType is InterfaceToDataType)
			{
				convertedBuiltinType = null;
				return false;
			}

			// A wired number or Boolean becomes a pointer to that type, whatever the adapting
			// parameter kind is.
			if (wiredInType is NumberType || wiredInType is BooleanType)
			{
				var pointerType = new PointerToType
				{
					ElementType = wiredInType
				};

				convertedBuiltinType = pointerType;
				return true;
			}

			// For a numeric array, a void parameter keeps the array, a pointer parameter points to
			// the array, and any other kind becomes a raw array-data pointer with the same element
			// type and dimensions.
			if (wiredInType is ArrayType arrayType && arrayType.ElementType is NumberType)
			{
				if (parameterType is VoidType)
				{
					convertedBuiltinType = wiredInType;
				}
				else if (parameterType is PointerType)
				{
					convertedBuiltinType = new PointerToType() { ElementType = wiredInType };
				}
				else
				{
					convertedBuiltinType = new ArrayDataPointerType
					{
						ElementType = arrayType.ElementType,
						Dimensions = arrayType.Dimensions
					};
				}
				return true;
			}

			// A string can only be passed by value or through a pointer. Any other adapting kind
			// is left for the typedef fallback.
			if (wiredInType is StringType)
			{
				if (parameterType is VoidType)
				{
					convertedBuiltinType = wiredInType;
				}
				else if (parameterType is PointerType)
				{
					convertedBuiltinType = new PointerToType() { ElementType = wiredInType };
				}
				else
				{
					convertedBuiltinType = null;
					return false;
				}
				return true;
			}

			convertedBuiltinType = null;
			return false;
		}

		private bool TypeHasResolvableTypedefName(BaseType typeDefType)
		{
			// This LinkRef type is unfortunately braindead. The only way to see if we can 
			// resolve it is to try and resolve it.
			if (!typeDefType.TypedefPath.IsEmpty)
			{
				ILinkRef possiblyResolvableLink = this.VI.AllLinkRefs.FirstOrDefault(linkref => linkref.QualifiedName == typeDefType.TypedefPath);
				if (possiblyResolvableLink != null)
				{
					LVPath resolvedPath;
					return this.VI.TryResolvePath(possiblyResolvableLink.Path, out resolvedPath);
				}
			}
			return false;
		}

		internal override async Task DoPostTraversalAsync(ConvertersImplementation.BasicObjectConversionContext context)
		{
			var methodCall = await ConvertToMethodCall(context);
			// A null result means a placeholder has already replaced the node, so there is no
			// target to update.
			if (methodCall != null)
			{
				await UpdateToNewLibraryLocationAsync(context, (NativeMethodCall)methodCall, new NativeMethodCallTargetBuilder(
						LVPathHelper.LVPathToString(LibPath), FunctionType?.Name ?? String.Empty, CallingConvention, PathOnDiagram,
						ThreadingRestriction, ReserveCB ?? String.Empty, UnreserveCB ?? String.Empty, AbortCB ?? String.Empty, ErrorCheckingLevel));
			}
		}

		public async Task<MethodCall> ConvertToMethodCall(ConvertersImplementation.BasicObjectConversionContext context)
		{
			string sharedLibraryPath = LVPathHelper.LVPathToString(SharedLibraryDocumentPath);

			// Express a warning for places not converted
			if (PathOnDiagram || SharedLibraryDocumentPath == null)
			{
				ReplaceWithPlaceholderNode(context, LongPath.GetFileNameWithoutExtension(sharedLibraryPath), ConversionMessageFactory.CallLibraryNodePathOnDiagramNotSupported());
				return null;
			}

			// A single file converted on its own has no project to hold the generated shared
			// library, so the node is replaced with a placeholder.
			if (context.IsStandaloneFileConversion)
			{
				ReplaceWithPlaceholderNode(context, LongPath.GetFileNameWithoutExtension(sharedLibraryPath), ConversionMessageFactory.CallLibraryNodeNotSupportedForStandaloneVI(sharedLibraryPath, FunctionType.Name));
				return null;
			}

			var sharedLibraryTarget = context.ClassicConverter.ConversionEntry.FindDependencyTarget(this._dependency);
			var envoyTarget = sharedLibraryTarget?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
			// The method call is built from the signature of the dependency scheduled in
			// OnBinaryParsingFinished.
			var envoy = await new Resolution(context, this).CreateMethodCallAsync(envoyTarget.GetEnvoyWithStableSignatureAsync);
			return envoy;
		}

		private void MapTerminals(ConvertersImplementation.BasicObjectConversionContext context, MethodCall methodCall)
		{
			if (!(FunctionType is ClusterType extFuncType))
			{
				// Reaching this point without a cluster signature means the node cannot be wired
				// at all, so it throws instead of skipping.
				throw new InvalidStateException("Function type should be a ClusterType.");
			}

			// Method-call terminals are expected in this order: parameter inputs, error in, return
			// value (if not void), parameter outputs, error out. The counter must follow that
			// order exactly.
			int methodCallTerminalIndex = 0;
			// Elements[0] is the return value, so parameter i is Elements[i + 1]. Parameters of
			// type pointer-to-void are instance data and get no terminal on the method call, so
			// the running index advances only for mapped parameters.
			for (int parameterIndex = 0; parameterIndex < extFuncType.Elements.Count - 1; parameterIndex++)
			{
				if (!IsInstanceDataPointer(extFuncType.Elements[parameterIndex + 1]))
				{
					context.TerminalMapping.CreateTerminalMapping(GetParameterInTerminal(parameterIndex), methodCall.Terminals.ElementAt(methodCallTerminalIndex));
					methodCallTerminalIndex++;
				}
			}

			// Error in is looked up by name, but the counter still advances past its slot in the
			// ordered terminal list.
			context.TerminalMapping.CreateTerminalMapping(GetErrorInTerminal(), methodCall.GetTerminal("error in"));
			methodCallTerminalIndex++;

			// A void return has no output terminal, so no slot is consumed.
			if (!(extFuncType.Elements[0] is VoidType))
			{
				context.TerminalMapping.CreateTerminalMapping(GetReturnOutTerminal(), methodCall.Terminals.ElementAt(methodCallTerminalIndex));
				methodCallTerminalIndex++;
			}

			for (int parameterIndex = 0; parameterIndex < extFuncType.Elements.Count - 1; parameterIndex++)
			{
				if (!IsInstanceDataPointer(extFuncType.Elements[parameterIndex + 1]))
				{
					context.TerminalMapping.CreateTerminalMapping(GetParameterOutTerminal(parameterIndex), methodCall.Terminals.ElementAt(methodCallTerminalIndex));
					methodCallTerminalIndex++;
				}
			}

			context.TerminalMapping.CreateTerminalMapping(GetErrorOutTerminal(), methodCall.GetTerminal("error out"));
		}

		private bool IsInstanceDataPointer(BaseType paramType)
		{
			// A pointer to void marks instance data, which is supplied by the runtime rather than
			// wired.
			return paramType is PointerToType pointerType && pointerType.ElementType is VoidType;
		}

		private async Task UpdateToNewLibraryLocationAsync(ConvertersImplementation.BasicObjectConversionContext context, NativeMethodCall methodCall, NativeMethodCallTargetBuilder builder)
		{
			// Without a resolved library path, or without a conversion entry for it, the target
			// keeps the path built from the configured one.
			if (AbsoluteLibraryPath == null)
			{
				return;
			}

			ConversionEntry conversionEntry = context.ClassicConverter.ConversionEntry;
			ConversionEntry externalFileEntry = conversionEntry.ConversionEntryManager.FindEntry(AbsoluteLibraryPath);
			if (externalFileEntry == null)
			{
				return;
			}

			// If the library has already been converted, its new path is set immediately.
			// Otherwise this waits for that conversion and applies the path in a transaction, and
			// does so only if the conversion succeeded.
			if (externalFileEntry.Phase.IsAfterOrEqual(ConversionPhase.Converted))
			{
				builder.LibraryPath = ComputeConvertedLibraryPath(externalFileEntry.NextGenFilePath, context.ErrorLog);
				methodCall.SelectedMethodCallTarget = builder.CreateNativeMethodCallTarget();
			}
			else
			{
				bool converted = await externalFileEntry.GetPhaseCompletion(ConversionPhase.Converted).Task;
				if (converted)
				{
					methodCall.TransactionManager.TransactWhenPossible(
						"Inner set method call to " + methodCall.SelectedMethodCallTarget.Name,
						TransactionPurpose.NoUndo,
						() =>
						{
							builder.LibraryPath = ComputeConvertedLibraryPath(externalFileEntry.NextGenFilePath, context.ErrorLog);
							methodCall.SelectedMethodCallTarget = builder.CreateNativeMethodCallTarget();
						});
				}
			}
		}

		public Terminal GetPathInTerminal()
		{
			// Fixed layout: 0 and 1 carry the library path in and out, and 2 and 3 carry the error
			// cluster.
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
			// Index 4 is never mapped by this class. The return value is read from index 5.
			return Terminals[5];
		}

		public Terminal GetParameterInTerminal(int parameterIndex)
		{
			// Parameter terminals come in input/output pairs starting at index 6. For example,
			// parameter 0 uses terminals 6 and 7, and parameter 2 uses 10 and 11. The index is
			// zero-based over the function's parameters and excludes the return value.
			return Terminals[2 * parameterIndex + 6];
		}

		public Terminal GetParameterOutTerminal(int parameterIndex)
		{
			// The output half of each pair sits one past the input. For example, parameter 2 maps
			// to terminal 11.
			return Terminals[2 * parameterIndex + 7];
		}

		/// <summary>
		/// Method Call Copy Resolution for Call Library Node.
		/// </summary>
		private class Resolution : ConvertersImplementation.ConvertedNodeMethodCallResolution
		{
			public Resolution(ConvertersImplementation.BasicObjectConversionContext context, ExtFunc extFunc)
				: base(context, extFunc, context.VirtualInstrument.CurrentDiagram)
			{
			}

			protected override MethodCall CreateMethodCall(Envoy envoy)
			{
				MethodCall methodCall = (MethodCall)Context.VirtualInstrument.CreateNode<MocCommonNodes.MocCommonMethodCall>();
				// The target is stored relative to the referencing document so the link still
				// holds when the project moves.
				methodCall.Target = envoy.MakeRelativeDependencyName();
				return methodCall;
			}

			protected override void ConfigureMethodCall(Envoy envoy, MethodCall methodCall)
			{
				base.ConfigureMethodCall(envoy, methodCall);

				((ExtFunc)OldNode).MapTerminals(Context, methodCall);
			}

			protected override void CreatePlaceholder()
			{
				var extFunc = (ExtFunc)OldNode;
				ConversionMessage diagnostic = ConversionMessageFactory.CallLibraryNodeUnableToResolveFunction(LVPathHelper.LVPathToString(extFunc.SharedLibraryDocumentPath),
					extFunc.FunctionType.Name);
				extFunc.ReplaceWithPlaceholderNode(this.Context, LVPathHelper.GetFileNameWithoutExtension(extFunc.SharedLibraryDocumentPath), diagnostic);
			}
		}

		public NativeMethodCallTargetBuilder CreateNativeMethodCallBuilderFromExternalFunction(ConvertersImplementation.BasicObjectConversionContext context)
		{
			CallingConvention callingConvention;
			// Unlike the CallingConvention property, this method logs a message for an
			// unrecognised value before falling back.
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
					threadingRestriction = NativeMethodThreadingRestriction.MainThreadAffinitized;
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

			// A missing function type or name yields an empty function name rather than null.
			string functionTypeName = FunctionType != null && FunctionType.Name != null ? FunctionType.Name : String.Empty;

			return new NativeMethodCallTargetBuilder(LVPathHelper.LVPathToString(LibPath), functionTypeName,
				callingConvention, PathOnDiagram, threadingRestriction, ReserveCB ?? String.Empty,
				UnreserveCB ?? String.Empty, AbortCB ?? String.Empty, errorCheckingLevel);
		}

		/// <summary>
		/// To show How the call library node parameter mapping to the mapped method call signature.
		/// </summary>
		/// <param name="context">The converter context</param>
		/// <param name="extFuncType">the call library node type</param>
		/// <param name="parameterSettings">the parameter setting collected from the parser</param> 
		/// <param name="builder">the method call target builder</param>
		/// <param name="typeConverter">Input function to convert classic types into .NET types.</param>
		/// <remarks>Separated from the method call modeling code so that we can test parameter conversion independent of modeling the method call</remarks>
		[ClassicSource("//labview/branches/2013/dev/source/diagram/extfuncdlg.cpp#5", Symbol = "SetParam", Note = "kEFAny is the type enum value for adapt to type.")]
		public void ConvertParameters(ConvertersImplementation.BasicObjectConversionContext context, ClusterType extFuncType, ParameterInfo[] parameterSettings,
			NativeMethodCallTargetBuilder builder, ConvertersImplementation.TypeConverterFunc typeConverter)
		{
			int numUnnamedParameter = 0;
			// Step through all the parameters of the call library node.
			var returnType = extFuncType.Elements[0];
			var conversionResult = typeConverter(returnType);
			var returnValriTor = conversionResult.ConvertedType;
			if (conversionResult.Success == false)
			{
				context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(returnType.Name, ClassicNodeResources.ExternalFunction));
				returnValriTor = TypeConverter.GenericPlaceholderType;
			}
			builder.ReturnType = returnValriTor;

			// Pairs each signature element with its settings by position and skips the return
			// pair. Any extra elements on either side are left unpaired.
			foreach (var parameter in extFuncType.Elements.Zip(parameterSettings).Skip(1))
			{
				var type = parameter.Key;
				// Conversion factor of classic type including name
				string name = null;
				ValriTor valriTor;

				// Distinct each kind of classic parameter type and set its valritor.
				if (type is VoidType)
				{
					valriTor = NativeMethodParameterType.AdaptToTypeHandleByValue;
					name = type.Name;
				}
				else if (type is PointerType)
				{
					name = (type as PointerType).Name;
					valriTor = NativeMethodParameterType.AdaptToTypePointerToHandle;
				}
				else if (type is ArrayDataPointerType)
				{
					valriTor = NativeMethodParameterType.AdaptToTypeArrayDataPointer;
					name = type.Name;
				}
				else if(type is PointerToType)
				{
					var pointerParameterType = type as PointerToType;
					if (pointerParameterType.ElementType is VoidType)
					{
						valriTor = NativeMethodParameterType.InstanceDataPointer;
						name = pointerParameterType.Name;
					}
					else if (pointerParameterType.ElementType is StringType)
					{
						valriTor = NativeMethodParameterType.StringHandlePointer;
						name = pointerParameterType.ElementType.Name;
					}
					else
					{
						BaseType dataType = (type as SingleContainerType).ElementType;

						// Simple number pointer type.
						conversionResult = typeConverter(dataType);
						var dataValriTor = conversionResult.ConvertedType;
						if (conversionResult.Success == false)
						{
							context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(conversionResult.FirstErrorString, ClassicNodeResources.ExternalFunction));
							// An element type that cannot be converted is logged and becomes a
							// pointer to void, so the parameter keeps its position in the
							// signature.
							dataValriTor = PFTypes.Void;
						}
						valriTor = dataValriTor.MakePointer();

						name = dataType.Name;
					}
				}

				else if (type is CStringType)
				{
					valriTor = NativeMethodParameterType.CString;
					name = type.Name;
				}
				else if (type is StringType)
				{
					valriTor = NativeMethodParameterType.StringHandle;
					name = type.Name;
				}
				else if (type is PascalString)
				{
					valriTor = NativeMethodParameterType.PascalString;
					name = type.Name;
				}

				// These cases below can be simplified later for pointer-sized integers
				else if (type is Int64Type && (((Int64Type)type).NumericFlags & NumericFlags.PointerSizedInteger) != 0)
				{
					valriTor = PFTypes.IntPtr;
					name = type.Name;
				}
				else if (type is UInt64Type && (((UInt64Type)type).NumericFlags & NumericFlags.PointerSizedInteger) != 0)
				{
					valriTor = PFTypes.UIntPtr;
					name = type.Name;
				}
				else
				{
					// Simple number, cluster or simple enum type.
					name = type.Name;

					conversionResult = typeConverter(type);
					var typeValriTor = conversionResult.ConvertedType;
					if (conversionResult.Success == false)
					{
						context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(conversionResult.FirstErrorString, ClassicNodeResources.ExternalFunction));
						typeValriTor = PFTypes.Void;
					}

					valriTor = typeValriTor;
				}

				ParameterInfo parameterSetting = parameter.Value;
				// Default parameterInfo is empty, Constant means read only, MinimumSize means handle border object array size
				valriTor = NativeMethodParameterType.CreateCallLibraryAttributedType(valriTor,
					(parameterSetting.Options & ParameterInfoFlags.Constant) != 0, parameterSetting.MinimumSize ?? string.Empty);

				// Call library node parameter variable or constant will be added to the parameter signature of the call library method call.
				builder.AddParameter(valriTor, name ?? $"UnnamedParameter{++numUnnamedParameter}");
			}
		}

		public void MapTerminals(ConvertersImplementation.BasicObjectConversionContext context, NativeMethodCall methodCall, bool mapReturn,
			ConvertersImplementation.ITerminalMapping terminalMapping, out bool outputWiringChanged)
		{
			// Here we deal with the creation of the terminals for the DataController and what will be the DataController Type depending on if we had
			// refnums or not.
			if (PathOnDiagram)
			{
				terminalMapping.CreateTerminalMapping(GetPathInTerminal(), methodCall.LibraryPathInTerminal);
				terminalMapping.CreateTerminalMapping(GetPathOutTerminal(), methodCall.LibraryPathOutTerminal);
			}
			terminalMapping.CreateTerminalMapping(GetErrorInTerminal(), methodCall.ErrorInTerminal);
			terminalMapping.CreateTerminalMapping(GetErrorOutTerminal(), methodCall.ErrorOutTerminal);

			var convertedParameters = methodCall.SelectedMethodCallTarget.Signature.GetParameters().ToArray();
			var parameterMapping = methodCall.ParameterTerminalMapping;

			if (mapReturn)
			{
				terminalMapping.CreateTerminalMapping(GetReturnOutTerminal(),
				parameterMapping[methodCall.SelectedMethodCallTarget.Signature.GetReturnType()].First());
			}

			// Mapping the connection between call library node and mcl/placeholder node or between
			// the nodes with the conversion from extFuncType to a ValriTor. 
			bool hasAdaptToTypeConverter = false;
			// convertedParameters is assumed to follow the node's parameter order, so index i
			// matches terminal pair i and ParamInfo[i + 1].
			for (int i = 0; i < convertedParameters.Length; ++i)
			{
				// A null terminal indicates no required pin on the function.
				var converted = parameterMapping[convertedParameters[i]];
				var callLibraryInTerminal = GetParameterInTerminal(i);
				var callLibraryOutTerminal = GetParameterOutTerminal(i);

				// Get the corresponding input node terminal for both of creation of converted parameter terminal and
				// the call library node terminal.
				var inNodeTerminal = converted.FirstOrDefault(
					t => t.Direction == Direction.Input);

				// Get the corresponding output node terminal for both of creation of converted parameter terminal and
				// the call library node terminal.
				var outNodeTerminal = converted.FirstOrDefault(
					t => t.Direction == Direction.Output);

				// Optional terminal which only can be used as the last resort condition to deal with out tunnel connection to refnum.
				NodeTerminal outTerminalFrominTerminal = null;

				// If CLM's input terminal corresponding to extfunc's input item, then connect
				// input item to input param.
				if (callLibraryInTerminal != null && inNodeTerminal != null)
				{
					terminalMapping.CreateTerminalMapping(callLibraryInTerminal, inNodeTerminal);
					outTerminalFrominTerminal = inNodeTerminal;
				}

				// If CLM's output terminal corresponding to extfunc's output item then connect
				// output item to output param.
				if (callLibraryOutTerminal != null && outNodeTerminal != null)
				{
					terminalMapping.CreateTerminalMapping(callLibraryOutTerminal, outNodeTerminal);
					outTerminalFrominTerminal = outNodeTerminal;
				}

				// If CLM's input terminal corresponding to extfunc's input item then connect
				// output item of CLM to input param.
				if (callLibraryInTerminal != null && callLibraryOutTerminal != null &&
					callLibraryInTerminal.OwnerSignal != null && callLibraryOutTerminal.OwnerSignal != null
					&& inNodeTerminal != null && outNodeTerminal == null)
				{
					terminalMapping.CreateTerminalMapping(callLibraryOutTerminal, inNodeTerminal);
					outTerminalFrominTerminal = inNodeTerminal;
					hasAdaptToTypeConverter = true;
				}

				// This name is used only in the messages below. It comes from the last terminal
				// mapped, and is "Unknown" when none was mapped.
				string name = outTerminalFrominTerminal != null ? outTerminalFrominTerminal.Documentation.Name : "Unknown";
				// Check whether the (.minimumSize != none).
				if (this.ParamInfo[i + 1].MinimumSize != null)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeMinimumSizedNotSupported(this.ParamInfo[i + 1].MinimumSize, name));
				}

				// Check whether the parameter has design flags like constness that we don't support.
				if (ParamInfo[i + 1].Options != ParameterInfoFlags.None)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeParameterOptionsNotSupported(name));
				}
			}

			outputWiringChanged = hasAdaptToTypeConverter;
		}

		/// <summary>
		/// The Call Library Node is really 2 frankenstein combos of DLL specs, but many are broken and not incompatible
		/// so we try to automatically fix some things up.
		/// </summary>
		private sealed class ExternalLibraryPath
		{
			private readonly ExtFunc _owningExternalFunctionNode;
			private LVPath _originalCallLibraryNodePath;
			private LVPath _absoluteLibraryPath;
			private LVPath _libraryLinkSaveInfoPath;

			public ExternalLibraryPath(ExtFunc owningExternalFunctionNode)
			{
				_owningExternalFunctionNode = owningExternalFunctionNode;
			}

			/// <summary>
			/// The value of the library path specified on the Call Library Node's configuration dialog.
			/// </summary>
			public LVPath CallLibraryNodePath
			{
				get
				{
					return _originalCallLibraryNodePath;
				}
				set
				{
					// The adjustment is applied when the path is stored, so every later read,
					// including the absolute-path resolution, sees the adjusted value.
					_originalCallLibraryNodePath = ApplyLibraryPathHacks(value);
				}
			}

			/// <summary>
			/// The shared library path.
			/// </summary>
			public LVPath AbsoluteLibraryPath
			{
				get
				{
					// The result is cached after the first computation. A null result is not
					// cached, so it is recomputed on each read.
					if (_absoluteLibraryPath == null)
					{
						bool pathIsValid = false;

						// If there is a link ref use it because it's usually right.
						if (LibraryLinkSaveInfoPath != null)
						{
							_absoluteLibraryPath = ComputeAbsolutePathFromLibraryPath(LibraryLinkSaveInfoPath, false);
							if (_absoluteLibraryPath != null && !(_absoluteLibraryPath is InvalidPath))
							{
								// The LinkRef might have wildcards yet but the CallLibraryNodePath may contain
								// the corrected wildcards
								_absoluteLibraryPath = LVPathHelper.ResolveWildcards(MergeFilenameWithWildcardsIntoAbsolutePath(_absoluteLibraryPath)) as AbsolutePath;
								// Existence is checked on disk, so the result depends on the
								// machine doing the conversion.
								pathIsValid = _absoluteLibraryPath != null && LongPathFile.Exists(LVPathHelper.LVPathToString(_absoluteLibraryPath));
							}
						}

						// If we didn't find things under a link ref generate a guess from the node config.
						if (pathIsValid == false && CallLibraryNodePath != null)
						{
							_absoluteLibraryPath = ComputeAbsolutePathFromLibraryPath(LVPathHelper.ResolveWildcards(CallLibraryNodePath), true);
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
						// Takes the first block-diagram link reference that lists this node's ID.
						// It is cached only once found.
						var extFuncLibraryLinkRef = _owningExternalFunctionNode.VI.LinkRefs[LinkObjType.BlockDiagramLinkObj]
							.OfType<NodeToExternalFuncLinkRef>()
							.FirstOrDefault(linkRef => linkRef.ObjectIds.Contains(_owningExternalFunctionNode.UniqueID));

						if (extFuncLibraryLinkRef != null)
						{
							_libraryLinkSaveInfoPath = extFuncLibraryLinkRef.Path;
						}
					}

					return _libraryLinkSaveInfoPath;
				}
			}

			/// <summary>
			/// Returns true if the user specified the library by name. E.G. kernel32.dll
			/// </summary>
			public bool UserSpecifiedLibraryByName()
			{
				// The libraryPath can be relative if the user typed in "Library.dll".
				// However, the path should specify a directory if the user has modified the path with browse functionality 
				RelativePath relativePath = CallLibraryNodePath as RelativePath;
				if (relativePath != null)
				{
					// A bare file name has no parent steps and no "./", which a browsed path would
					// have.
					return relativePath.UpDirectories == 0 && !relativePath.ContainsDotSlash;
				}

				return LVPathHelper.IsDLLFileName(CallLibraryNodePath);
			}

			/// <summary>
			///  Check if the Library path is under instrlib
			/// </summary>
			public bool IsUnderAlrirenLib()
			{
				return IsPathUnderPseudopath(PathParser.AlrirenLibPrefix);
			}

			/// <summary>
			///  Check if the Library path is under vilib
			/// </summary>
			public bool IsUnderVILib()
			{
				return IsPathUnderPseudopath(PathParser.VILibPrefix);
			}

			/// <summary>
			/// Check if the Library path is under user.lib
			/// </summary>
			public bool IsUnderUserLib()
			{
				return IsPathUnderPseudopath(PathParser.UserLibPrefix);
			}

			/// <summary>
			/// Process so some hacky replacements to make it clear to the converter to get the shared library path.
			/// </summary>
			private LVPath ApplyLibraryPathHacks(LVPath path)
			{
				if (LVPathHelper.LVPathToString(path).EndsWith("lvanlys.dll", StringComparison.OrdinalIgnoreCase))
				{
					return new RelativePath("lvanlys.dll");
				}

				return path;
			}

			/// <summary>
			/// Return absolute path from library
			/// </summary>
			/// <param name="pathToLibrary">library path</param>
			private LVPath ComputeAbsolutePathFromLibraryPath(LVPath pathToLibrary, bool stripOffFilenameForRelativePaths)
			{
				Pseudopath pseudolib = pathToLibrary as Pseudopath;
				if (pseudolib != null)
				{
					return LVPathHelper.GetFullPath(pseudolib,
						new BasicPathResolver(_owningExternalFunctionNode.VI.Host, _owningExternalFunctionNode.VI.Version, null, true));
				}
				else if (LVPathHelper.IsRelative(pathToLibrary))
				{
					LVPath libFolder = (_owningExternalFunctionNode.VI.Path);

					// Relative paths resolve against the VI's folder. When the VI sits inside an
					// .llb, they resolve against the folder that holds the .llb.
					if (stripOffFilenameForRelativePaths ||
						(pathToLibrary is RelativePath ? ((RelativePath)pathToLibrary).ContainsDotSlash : ((RelativePath)((LLBPath)pathToLibrary).PathToLLB).ContainsDotSlash))
					{
						libFolder = LVPathHelper.GetDirectoryName(libFolder);

						if (LVPathHelper.GetExtension(libFolder).Equals(".llb"))
						{
							libFolder = LVPathHelper.GetDirectoryName(libFolder);
						}
					}

					// If the VI itself has a relative path, the combined path stays relative,
					// because there is no base to make it full.
					if (LVPathHelper.IsRelative(libFolder))
					{
						return LVPathHelper.Combine(libFolder, pathToLibrary);
					}

					return LVPathHelper.GetFullPath(LVPathHelper.Combine(libFolder, pathToLibrary), null);
				}

				// The library doesn't have a relative path so just return it
				return pathToLibrary;
			}

			[ClassicSource("//labview/branches/2013/dev/source/execute/ExtFnND.cpp#21", Symbol = "ConvertLibExtFuncPtrStr", Note = "Where LabVIEW adjusts the library path")]
			[ClassicSource("//labview/branches/2015/q1patches/dev/source/miscellaneous/ExtFuncCore.cpp#17", Symbol = "ExtFunc::XCtlCAddSLIInfo", Note = "shift string compress path towards the end of conversion")]
			public string ComputeConvertedLibraryPath(LVPath newAbsoluteLibraryPath, IMessageLog messageLog)
			{
				// Merge the wildcards in from the node's configuration page
				newAbsoluteLibraryPath = MergeFilenameWithWildcardsIntoAbsolutePath(newAbsoluteLibraryPath);

				// Wrap everything up as a string.
				messageLog.LogMessage(ConversionMessageFactory.CallLibraryNodeRelativePathNotSupported());
				return LVPathHelper.LVPathToString(newAbsoluteLibraryPath);
			}

			private LVPath MergeFilenameWithWildcardsIntoAbsolutePath(LVPath absolutePathToLibrary)
			{
				// Take the file name with wildcards from the node's configured path and put it in place of the
				// file name of the absolute path.
				var pathString = LVPathHelper.LVPathToString(CallLibraryNodePath);
				// Without a wildcard in the configured path, the absolute path is already the one
				// to use and is returned as given.
				if (!pathString.Contains("*"))
				{
					return absolutePathToLibrary;
				}

				// Tries the primary separator first and falls back to the alternate one. With
				// neither present, the whole configured string is treated as the file name.
				int lastSlash = pathString.LastIndexOf(LongPath.DirectorySeparatorChar);
				lastSlash = lastSlash >= 0 ? lastSlash : pathString.LastIndexOf(LongPath.AltDirectorySeparatorChar);

				string filenameWithWildcards = lastSlash >= 0 && pathString.Length > lastSlash + 1 ? pathString.Substring(lastSlash + 1) : pathString;

				string filename = LVPathHelper.LVPathToString(absolutePathToLibrary);
				// Keeps the folder of the absolute path and swaps in the configured file name. For
				// example, "C:\libs\name32.dll" with a configured "dir\name*.dll" becomes
				// "C:\libs\name*.dll".
				return new AbsolutePath(filename.Substring(0, filename.LastIndexOf(LongPath.DirectorySeparatorChar)) + LongPath.DirectorySeparatorChar + filenameWithWildcards);
			}

			private bool IsPathUnderPseudopath(string prefix)
			{
				// Do the check with the LinkRef if it's available
				if (LibraryLinkSaveInfoPath != null)
				{
					// A link reference decides by its exact pseudopath prefix. Only when there is
					// none does the check fall back to a substring match of the library folder
					// name in the absolute path.
					string linkRefPrefix = LVPathHelper.GetPseudopathPrefix(LibraryLinkSaveInfoPath);

					return linkRefPrefix != null && linkRefPrefix.Equals(prefix, StringComparison.Ordinal);
				}

				// Otherwise fall back to a comparison against the absolute path of the shared library.
				if (AbsoluteLibraryPath != null)
				{
					string folderName = prefix.GetFolderNameForPseudopathPrefix();
					return folderName != null && LVPathHelper.LVPathToString(AbsoluteLibraryPath).Contains(folderName);
				}

				return false;
			}
		}
	}
}
