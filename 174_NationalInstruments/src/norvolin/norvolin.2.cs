/*
 * Declares the COM contracts for a property bag whose entries are addressed by uint tags, plus the
 * structs and enumerations that cross that boundary. A caller asks GetPropertyType for a tag's
 * mxSysAttributeType and then calls the matching typed getter or setter. ImxSysPropertyBag2 adds
 * changed-tag and UTC timestamp calls, and ImxSysPropertyBag3 adds batch-lock calls. Every method
 * is dispatched by the runtime to native code with no managed body. The interface GUIDs, member
 * order, struct layouts and enum values therefore form a binary contract with the native side and
 * must not change.
 */
namespace norvolin
{
    /// <summary>
    /// IUnknown-based interface: the runtime maps its methods to vtable slots after QueryInterface,
    /// AddRef and Release in declaration order. Reordering or inserting a member shifts every later
    /// call onto the wrong native function. TypeIdentifier with the GUID lets the runtime treat
    /// this type as equivalent to an interface declared with the same identity in another assembly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.Guid("3E2F201D-CABE-466F-93AE-502244C18DDE"), global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), global::System.Runtime.InteropServices.TypeIdentifier]
    public interface ImxSysPropertyBag
    {
        /// <summary>
        /// InternalCall on a ComImport member means the runtime supplies the call. Because
        /// PreserveSig is not set, a failing HRESULT surfaces as an exception, and the declared
        /// return value is the native out-parameter. The enumerator comes back as an interface
        /// pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ImxSysEnumPropertyTag EnumProperties();

