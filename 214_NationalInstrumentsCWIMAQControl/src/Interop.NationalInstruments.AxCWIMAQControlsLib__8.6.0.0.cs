namespace NationalInstruments.CWIMAQControls
{
    /// <summary>
    /// ComImport with this Guid means constructing the class creates the COM object registered
    /// under that class identifier. ClassInterfaceType.None means no extra class interface is
    /// generated, so callers reach the object only through the interfaces it lists. FCanCreate
    /// marks it as creatable. Beyond the usual collection members, it carries hidden indexed
    /// properties that address one circle by position.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8499DCE0-40C0-11D1-B5F6-00A024D63828")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class CWIMAQCirclesReportClass : NationalInstruments.CWIMAQControls._CWIMAQCirclesReport, NationalInstruments.CWIMAQControls.CWIMAQCirclesReport, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The runtime supplies the body and dispatches to the COM object. DispId 0 is the standard
        /// default-value identifier, so a late-bound caller that indexes the object directly
        /// reaches Item. The key is marshaled as a VARIANT, so the COM object decides which key
        /// types it accepts and what it does with an unknown one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQCirclesReportItem Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// DispId -4 is the standard new-enumerator identifier. The custom marshaler wraps the
        /// IEnumVARIANT returned by the COM object in a .NET IEnumerator, which is what lets
        /// foreach walk the collection. Each element arrives typed as object and has to be cast by
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The element to remove crosses as a VARIANT, so which element a given value selects, and
        /// what happens when nothing matches, is decided on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Takes no argument and returns nothing, so its whole effect is on the collection state
        /// kept inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems is optional. If the caller leaves it out, the COM object receives the argument
        /// as missing rather than as a number. The result comes back as a single item interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(512)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQCirclesReportItem Add([System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object NumItems);
        
        /// <summary>
        /// The SpecialName flag, the set_/get_ names and the shared DispId 3 make these two methods
        /// the halves of one indexed property. Index picks the circle, and A_2 is the value
        /// written. FHidden keeps the property out of type browsers, but it stays callable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void set_Radius(int Index, int A_2);

        /// <summary>
        /// This getter pairs with set_Radius through DispId 3. Both halves take the same Index
        /// argument, so reading and writing one circle's radius use the same index value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern int get_Radius(int Index);

        /// <summary>
        /// Setter half of the indexed XCenter property, keyed on DispId 4. Index selects the
        /// circle, as it does for Radius.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void set_XCenter(int Index, int A_2);

        /// <summary>
        /// Getter half of XCenter on DispId 4. It takes the same Index as set_XCenter and returns
        /// the value as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern int get_XCenter(int Index);

        /// <summary>
        /// Setter half of the indexed YCenter property on DispId 5. Together with XCenter, it
        /// addresses a circle's centre one coordinate at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void set_YCenter(int Index, int A_2);

        /// <summary>
        /// Getter half of YCenter on DispId 5. Reading a full centre by index takes two calls, one
        /// here and one to get_XCenter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern int get_YCenter(int Index);
    }
    
    /// <summary>
    /// InterfaceIsIDispatch means calls go through IDispatch by DispId rather than through a
    /// vtable. As a result, the DispId on each property decides what runs on the COM side, not the
    /// member order. None of its properties takes an index, unlike the accessors on the report
    /// class. Each one acts on the single item the interface pointer refers to.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("95DD753E-54B4-43C2-27A9-3AA201B53AA2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQCirclesReportItem
    {

        /// <summary>
        /// A read-write int on DispId 1. The property and both of its accessors carry the same
        /// number, so reads and writes reach the same dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int CoreArea {
            // The getter returns the COM value converted to int through IDispatch.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The setter sends the int back through IDispatch on the same DispId 1 used for
            // reading.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }

        /// <summary>
        /// A read-write int on DispId 2, declared the same way as CoreArea, with matching DispIds
        /// on the property and its accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int Radius
        {
            // Reads the radius of this one item. There is no index, because the interface pointer
            // already identifies the item.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            // Writes the radius through the same DispId 2 that the getter reads.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so through this interface the centre can be read but not
        /// replaced with a different point object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        NationalInstruments.CWIMAQControls.CWIMAQPoint Center
        {
            // The point comes back as an interface pointer to a CWIMAQPoint object rather than as
            // a pair of numbers, so coordinates are read through that object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("NationalInstruments.CWIMAQControls._DCWIMAQEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("8655EE93-D864-11D0-B521-00A024D63828")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FLicensed | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public partial class CWIMAQClass : NationalInstruments.CWIMAQControls._DCWIMAQ, NationalInstruments.CWIMAQControls.CWIMAQ, NationalInstruments.CWIMAQControls._DCWIMAQEvents_Event
    {
        
        /// <summary>
        /// The enclosing class is marked FLicensed and FControl, so it is a licensed control whose
        /// creation needs a valid license. It raises events through the interface named in
        /// ComSourceInterfaces, whose string lists names separated by nulls and ends with a double
        /// null. FileName is marshaled as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(514)]
        public virtual extern void ImportStyle([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Takes the same single BSTR file-name argument as ImportStyle. Its DispId of 513 sits
        /// directly beside ImportStyle's 514.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(513)]
        public virtual extern void ExportStyle([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Start, Stop and Reset take no argument, so they act only on settings and state already
        /// held by the COM object. Each returns an int that is handed to the caller, and nothing in
        /// this declaration checks it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern int Start();
        
        /// <summary>
        /// Like Start, it takes nothing and returns an int for the caller to test.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern int Stop();
        
        /// <summary>
        /// Another argument-free call returning int. Its effect is on the state of the COM object,
        /// not on anything passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern int Reset();
        
        /// <summary>
        /// Takes no destination argument, so where the image ends up is governed by state already
        /// held by the COM object. The int result is left for the caller to test.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern int AcquireImage();
        
        /// <summary>
        /// Line, Action and Polarity are enum values passed by value. FHidden hides the method from
        /// browsers, but it remains callable. GetTrigger, at DispId 30, takes the same line type
        /// and reads back the action and polarity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern int SetTrigger(NationalInstruments.CWIMAQControls.CWIMAQTriggerLines Line, NationalInstruments.CWIMAQControls.CWIMAQTriggerActions Action, NationalInstruments.CWIMAQControls.CWIMAQTriggerPolarities Polarity);
        
        /// <summary>
        /// Takes no argument and returns an int. Any defaults it loads go into the COM object's own
        /// state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern int LoadInterfaceDefaults();
        
        /// <summary>
        /// Action and Polarity are ref parameters, so the call can write new values into the
        /// caller's variables. C# requires those variables to be assigned before the call, even
        /// though they serve here as outputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void GetTrigger(NationalInstruments.CWIMAQControls.CWIMAQTriggerLines Line, ref NationalInstruments.CWIMAQControls.CWIMAQTriggerActions Action, ref NationalInstruments.CWIMAQControls.CWIMAQTriggerPolarities Polarity);
        
        /// <summary>
        /// Status is passed by reference so the call can set the caller's bool. The int result is a
        /// separate output, and the two should be checked separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern int GetTriggerStatus(NationalInstruments.CWIMAQControls.CWIMAQTriggerLines Line, ref bool Status);
        
        /// <summary>
        /// Window is a handle typed as stdole.OLE_HANDLE and carried as a 32-bit int. The three
        /// trailing VARIANT arguments are optional. Any that are left out reach the COM object as
        /// missing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern int WindowPlot([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Window, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ImageIndex, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object WindowXPosition, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object WindowYPosition);
        
        /// <summary>
        /// Takes no argument and returns an int. Like Start and Reset, it works only from state
        /// already inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern int Configure();
        
        /// <summary>
        /// LookupTableArray is marshaled as a VARIANT, so a managed array passed here crosses as a
        /// SAFEARRAY inside it. Unlike most acquisition calls in this class, it returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void SetUserLookupTable(NationalInstruments.CWIMAQControls.CWIMAQLookupTableTypes LookupTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object LookupTableArray);
        
        /// <summary>
        /// Signal and SignalPolarity are required enum values. SignalLineNumber and Timeout are
        /// optional VARIANTs that arrive as missing when omitted. The int result is returned to the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern int WaitOnSignal(NationalInstruments.CWIMAQControls.CWIMAQSignalSources Signal, NationalInstruments.CWIMAQControls.CWIMAQSignalPolarities SignalPolarity, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SignalLineNumber, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Timeout);
        
        /// <summary>
        /// ImageToExtract goes in as a VARIANT by value, while ImageIndex is a VARIANT passed by
        /// reference. The call can therefore replace the object held in the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern int ExtractImage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ImageToExtract, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ImageIndex);
        
        /// <summary>
        /// Takes no argument, so which image it acts on is decided by the COM object's state. It
        /// returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern int ReleaseImage();
        
        /// <summary>
        /// FileName crosses as a BSTR, and SourceImage as an interface pointer to an image object
        /// supplied by the caller. The int result is left for the caller to test.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern int SaveImageToDisk([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQImage SourceImage);
        
        /// <summary>
        /// Rearm is a plain bool. SignalLineNumber and UserData are optional VARIANTs, so any
        /// value, including a boxed object, can be handed over as UserData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern int EnableSignalOccurrence(NationalInstruments.CWIMAQControls.CWIMAQSignalSources Signal, NationalInstruments.CWIMAQControls.CWIMAQSignalPolarities SignalPolarity, bool Rearm, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SignalLineNumber, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object UserData);
        
        /// <summary>
        /// Takes no argument, so it cannot single out one occurrence set up by
        /// EnableSignalOccurrence. It returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern int DisableSignalOccurrences();
        
        /// <summary>
        /// get_Attribute and set_Attribute share DispId 63 and carry SpecialName, so together they
        /// form one hidden indexed property keyed by Attribute and typeUINT. The value returns as a
        /// VARIANT boxed in object, which the caller has to cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern object get_Attribute(int Attribute, bool typeUINT);
        
        /// <summary>
        /// A_3 is the value written. To address the same attribute that get_Attribute reads, the
        /// two index arguments must match those passed to the getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void set_Attribute(int Attribute, bool typeUINT, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object A_3);
        
        /// <summary>
        /// DispId -552 is the standard identifier for a control's about box. The method takes
        /// nothing and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    /// A collection with the same member set and DispIds as the circle report, minus the indexed
    /// accessors. DefaultMember names Item, so languages that honour it treat Item as the default
    /// member, matching its DispId 0.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("12DBFFAA-B653-4858-B518-36B1146D7763")]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQClassScoresClass : NationalInstruments.CWIMAQControls._CWIMAQClassScores, NationalInstruments.CWIMAQControls.CWIMAQClassScores, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Looks up one score by a VARIANT key at DispId 0, returning a CWIMAQClassScore interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQClassScore Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// The same enumerator marshaling as the circle report. foreach yields each score as
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removal is keyed by a VARIANT, just as lookup through Item is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Empties the collection held by the COM object. It takes no arguments and returns
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems is optional, and one CWIMAQClassScore pointer is returned whatever value is
        /// passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(512)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQClassScore Add([System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object NumItems);
    }
    
    /// <summary>
    /// All three methods return void, so any result a caller receives comes back through the report
    /// or options objects it supplies.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6500E33B-C60B-42CA-9B88-EFD525186747")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQClassifierClass : NationalInstruments.CWIMAQControls._CWIMAQClassifier, NationalInstruments.CWIMAQControls.CWIMAQClassifier
    {
        
        /// <summary>
        /// SourceImage and ClassifierReport are interface pointers provided by the caller, and the
        /// report is the only place a result can be returned. Regions is an optional VARIANT that
        /// reaches the COM object as missing when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(514)]
        public virtual extern void Classify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQImage SourceImage, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQClassifierReport ClassifierReport, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Regions);
        
        /// <summary>
        /// Options is required and typed. Report is an optional VARIANT rather than a typed
        /// interface, so any object passed for it is boxed into the VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(519)]
        public virtual extern void TrainNearestNeighbor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQNearestNeighborEngineOptions Options, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Report);
        
        /// <summary>
        /// Returns nothing, so the caller reads any accuracy figures from the AccuracyReport object
        /// it passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(528)]
        public virtual extern void GetAccuracy([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQClassifierAccuracyReport AccuracyReport);
    }
    
    /// <summary>
    /// A plain managed enum backed by int. default(CWIMAQClassifierEngineTypes) is 0, which is
    /// cwimaqEngineNone, so an unassigned field of this type reads as no engine.
    /// </summary>
    public enum CWIMAQClassifierEngineTypes
    {

        /// <summary>
        /// Zero value, and therefore the default for an uninitialized field or array element of
        /// this enum.
        /// </summary>
        cwimaqEngineNone = 0,

        /// <summary>
        /// The only non-zero engine value declared here.
        /// </summary>
        cwimaqEngineNearestNeighbor = 1,
    }
    
    /// <summary>
    /// A creatable wrapper with a single method, reached through the _CWIMAQClassifierSample and
    /// CWIMAQClassifierSample interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("800C4593-938F-412C-9E54-D0690B851F82")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQClassifierSampleClass : NationalInstruments.CWIMAQControls._CWIMAQClassifierSample, NationalInstruments.CWIMAQControls.CWIMAQClassifierSample
    {

        /// <summary>
        /// DestImage is an image the caller creates and passes in. Because the method returns void,
        /// that image is the only output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void GetThumbnail([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQImage DestImage);
    }
    
    /// <summary>
    /// Follows the same collection pattern as the class scores, with Item as the default member.
    /// The difference is that Add takes an image and a class name instead of a count.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F3E1ABCE-BB5E-42C9-A17F-C7296DCFFF88")]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQClassifierSamplesClass : NationalInstruments.CWIMAQControls._CWIMAQClassifierSamples, NationalInstruments.CWIMAQControls.CWIMAQClassifierSamples, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Returns one sample as a CWIMAQClassifierSample interface pointer, looked up by a VARIANT
        /// key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQClassifierSample Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// The same enumerator marshaling as the other collections. Each sample arrives as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
            "1d50a3a")]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removes by a VARIANT key, and matching the key is left to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        /// <summary>
        /// Argument-free clear of the samples held by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// Unlike Add on the other collections, this returns nothing and takes a SourceImage plus a
        /// SampleClass string sent as a BSTR. Regions is an optional VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(512)]
        public virtual extern void Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQImage SourceImage, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SampleClass, [System.Runtime.InteropServices.Optional(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Regions);
    }

    /// <summary>
    /// A plain int-backed enum whose default value is cwimaqClassifierCustom, because that member
    /// is 0.
    /// </summary>
    public enum CWIMAQClassifierTypes
    {
        
        /// <summary>
        /// Zero value, so it is what a new field of this enum holds before assignment.
        /// </summary>
        cwimaqClassifierCustom = 0,
        
        /// <summary>
        /// The only non-zero classifier kind declared in this enum.
        /// </summary>
        cwimaqClassifierParticle = 1,
    }
}
