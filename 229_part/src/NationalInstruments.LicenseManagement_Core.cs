/*
 * Pointer-level helpers over native memory layouts. Many simply return their argument, some
 * predicates return true whatever they are given, and several destroy-style wrappers forward an
 * object to another routine (cdh, cdf, cdd, cdb, ccx, cct, cco, fcx or fcy). The rest read fields
 * at fixed offsets, swap or move pairs of 32-bit words (a data pointer at offset 0 and a
 * _Ref_count_base pointer at offset 4), pass an old control word to cwm before storing a new pair,
 * wrap Win32 critical-section and event calls, measure zero-terminated UTF-16 strings, and clamp
 * or parse version numbers. Pointer fields are read and written as 32-bit ints throughout, so
 * every layout here assumes 4-byte pointers. Critical sections and events must be set up with cys
 * or cyw before the other wrappers touch them, and torn down with cyt or cyx.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns true for any argument, including null. The U1 marshalling hands native callers a
    /// one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckz(f.__l2.hc* _Arg)
    {
        return true;
    }

    /// <summary>
    /// Returns t unchanged and never reads _Right. The other (t, _Right) members that return t
    /// behave the same way.
    /// </summary>
    internal unsafe static std.hz* cla(std.hz* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool clc(g.__l2.hd* _Arg)
    {
        return true;
    }

    internal unsafe static std.hy* cld(std.hy* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static std.hy* clf(std.hy* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static g.__l2.hd* clh(g.__l2.hd* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The std.ch argument is never read; releasing the object at t is left entirely to cdh.
    /// </summary>
    internal unsafe static void cli(std.ch __unnamed000, g.__l2.hd* t)
    {
        cdh(t);
    }

    internal unsafe static std.hz* cll(std.hz* t, std.ev* _Right)
    {
        return t;
    }

    /// <summary>
    /// Identity pass-through: the pointer comes back unchanged and nothing is checked or adjusted.
    /// </summary>
    internal unsafe static f.__l2.hc* cln(f.__l2.hc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same shape as cli, but the object goes to cdf.
    /// </summary>
    internal unsafe static void clo(std.ch __unnamed000, f.__l2.hc* t)
    {
        cdf(t);
    }

    internal unsafe static std.ia* clr(std.ia* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static d.__l2.hb* clt(d.__l2.hb* _Val)
    {
        return _Val;
    }

    internal unsafe static void clu(std.ch __unnamed000, d.__l2.hb* t)
    {
        cdd(t);
    }

    internal unsafe static std.ib* clx(std.ib* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static e.__l2.ha* clz(e.__l2.ha* _Val)
    {
        return _Val;
    }

    internal unsafe static void cma(std.ch __unnamed000, e.__l2.ha* t)
    {
        cdb(t);
    }

    internal unsafe static std.ic* cmd(std.ic* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static j.__l2.gz* cmf(j.__l2.gz* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Unlike the sibling wrappers, this reads the first 32-bit int of the object and passes that
    /// value to fcx, not the pointer itself.
    /// </summary>
    internal unsafe static void cmg(std.ch __unnamed000, j.__l2.gz* t)
    {
        fcx(*(int*)t);
    }

    internal unsafe static std.ie* cmj(std.ie* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static h.__l2.gy* cml(h.__l2.gy* _Val)
    {
        return _Val;
    }

    internal unsafe static void cmm(std.ch __unnamed000, h.__l2.gy* t)
    {
        ccx(t);
    }

    internal unsafe static std.ig* cmp(std.ig* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static i.__l2.gx* cmr(i.__l2.gx* _Val)
    {
        return _Val;
    }

    internal unsafe static void cms(std.ch __unnamed000, i.__l2.gx* t)
    {
        cct(t);
    }

    internal unsafe static std.ih* cmv(std.ih* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static l.__l2.gw* cmx(l.__l2.gw* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Uses two fields. The int at offset 0 is first passed to fcw, and fcw's result goes to fcy
    /// along with the int at offset 4, so fcw always runs before fcy.
    /// </summary>
    internal unsafe static void cmy(std.ch __unnamed000, l.__l2.gw* t)
    {
        fcy(fcw(*(int*)t), *(int*)((nint)t + 4));
    }

    internal unsafe static std.ii* cnb(std.ii* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static std.ij* cnh(std.ij* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static k.__l2.gv* cnj(k.__l2.gv* _Val)
    {
        return _Val;
    }

    internal unsafe static void cnk(std.ch __unnamed000, k.__l2.gv* t)
    {
        cco(t);
    }

    /// <summary>
    /// Returns the address 4 bytes past t as a std.ev pointer; for example, t at 0x1000 gives
    /// 0x1004. hlb through hlr repeat this offset for their own types.
    /// </summary>
    internal unsafe static std.ev* hkz(std.ho* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hlb(std.hp* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hld(std.hq* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hlf(std.hr* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hlh(std.hs* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hlj(std.ht* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hll(std.hu* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hln(std.hv* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hlp(std.hw* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    internal unsafe static std.ev* hlr(std.hx* t)
    {
        return (std.ev*)((nint)t + 4);
    }

    /// <summary>
    /// Unlike hkz through hlr, the std.ev view here starts at offset 0, so the same address comes
    /// back with a different type. hlv through hml do the same.
    /// </summary>
    internal unsafe static std.ev* hlt(std.ik* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hlv(std.im* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hlx(std.ip* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hlz(std.ir* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hmb(std.iu* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hmd(std.iw* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hmf(std.iy* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hmh(std.ja* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hmj(std.jc* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static std.ev* hml(std.je* t)
    {
        return (std.ev*)t;
    }

    internal unsafe static k.__l2.gv* cnn(k.__l2.gv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same release path as cnk, but without the unused std.ch argument.
    /// </summary>
    internal unsafe static void cno(k.__l2.gv* _Obj)
    {
        cco(_Obj);
    }

    internal unsafe static l.__l2.gw* cnr(l.__l2.gw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same two-step release as cmy: fcw converts the first field, then fcy gets that result and
    /// the second field.
    /// </summary>
    internal unsafe static void cns(l.__l2.gw* _Obj)
    {
        fcy(fcw(*(int*)_Obj), *(int*)((nint)_Obj + 4));
    }

    internal unsafe static i.__l2.gx* cnt(i.__l2.gx* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void cnu(i.__l2.gx* _Obj)
    {
        cct(_Obj);
    }

    internal unsafe static h.__l2.gy* cnv(h.__l2.gy* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void cnw(h.__l2.gy* _Obj)
    {
        ccx(_Obj);
    }

    internal unsafe static j.__l2.gz* cnx(j.__l2.gz* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Passes the stored int value to fcx, as cmg does, not the pointer.
    /// </summary>
    internal unsafe static void cny(j.__l2.gz* _Obj)
    {
        fcx(*(int*)_Obj);
    }

    internal unsafe static e.__l2.ha* cnz(e.__l2.ha* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void coa(e.__l2.ha* _Obj)
    {
        cdb(_Obj);
    }

    internal unsafe static d.__l2.hb* cob(d.__l2.hb* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void coc(d.__l2.hb* _Obj)
    {
        cdd(_Obj);
    }

    internal unsafe static f.__l2.hc* cod(f.__l2.hc* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void coe(f.__l2.hc* _Obj)
    {
        cdf(_Obj);
    }

    internal unsafe static g.__l2.hd* cof(g.__l2.hd* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void cog(g.__l2.hd* _Obj)
    {
        cdh(_Obj);
    }

    /// <summary>
    /// Returns true whatever the argument and tag are; none of the tagged predicates below read
    /// either parameter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckb(k.__l2.gv* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.jf* coh(std.jf* t, std.ev* _Right)
    {
        return t;
    }

    internal unsafe static std.jd* coj(std.jd* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckh(l.__l2.gw* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.jb* col(std.jb* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckk(i.__l2.gx* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.iz* con(std.iz* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckn(h.__l2.gy* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.ix* cop(std.ix* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckq(j.__l2.gz* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.iv* cor(std.iv* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckt(e.__l2.ha* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.it* cot(std.it* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckw(d.__l2.hb* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.iq* cov(std.iq* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ckz(f.__l2.hc* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.io* cox(std.io* t, std.ev* _Right)
    {
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool clc(g.__l2.hd* _Arg, std.ac _Tag)
    {
        return true;
    }

    internal unsafe static std.il* coz(std.il* t, std.ev* _Right)
    {
        return t;
    }

    /// <summary>
    /// cqf through cqo repeat, for each of the nine object types, the same forwarding used by the
    /// std.ch-taking wrappers and the co* single-argument wrappers.
    /// </summary>
    internal unsafe static void cqf(k.__l2.gv* _Obj)
    {
        cco(_Obj);
    }

    internal unsafe static void cqh(l.__l2.gw* _Obj)
    {
        fcy(fcw(*(int*)_Obj), *(int*)((nint)_Obj + 4));
    }

    internal unsafe static void cqi(i.__l2.gx* _Obj)
    {
        cct(_Obj);
    }

    internal unsafe static void cqj(h.__l2.gy* _Obj)
    {
        ccx(_Obj);
    }

    internal unsafe static void cqk(j.__l2.gz* _Obj)
    {
        fcx(*(int*)_Obj);
    }

    internal unsafe static void cql(e.__l2.ha* _Obj)
    {
        cdb(_Obj);
    }

    internal unsafe static void cqm(d.__l2.hb* _Obj)
    {
        cdd(_Obj);
    }

    internal unsafe static void cqn(f.__l2.hc* _Obj)
    {
        cdf(_Obj);
    }

    internal unsafe static void cqo(g.__l2.hd* _Obj)
    {
        cdh(_Obj);
    }

    /// <summary>
    /// crb through csl are identity pass-throughs for the same nine object types.
    /// </summary>
    internal unsafe static g.__l2.hd* crb(g.__l2.hd* _Arg)
    {
        return _Arg;
    }

    internal unsafe static f.__l2.hc* crf(f.__l2.hc* _Arg)
    {
        return _Arg;
    }

    internal unsafe static d.__l2.hb* crj(d.__l2.hb* _Arg)
    {
        return _Arg;
    }

    internal unsafe static e.__l2.ha* crn(e.__l2.ha* _Arg)
    {
        return _Arg;
    }

    internal unsafe static j.__l2.gz* crr(j.__l2.gz* _Arg)
    {
        return _Arg;
    }

    internal unsafe static h.__l2.gy* crv(h.__l2.gy* _Arg)
    {
        return _Arg;
    }

    internal unsafe static i.__l2.gx* crz(i.__l2.gx* _Arg)
    {
        return _Arg;
    }

    internal unsafe static l.__l2.gw* csd(l.__l2.gw* _Arg)
    {
        return _Arg;
    }

    internal unsafe static k.__l2.gv* csl(k.__l2.gv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// True exactly when the 32-bit int at offset 16 is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool cwo(std.hn* t)
    {
        return *(int*)((nint)t + 16) == 0;
    }

    internal unsafe static std.gk* cba(std.gk* t)
    {
        return t;
    }

    internal unsafe static std.gl* cbb(std.gl* t)
    {
        return t;
    }

    /// <summary>
    /// Reports whether _Ptr points into the character range [start, start + size) of t, where size
    /// is the int at offset 16 counted in 2-byte chars. A null _Ptr always gives false. Example:
    /// start 0x2000 and size 3 give end 0x2006, so 0x2004 is inside and 0x2006 is not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool cws(std.cn* t, char* _Ptr)
    {
        if (_Ptr != null)
        {
            // The int at offset 20 decides where the characters are: at 8 or more, offset 0 holds
            // a pointer to them; below 8, they start inline at t itself.
            uint count = (uint)(*(int*)((nint)t + 20));
            char* start = count >= 8u ? (char*)*(int*)t : (char*)t;
            
            if (_Ptr >= start)
            {
                var size = (uint)(*(int*)((nint)t + 16));
                // The count is turned into bytes before it is added to the start address. The
                // resulting end address is exclusive, hence the strict comparison below.
                nuint size_bytes = size * 2;
                size_bytes += (nuint)start;
                char* end_ptr = (char*)size_bytes;
                if (end_ptr > _Ptr)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Counts UTF-16 units before the first zero unit, taking the byte distance shifted right by
    /// one. Example: 'a','b',0 span 4 bytes, so the result is 2. The scan reads until it finds a
    /// zero, so the input must be terminated and non-null.
    /// </summary>
    internal unsafe static uint cwt(char* _First)
    {
        // An empty string returns 0 at once; the loop would produce the same 0.
        if (*(ushort*)_First == 0)
        {
            return 0u;
        }
        var result = _First;
        for (; 
             *(ushort*)result != 0;
             result += 1)
        {
        }
        return (uint)((nint)result - (nint)_First >> 1);
    }

    /// <summary>
    /// Measures _Ptr with the same scan as cwt, done inline, then forwards to the three-argument
    /// cat overload with that count and returns its result. _Ptr is dereferenced at once, so it
    /// must not be null.
    /// </summary>
    internal unsafe static std.cn* cat(std.cn* t, char* _Ptr)
    {
        var cb = _Ptr;
        uint count;
        if (*(ushort*)_Ptr == 0)
        {
            count = 0u;
        }
        else
        {
            for (; 
                 *(ushort*)cb != 0;
                 cb += 1)
            {
            }
            count = (uint)((nint)cb - (nint)_Ptr >> 1);
        }
        return cat(t, _Ptr, count);
    }

    internal static unsafe std.kv* cwz(std.kv* t)
    {
        return t;
    }

    internal static unsafe std.kw* cxa(std.kw* t)
    {
        return t;
    }

    internal unsafe static std.ky._Bxty* cxb(std.ky._Bxty* t)
    {
        return t;
    }

    /// <summary>
    /// No-op: nothing at t is read or written. cxg, cxh and cxi are empty in the same way.
    /// </summary>
    internal unsafe static void cxf(std.ky._Bxty* t)
    {
    }

    internal unsafe static void cxg(std.ky* t)
    {
    }

    internal unsafe static void cxh(std.kz* t)
    {
    }

    internal unsafe static void cxi(std.la* t)
    {
    }

    /// <summary>
    /// Returns the address of the uint at offset 16 of std.la so callers can update it in place;
    /// cxx gives the neighbouring field at offset 20.
    /// </summary>
    internal unsafe static uint* cxj(std.la* t)
    {
        return (uint*)((nint)t + 16);
    }

    /// <summary>
    /// std.kz and std.ky share a starting address, so this view is a plain reinterpretation. cxm,
    /// hmo and hmp do the same.
    /// </summary>
    internal unsafe static std.ky* cxl(std.kz* t)
    {
        return (std.ky*)t;
    }

    internal unsafe static std.ky* cxm(std.la* t)
    {
        return (std.ky*)t;
    }

    /// <summary>
    /// No-op; neither the allocator-like object nor the pointer slot is touched. cxp and cxq are
    /// identical.
    /// </summary>
    internal unsafe static void cxo(std.kv* t, sbyte** _Ptr)
    {
    }

    internal unsafe static void cxp(std.kv* _Al, sbyte** _Ptr)
    {
    }

    internal unsafe static void cxq(std.kw* t, sbyte** _Ptr)
    {
    }

    internal unsafe static sbyte** cxr(sbyte** _Val)
    {
        return _Val;
    }

    internal unsafe static std.ky._Bxty* cxs(std.la* t)
    {
        return (std.ky._Bxty*)t;
    }

    /// <summary>
    /// Passes the buffer and count on to cbx with 1u as the third argument; t is never read. cxu
    /// does the same for std.kw.
    /// </summary>
    internal unsafe static void cxt(std.kv* t, sbyte* _Ptr, uint _Count)
    {
        cbx(_Ptr, _Count, 1u);
    }

    internal unsafe static void cxu(std.kw* t, sbyte* _Ptr, uint _Count)
    {
        cbx(_Ptr, _Count, 1u);
    }

    /// <summary>
    /// Reinterprets std.kz at offset 0 as std.kw; cxw does the same for std.la.
    /// </summary>
    internal unsafe static std.kw* cxv(std.kz* t)
    {
        return (std.kw*)t;
    }

    internal unsafe static std.kw* cxw(std.la* t)
    {
        return (std.kw*)t;
    }

    internal unsafe static uint* cxx(std.la* t)
    {
        return (uint*)((nint)t + 20);
    }

    internal unsafe static std.ky* hmo(std.kz* t)
    {
        return (std.ky*)t;
    }

    internal unsafe static std.ky* hmp(std.la* t)
    {
        return (std.ky*)t;
    }

    /// <summary>
    /// Copies one byte from _Right to _Left; both pointers must be valid.
    /// </summary>
    internal unsafe static void cya(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal unsafe static sbyte* cyb(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Returns the int at offset 16, the same field cws uses as the element count for its end
    /// bound.
    /// </summary>
    internal unsafe static uint cyq(std.cn* t)
    {
        return (uint)(*(int*)((nint)t + 16));
    }

    /// <summary>
    /// Reads the int at offset 12 of the exception object.
    /// </summary>
    internal unsafe static int cyr(CoreException* t)
    {
        return *(int*)((nint)t + 12);
    }

    /// <summary>
    /// Initialises the critical section in place and returns t so the call can be chained. cyt must
    /// run once when the section is no longer needed.
    /// </summary>
    internal unsafe static CriticalSection* cys(CriticalSection* t)
    {
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)t);
        return t;
    }

    internal unsafe static void cyt(CriticalSection* t)
    {
        // After DeleteCriticalSection the memory at t must not be entered or left again unless cys
        // runs first.
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)t);
    }

    /// <summary>
    /// Win32 requires the calling thread to own the section when LeaveCriticalSection is called.
    /// </summary>
    internal unsafe static void cyv(CriticalSection* t)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)t);
    }

    /// <summary>
    /// Stores the handle from CreateEventW in the first 32 bits of t. The event is unnamed and uses
    /// default security because the first and last arguments are 0, and each bool becomes the Win32
    /// BOOL value 1 or 0.
    /// </summary>
    internal unsafe static Event* cyw(Event* t, [MarshalAs(UnmanagedType.U1)] bool manualResetEvent, [MarshalAs(UnmanagedType.U1)] bool initalState)
    {
        *(int*)t = (int)CreateEventW(0, manualResetEvent ? 1 : 0, initalState ? 1 : 0, 0);
        return t;
    }

    /// <summary>
    /// Closes the stored handle. Afterwards cyy, cyz and cza must not be used with t until cyw runs
    /// again.
    /// </summary>
    internal unsafe static void cyx(Event* t)
    {
        CloseHandle((void*)*(int*)t);
    }

    /// <summary>
    /// SetEvent signals the event; cyz turns it back to nonsignalled.
    /// </summary>
    internal unsafe static void cyy(Event* t)
    {
        SetEvent((void*)*(int*)t);
    }

    internal unsafe static void cyz(Event* t)
    {
        ResetEvent((void*)*(int*)t);
    }

    /// <summary>
    /// Returns the raw handle without giving up ownership; cyx is still the one that closes it.
    /// </summary>
    internal unsafe static void* cza(Event* t)
    {
        return (void*)*(int*)t;
    }

    /// <summary>
    /// Returns the first word as a byte-string pointer; czf and czg through czo read offset 0 the
    /// same way for their types.
    /// </summary>
    internal unsafe static sbyte* czc(FlexInString* t)
    {
        return (sbyte*)*(int*)t;
    }

    internal unsafe static void cze(c.__l8.lk* t, char* ptr)
    {
    }

    internal unsafe static char* czf(FlexOutString* t)
    {
        return (char*)*(int*)t;
    }

    internal unsafe static char* czg(std.hf* t)
    {
        return (char*)*(int*)t;
    }

    internal unsafe static char* czh(std.hf* t)
    {
        return (char*)*(int*)t;
    }

    /// <summary>
    /// Empties the pair by zeroing both the data pointer at offset 0 and the _Ref_count_base
    /// pointer at offset 4. czn, czp and czs do the same for std.hg, std.hk and std.hl.
    /// </summary>
    internal unsafe static std.hf* czj(std.hf* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        return t;
    }

    internal unsafe static sbyte* czk(std.hg* t)
    {
        return (sbyte*)*(int*)t;
    }

    internal unsafe static sbyte* czl(std.hg* t)
    {
        return (sbyte*)*(int*)t;
    }

    internal unsafe static std.hg* czn(std.hg* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        return t;
    }

    internal unsafe static char* czo(std.hk* t)
    {
        return (char*)*(int*)t;
    }

    internal unsafe static std.hk* czp(std.hk* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        return t;
    }

    /// <summary>
    /// Swaps both words of two std.hf pairs, the control word first and then the data word. No
    /// reference count is touched, so ownership simply changes places.
    /// </summary>
    internal unsafe static void czq(std.hf* t, std.hf* _Other)
    {
        std._Ref_count_base* num = (std._Ref_count_base*)*(int*)((nint)t + 4);
        *(int*)((nint)t + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)num;
        char* num2 = (char*)*(int*)t;
        *(int*)t = *(int*)_Other;
        *(int*)_Other = (int)num2;
    }

    /// <summary>
    /// Move: copies both words from _Right into t, then zeroes _Right, so afterwards only t holds
    /// the reference. Whatever t held before is overwritten without being passed to cwm, so t
    /// should be empty on entry.
    /// </summary>
    internal unsafe static std.hf* hmt(std.hf* t, std.hf* _Right)
    {
        *(int*)t = *(int*)_Right;
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return t;
    }

    internal unsafe static sbyte* czr(std.hl* t)
    {
        return (sbyte*)*(int*)t;
    }

    internal unsafe static std.hl* czs(std.hl* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        return t;
    }

    /// <summary>
    /// Same two-word swap as czq, for std.hg; czu and czv repeat it for std.hk and std.hl.
    /// </summary>
    internal unsafe static void czt(std.hg* t, std.hg* _Other)
    {
        std._Ref_count_base* num = (std._Ref_count_base*)*(int*)((nint)t + 4);
        *(int*)((nint)t + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)num;
        sbyte* value = (sbyte*)*(int*)t;
        *(int*)t = *(int*)_Other;
        *(int*)_Other = (int)value;
    }

    /// <summary>
    /// Move overload for std.hg with the same rule as hmt: _Right ends empty and t's old words are
    /// not released.
    /// </summary>
    internal unsafe static std.hg* czn(std.hg* t, std.hg* _Right)
    {
        *(int*)t = *(int*)_Right;
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return t;
    }

    internal unsafe static void czu(std.hk* t, std.hk* _Right)
    {
        std._Ref_count_base* num = (std._Ref_count_base*)*(int*)((nint)t + 4);
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)num;
        char* num2 = (char*)*(int*)t;
        *(int*)t = *(int*)_Right;
        *(int*)_Right = (int)num2;
    }

    internal unsafe static std.hk* czp(std.hk* t, std.hk* _Right)
    {
        *(int*)t = *(int*)_Right;
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return t;
    }

    internal unsafe static void czv(std.hl* t, std.hl* _Right)
    {
        std._Ref_count_base* num = (std._Ref_count_base*)*(int*)((nint)t + 4);
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)num;
        sbyte* value = (sbyte*)*(int*)t;
        *(int*)t = *(int*)_Right;
        *(int*)_Right = (int)value;
    }

    internal unsafe static std.hl* czs(std.hl* t, std.hl* _Right)
    {
        *(int*)t = *(int*)_Right;
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return t;
    }

    /// <summary>
    /// Starts from an empty pair so that dad, which gets the pointer and _Dt, never sees leftover
    /// words in t. czx and czy follow the same order with dae and daf.
    /// </summary>
    internal unsafe static std.hg* czw(std.hg* t, sbyte* _Px, std.lj _Dt)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        dad(t, _Px, _Dt);
        return t;
    }

    internal unsafe static std.hf* czx(std.hf* t, char* _Px, c.__l8.lk _Dt)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        dae(t, _Px, _Dt);
        return t;
    }

    internal unsafe static std.hf* czy(std.hf* t, char* _Px, std.ll _Dt)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        daf(t, _Px, _Dt);
        return t;
    }

    internal unsafe static std.hf* czz(std.hf* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.hg* daa(std.hg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps two 32-bit pointer values through a temporary; dac and dce do the same for char and
    /// sbyte pointer slots.
    /// </summary>
    internal unsafe static void dab(std._Ref_count_base** _Left, std._Ref_count_base** _Right)
    {
        std._Ref_count_base* num = (std._Ref_count_base*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)num;
    }

    internal unsafe static void dac(char** _Left, char** _Right)
    {
        char* num = (char*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)num;
    }

    internal unsafe static std._Ref_count_base** dag(std._Ref_count_base** _Arg)
    {
        return _Arg;
    }

    internal unsafe static char** dah(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Passes the pointer stored at offset 12 to hgm; dar does the same for std.lo, while dan does
    /// nothing.
    /// </summary>
    internal unsafe static void daj(std.lm* t)
    {
        hgm((void*)*(int*)((nint)t + 12));
    }

    internal unsafe static void dan(std.ln* t)
    {
    }

    internal unsafe static void dar(std.lo* t)
    {
        hgm((void*)*(int*)((nint)t + 12));
    }

    /// <summary>
    /// Reads std.lp at offset 0 as a char* slot, the same word dbl writes.
    /// </summary>
    internal unsafe static char** dba(std.lp* t)
    {
        return (char**)t;
    }

    internal unsafe static std.ll* dbb(std.lp* t)
    {
        return (std.ll*)t;
    }

    internal unsafe static std.ll* hmu(std.lp* t)
    {
        return (std.ll*)t;
    }

    internal unsafe static char** dbc(std.lq* t)
    {
        return (char**)t;
    }

    internal unsafe static c.__l8.lk* dbd(std.lq* t)
    {
        return (c.__l8.lk*)t;
    }

    internal unsafe static c.__l8.lk* hmv(std.lq* t)
    {
        return (c.__l8.lk*)t;
    }

    internal unsafe static sbyte** dbe(std.lr* t)
    {
        return (sbyte**)t;
    }

    internal unsafe static std.lj* dbf(std.lr* t)
    {
        return (std.lj*)t;
    }

    internal unsafe static std.lj* hmw(std.lr* t)
    {
        return (std.lj*)t;
    }

    /// <summary>
    /// Replaces the held pair. A nonzero old control word at offset 4 goes to cwm first, then the
    /// new control and data pointers are stored. If the order were reversed, the old value would be
    /// lost before cwm saw it. A zero old word skips cwm.
    /// </summary>
    internal unsafe static void dbg(std.hg* t, sbyte* _Px, std._Ref_count_base* _Rx)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
        *(int*)((nint)t + 4) = (int)_Rx;
        *(int*)t = (int)_Px;
    }

    /// <summary>
    /// t is never read; the pointer goes straight to hgm. dbj does the same for wide strings.
    /// </summary>
    internal unsafe static void dbh(std.lj* t, sbyte* _Ptr)
    {
        hgm(_Ptr);
    }

    /// <summary>
    /// Same replace sequence as dbg, for the wide-character pair std.hf.
    /// </summary>
    internal unsafe static void dbi(std.hf* t, char* _Px, std._Ref_count_base* _Rx)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
        *(int*)((nint)t + 4) = (int)_Rx;
        *(int*)t = (int)_Px;
    }

    internal unsafe static void dbj(std.ll* t, char* _Ptr)
    {
        hgm(_Ptr);
    }

    internal unsafe static std.ll* dbk(std.ll* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores only the pointer found through val in the first word; the tag and _Val1 are never
    /// read. dbn and dbp do the same.
    /// </summary>
    internal unsafe static std.lp* dbl(std.lp* t, std._One_then_variadic_args_t __unnamed000, std.ll* _Val1, char** val)
    {
        *(int*)t = *(int*)val;
        return t;
    }

    internal unsafe static c.__l8.lk* dbm(c.__l8.lk* _Val)
    {
        return _Val;
    }

    internal unsafe static std.lq* dbn(std.lq* t, std._One_then_variadic_args_t __unnamed000, c.__l8.lk* _Val1, char** val)
    {
        *(int*)t = *(int*)val;
        return t;
    }

    internal unsafe static std.lj* dbo(std.lj* _Val)
    {
        return _Val;
    }

    internal unsafe static std.lr* dbp(std.lr* t, std._One_then_variadic_args_t __unnamed000, std.lj* _Val1, sbyte** val)
    {
        *(int*)t = *(int*)val;
        return t;
    }

    /// <summary>
    /// Same release-then-store order as dbg, for std.hk; dbr repeats it for std.hl.
    /// </summary>
    internal unsafe static void dbq(std.hk* t, char* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
        *(int*)((nint)t + 4) = (int)_Other_rep;
        *(int*)t = (int)_Other_ptr;
    }

    internal unsafe static void dbr(std.hl* t, sbyte* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
        *(int*)((nint)t + 4) = (int)_Other_rep;
        *(int*)t = (int)_Other_ptr;
    }

    internal unsafe static std.ll* dbs(std.ll* _Arg)
    {
        return _Arg;
    }

    internal unsafe static c.__l8.lk* dbt(c.__l8.lk* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.lj* dbu(std.lj* _Arg)
    {
        return _Arg;
    }

    internal unsafe static sbyte** dbv(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// No-op; neither address is read.
    /// </summary>
    internal unsafe static void dbw(void* _Left, void* _Right)
    {
    }

    /// <summary>
    /// Returns null for any type query, so callers always get no match.
    /// </summary>
    internal unsafe static void* dbz(std._Ref_count_base* t, type_info* _Type)
    {
        return null;
    }

    /// <summary>
    /// Writes _Value through _Counter as a plain store, not an interlocked one.
    /// </summary>
    internal unsafe static void dca(uint* _Counter, uint _Value)
    {
        *(int*)_Counter = (int)_Value;
    }

    /// <summary>
    /// Compares the type data 4 bytes into each type_info with __std_type_info_compare; the types
    /// count as equal when it returns 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool dcc(type_info* t, type_info* _Other)
    {
        return __std_type_info_compare((__std_type_info_data*)((nint)t + 4), (__std_type_info_data*)((nint)_Other + 4)) == 0;
    }

    internal unsafe static sbyte** dcd(sbyte** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void dce(sbyte** _Left, sbyte** _Right)
    {
        sbyte* num = (sbyte*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)num;
    }

    /// <summary>
    /// Runs dcu and then hif on the same sub-object at offset 104, so hif sees whatever state dcu
    /// leaves behind.
    /// </summary>
    internal unsafe static void dci(std.hh* t)
    {
        std.hh* ptr = (std.hh*)((nint)t + 104);
        dcu(ptr);
        hif((std.ko*)ptr);
    }

    /// <summary>
    /// Hands the member at offset 8 to ddh, which dco calls directly; dcp reads the same member as
    /// a range.
    /// </summary>
    internal unsafe static void dck(std.mk* t)
    {
        ddh((std.ml*)((nint)t + 8));
    }

    /// <summary>
    /// Clamps a version piece into 0..99: 150 gives 99, -5 gives 0, 42 stays 42.
    /// </summary>
    internal static short dcm(short versionPiece)
    {
        if (versionPiece > 99)
        {
            return 99;
        }
        short result;
        if (versionPiece >= 0)
        {
            result = versionPiece;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Parses the bytes in [begin, end) as decimal digits from left to right by subtracting '0'
    /// (48) from each. Example: '1','2' give 0*10+1 = 1, then 1*10+2 = 12. An empty range gives 0.
    /// Every byte is treated as a digit, and the int total is cast to short at the end, so totals
    /// above 32767 wrap.
    /// </summary>
    internal unsafe static short dcn(sbyte* begin, sbyte* end)
    {
        var result = 0;
        sbyte* local = begin;
        if (begin != end)
        {
            do
            {
                result = result * 10 + *local - 48;
                local = (sbyte*)((nint)local + 1);
            }
            while (local != end);
        }
        return (short)result;
    }

    internal unsafe static void dco(std.ml* t)
    {
        ddh(t);
    }

    /// <summary>
    /// Indexes a range of 12-byte elements held in the member at offset 8, which stores begin at +0
    /// and end at +4, so the count is (end - begin) / 12. Any index at or past the count returns t
    /// + 44 instead. Example: begin 0x100 and end 0x124 give 3 elements; _Sub 2 yields 0x118, and
    /// _Sub 3 yields t + 44.
    /// </summary>
    internal unsafe static std.mm* dcp(std.mk* t, uint _Sub)
    {
        var ptr = (std.ml*)((nint)t + 8);
        nint address;
        var num = (uint)((*(int*)((nint)ptr + 4) - *(int*)ptr) / 12);
        if (num <= _Sub)
        {
            address = (nint)t + 44;
        }
        else
        {
            // The member at offset 8 begins with the range's begin pointer, so this is begin +
            // _Sub * 12.
            address = (int)(_Sub * 12u) + *(int*)((nint)t + 8);
        }
        return (std.mm*)address;
    }
}