        /// <summary>
        /// Chooses the accessor family for a tag: for example, a result of mxSysAttrType_Double (4)
        /// pairs with GetDoubleProperty and SetDoubleProperty.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        mxSysAttributeType GetPropertyType([global::System.Runtime.InteropServices.In] uint tag);
        /// <summary>
        /// The flag travels as a 32-bit int, so callers convert bool to int here and convert the
        /// int back after GetBooleanProperty.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetBooleanProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] int value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIntegerProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] int value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetUnsignedIntegerProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] uint value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDoubleProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] double value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGuidProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] global::System.Guid value);
        /// <summary>
        /// The marshaller passes the string as a BSTR that it allocates for the call and frees
        /// afterwards; a null string crosses as a null BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStringProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetBooleanProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetIntegerProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetUnsignedIntegerProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetDoubleProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Guid GetGuidProperty([global::System.Runtime.InteropServices.In] uint tag);
        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaller, so
        /// the caller owns no native memory afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetStringProperty([global::System.Runtime.InteropServices.In] uint tag);
        /// <summary>
        /// Returns the six-field local timestamp struct by value; the UTC form is reached only
        /// through ImxSysPropertyBag2.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        mxSysAttrTimestamp GetTimestampProperty([global::System.Runtime.InteropServices.In] uint tag);
    }
    /// <summary>
    /// A ComImport interface's vtable holds only the members it declares itself, placed after
    /// IUnknown, so inheriting ImxSysPropertyBag adds no slots here. The accessors repeated below
    /// are this interface's own slots in this order, followed by the changed-tag and UTC timestamp
    /// methods.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), global::System.Runtime.InteropServices.Guid("E275E061-297B-4463-A5F1-5D2D9D8F3898"), global::System.Runtime.InteropServices.TypeIdentifier]
    public interface ImxSysPropertyBag2 : ImxSysPropertyBag
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        mxSysAttributeType GetPropertyType([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetBooleanProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] int value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetIntegerProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] int value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetUnsignedIntegerProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] uint value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDoubleProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] double value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetGuidProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] global::System.Guid value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStringProperty([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string value);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetBooleanProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetIntegerProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetUnsignedIntegerProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetDoubleProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::System.Guid GetGuidProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetStringProperty([global::System.Runtime.InteropServices.In] uint tag);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearChangedTags();
        /// <summary>
        /// Returns the same enumerator interface type as EnumProperties, so the same iteration code
        /// can walk either result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        ImxSysEnumPropertyTag EnumChangedTags();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        mxSysAttrTimestampUTC GetTimestampPropertyUTC([global::System.Runtime.InteropServices.In] uint tag);
        /// <summary>
        /// Passed by reference, so the native side receives a pointer to the caller's 16-byte
        /// struct; In marks it as input for marshalling.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTimestampPropertyUTC([global::System.Runtime.InteropServices.In] uint tag, [global::System.Runtime.InteropServices.In] ref mxSysAttrTimestampUTC value);
    }
    /// <summary>
    /// Declares only the two batch-lock methods. Under the same vtable rule, they are the first
    /// slots after IUnknown when called through this interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), global::System.Runtime.InteropServices.Guid("B122AAB9-2F03-4E75-A0D1-A0F7C7DF2838"), global::System.Runtime.InteropServices.TypeIdentifier]
    public interface ImxSysPropertyBag3 : ImxSysPropertyBag2
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AcquireBatchLock();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReleaseBatchLock();
    }
    /// <summary>
    /// Six 4-byte ints, sequential with 4-byte packing, give a 24-byte struct that must match the
    /// native layout field for field. Adding, removing or reordering a field breaks
    /// GetTimestampProperty.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4), global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysAttrTimestamp")]
    public struct mxSysAttrTimestamp
    {
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
    }
    /// <summary>
    /// Four 4-byte unsigned fields, 16 bytes in total, carried by GetTimestampPropertyUTC and
    /// SetTimestampPropertyUTC. The fields are opaque here, so their order and count must be kept
    /// exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4), global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysAttrTimestampUTC")]
    public struct mxSysAttrTimestampUTC
    {
        public uint t1;
        public uint t2;
        public uint t3;
        public uint t4;
    }
    /// <summary>
    /// Each value names one typed accessor family of the property bag. The numeric values are what
    /// the native side returns, so they must not be renumbered.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysAttributeType")]
    public enum mxSysAttributeType
    {
        /// <summary>
        /// Zero is both default(mxSysAttributeType) and this member, so an unassigned variable
        /// reads as None.
        /// </summary>
        mxSysAttrType_None = 0,
        mxSysAttrType_Bool = 1,
        mxSysAttrType_Int = 2,
        mxSysAttrType_UnsignedInt = 3,
        mxSysAttrType_Double = 4,
        mxSysAttrType_Guid = 5,
        mxSysAttrType_UnicodeString = 6,
        /// <summary>
        /// Covers both timestamp shapes: GetTimestampProperty returns mxSysAttrTimestamp, and the
        /// UTC pair in ImxSysPropertyBag2 uses mxSysAttrTimestampUTC.
        /// </summary>
        mxSysAttrType_Timestamp = 7
    }
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysBagSerializationType")]
    public enum mxSysBagSerializationType
    {
        /// <summary>
        /// PostQuery is 0, so default(mxSysBagSerializationType) selects it.
        /// </summary>
        mxSysBagSerialization_PostQuery = 0,
        mxSysBagSerialization_Xml = 1
    }
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysFilterMode")]
    public enum mxSysFilterMode
    {
        /// <summary>
        /// Numbering starts at 1, so default(mxSysFilterMode) is 0, which matches no named member.
        /// Enum.IsDefined returns false for it, and a switch over the members falls to its default
        /// branch.
        /// </summary>
        mxSysFilterMode_ValueMatchAll = 1,
        mxSysFilterMode_ValueMatchAny = 2,
        mxSysFilterMode_ValueMatchNone = 3,
        mxSysFilterMode_HasPropertyAll = 4
    }
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysFirmwareUpdateStatus")]
    public enum mxSysFirmwareUpdateStatus
    {
        /// <summary>
        /// Values run from -4 to 5 with no gaps, so a range check of -4 through 5 accepts exactly
        /// the named members.
        /// </summary>
        mxSysFirmwareStatus_ReadyPendingAutoRestart = -4,
        mxSysFirmwareStatus_VerifyingNewImage = -3,
        mxSysFirmwareStatus_WritingFlashingNewImage = -2,
        mxSysFirmwareStatus_UpdateModeWaitingForImage = -1,
        /// <summary>
        /// Zero is default(mxSysFirmwareUpdateStatus), so a field that was never assigned reads as
        /// CorruptCannotRun rather than as an unknown state.
        /// </summary>
        mxSysFirmwareStatus_CorruptCannotRun = 0,
        mxSysFirmwareStatus_NoneInstalled = 1,
        mxSysFirmwareStatus_InstalledNormalOperation = 2,
        mxSysFirmwareStatus_ReadyPendingUserRestart = 3,
        mxSysFirmwareStatus_ReadyPendingUserAction = 4,
        mxSysFirmwareStatus_UpdateFailure = 5
    }
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysLocale")]
    public enum mxSysLocale
    {
        /// <summary>
        /// The values are fixed numeric identifiers and are not in ascending order as declared
        /// (1028, 2052, 1033 and so on). Sorting or comparing by value does not follow declaration
        /// order. Default is 0 and is also the enum's default value.
        /// </summary>
        mxSysLocale_Default = 0,
        mxSysLocale_ChineseTraditional = 1028,
        mxSysLocale_ChineseSimplified = 2052,
        mxSysLocale_English = 1033,
        mxSysLocale_French = 1036,
        mxSysLocale_German = 1031,
        mxSysLocale_Japanese = 1041,
        mxSysLocale_Korean = 1042
    }
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysNotifyEventType")]
    public enum mxSysNotifyEventType
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-valued mxSysNotifyEventType matches no named event and
        /// should be treated as unrecognized.
        /// </summary>
        mxSysNotify_PlugPlayAdd = 1,
        mxSysNotify_PlugPlayRemove = 2,
        mxSysNotify_PropertyChange = 3,
        mxSysNotify_MustReregister = 4
    }
    [global::System.Runtime.InteropServices.TypeIdentifier("86FBE71E-37D7-45EC-87AB-34B896ABB21C", "norvolin.mxSysRenameValidationMode")]
    public enum mxSysRenameValidationMode
    {
        /// <summary>
        /// None is 0, so default(mxSysRenameValidationMode) requests no rename handling.
        /// </summary>
        mxSysRenameMode_None = 0,
        mxSysRenameMode_RenameIfNameConflict = 1,
        mxSysRenameMode_RenameIfDependenciesExist = 2,
        /// <summary>
        /// 6 is binary 110, which includes the bit of RenameIfDependenciesExist (2). A test such as
        /// (mode &amp; mxSysRenameMode_RenameIfDependenciesExist) != 0 is therefore true for
        /// UpdateDependencies as well. The enum has no Flags attribute, so ToString on a combined
        /// value prints a plain number.
        /// </summary>
        mxSysRenameMode_UpdateDependencies = 6
    }
}
