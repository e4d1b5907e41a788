/*
 * Most helpers here take a raw pointer to a native object and read or write its fields at fixed
 * byte offsets, with pointers and handles held as 32-bit ints. The container and iterator helpers
 * treat offsets 4 and 8 as a start/end pair. They call _invalid_parameter_noinfo when that order
 * fails, or when an iterator's container word is zero or differs from the other iterator's.
 * Managed objects are reached through GCHandle values stored in native fields: a handle is
 * allocated with a null target, its target is set later and read back by casting, and the handle
 * is then freed and the field zeroed. The event view methods find the hosted EventViewer through
 * the control site at offset 0xec and GetControl, then pass clears, filter toggles and navigation
 * on to it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Returns the pointer held at offset 4 after comparing it, as an unsigned address, with the
    /// pointer at offset 8. The first check rejects a start past the end. The second also rejects a
    /// start equal to the end, so an empty range (including null start with null end) reaches
    /// _invalid_parameter_noinfo. Call this only on a non-empty range.
    /// </summary>
    internal static unsafe std.ca* GetFirstElement(std.dt* self) {
        std.ca* first = (std.ca*)(*(int*)((nint)self+4));
        if ((nuint)(nint)first <= (uint)(*(int*)((nint)self+8))) {
        } else {
            _invalid_parameter_noinfo();
        }
        if ((nuint)(nint)first < (uint)(*(int*)((nint)self+8))) {
        } else {
            _invalid_parameter_noinfo();
        }
        return first;
    }

    /// <summary>
    /// Word 0 of each iterator names its container. Self's container must be nonzero and equal to
    /// right's before positions are compared, so an unbound iterator or a pair from different
    /// containers reaches _invalid_parameter_noinfo. The result is true when the position words at
    /// offset 4 differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.td* self, std.td* right) {
        uint container;
        container = (uint)(*(int*)self);
        if (container == 0U || (int)container != *(int*)right) {
            _invalid_parameter_noinfo();
        }
        return ((*(int*)((nint)self+4) != *(int*)((nint)right+4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same container check and position comparison as the std.td overload, applied to std.hz
    /// iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.hz* self, std.hz* right) {
        uint container;
        container = (uint)(*(int*)self);
        if (container == 0U || (int)container != *(int*)right) {
            _invalid_parameter_noinfo();
        }
        return ((*(int*)((nint)self+4) != *(int*)((nint)right+4)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns 0 and never writes text or length; this holds for all four QueryText overloads, so
    /// callers must not read either output after the call.
    /// </summary>
    internal static unsafe int QueryText(tt* self, uint id, char** text, uint* length) {
        return 0;
    }

    internal static unsafe int QueryText(ty* self, uint id, char** text, uint* length) {
        return 0;
    }

    internal static unsafe int QueryText(ub* self, uint id, char** text, uint* length) {
        return 0;
    }

    internal static unsafe int QueryText(ue* self, uint id, char** text, uint* length) {
        return 0;
    }

    internal static unsafe void ForwardToSharedVariableBlock(tv* self) {
        hdl((CSharedVariableBlock*)self);
    }

    /// <summary>
    /// Uses the same container check as IteratorNotEqual and returns true when the position words
    /// at offset 4 match. For any pair that passes the check, it is the negation of
    /// IteratorNotEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.td* self, std.td* right) {
        uint container;
        container = (uint)(*(int*)self);
        if (container == 0U || (int)container != *(int*)right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((nint)self+4) == *(int*)((nint)right+4));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.hz* self, std.hz* right) {
        uint container;
        container = (uint)(*(int*)self);
        if (container == 0U || (int)container != *(int*)right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((nint)self+4) == *(int*)((nint)right+4));
    }

    /// <summary>
    /// These Destruct overloads have empty bodies and release nothing.
    /// </summary>
    internal static unsafe void Destruct(tu* self) {
    }

    internal static unsafe void Destruct(tw* self) {
    }

    internal static unsafe void Destruct(tz* self) {
    }

    internal static unsafe void Destruct(uc* self) {
    }

    /// <summary>
    /// Reads the pointer stored in the first word of the iterator slot; the tag argument only
    /// selects this overload and is never read.
    /// </summary>
    internal static unsafe _GUID* UncheckedBase(_GUID** iterator, std._Unchanged_checked_iterator_base_type_tag tag) {
        return (_GUID*)(*(int*)iterator);
    }

    internal static unsafe void Destruct(_GUID* pointer) {
    }

    /// <summary>
    /// Every AsInterface overload returns its argument unchanged, so each conversion keeps the same
    /// address with no offset adjustment.
    /// </summary>
    internal static unsafe ImxwBlockInfo5* AsInterface(ImxwBlockInfo5* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwBaseInfo5* AsInterface(ImxwBaseInfo5* self) {
        {
            return (ImxwBaseInfo5*)self;
        }
    }

    internal static unsafe ImxwBlockInfo4* AsInterface(ImxwBlockInfo4* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwBaseInfo4* AsInterface(ImxwBaseInfo4* self) {
        {
            return (ImxwBaseInfo4*)self;
        }
    }

    internal static unsafe ImxwBlockInfo3* AsInterface(ImxwBlockInfo3* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwBaseInfo3* AsInterface(ImxwBaseInfo3* self) {
        {
            return (ImxwBaseInfo3*)self;
        }
    }

    internal static unsafe ImxwBlockInfo2* AsInterface(ImxwBlockInfo2* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwBaseInfo2* AsInterface(ImxwBaseInfo2* self) {
        {
            return (ImxwBaseInfo2*)self;
        }
    }

    internal static unsafe ImxwBlockInfo* AsInterface(ImxwBlockInfo* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwBaseInfo* AsInterface(ImxwBaseInfo* self) {
        {
            return (ImxwBaseInfo*)self;
        }
    }

    internal static unsafe void ForwardToAnalyzer(ug* self) {
        {
            dpq((CmxwAnalyzer*)self);
            return;
        }
    }

    internal static unsafe void Destruct(uf* self) {
    }

    internal static unsafe ImxwStyleInfo7* AsInterface(ImxwStyleInfo7* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwToolInfo3* AsInterface(ImxwToolInfo3* self) {
        {
            return (ImxwToolInfo3*)self;
        }
    }

    internal static unsafe ImxwStyleInfo6* AsInterface(ImxwStyleInfo6* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwToolInfo2* AsInterface(ImxwToolInfo2* self) {
        {
            return (ImxwToolInfo2*)self;
        }
    }

    internal static unsafe ImxwStyleInfo5* AsInterface(ImxwStyleInfo5* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwToolInfo* AsInterface(ImxwToolInfo* self) {
        {
            return (ImxwToolInfo*)self;
        }
    }

    internal static unsafe ImxwStyleInfo4* AsInterface(ImxwStyleInfo4* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwStyleInfo3* AsInterface(ImxwStyleInfo3* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwStyleInfo2* AsInterface(ImxwStyleInfo2* self) {
        {
            return self;
        }
    }

    internal static unsafe ImxwStyleInfo* AsInterface(ImxwStyleInfo* self) {
        {
            return self;
        }
    }

    /// <summary>
    /// Dump, AssertValid and Serialize read and write nothing.
    /// </summary>
    internal static unsafe void Dump(CObject* self, CDumpContext* dc) {
    }

    internal static unsafe void AssertValid(CObject* self) {
    }

    internal static unsafe void Serialize(CObject* self, CArchive* ar) {
    }

    /// <summary>
    /// The IUnknown view sits 4 bytes into the block, so the returned address differs from self;
    /// use this result, not self, wherever an IUnknown pointer is required.
    /// </summary>
    internal static unsafe IUnknown* GetUnknown(CmxwBlock* self) {
        {
            return (IUnknown*)((nint)self + 4);
        }
    }

    /// <summary>
    /// Compares the GUID as four 32-bit words against fixed constants and returns 1 on a match,
    /// otherwise 0. The first two words must be zero, the third may equal either of two accepted
    /// values, and the fourth must match exactly.
    /// </summary>
    internal static unsafe int NIIsEqualUnknown(_GUID* rguid1) {
        int result;
        if ((((*(int*)rguid1 == 0 && *(int*)((nint)rguid1+4) == 0) && ((*(int*)((nint)rguid1+8) == 49152) || (*(int*)((nint)rguid1+8) == 192))) && *(int*)((nint)rguid1+12) == 1174405120)) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// The icon handle lives at offset 4. Both getters return it as stored, without checking for
    /// zero.
    /// </summary>
    internal static unsafe HICON__* GetIconHandle(CniIcon* self) {
        {
            return (HICON__*)(*(int*)((nint)self+4));
        }
    }

    internal static unsafe HICON__* GetIconHandleConst(CniIcon* self) {
        {
            return (HICON__*)(*(int*)((nint)self+4));
        }
    }

    internal static unsafe void mxwDisplayDebugMsg(int traceLevel, char* fileName, int lineNumber, char* functionName, char* msg) {
        {
            mxwDisplayDebugMsgW(traceLevel, fileName, lineNumber, functionName, msg);
            return;
        }
    }

    /// <summary>
    /// A null start yields 0 without reading the end. Otherwise the byte distance from start
    /// (offset 4) to end (offset 8) is shifted right by 4, which counts 16-byte elements; for
    /// example, start 0x1000 and end 0x1030 give 0x30 &gt;&gt; 4 = 3.
    /// </summary>
    internal static unsafe uint GetCount(std.tc* self) {
        int count;
        uint first;
        first = (uint)(*(int*)((nint)self+4));
        if (first == 0U) {
            count = 0;
        } else {
            count = (((*(int*)((nint)self+8) - (int)first) >> 4));
        }
        return (uint)count;
    }

    /// <summary>
    /// The byte at offset 12 marks the current handle as owned, and the handle is destroyed before
    /// replacement only in that case. The new handle is stored with the flag cleared, so a later
    /// AssignIcon will not destroy it and ownership of icon stays with the caller.
    /// </summary>
    internal static unsafe CniIcon* AssignIcon(CniIcon* self, HICON__* icon) {
        uint current;
        current = (uint)(*(int*)((nint)self+4));
        if (current != 0U && *(byte*)((nint)self+0xc) != 0) {
            DestroyIcon(current);
        }
        *(sbyte*)((nint)self+0xc) = 0;
        *(int*)((nint)self+4) = (int)icon;
        return self;
    }

    /// <summary>
    /// Empty body: destroying the wrapper does not delete the critical section; TermCriticalSection
    /// does that.
    /// </summary>
    internal static unsafe void Destruct(ATL.CComCriticalSection* self) {
    }

    /// <summary>
    /// Always returns 0. The section must first have been set up by InitCriticalSection and must
    /// not be entered after this call.
    /// </summary>
    internal static unsafe int TermCriticalSection(ATL.CComCriticalSection* self) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// The interlocked result is reinterpreted as unsigned, so Decrement from 0 yields 0xFFFFFFFF
    /// rather than -1.
    /// </summary>
    internal static unsafe uint Increment(int* p) {
        return (uint)InterlockedIncrement(p);
    }

    internal static unsafe uint Decrement(int* p) {
        return (uint)InterlockedDecrement(p);
    }

    internal static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* self) {
        return (HINSTANCE__*)(*(int*)((nint)self+4));
    }

    /// <summary>
    /// result starts as a failure code, so only a normal return from InitializeCriticalSection
    /// reports 0.
    /// </summary>
    internal static unsafe int InitCriticalSection(ATL.CComCriticalSection* self) {
        int result;
        result = -2147467259;
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)self);
            result = 0;
        }
        catch when (-1073741801 == Marshal.GetExceptionCode())
        {
            // Only an exception whose code equals the filter constant becomes this second failure
            // code; any other exception is not caught and reaches the caller.
            result = -2147024882;
        }
        return result;
    }

    /// <summary>
    /// Writes offset 12 of the current module state, while AfxGetInstanceHandle reads offset 8, so
    /// setting the resource handle leaves the instance handle unchanged.
    /// </summary>
    internal static unsafe void AfxSetResourceHandle(HINSTANCE__* hInstResource) {
        {
            *(int*)((nint)AfxGetModuleState() + 12) = (int)hInstResource;
            return;
        }
    }

    internal static unsafe HINSTANCE__* AfxGetInstanceHandle() {
        {
            return (HINSTANCE__*)(*(int*)((nint)AfxGetModuleState() + 8));
        }
    }

    /// <summary>
    /// Releases with delete, which pairs with Allocate; memory released with free belongs to
    /// FreePointer instead.
    /// </summary>
    internal static unsafe void DeletePointer(void* p) {
        delete(p);
    }

    /// <summary>
    /// Lock and Unlock change the counter at offset 8 atomically and return the new value.
    /// GetLockCount reads it with a plain load, so its answer can be stale once another thread
    /// changes the count.
    /// </summary>
    internal static unsafe int Lock(ATL.CAtlModule* self) {
        {
            return InterlockedIncrement((int*)((nint)self+8));
        }
    }

    internal static unsafe int Unlock(ATL.CAtlModule* self) {
        {
            return InterlockedDecrement((int*)((nint)self+8));
        }
    }

    internal static unsafe int GetLockCount(ATL.CAtlModule* self) {
        {
            return *(int*)((nint)self+8);
        }
    }

    /// <summary>
    /// nResID is cut to its low 16 bits before it is passed on, so 0x10065 arrives as 0x65 and IDs
    /// above 0xFFFF alias smaller ones.
    /// </summary>
    internal static unsafe int UpdateRegistryFromResource(ATL.CComModule* self, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries) {
        {
            return gbq((ATL.CAtlModule*)self, ((ushort)nResID), bRegister, pMapEntries);
        }
    }

    /// <summary>
    /// Same 16-bit truncation as the CComModule overload, without the cast of self.
    /// </summary>
    internal static unsafe int UpdateRegistryFromResource(ATL.CAtlModule* self, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries) {
        {
            return gbq(self, ((ushort)nResID), bRegister, pMapEntries);
        }
    }

    /// <summary>
    /// Zeroes the stored pointer without releasing whatever it referred to, then returns the same
    /// object.
    /// </summary>
    internal static unsafe ATL.vp* ClearPointer(ATL.vp* self) {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe ATL.vq* ClearPointer(ATL.vq* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Returns the address of the slot itself, so a callee can store a registrar there.
    /// GetRegistrar and GetRegistrarAccessor instead read the pointer currently in the slot.
    /// </summary>
    internal static unsafe IRegistrar** GetRegistrarAddress(ATL.vq* self) {
        return (IRegistrar**)self;
    }

    internal static unsafe ATL.vr* GetRegistrarAccessor(ATL.vq* self) {
        return (ATL.vr*)(*(int*)self);
    }

    internal static unsafe IRegistrar* GetRegistrar(ATL.vq* self) {
        return (IRegistrar*)(*(int*)self);
    }

    internal static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.vs* ClearPointer(ATL._ATL_SAFE_ALLOCA_IMPL.vs* self) {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void FreePointer(void* p) {
        free(p);
    }

    /// <summary>
    /// Returns lp as is and ignores the second argument, so nothing is converted or copied and the
    /// result is valid only as long as lp is.
    /// </summary>
    internal static unsafe char* T2COLE_EX(char* lp, uint unused) {
        {
            return lp;
        }
    }

    /// <summary>
    /// Both static overloads return the same fixed failure code for any input; neither the resource
    /// ID nor the name is read.
    /// </summary>
    internal static unsafe int UpdateRegistryFromResourceStatic(ATL.CComModule* self, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries) {
        {
            return -2147467259;
        }
    }

    internal static unsafe int UpdateRegistryFromResourceStatic(ATL.CComModule* self, char* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries) {
        {
            return -2147467259;
        }
    }

    internal static unsafe void Destruct(ATL._ATL_MODULE70* self) {
    }

    internal static unsafe ATL.vo* ConstructModule(ATL.vo* self) {
        gcj((ATL.CAtlModule*)self);
        return self;
    }

    internal static void NoOp() {
    }

    internal static unsafe void Destruct(COccManager* self) {
    }

    internal static unsafe void Destruct(CFontOccManager* self) {
    }

    /// <summary>
    /// OLE is uninitialised before jjs runs, and jjs's result becomes this method's return value.
    /// </summary>
    internal static unsafe int ExitThreadInstance(CmxwDotNetThread* self) {
        {
            OleUninitialize();
            return jjs((CWinThread*)self);
        }
    }

    internal static unsafe AFX_MSGMAP* GetMessageMap(CmxwDotNetThreadWnd* self) {
        {
            return gde();
        }
    }

    internal static unsafe void ReleaseWindow(Microsoft.VisualC.MFC.vv* self) {
        jjp((CWnd*)self);
    }

    /// <summary>
    /// Only lParam is passed on; wParam is ignored and the handler always reports 0.
    /// </summary>
    internal static unsafe int HandleThreadMessage(CmxwDotNetThreadWnd* self, uint wParam, int lParam) {
        {
            hxs(lParam);
            return 0;
        }
    }

    internal static unsafe int IgnoreThreadMessage(CmxwDotNetThreadWnd* self, uint wParam, int lParam) {
        {
            return 0;
        }
    }

    /// <summary>
    /// The site pointer is at offset 0xac here, versus 0x50 in the vv overloads. A null site gives
    /// a null sink. A non-null site goes through GetControl, which throws if no control is
    /// attached, and the explicit cast throws InvalidCastException if the control is not a
    /// MessageSink.
    /// </summary>
    internal static unsafe mxwDotNetCS.Helpers.MessageSink GetMessageSink(CmxwDotNetThreadWnd* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xac));
        Control control = null;
        if (site != null) {
            control = GetControl(site);
        }
        return (mxwDotNetCS.Helpers.MessageSink)control;
    }

    /// <summary>
    /// The GCHandle at offset 4 must already be allocated, and it caches a single proxy. The first
    /// call that finds an empty target creates a proxy for pNativeTarget and stores it. Later calls
    /// return that cached proxy even when a different pNativeTarget is passed.
    /// </summary>
    internal static unsafe CmxwDotNetThreadWnd.delegate_proxy_type GetDelegateProxy(msclr.delegate_map.@internal.vx* self, CmxwDotNetThreadWnd* pNativeTarget) {
        GCHandle resultHandle, targetHandle, checkHandle;
        CmxwDotNetThreadWnd.delegate_proxy_type proxy;
        checkHandle = (GCHandle)new IntPtr(*(int*)((nint)self+4));
        if (checkHandle.Target == null) {
            proxy = new CmxwDotNetThreadWnd.delegate_proxy_type(pNativeTarget);
            targetHandle = (GCHandle)new IntPtr(*(int*)((nint)self+4));
            targetHandle.Target = (object)proxy;
        }
        resultHandle = (GCHandle)new IntPtr(*(int*)((nint)self+4));
        return (CmxwDotNetThreadWnd.delegate_proxy_type)resultHandle.Target;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores it as a 32-bit value in the first
    /// word. SetDelegateTarget, GetDelegateTarget and FreeDelegateHandle all rebuild the handle
    /// from that word, so this must run first.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe vz* InitDelegateHandle(vz* self) {
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        *(int*)self = (int)handle;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the word so the target can be collected. A second call, or any
    /// accessor after this one, would convert a zero handle, which GCHandle rejects with an
    /// exception.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDelegateHandle(vz* self) {
        GCHandle handle;
        handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();

        *(int*)self = 0;
    }

    /// <summary>
    /// Replaces the target; the handle keeps t reachable until the next SetDelegateTarget or
    /// FreeDelegateHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe vz* SetDelegateTarget(vz* self, CmxwDotNetThreadWnd.delegate_proxy_type t) {
        GCHandle handle;
        handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = (object)t;

        return self;
    }

    /// <summary>
    /// Returns the current target, which is null until SetDelegateTarget has stored one.
    /// </summary>
    internal static unsafe CmxwDotNetThreadWnd.delegate_proxy_type GetDelegateTarget(vz* self) {
        GCHandle handle;
        handle = (GCHandle)new IntPtr(*(int*)self);
        return (CmxwDotNetThreadWnd.delegate_proxy_type)handle.Target;
    }

    internal static unsafe CmxwDotNetThreadWnd.delegate_proxy_type GetDelegateTargetConst(vz* self) {
        GCHandle handle;
        handle = (GCHandle)new IntPtr(*(int*)self);
        return (CmxwDotNetThreadWnd.delegate_proxy_type)handle.Target;
    }

    /// <summary>
    /// Same lookup and failure cases as the CmxwDotNetThreadWnd overload, but the site pointer is
    /// read from offset 0x50.
    /// </summary>
    internal static unsafe mxwDotNetCS.Helpers.MessageSink GetMessageSink(Microsoft.VisualC.MFC.vv* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0x50));
        Control control = null;
        if (site != null) {
            control = GetControl(site);
        }
        return (mxwDotNetCS.Helpers.MessageSink)control;
    }

    internal static unsafe mxwDotNetCS.Helpers.MessageSink GetMessageSinkConst(Microsoft.VisualC.MFC.vv* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0x50));
        Control control = null;
        if (site != null) {
            control = GetControl(site);
        }
        return (mxwDotNetCS.Helpers.MessageSink)control;
    }

    /// <summary>
    /// The window handle comes from offset 0x20 of the CWnd. EnableControl passes 1 and
    /// DisableControl passes 0 to EnableWindow, and its return value is dropped.
    /// </summary>
    internal static unsafe void EnableControl(CWnd* self) {
        {
            EnableWindow(*(int*)((nint)self+0x20), 1);
            return;
        }
    }

    internal static unsafe void DisableControl(CWnd* self) {
        {
            EnableWindow(*(int*)((nint)self+0x20), 0);
            return;
        }
    }

    internal static unsafe void DoDataExchange(CWnd* self, CDataExchange* pDX) {
    }

    /// <summary>
    /// Width is right minus left (offsets 8 and 0) and height is bottom minus top (offsets 12 and
    /// 4). For example, a rect of 10, 20, 110, 70 gives 100 by 50, and an inverted rect gives
    /// negative values.
    /// </summary>
    internal static unsafe CSize* GetSize(CRect* self, CSize* size) {
        *(int*)size = ((*(int*)((nint)self+8) - *(int*)self));
        *(int*)((nint)size+4) = ((*(int*)((nint)self+0xc) - *(int*)((nint)self+4)));
        return size;
    }

    internal static unsafe CSize* InitSize(CSize* self, int initCX, int initCY) {
        *(int*)self = initCX;
        *(int*)((nint)self+4) = initCY;
        return self;
    }

    /// <summary>
    /// The top-left point is the rect's first two fields, so the returned pointer aliases the rect
    /// and writes through it change left and top.
    /// </summary>
    internal static unsafe CPoint* TopLeft(CRect* self) {
        return (CPoint*)self;
    }

    internal static unsafe CSize* AsSize(CSize* self) {
        return self;
    }

    internal static unsafe CPoint* AsPoint(CPoint* self) {
        return (CPoint*)self;
    }

    internal static unsafe CRect* InitRect(CRect* self, tagRECT* srcRect) {
        CopyRect((tagRECT*)self, srcRect);
        return self;
    }

    /// <summary>
    /// The handle at offset 4 must have been allocated by InitControlCreationInfo. p becomes its
    /// target, and hk is stored in the first word.
    /// </summary>
    internal static unsafe void SetControl(Microsoft.VisualC.MFC.CControlCreationInfoEx* self, object p, CControlCreationInfo.HandleKind hk) {
        GCHandle handle;
        handle = (GCHandle)(IntPtr)(*(int*)((nint)self+4));
        handle.Target = p;

        *(int*)self = (int)hk;
    }

    /// <summary>
    /// Frees the handle and zeroes the field so the control is no longer held reachable; calling
    /// this again would convert a zero handle and throw.
    /// </summary>
    internal static unsafe void FreeControlHandle(Microsoft.VisualC.MFC.CControlCreationInfoEx* self) {
        GCHandle handle;
        handle = (GCHandle)(IntPtr)(*(int*)((nint)self+4));
        handle.Free();

        *(int*)((nint)self+4) = 0;
    }

    /// <summary>
    /// The handle field at offset 4 is filled only after jjm has run on the base part; SetControl
    /// and FreeControlHandle both rely on this field.
    /// </summary>
    internal static unsafe Microsoft.VisualC.MFC.CControlCreationInfoEx* InitControlCreationInfo(Microsoft.VisualC.MFC.CControlCreationInfoEx* self) {
        jjm((CControlCreationInfo*)self);
        IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
        *(int*)((nint)self+4) = (int)handle;
        return self;
    }

    /// <summary>
    /// The events helper is reached through the GCHandle at offset 240 of the site, and its
    /// m_pControl field is the result. An empty handle target or a null control ends in an
    /// exception, so a caller gets either a non-null Control or an exception.
    /// </summary>
    internal static unsafe Control GetControl(Microsoft.VisualC.MFC.CWinFormsControlSite* self) {
        GCHandle helperHandle, checkHandle;
        Control control;
        helperHandle = (GCHandle)new IntPtr(*(int*)((nint)self+240));
        control = ((Microsoft.VisualC.MFC.CWinFormsEventsHelper)helperHandle.Target).m_pControl;
        checkHandle = (GCHandle)new IntPtr(*(int*)((nint)self+240));
        if (checkHandle.Target == null || control == null) {
            AfxThrowInvalidArgException();
        }
        return control;
    }

    /// <summary>
    /// Returns the target of the handle in the first word, or null when no target is set.
    /// </summary>
    internal static unsafe Microsoft.VisualC.MFC.CWinFormsEventsHelper GetEventsHelper(wc* self) {
        GCHandle handle;
        handle = (GCHandle)new IntPtr(*(int*)self);
        return (Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target;
    }

    internal static unsafe Microsoft.VisualC.MFC.CWinFormsEventsHelper GetEventsHelperConst(wc* self) {
        GCHandle handle;
        handle = (GCHandle)new IntPtr(*(int*)self);
        return (Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target;
    }

    /// <summary>
    /// lpCreateStruct is never read; the result comes from jjn applied to self.
    /// </summary>
    internal static unsafe int OnCreateWindow(CWnd* self, tagCREATESTRUCTW* lpCreateStruct) {
        return jjn(self);
    }

    /// <summary>
    /// Accepts a null window and returns a null handle for it; otherwise it returns the handle word
    /// at offset 0x20.
    /// </summary>
    internal static unsafe HWND__* GetSafeHandle(CWnd* self) {
        int hwnd;
        if (self == null) {
            hwnd = 0;
        } else {
            hwnd = *(int*)((nint)self+0x20);
        }
        return (HWND__*)hwnd;
    }

    /// <summary>
    /// Writes left, top, right and bottom at offsets 0, 4, 8 and 12, the same layout GetSize reads.
    /// </summary>
    internal static unsafe CRect* InitRect(CRect* rect, int left, int top, int right, int bottom) {
        *(int*)rect = left;
        *(int*)((nint)rect+4) = top;
        *(int*)((nint)rect+8) = right;
        *(int*)((nint)rect+0xc) = bottom;
        return rect;
    }

    internal static unsafe void* Allocate(uint nSize) {
        return @new(nSize);
    }

    internal static unsafe void Destruct(CNoTrackObject* self) {
    }

    internal static unsafe CNoTrackObject* AsNoTrackObject(CNoTrackObject* self) {
        return self;
    }

    /// <summary>
    /// Joins two paths with exactly one backslash between them (92 is the code of the backslash
    /// appended below). If path is non-empty and does not end in a backslash, one is added. Then,
    /// if append starts with a backslash, it is copied from index 1 with a count one less than its
    /// length; otherwise it is appended whole. For example, C:\dir and \sub give C:\dir\sub, and an
    /// empty path gets no leading separator.
    /// </summary>
    internal static unsafe void NiAppendDirectory(std.ca* path, std.ca* append) {
        if (jgr(path) != 0U && *(ushort*)(jka(path, jgr(path) - 1U)) != 92) {
            jbv(path, '\\');
        }
        if (jgr(append) != 0U && *(ushort*)(jrj(append, 0U)) == 92) {
            jlm(path, append, 1U, jgr(append) - 1U);
        } else {
            jbv(path, append);
        }
        return;
    }

    /// <summary>
    /// Registers gfi with _atexit_m. Exit handlers run in reverse order of registration, so if both
    /// are registered in this order, gfk runs before gfi.
    /// </summary>
    internal static unsafe void RegisterFirstExitHandler() {
        _atexit_m((delegate*<void>)(&gfi));
    }

    internal static unsafe void RegisterSecondExitHandler() {
        _atexit_m((delegate*<void>)(&gfk));
    }

    /// <summary>
    /// Stores the result of gfr in the shared field cjg.
    /// </summary>
    internal static void InitializeGlobal() {
        cjg = gfr();
    }

    /// <summary>
    /// Collapses any nonzero result from jle to exactly 1 and zero to 0; QueryCommandStatus does
    /// the same with jld.
    /// </summary>
    internal static unsafe int QueryCommand(CmxwEventView* self, _mxCmdID* cmd) {
        int result;
        if (jle((CmxItemUITearoff*)self, cmd) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    internal static unsafe int QueryCommandStatus(CmxwEventView* self, _mxCmdID* cmd) {
        int result;
        if (jld((CmxItemUITearoff*)self, cmd) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    internal static unsafe AFX_MSGMAP* GetMessageMap(CmxwEventView* self) {
        {
            return gfz();
        }
    }

    internal static unsafe void ReleaseWindow(Microsoft.VisualC.MFC.wy* self) {
        {
            jjp((CWnd*)self);
            return;
        }
    }

    /// <summary>
    /// Returning nonzero tells Windows the background is already erased, so the default erase is
    /// skipped.
    /// </summary>
    internal static unsafe int OnEraseBackground(CmxwEventView* self, CDC* dc) {
        return 1;
    }

    /// <summary>
    /// The new size values are not passed on; ggm receives only self.
    /// </summary>
    internal static unsafe void OnSize(CmxwEventView* self, uint nType, int cx, int cy) {
        ggm(self);
    }

    internal static unsafe void OnFocusChange(CmxwEventView* self, CWnd* other) {
    }

    internal static unsafe void ForwardToWindow(CmxwEventView* self) {
        {
            jjo((CWnd*)self);
            return;
        }
    }

    /// <summary>
    /// Acts only when the byte at offset 0xf0 is set, which is the same byte IsControlCreated reads
    /// as 240, and then clears the viewer found through the site at 0xec.
    /// </summary>
    internal static unsafe void ClearEvents(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        if (*(byte*)((nint)self+0xf0) != 0) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).Clear();
        }
    }

    /// <summary>
    /// The cast keeps the low 32 bits in unchecked code, so a logSize above int.MaxValue arrives
    /// negative; for example, 0x80000000 becomes -2147483648.
    /// </summary>
    internal static unsafe void SetLogSize(CmxwEventView* self, uint logSize) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control viewer = null;
        if (site != null) {
            viewer = GetControl(site);
        }
        ((mxwDotNetCS.EventViewer)viewer).LogSize = (int)logSize;
    }

    internal static unsafe void ResetViewFlag(CmxwEventView* self) {
        *(sbyte*)((nint)self + 156) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsControlCreated(CmxwEventView* self) {
        return (*(byte*)((nint)self + 240) != 0);
    }

    /// <summary>
    /// Passes the value at offset 120 of the view, with id cut to 32 bits, to GoToItem;
    /// GoToSelectedItem makes the same call for the selected item.
    /// </summary>
    internal static unsafe void OnItemActivated(CmxwEventView* self, object sender, long id) {
        GoToItem(*(int*)((nint)self+120), (int)id);
    }

    /// <summary>
    /// Maps inputs 0 to 5 onto the single bits 1, 2, 4, 8, 16 and 32, so input n gives 1 shifted
    /// left by n; for example, 4 gives 16. Any other input falls back to 8, the same result as
    /// input 3.
    /// </summary>
    internal static unsafe mxwDotNetCS.EventType ToEventType(CmxwEventView* self, __MIDL___MIDL_itf_PluginInterface_0000_0000_0021 type) {
        mxwDotNetCS.EventType eventType = (mxwDotNetCS.EventType)8;
        switch (type) {
        case (__MIDL___MIDL_itf_PluginInterface_0000_0000_0021)0:
            eventType = (mxwDotNetCS.EventType)1;
            break;
        case (__MIDL___MIDL_itf_PluginInterface_0000_0000_0021)1:
            eventType = (mxwDotNetCS.EventType)2;
            break;
        case (__MIDL___MIDL_itf_PluginInterface_0000_0000_0021)2:
            eventType = (mxwDotNetCS.EventType)4;
            break;
        case (__MIDL___MIDL_itf_PluginInterface_0000_0000_0021)3:
            eventType = (mxwDotNetCS.EventType)8;
            break;
        case (__MIDL___MIDL_itf_PluginInterface_0000_0000_0021)4:
            eventType = (mxwDotNetCS.EventType)16;
            break;
        case (__MIDL___MIDL_itf_PluginInterface_0000_0000_0021)5:
            eventType = (mxwDotNetCS.EventType)32;
            break;
        }
        return eventType;
    }

    /// <summary>
    /// The site and control are fetched once to test that a viewer exists and again to use it.
    /// Flipping bit 8 of ViewOnly with XOR means two calls in a row restore the original filter.
    /// </summary>
    internal static unsafe void ToggleFourthEventType(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).ViewOnly = ((mxwDotNetCS.EventViewer)viewer).ViewOnly ^ (mxwDotNetCS.EventType)8;
        }
    }

    /// <summary>
    /// Same check-then-XOR pattern, flipping bit 2.
    /// </summary>
    internal static unsafe void ToggleSecondEventType(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).ViewOnly = ((mxwDotNetCS.EventViewer)viewer).ViewOnly ^ (mxwDotNetCS.EventType)2;
        }
    }

    /// <summary>
    /// Same check-then-XOR pattern, flipping bit 4.
    /// </summary>
    internal static unsafe void ToggleThirdEventType(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).ViewOnly = ((mxwDotNetCS.EventViewer)viewer).ViewOnly ^ (mxwDotNetCS.EventType)4;
        }
    }

    /// <summary>
    /// 48 is 16 plus 32, so both bits (ToEventType's results for inputs 4 and 5) flip together; for
    /// example, 0x3F becomes 0x0F and 0x10 becomes 0x20.
    /// </summary>
    internal static unsafe void ToggleUpperEventTypes(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).ViewOnly = ((mxwDotNetCS.EventViewer)viewer).ViewOnly ^ (mxwDotNetCS.EventType)48;
        }
    }

    /// <summary>
    /// Same check-then-XOR pattern, flipping bit 1.
    /// </summary>
    internal static unsafe void ToggleFirstEventType(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).ViewOnly = ((mxwDotNetCS.EventViewer)viewer).ViewOnly ^ (mxwDotNetCS.EventType)1;
        }
    }

    /// <summary>
    /// Does nothing when the site at 0xec yields no control.
    /// </summary>
    internal static unsafe void ShowProperties(CmxwEventView* self) {
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            ((mxwDotNetCS.EventViewer)viewer).ViewProperties();
        }
    }

    /// <summary>
    /// A null selection is skipped. Otherwise the source item's Unknown value, cut to 32 bits, goes
    /// to GoToItem together with the same offset-120 value that OnItemActivated uses.
    /// </summary>
    internal static unsafe void GoToSelectedItem(CmxwEventView* self) {
        mxwDotNetCS.EventItem selected;
        Microsoft.VisualC.MFC.CWinFormsControlSite* site;
        Microsoft.VisualC.MFC.CWinFormsControlSite* checkSite;
        checkSite = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
        Control existing = null;
        if (checkSite != null) {
            existing = GetControl(checkSite);
        }
        if (existing != null) {
            site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((nint)self+0xec));
            Control viewer = null;
            if (site != null) {
                viewer = GetControl(site);
            }
            selected = ((mxwDotNetCS.EventViewer)viewer).SelectedItem;
            if ((object)selected != null) {
                long sourceId = selected.SourceItem.Unknown;
                GoToItem(*(int*)((nint)self+120), (int)sourceId);
            }
        }
    }

    /// <summary>
    /// Same cache-once behaviour as the CmxwDotNetThreadWnd overload: the first pNativeTarget seen
    /// while the target is empty is the proxy every later call receives.
    /// </summary>
    internal static unsafe CmxwEventView.delegate_proxy_type GetDelegateProxy(msclr.delegate_map.@internal.wz* self, CmxwEventView* pNativeTarget) {
        GCHandle resultHandle, targetHandle, checkHandle;
        CmxwEventView.delegate_proxy_type proxy;
        checkHandle = (GCHandle)new IntPtr(*(int*)((nint)self+4));
        if (checkHandle.Target == null) {
            proxy = new CmxwEventView.delegate_proxy_type(pNativeTarget);
            targetHandle = (GCHandle)new IntPtr(*(int*)((nint)self+4));
            targetHandle.Target = (object)proxy;
        }
        resultHandle = (GCHandle)new IntPtr(*(int*)((nint)self+4));
        return (CmxwEventView.delegate_proxy_type)resultHandle.Target;
    }

    /// <summary>
    /// Zeroes the four words at offsets 4 through 16 and leaves the first word untouched.
    /// </summary>
    internal static unsafe std.xa* InitEmpty(std.xa* self) {
        *(int*)((nint)self+4) = 0;
        *(int*)((nint)self+8) = 0;
        *(int*)((nint)self+12) = 0;
        *(int*)((nint)self+16) = 0;
        return self;
    }

    internal static unsafe void Destroy(std.xa* self) {
        gji(self);
    }

    /// <summary>
    /// Zeroes the three words at offsets 4, 8 and 12 and leaves the first word untouched.
    /// </summary>
    internal static unsafe xb* InitEmpty(xb* self) {
        *(int*)((nint)self+4) = 0;
        *(int*)((nint)self+8) = 0;
        *(int*)((nint)self+12) = 0;
        return self;
    }

    /// <summary>
    /// The iterator receives the container in word 0 and the start pointer in word 4, the same
    /// two-word layout that IteratorEqual and IteratorNotEqual read. Word 0 is zeroed before the
    /// start-not-after-end check and set only after the check.
    /// </summary>
    internal static unsafe std.wr* Begin(std.xc* self, std.wr* iterator) {
        xh** first;
        first = (xh**)(*(int*)((nint)self+4));
        *(int*)iterator = 0;
        if ((nuint)(nint)first > (uint)(*(int*)((nint)self+8))) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)self;
        *(int*)((nint)iterator+4) = (int)first;
        return iterator;
    }

    /// <summary>
    /// Uses the end pointer at offset 8 with the same check and layout as Begin, so an empty
    /// container gives Begin and End iterators with equal position words.
    /// </summary>
    internal static unsafe std.wr* End(std.xc* self, std.wr* iterator) {
        xh** last;
        last = (xh**)(*(int*)((nint)self+8));
        *(int*)iterator = 0;
        if ((uint)(*(int*)((nint)self+4)) > (nuint)(nint)last) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)self;
        *(int*)((nint)iterator+4) = (int)last;
        return iterator;
    }
}
