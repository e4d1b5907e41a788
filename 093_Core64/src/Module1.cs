/*
 * Provides static helpers that work on raw native memory through pointers, and keeps no state of
 * its own: every value lives in memory the caller passes in. Most helpers are identity functions,
 * such as AddressOf, Forward and ForwardArgument, or casts that read an object's first
 * pointer-sized slot or treat its start address as a sub-object. Destroy, DestroyObject and
 * DestroyElement hand each object type to one external routine per type, so all three paths for a
 * type end in the same call. Allocate and Deallocate pass an element count and a fixed element
 * size to ixu and ize, and the sizes match the strides used by ElementAt and the limits returned
 * by MaxSize. Win32 critical-section and event wrappers need their Construct call before any other
 * use, and their Destroy call ends that use.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Neither _Right nor any byte at self is read or written, so the allocator's memory keeps
    /// whatever it held before. The pointer given is the pointer returned.
    /// </summary>
    internal static unsafe std.ic* ConstructAllocator(std.ic* self, std.ev* _Right) {
        return self;
    }

    /// <summary>
    /// Returns its argument unchanged: the address passed in is the address handed back, null
    /// included.
    /// </summary>
    internal static unsafe j.__l2.gz* AddressOf(j.__l2.gz* _Val) {
        return _Val;
    }

    /// <summary>
    /// The tag is not read. Unlike the other Destroy overloads, this one reads the object's first 8
    /// bytes as a long and passes that value, not the object's address, to mag.
    /// </summary>
    internal static unsafe void Destroy(std.ch tag, j.__l2.gz* obj) {
        mag(*(long*) obj);
    }

    /// <summary>
    /// Returns self without copying anything from _Right.
    /// </summary>
    internal static unsafe std.ie* ConstructAllocator(std.ie* self, std.ev* _Right) {
        return self;
    }

    internal static unsafe h.__l2.gy* AddressOf(h.__l2.gy* _Val) {
        return _Val;
    }

    /// <summary>
    /// The tag is ignored, and obj goes to jae, the same routine that DestroyObject and
    /// DestroyElement use for h.__l2.gy.
    /// </summary>
    internal static unsafe void Destroy(std.ch tag, h.__l2.gy* obj) {
        jae(obj);
    }

    internal static unsafe std.ig* ConstructAllocator(std.ig* self, std.ev* _Right) {
        return self;
    }

    internal static unsafe i.__l2.gx* AddressOf(i.__l2.gx* _Val) {
        return _Val;
    }

    /// <summary>
    /// The tag is ignored, and obj goes to jaa, as in DestroyObject and DestroyElement for this
    /// type.
    /// </summary>
    internal static unsafe void Destroy(std.ch tag, i.__l2.gx* obj) {
        jaa(obj);
    }

    internal static unsafe std.ih* ConstructAllocator(std.ih* self, std.ev* _Right) {
        return self;
    }

    internal static unsafe l.__l2.gw* AddressOf(l.__l2.gw* _Val) {
        return _Val;
    }

    internal static unsafe std.ii* ConstructAllocator(std.ii* self, std.ev* _Right) {
        return self;
    }

    internal static unsafe std.ij* ConstructAllocator(std.ij* self, std.ev* _Right) {
        return self;
    }

    internal static unsafe k.__l2.gv* AddressOf(k.__l2.gv* _Val) {
        return _Val;
    }

    /// <summary>
    /// The tag is ignored, and obj goes to izv, matching DestroyObject and DestroyElement for
    /// k.__l2.gv.
    /// </summary>
    internal static unsafe void Destroy(std.ch tag, k.__l2.gv* obj) {
        izv(obj);
    }

    /// <summary>
    /// Each AsBase overload casts self to std.ev* with no offset, so the code treats the std.ev
    /// part as starting at the derived object's own address.
    /// </summary>
    internal static unsafe std.ev* AsBase(std.ik* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.im* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.ip* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.ir* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.iu* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.iw* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.iy* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.ja* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.jc* self) {
        return (std.ev*)self;
    }

    internal static unsafe std.ev* AsBase(std.je* self) {
        return (std.ev*)self;
    }

    /// <summary>
    /// Forward returns the pointer it was given, so a caller gets back the same address.
    /// </summary>
    internal static unsafe k.__l2.gv* Forward(k.__l2.gv* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Routes the object to izv. The Destroy and DestroyElement overloads for this type do the
    /// same, so any of the three may be used.
    /// </summary>
    internal static unsafe void DestroyObject(k.__l2.gv* _Obj) {
        izv(_Obj);
    }

    internal static unsafe l.__l2.gw* Forward(l.__l2.gw* _Arg) {
        return _Arg;
    }

    internal static unsafe i.__l2.gx* Forward(i.__l2.gx* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(i.__l2.gx* _Obj) {
        jaa(_Obj);
    }

    internal static unsafe h.__l2.gy* Forward(h.__l2.gy* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(h.__l2.gy* _Obj) {
        jae(_Obj);
    }

    internal static unsafe j.__l2.gz* Forward(j.__l2.gz* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(j.__l2.gz* _Obj) {
        // Passes the long stored in the object's first 8 bytes to mag rather than the object's
        // address, like the other two destroy paths for j.__l2.gz.
        mag(*(long*) _Obj);
    }

    internal static unsafe e.__l2.ha* Forward(e.__l2.ha* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(e.__l2.ha* _Obj) {
        jai(_Obj);
    }

    internal static unsafe d.__l2.hb* Forward(d.__l2.hb* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(d.__l2.hb* _Obj) {
        jak(_Obj);
    }

    internal static unsafe f.__l2.hc* Forward(f.__l2.hc* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(f.__l2.hc* _Obj) {
        jam(_Obj);
    }

    internal static unsafe g.__l2.hd* Forward(g.__l2.hd* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyObject(g.__l2.hd* _Obj) {
        jao(_Obj);
    }

    /// <summary>
    /// Returns true for every value, null included, and never reads the tag. Any caller that
    /// branches on the result always takes the true path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(k.__l2.gv* value, std.ac tag) {
        return true;
    }

    /// <summary>
    /// The other allocator is not read, and self comes back untouched.
    /// </summary>
    internal static unsafe std.jf* ConstructAllocator(std.jf* self, std.ev* other) {
        return self;
    }

    internal static unsafe std.jd* ConstructAllocator(std.jd* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(l.__l2.gw* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.jb* ConstructAllocator(std.jb* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(i.__l2.gx* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.iz* ConstructAllocator(std.iz* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(h.__l2.gy* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.ix* ConstructAllocator(std.ix* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(j.__l2.gz* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.iv* ConstructAllocator(std.iv* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(e.__l2.ha* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.it* ConstructAllocator(std.it* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(d.__l2.hb* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.iq* ConstructAllocator(std.iq* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(f.__l2.hc* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.io* ConstructAllocator(std.io* self, std.ev* other) {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckElement(g.__l2.hd* value, std.ac tag) {
        return true;
    }

    internal static unsafe std.il* ConstructAllocator(std.il* self, std.ev* other) {
        return self;
    }

    /// <summary>
    /// Same routine, izv, as Destroy and DestroyObject for this type.
    /// </summary>
    internal static unsafe void DestroyElement(k.__l2.gv* _Obj) {
        izv(_Obj);
    }

    internal static unsafe void DestroyElement(i.__l2.gx* _Obj) {
        jaa(_Obj);
    }

    internal static unsafe void DestroyElement(h.__l2.gy* _Obj) {
        jae(_Obj);
    }

    /// <summary>
    /// Passes the first 8 bytes of the object, read as a long, to mag.
    /// </summary>
    internal static unsafe void DestroyElement(j.__l2.gz* _Obj) {
        mag(*(long*) _Obj);
    }

    internal static unsafe void DestroyElement(e.__l2.ha* _Obj) {
        jai(_Obj);
    }

    internal static unsafe void DestroyElement(d.__l2.hb* _Obj) {
        jak(_Obj);
    }

    internal static unsafe void DestroyElement(f.__l2.hc* _Obj) {
        jam(_Obj);
    }

    internal static unsafe void DestroyElement(g.__l2.hd* _Obj) {
        jao(_Obj);
    }

    /// <summary>
    /// Each ForwardArgument overload returns its argument unchanged.
    /// </summary>
    internal static unsafe g.__l2.hd* ForwardArgument(g.__l2.hd* _Arg) {
        return _Arg;
    }

    internal static unsafe f.__l2.hc* ForwardArgument(f.__l2.hc* _Arg) {
        return _Arg;
    }

    internal static unsafe d.__l2.hb* ForwardArgument(d.__l2.hb* _Arg) {
        return _Arg;
    }

    internal static unsafe e.__l2.ha* ForwardArgument(e.__l2.ha* _Arg) {
        return _Arg;
    }

    internal static unsafe j.__l2.gz* ForwardArgument(j.__l2.gz* _Arg) {
        return _Arg;
    }

    internal static unsafe h.__l2.gy* ForwardArgument(h.__l2.gy* _Arg) {
        return _Arg;
    }

    internal static unsafe i.__l2.gx* ForwardArgument(i.__l2.gx* _Arg) {
        return _Arg;
    }

    internal static unsafe l.__l2.gw* ForwardArgument(l.__l2.gw* _Arg) {
        return _Arg;
    }

    internal static unsafe k.__l2.gv* ForwardArgument(k.__l2.gv* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Writes nothing to self. The object's bytes stay whatever the memory held before the call.
    /// </summary>
    internal static unsafe std.gk* Construct(std.gk* self) {
        return self;
    }

    internal static unsafe std.gl* Construct(std.gl* self) {
        return self;
    }

    internal static unsafe std.kt* Construct(std.kt* self) {
        return self;
    }

    internal static unsafe std.ku* Construct(std.ku* self) {
        return self;
    }

    internal static unsafe std.kw._Bxty* Construct(std.kw._Bxty* self) {
        return self;
    }

    /// <summary>
    /// The Destruct overloads for kw, _Bxty, kx and ky release nothing, so any memory these objects
    /// point to must be freed by other code.
    /// </summary>
    internal static unsafe void Destruct(std.kw._Bxty* self) {
    }

    internal static unsafe void Destruct(std.kw* self) {
    }

    internal static unsafe void Destruct(std.kx* self) {
    }

    internal static unsafe void Destruct(std.ky* self) {
    }

    /// <summary>
    /// Casts self to std.kw* at offset 0, so the storage starts at the first byte of kx.
    /// GetStorageConst returns the same address.
    /// </summary>
    internal static unsafe std.kw* GetStorage(std.kx* self) {
        return (std.kw*)self;
    }

    internal static unsafe std.kw* GetStorage(std.ky* self) {
        return (std.kw*)self;
    }

    /// <summary>
    /// Neither DestroyPointer nor DestroyPointerWith reads or clears *_Ptr. The pointer value is
    /// left as it was.
    /// </summary>
    internal static unsafe void DestroyPointer(std.kt* self, sbyte** _Ptr) {
    }

    internal static unsafe void DestroyPointerWith(std.kt* _Al, sbyte** _Ptr) {
    }

    internal static unsafe void DestroyPointer(std.ku* self, sbyte** _Ptr) {
    }

    internal static unsafe sbyte** AddressOf(sbyte** _Val) {
        return _Val;
    }

    /// <summary>
    /// Returns the same address as GetStorage(ky), so the buffer and the storage overlap from
    /// offset 0.
    /// </summary>
    internal static unsafe std.kw._Bxty* GetBuffer(std.ky* self) {
        return (std.kw._Bxty*)self;
    }

    /// <summary>
    /// Passes the pointer, the count and an element size of 1 to ize, and self is not read. A
    /// 20-byte buffer is therefore released as count 20 with size 1.
    /// </summary>
    internal static unsafe void Deallocate(std.kt* self, sbyte* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 1ul);
    }

    internal static unsafe void Deallocate(std.ku* self, sbyte* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 1ul);
    }

    /// <summary>
    /// GetAllocator casts self, so the allocator sits at offset 0 of kx and ky, at the same address
    /// as their storage.
    /// </summary>
    internal static unsafe std.ku* GetAllocator(std.kx* self) {
        return (std.ku*)self;
    }

    internal static unsafe std.ku* GetAllocator(std.ky* self) {
        return (std.ku*)self;
    }

    internal static unsafe std.kw* GetStorageConst(std.kx* self) {
        return (std.kw*)self;
    }

    internal static unsafe std.kw* GetStorageConst(std.ky* self) {
        return (std.kw*)self;
    }

    /// <summary>
    /// Copies exactly one byte. Both pointers must be valid, and passing the same pointer twice
    /// leaves the byte as it was.
    /// </summary>
    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) {
        *_Left = *_Right;
    }

    internal static unsafe sbyte* AddressOf(sbyte* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Treats the memory at self as a Win32 _RTL_CRITICAL_SECTION and initializes it. This must run
    /// before UnlockCriticalSection or DestroyCriticalSection, and self must be large enough for
    /// that structure.
    /// </summary>
    internal static unsafe CriticalSection* ConstructCriticalSection(CriticalSection* self) {
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return self;
    }

    /// <summary>
    /// After DeleteCriticalSection the section cannot be used until ConstructCriticalSection runs
    /// on it again.
    /// </summary>
    internal static unsafe void DestroyCriticalSection(CriticalSection* self) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
    }

    /// <summary>
    /// Under the Win32 rules, the calling thread must own the section when it calls this, and each
    /// Leave undoes one earlier Enter.
    /// </summary>
    internal static unsafe void UnlockCriticalSection(CriticalSection* self) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)self);
    }

    /// <summary>
    /// Stores the handle from CreateEventW, made with default security and no name, in self's first
    /// pointer slot. If manualResetEvent is true, the event stays signaled until ClearEvent; if
    /// false, it resets itself after releasing one waiting thread. initalState true creates it
    /// signaled.
    /// </summary>
    internal static unsafe Event* ConstructEvent(Event* self, [MarshalAs(UnmanagedType.U1)] bool manualResetEvent, [MarshalAs(UnmanagedType.U1)] bool initalState) {
        *(void**) self = CreateEventW((_SECURITY_ATTRIBUTES*)null, manualResetEvent ? 1 : 0, initalState ? 1 : 0, (char*)null);
        return self;
    }

    /// <summary>
    /// Closes the stored handle but leaves the slot unchanged. Signal, Clear and GetEventHandle
    /// must not be used again until ConstructEvent runs.
    /// </summary>
    internal static unsafe void DestroyEvent(Event* self) {
        CloseHandle(*(void**) self);
    }

    /// <summary>
    /// Passes the handle from the first slot to SetEvent, which signals the event. ClearEvent does
    /// the opposite with ResetEvent.
    /// </summary>
    internal static unsafe void SignalEvent(Event* self) {
        SetEvent(*(void**) self);
    }

    internal static unsafe void ClearEvent(Event* self) {
        ResetEvent(*(void**) self);
    }

    /// <summary>
    /// Returns the raw handle without giving up ownership, so DestroyEvent still closes it and the
    /// caller must not close it too.
    /// </summary>
    internal static unsafe void* GetEventHandle(Event* self) {
        return *(void**) self;
    }

    /// <summary>
    /// Reads the buffer pointer stored in self's first 8 bytes. GetFlexOutStringBuffer reads the
    /// same slot as a char*.
    /// </summary>
    internal static unsafe sbyte* GetFlexInStringBuffer(FlexInString* self) {
        return *(sbyte**) self;
    }

    /// <summary>
    /// Neither self nor ptr is used, so no memory is freed here.
    /// </summary>
    internal static unsafe void ReleaseString(c.__l8.li* self, char* ptr) {
    }

    internal static unsafe char* GetFlexOutStringBuffer(FlexOutString* self) {
        return *(char**) self;
    }

    /// <summary>
    /// The const and non-const variants read the same first slot and return the same pointer.
    /// </summary>
    internal static unsafe char* GetWideString(std.hf* self) {
        return *(char**) self;
    }

    internal static unsafe char* GetWideStringConst(std.hf* self) {
        return *(char**) self;
    }

    /// <summary>
    /// Reads the narrow string pointer from self's first slot. The const variant returns the same
    /// value.
    /// </summary>
    internal static unsafe sbyte* GetNarrowString(std.hg* self) {
        return *(sbyte**) self;
    }

    internal static unsafe sbyte* GetNarrowStringConst(std.hg* self) {
        return *(sbyte**) self;
    }

    internal static unsafe char* GetWideString(std.hk* self) {
        return *(char**) self;
    }

    internal static unsafe sbyte* GetNarrowString(std.hl* self) {
        return *(sbyte**) self;
    }

    internal static unsafe std.hf* Forward(std.hf* _Arg) {
        return _Arg;
    }

    internal static unsafe std.hg* Forward(std.hg* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Exchanges the two stored pointers through a temporary. If both arguments point to the same
    /// slot, the value stays unchanged.
    /// </summary>
    internal static unsafe void Swap(std._Ref_count_base** _Left, std._Ref_count_base** _Right) {
        std._Ref_count_base* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void Swap(char** _Left, char** _Right) {
        char* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe std._Ref_count_base** Forward(std._Ref_count_base** _Arg) {
        return _Arg;
    }

    internal static unsafe char** Forward(char** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Releases nothing.
    /// </summary>
    internal static unsafe void Destruct(std.ll* self) {
    }

    /// <summary>
    /// GetPointer and GetDeleter both return self's own address, so the stored pointer occupies
    /// offset 0 and the deleter has no bytes of its own.
    /// </summary>
    internal static unsafe char** GetPointer(std.ln* self) {
        return (char**)self;
    }

    internal static unsafe std.lj* GetDeleter(std.ln* self) {
        return (std.lj*)self;
    }

    internal static unsafe std.lj* GetDeleterConst(std.ln* self) {
        return (std.lj*)self;
    }

    internal static unsafe char** GetPointer(std.lo* self) {
        return (char**)self;
    }

    internal static unsafe c.__l8.li* GetDeleter(std.lo* self) {
        return (c.__l8.li*)self;
    }

    internal static unsafe c.__l8.li* GetDeleterConst(std.lo* self) {
        return (c.__l8.li*)self;
    }

    internal static unsafe sbyte** GetPointer(std.lp* self) {
        return (sbyte**)self;
    }

    internal static unsafe std.lh* GetDeleter(std.lp* self) {
        return (std.lh*)self;
    }

    internal static unsafe std.lh* GetDeleterConst(std.lp* self) {
        return (std.lh*)self;
    }

    /// <summary>
    /// Passes _Ptr to odv. The deleter object is not read, so every instance deletes the same way.
    /// </summary>
    internal static unsafe void DeleteBuffer(std.lh* self, sbyte* _Ptr) {
        odv((void*)_Ptr);
    }

    internal static unsafe void DeleteBuffer(std.lj* self, char* _Ptr) {
        odv((void*)_Ptr);
    }

    internal static unsafe std.lj* AddressOf(std.lj* _Val) {
        return _Val;
    }

    /// <summary>
    /// Copies the 8-byte pointer value into self's first slot. The tag and _Val1 are not read,
    /// which fits a deleter that occupies no storage. The source variable keeps its value.
    /// </summary>
    internal static unsafe std.ln* ConstructPair(std.ln* self, std._One_then_variadic_args_t tag, std.lj* _Val1, char** pointer) {
        *(long*) self = *(long*) pointer;
        return self;
    }

    internal static unsafe c.__l8.li* AddressOf(c.__l8.li* _Val) {
        return _Val;
    }

    /// <summary>
    /// Same layout as the other ConstructPair overloads: only the pointer is stored, at offset 0.
    /// </summary>
    internal static unsafe std.lo* ConstructPair(std.lo* self, std._One_then_variadic_args_t tag, c.__l8.li* _Val1, char** pointer) {
        *(long*) self = *(long*) pointer;
        return self;
    }

    internal static unsafe std.lh* AddressOf(std.lh* _Val) {
        return _Val;
    }

    internal static unsafe std.lp* ConstructPair(std.lp* self, std._One_then_variadic_args_t tag, std.lh* _Val1, sbyte** pointer) {
        *(long*) self = *(long*) pointer;
        return self;
    }

    internal static unsafe std.lj* Forward(std.lj* _Arg) {
        return _Arg;
    }

    internal static unsafe c.__l8.li* Forward(c.__l8.li* _Arg) {
        return _Arg;
    }

    internal static unsafe std.lh* Forward(std.lh* _Arg) {
        return _Arg;
    }

    internal static unsafe sbyte** Forward(sbyte** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Ignores both arguments.
    /// </summary>
    internal static unsafe void DoNothing(void* first, void* second) {
    }

    /// <summary>
    /// Returns null for any typeInfo, so no deleter is reported for any type.
    /// </summary>
    internal static unsafe void* QueryDeleter(std._Ref_count_base* self, type_info* typeInfo) {
        return null;
    }

    /// <summary>
    /// Writes the bits of _Value through an int view, which leaves them unchanged. 4294967295 is
    /// written as int -1 and reads back through the uint pointer as 4294967295.
    /// </summary>
    internal static unsafe void StoreCounter(uint* _Counter, uint _Value) {
        *(int*) _Counter = (int)_Value;
    }

    internal static unsafe sbyte** ForwardArgument(sbyte** _Arg) {
        return _Arg;
    }

    internal static unsafe void Swap(sbyte** _Left, sbyte** _Right) {
        sbyte* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Clamps a value into 0..99. For example, 150 becomes 99, -3 becomes 0 and 42 stays 42.
    /// </summary>
    internal static short ClampVersionPiece(short versionPiece) {
        if (versionPiece > 99) {
            return 99;
        }

        short result;
        if (versionPiece >= 0) {
            result = (short)versionPiece;
        }
        else {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Passes self to kap.
    /// </summary>
    internal static unsafe void Destruct(std.mj* self) {
        kap(self);
    }

    /// <summary>
    /// Casts self to std.mn* and passes it to kav before returning self, so the mn part is taken to
    /// start at mm's address.
    /// </summary>
    internal static unsafe std.mm* Construct(std.mm* self) {
        kav((std.mn*)self);
        return self;
    }

    /// <summary>
    /// Reads the base address from self's first 8 bytes and adds _Pos times 24. _Pos 3 gives base
    /// plus 72. Nothing checks the range, so _Pos must be below the element count.
    /// </summary>
    internal static unsafe std.mk* ElementAt(std.mj* self, ulong _Pos) {
        return (std.mk*)(*(long*) self + (long)(_Pos * 24ul));
    }

    /// <summary>
    /// Releases memory with element size 24, the same stride ElementAt uses for std.mk.
    /// </summary>
    internal static unsafe void Deallocate(std.mp* self, std.mk* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 24ul);
    }

    internal static unsafe std.mk** GetFirstPointer(std.mr* self) {
        return (std.mk**)self;
    }

    internal static unsafe std.mk** GetFirstPointerConst(std.mr* self) {
        return (std.mk**)self;
    }

    internal static unsafe std.mp* GetAllocator(std.mr* self) {
        return (std.mp*)self;
    }

    internal static unsafe void Destruct(std.mr* self) {
    }

    /// <summary>
    /// Neither _First nor _Last is read, and no element in the range is touched.
    /// </summary>
    internal static unsafe void DestroyRange(std.mj* self, std.mk* _First, std.mk* _Last) {
    }

    /// <summary>
    /// Builds a new flag set from bits of _Mode. Bits other than 1, 2, 4 and 8 are dropped.
    /// </summary>
    internal static unsafe int TranslateMode(std.hi* self, int _Mode) {
        int flags = 0;
        int initial;
        // When bit 1 is absent, the result starts at 4 instead of 0.
        if ((_Mode & 1) != 0) {
            initial = flags;
        }
        else {
            initial = 4;
        }

        flags = initial;
        // When bit 2 is absent, 2 is added. Traced results: 1 gives 2, 0 gives 6 and 3 gives 0.
        if ((_Mode & 2) == 0) {
            flags |= 2;
        }

        // Bit 8 passes through as 8, and bit 4 becomes 16. For example, 9 gives 10 and 4 gives 4,
        // then 6, then 22.
        if ((_Mode & 8) != 0) {
            flags |= 8;
        }

        if ((_Mode & 4) != 0) {
            flags |= 16;
        }

        return flags;
    }

    internal static unsafe std.mp* GetAllocator(std.ms* self) {
        return (std.mp*)self;
    }

    /// <summary>
    /// Returns self cast to std.mt*, so the data block starts at offset 0. The const variant
    /// returns the same address.
    /// </summary>
    internal static unsafe std.mt* GetData(std.mr* self) {
        return (std.mt*)self;
    }

    internal static unsafe std.mt* GetDataConst(std.mr* self) {
        return (std.mt*)self;
    }

    /// <summary>
    /// Releases memory with element size 24, matching std.mk.
    /// </summary>
    internal static unsafe void Deallocate(std.mu* self, std.mk* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 24ul);
    }

    internal static unsafe std.mt* GetData(std.ms* self) {
        return (std.mt*)self;
    }

    internal static unsafe std.mt* GetDataConst(std.ms* self) {
        return (std.mt*)self;
    }

    internal static unsafe void DestroyRange(std.mk* _First, std.mk* _Last, std.mp* _Al) {
    }

    internal static unsafe std.mp* AsConst(std.mp* self) {
        return self;
    }

    /// <summary>
    /// Destruct for mz, na and nb each pass the same address, cast to std.nb*, to kcp, so all three
    /// end in the same call.
    /// </summary>
    internal static unsafe void Destruct(std.mz* self) {
        kcp((std.nb*)self);
    }

    internal static unsafe std.mu* AsConst(std.mu* self) {
        return self;
    }

    internal static unsafe void Destruct(std.na* self) {
        kcp((std.nb*)self);
    }

    internal static unsafe void Destruct(std.nb* self) {
        kcp(self);
    }

    /// <summary>
    /// ReleaseBase does nothing.
    /// </summary>
    internal static unsafe void ReleaseBase(std.na* self) {
    }

    /// <summary>
    /// Element size 4 matches the uint stride used by ElementAt(nb) and Advance.
    /// </summary>
    internal static unsafe void Deallocate(std.nc* self, uint* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 4ul);
    }

    /// <summary>
    /// Casts self so the first-element pointer sits at offset 0.
    /// </summary>
    internal static unsafe uint** GetFirstPointer(std.nd* self) {
        return (uint**)self;
    }

    internal static unsafe std.nc* GetAllocator(std.nd* self) {
        return (std.nc*)self;
    }

    internal static unsafe void Destruct(std.nd* self) {
    }

    internal static unsafe void DestroyRange(std.nb* self, uint* _First, uint* _Last) {
    }

    internal static unsafe std.nc* GetAllocator(std.ne* self) {
        return (std.nc*)self;
    }

    internal static unsafe void Deallocate(std.nf* self, uint* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 4ul);
    }

    internal static unsafe std.ng* GetData(std.nd* self) {
        return (std.ng*)self;
    }

    internal static unsafe std.ng* GetData(std.ne* self) {
        return (std.ng*)self;
    }

    internal static unsafe void DestroyRange(std.mk* _First, std.mk* _Last, std.mp* _Al, std.ab tag) {
    }

    internal static unsafe void DestroyRange(uint* _First, uint* _Last, std.nc* _Al) {
    }

    internal static unsafe void Destruct(std.nk* self) {
        kdw(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.ml* self) {
        // Checks whether the first 8 bytes are zero. GetRoot reads the same slot, so IsEmpty is
        // true exactly when GetRoot would return null.
        return *(long*) self == 0;
    }

    internal static unsafe std._Root_node* GetRoot(std.ml* self) {
        return *(std._Root_node**) self;
    }

    internal static unsafe void Destruct(std.nl* self) {
        kdy(self);
    }

    internal static unsafe std.nm* Construct(std.nm* self) {
        return self;
    }

    /// <summary>
    /// The element size of 16 is the same one Allocate(nn) and ElementAt(nk) use for _Grp_t.
    /// </summary>
    internal static unsafe void Deallocate(std.nn* self, std.ni._Grp_t* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 16ul);
    }

    internal static unsafe std.ni._Grp_t** GetFirstPointer(std.np* self) {
        return (std.ni._Grp_t**)self;
    }

    internal static unsafe std.nn* GetAllocator(std.np* self) {
        return (std.nn*)self;
    }

    internal static unsafe void Destruct(std.np* self) {
    }

    internal static unsafe void DestroyRange(std.nk* self, std.ni._Grp_t* _First, std.ni._Grp_t* _Last) {
    }

    /// <summary>
    /// Element size 16 matches Allocate(nq) for _Loop_vals_t.
    /// </summary>
    internal static unsafe void Deallocate(std.nq* self, std._Loop_vals_t* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 16ul);
    }

    internal static unsafe std._Loop_vals_t** GetFirstPointer(std.ns* self) {
        return (std._Loop_vals_t**)self;
    }

    internal static unsafe std.nq* GetAllocator(std.ns* self) {
        return (std.nq*)self;
    }

    internal static unsafe void Destruct(std.ns* self) {
    }

    internal static unsafe void DestroyRange(std.nl* self, std._Loop_vals_t* _First, std._Loop_vals_t* _Last) {
    }

    /// <summary>
    /// Reads the base address from the first slot and adds _Pos times 4. _Pos 5 gives base plus 20,
    /// and _Pos must be in range.
    /// </summary>
    internal static unsafe uint* ElementAt(std.nb* self, ulong _Pos) {
        return (uint*)(*(long*) self + (long)(_Pos * 4ul));
    }

    /// <summary>
    /// Copies the data pointer from self's first 8 bytes into the iterator, so the begin iterator
    /// holds the same address as GetData(nb).
    /// </summary>
    internal static unsafe std.nt* Begin(std.nb* self, std.nt* iterator) {
        *(long*) iterator = *(long*) self;
        return iterator;
    }

    /// <summary>
    /// Rounds up to whole 32-bit words: adding 31 before shifting right by 5 divides by 32 and
    /// rounds up. 0 gives 0, 1 gives 1, 32 gives 1 and 33 gives 2.
    /// </summary>
    internal static ulong WordCount(ulong _Count) {
        return (_Count + 31ul) >> 5;
    }

    internal static unsafe void ReleaseStorage(std.na* self) {
    }

    /// <summary>
    /// Returns ulong.MaxValue as the size limit.
    /// </summary>
    internal static unsafe ulong MaxSize(std.mz* self) {
        return 18446744073709551615ul;
    }

    internal static unsafe std.nn* GetAllocator(std.nu* self) {
        return (std.nn*)self;
    }

    internal static unsafe std.nv* GetData(std.np* self) {
        return (std.nv*)self;
    }

    internal static unsafe void Deallocate(std.nw* self, std.ni._Grp_t* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 16ul);
    }

    internal static unsafe std.nq* GetAllocator(std.nx* self) {
        return (std.nq*)self;
    }

    internal static unsafe std._Loop_vals_t** GetFirstPointerConst(std.ns* self) {
        return (std._Loop_vals_t**)self;
    }

    internal static unsafe std.ny* GetData(std.ns* self) {
        return (std.ny*)self;
    }

    /// <summary>
    /// 1152921504606846975 is ulong.MaxValue divided by 16, rounded down, which fits the 16-byte
    /// _Loop_vals_t elements.
    /// </summary>
    internal static unsafe ulong MaxSize(std.nl* self) {
        return 1152921504606846975ul;
    }

    internal static unsafe void Deallocate(std.nz* self, std._Loop_vals_t* _Ptr, ulong _Count) {
        ize((void*)_Ptr, _Count, 16ul);
    }

    /// <summary>
    /// Iterators compare only the address in their first 8 bytes. CheckCompatible does nothing, so
    /// iterators from different containers also compare by address alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.lx* self, std.lx* _Right) {
        return *(long*) self != *(long*) _Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.lx* self, std.lx* _Right) {
        return *(long*) self == *(long*) _Right;
    }

    /// <summary>
    /// Moves the stored address by _Off times 4 bytes, so _Off counts uint elements. An _Off of -2
    /// moves back 8 bytes.
    /// </summary>
    internal static unsafe std.nt* Advance(std.nt* self, long _Off) {
        *(long*) self += _Off * 4L;
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator position. _Pvector is not read.
    /// </summary>
    internal static unsafe std.nt* ConstructIterator(std.nt* self, uint* _Parg, std._Container_base0* _Pvector) {
        *(uint**)self = _Parg;
        return self;
    }

    internal static unsafe uint** GetFirstPointerConst(std.nd* self) {
        return (uint**)self;
    }

    /// <summary>
    /// 4611686018427387903 is ulong.MaxValue divided by 4, rounded down, for 4-byte uint elements.
    /// </summary>
    internal static unsafe ulong MaxSize(std.nb* self) {
        return 4611686018427387903ul;
    }

    internal static unsafe std.nv* GetData(std.nu* self) {
        return (std.nv*)self;
    }

    internal static unsafe std.ny* GetData(std.nx* self) {
        return (std.ny*)self;
    }

    internal static unsafe ulong MaxSize(std.nq* self, std._Nil nil) {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Passes the count, the element size 16 and true to ixu and casts the result. Memory from here
    /// must go back through Deallocate with the same count so the sizes match.
    /// </summary>
    internal static unsafe std._Loop_vals_t* Allocate(std.nq* self, ulong _Count) {
        return (std._Loop_vals_t*)ixu(_Count, 16ul, true);
    }

    internal static unsafe std.ny* GetDataConst(std.ns* self) {
        return (std.ny*)self;
    }

    internal static unsafe std.nq* GetAllocatorConst(std.ns* self) {
        return (std.nq*)self;
    }

    internal static unsafe void CheckCompatible(std.lx* self, std.lx* other) {
    }

    /// <summary>
    /// Same arithmetic as Advance(nt): each unit of _Off is 4 bytes.
    /// </summary>
    internal static unsafe std.lx* Advance(std.lx* self, long _Off) {
        *(long*) self += _Off * 4L;
        return self;
    }

    internal static unsafe std.lx* ConstructIterator(std.lx* self, uint* _Parg, std._Container_base0* _Pvector) {
        *(uint**)self = _Parg;
        return self;
    }

    internal static unsafe ulong MaxSize(std.nc* self, std._Nil nil) {
        return 4611686018427387903ul;
    }

    internal static unsafe std.ng* GetDataConst(std.nd* self) {
        return (std.ng*)self;
    }

    internal static unsafe std.nc* GetAllocatorConst(std.nd* self) {
        return (std.nc*)self;
    }

    internal static unsafe std.ny* GetDataConst(std.nx* self) {
        return (std.ny*)self;
    }

    internal static unsafe std.nq* GetAllocatorConst(std.nx* self) {
        return (std.nq*)self;
    }

    internal static unsafe ulong MaxSizeOf(std.nz* _Al) {
        return 1152921504606846975ul;
    }

    internal static unsafe std._Loop_vals_t* Allocate(std.nz* self, ulong _Count) {
        return (std._Loop_vals_t*)ixu(_Count, 16ul, true);
    }

    internal static unsafe std.ng* GetDataConst(std.ne* self) {
        return (std.ng*)self;
    }

    internal static unsafe std.nc* GetAllocatorConst(std.ne* self) {
        return (std.nc*)self;
    }

    internal static unsafe ulong MaxSizeOf(std.nf* _Al) {
        return 4611686018427387903ul;
    }

    /// <summary>
    /// Passes the count, the element size 4 and true to ixu. Deallocate(nc) releases with the same
    /// size.
    /// </summary>
    internal static unsafe uint* Allocate(std.nc* self, ulong _Count) {
        return (uint*)ixu(_Count, 4ul, true);
    }

    internal static unsafe ulong MaxSize(std.nz* self) {
        return 1152921504606846975ul;
    }

    internal static unsafe ulong MaxSize(std.nf* self) {
        return 4611686018427387903ul;
    }

    internal static unsafe uint* Allocate(std.nf* self, ulong _Count) {
        return (uint*)ixu(_Count, 4ul, true);
    }

    /// <summary>
    /// Passes the error code to oep. self is not read.
    /// </summary>
    internal static unsafe void ThrowRegexError(std.my* self, std.regex_constants.error_type error) {
        oep(error);
    }

    /// <summary>
    /// Passes the value in self's first slot, and 0, to lbh, then zeroes the slot so that later
    /// reads of it find null.
    /// </summary>
    internal static unsafe void DiscardPattern(std.oc* self) {
        lbh(*(long*) self, 0L);
        *(long*) self = 0L;
    }

    /// <summary>
    /// Calls klb with _N_end first and reads the root pointer from the first slot only after it
    /// returns, so the result reflects any write klb makes to that slot.
    /// </summary>
    internal static unsafe std._Root_node* EndPattern(std.oc* self) {
        klb(self, std._Node_type._N_end);
        return *(std._Root_node**) self;
    }

    internal static unsafe void DestroyRange(uint* _First, uint* _Last, std.nc* _Al, std.ab tag) {
    }

    /// <summary>
    /// Builds a default tag and hands the range, the count and the allocator to kle.
    /// </summary>
    internal static unsafe void ValueConstructRange(std._Loop_vals_t* _First, ulong _Count, std.nq* _Al) {
        std.ac tag = default(std.ac);
        kle(_First, _Count, _Al, tag);
    }

    internal static unsafe void DestroyRange(std.ni._Grp_t* _First, std.ni._Grp_t* _Last, std.nn* _Al) {
    }

    internal static unsafe void DestroyRange(std._Loop_vals_t* _First, std._Loop_vals_t* _Last, std.nq* _Al) {
    }

    internal static unsafe uint* AddressOf(uint* _Val) {
        return _Val;
    }

    /// <summary>
    /// Builds a default tag and forwards to kln. _Pval points to the value for the _Count elements
    /// starting at _First.
    /// </summary>
    internal static unsafe void FillRange(uint* _First, ulong _Count, uint* _Pval, std.nc* _Al) {
        std.ac tag = default(std.ac);
        kln(_First, _Count, _Pval, _Al, tag);
    }

    internal static unsafe std.nn* AsConst(std.nn* self) {
        return self;
    }

    /// <summary>
    /// Uses a 16-byte stride from the base address in the first slot. _Pos 2 gives base plus 32.
    /// </summary>
    internal static unsafe std.ni._Grp_t* ElementAt(std.nk* self, ulong _Pos) {
        return (std.ni._Grp_t*)(*(long*) self + (long)(_Pos * 16ul));
    }

    internal static unsafe std.nq* AsConst(std.nq* self) {
        return self;
    }

    internal static unsafe std.nc* AsConst(std.nc* self) {
        return self;
    }

    internal static unsafe std.nw* AsConst(std.nw* self) {
        return self;
    }

    /// <summary>
    /// Same arithmetic as ElementAt(mj), with a 24-byte stride from the stored base.
    /// </summary>
    internal static unsafe std.mk* ElementAtConst(std.mj* self, ulong _Pos) {
        return (std.mk*)(*(long*) self + (long)(_Pos * 24ul));
    }

    internal static unsafe std.nz* AsConst(std.nz* self) {
        return self;
    }

    /// <summary>
    /// Reads the data pointer from the first slot, unlike GetData(nd), which returns self cast.
    /// </summary>
    internal static unsafe uint* GetData(std.od* self) {
        return *(uint**) self;
    }

    internal static unsafe std.nf* AsConst(std.nf* self) {
        return self;
    }

    internal static unsafe std.ni._Grp_t** GetFirstPointerConst(std.np* self) {
        return (std.ni._Grp_t**)self;
    }

    internal static unsafe ulong MaxSize(std.nk* self) {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Casts self to std.ly* and delegates the move to kjx, then returns self so calls can be
    /// chained.
    /// </summary>
    internal static unsafe std.lz* Advance(std.lz* self, long _Off) {
        kjx((std.ly*)self, _Off);
        return self;
    }

    /// <summary>
    /// Reads the same slot that ElementAt(nb) uses as its base, so ElementAt(self, 0) equals
    /// GetData(self).
    /// </summary>
    internal static unsafe uint* GetData(std.nb* self) {
        return *(uint**) self;
    }

    internal static unsafe ulong MaxSize(std.nn* self, std._Nil nil) {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Element size 16 matches Deallocate(nn) and Deallocate(nw).
    /// </summary>
    internal static unsafe std.ni._Grp_t* Allocate(std.nn* self, ulong _Count) {
        return (std.ni._Grp_t*)ixu(_Count, 16ul, true);
    }

    internal static unsafe std.nv* GetDataConst(std.np* self) {
        return (std.nv*)self;
    }

    internal static unsafe std.nn* GetAllocatorConst(std.np* self) {
        return (std.nn*)self;
    }

    /// <summary>
    /// 768614336404564650 is ulong.MaxValue divided by 24, rounded down, for the 24-byte std.mk
    /// stride.
    /// </summary>
    internal static unsafe ulong MaxSize(std.mj* self) {
        return 768614336404564650ul;
    }

    /// <summary>
    /// Both helpers return self cast, so the data block and the allocator share offset 0.
    /// </summary>
    internal static unsafe std.nv* GetDataConst(std.nu* self) {
        return (std.nv*)self;
    }

    internal static unsafe std.nn* GetAllocatorConst(std.nu* self) {
        return (std.nn*)self;
    }
}
