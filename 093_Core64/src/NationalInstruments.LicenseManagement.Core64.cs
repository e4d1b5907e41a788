/*
 * Provides small helpers that operate on raw pointers to native structures, most of them a single
 * statement. They follow a few patterns: viewing a pointer as another pointer type, returning an
 * argument unchanged, reading or writing the pointer-sized value at offset 0, adding 16 to a
 * stored pointer, comparing two stored pointers, and passing a pointer to ixu or ize with a count
 * and a fixed size argument. Several helpers only forward to other Module1 members such as ibb,
 * ico, igc, iqk or iln, so their real effect comes from those targets. No state is kept here, and
 * only ifw and imx test a pointer for null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Passes the address of hyg to _atexit_m, which registers hyg as a callback to run at exit.
    /// </summary>
    internal static unsafe void hyf()
    {
        _atexit_m(&hyg);
    }

    /// <summary>
    /// Only the pointer type changes on the way to hzi; the memory at t is handed over as it is.
    /// </summary>
    internal static unsafe void hyl(std.cl* t)
    {
        hzi((std.cq*)t);
    }

    /// <summary>
    /// Writes mainHandle into the first pointer-sized slot of the task and returns the same task
    /// pointer. The rest of the task's memory is left as it was.
    /// </summary>
    internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* hyv(BackgroundHandles.DestroyBackgroundHandleTask* t, void* mainHandle)
    {
        *(nint*)t = (nint)mainHandle;
        return t;
    }

    /// <summary>
    /// Writes the event pointer into the task's first slot. hzc later reads it back from that same
    /// slot.
    /// </summary>
    internal static unsafe BackgroundHandles.WaitTask* hzb(BackgroundHandles.WaitTask* t, Event* taskDone)
    {
        *(nint*)t = (nint)taskDone;
        return t;
    }

    /// <summary>
    /// Reads the Event pointer that hzb stored at offset 0 and passes it to jwg. hzb must have run
    /// on this task first, otherwise jwg receives whatever value that slot holds.
    /// </summary>
    internal static unsafe void hzc(BackgroundHandles.WaitTask* t)
    {
        jwg(*(Event**)t);
    }

    /// <summary>
    /// Forwards to ian with t viewed as std.ct. hzn below does the same for iaq and also passes the
    /// value through.
    /// </summary>
    internal static unsafe void hzk(std.cm* t)
    {
        ian((std.ct*)t);
    }

    internal static unsafe void hzn(std.cm* t, std.cs* _Val)
    {
        iaq((std.ct*)t, _Val);
    }

    /// <summary>
    /// Views t as std.cp and forwards to ibb. hzz, ihv, ikg, imh and imy also end in ibb.
    /// </summary>
    internal static unsafe void hzq(std.cs* t)
    {
        ibb((std.cp*)t);
    }

    /// <summary>
    /// Views t as std.cr and forwards to ico. iak reaches ico directly.
    /// </summary>
    internal static unsafe void hzu(std.co* t)
    {
        ico((std.cr*)t);
    }

    internal static unsafe void hzz(std.cp* t)
    {
        ibb(t);
    }

    internal static unsafe void iac(std.cw* t)
    {
        ibp(t);
    }

    /// <summary>
    /// Loads the pointer stored at offset 0 of t and returns that address plus 16 bytes; for
    /// example, a stored 0x1000 gives 0x1010. No memory is read at the result. If the stored
    /// pointer is null, the result is address 16, not null. ibs, ibv, ido and idp compute the same
    /// thing.
    /// </summary>
    internal static unsafe std.cx* iad(std.bz* t)
    {
        return (std.cx*)(((nint)(*(void**)t)) + 16);
    }

    /// <summary>
    /// Sets only the float at offset 0 of t, to 0, and returns t. The hash and key-equality
    /// arguments do not change the result.
    /// </summary>
    internal static unsafe std.da* iah(std.da* t, std.cc _Hasharg, std.cb _Keyeqarg)
    {
        *(float*)t = 0f;
        return t;
    }

    internal static unsafe void iak(std.cr* t)
    {
        ico(t);
    }

    internal static unsafe std.db* ias(std.db* t)
    {
        return t;
    }

    internal static unsafe void iat(std.dd* t)
    {
    }

    /// <summary>
    /// Passes the pointer at offset 0 of t to ize with 1 and 32. Unlike ibm, it does not clear the
    /// slot afterwards, so t still holds the old pointer.
    /// </summary>
    internal static unsafe void iau(std.de* t)
    {
        ize(*(void**)t, 1, 32);
    }

    internal static unsafe void iav(std.df* t)
    {
    }

    internal static unsafe void iaw(std.dg* t)
    {
    }

    internal static unsafe void iax(std.dh* t)
    {
    }

    internal static unsafe std.cx* iay(std.cx* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns t as an untyped pointer without any offset. peo, ifu and pfh do the same.
    /// </summary>
    internal static unsafe void* iaz(std.cp* t)
    {
        return t;
    }

    /// <summary>
    /// Views t as std.dh and returns whatever icw produces for it.
    /// </summary>
    internal static unsafe std.cs* ibc(std.df* t)
    {
        return icw((std.dh*)t);
    }

    /// <summary>
    /// Passes _Ptr and _Count to ize with 8 as the size argument. icz and ieo pass the same 8 to
    /// ixu.
    /// </summary>
    internal static unsafe void ibd(std.dj* t, std.cs** _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 8);
    }

    /// <summary>
    /// Passes the pointer and count to ize with 64. ibf and ieg pass 64 to ixu.
    /// </summary>
    internal static unsafe void ibe(std.dk* t, std.cs* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 64);
    }

    /// <summary>
    /// Requests _Count items from ixu with 64 and true, and returns the result as a std.cs pointer.
    /// </summary>
    internal static unsafe std.cs* ibf(std.dk* t, ulong _Count)
    {
        return (std.cs*)(ixu(_Count, 64, true));
    }

    internal static unsafe std.dk* ibk(std.cv* t)
    {
        return (std.dk*)(t);
    }

    internal static unsafe void ibl(std.cv* t)
    {
    }

    /// <summary>
    /// Hands the pointer at offset 0 to ize with 1 and 16, then zeroes the slot. A later read of t
    /// therefore sees null rather than the old pointer.
    /// </summary>
    internal static unsafe void ibm(std.cv* t)
    {
        ize(*(void**)t, 1, 16);
        *(nint*)t = 0;
    }

    internal static unsafe std.cx* ibs(std.cg* t)
    {
        return (std.cx*)(((nint)(*(void**)t)) + 16);
    }

    /// <summary>
    /// Returns true when the pointers stored at offset 0 of t and _Right differ. The nested byte
    /// tests reduce to "not equal". For example, equal pointers make the inner test 1, and the
    /// outer "== 0" turns that into 0, which is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ibt(std.cd* t, std.cd* _Right)
    {
        return (byte)((byte)(((nint)(*(void**)t)) == ((nint)(*(void**)_Right)) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns true only when both stored pointers are the same address. This is the exact negation
    /// of ibt.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ibu(std.cd* t, std.cd* _Right)
    {
        return (byte)(((nint)(*(void**)t)) == ((nint)(*(void**)_Right)) ? 1 : 0) != 0;
    }

    internal static unsafe std.cx* ibv(std.bz* t)
    {
        return (std.cx*)(((nint)(*(void**)t)) + 16);
    }

    /// <summary>
    /// Same inequality test as ibt, applied to std.ca pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ibw(std.ca* t, std.ca* _Right)
    {
        return (byte)((byte)(((nint)(*(void**)t)) == ((nint)(*(void**)_Right)) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Equality counterpart of ibw for std.ca pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ibx(std.ca* t, std.ca* _Right)
    {
        return (byte)(((nint)(*(void**)t)) == ((nint)(*(void**)_Right)) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same as iau: it passes the pointer at offset 0 to ize with 1 and 32 and leaves the slot
    /// unchanged.
    /// </summary>
    internal static unsafe void ibz(std.dr* t)
    {
        ize(*(void**)t, 1, 32);
    }

    internal static unsafe void ica(std.cy* t)
    {
        ids(t);
    }

    /// <summary>
    /// Returns the same address typed as a float pointer, so the float lives at offset 0 of t. iot
    /// reads that same float.
    /// </summary>
    internal static unsafe float* icc(std.cq* t)
    {
        return (float*)(t);
    }

    /// <summary>
    /// Compares the pointers stored behind the two key arguments and returns true when they differ.
    /// iei returns the opposite result for the same inputs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool icm(std.da* t, void** _Keyval1, void** _Keyval2)
    {
        return (byte)((byte)(((nint)(*(void**)_Keyval1)) == ((nint)(*(void**)_Keyval2)) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Passes the pointer and count to ize with 16. iek and ifv request memory from ixu with 16.
    /// </summary>
    internal static unsafe void ics(std.dt* t, std._Container_proxy* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 16);
    }

    internal static unsafe std._Container_proxy* ict(std.dt* t, std._Container_proxy* _Val)
    {
        return _Val;
    }

    internal static unsafe std.dk* icv(std.dd* t)
    {
        return (std.dk*)(t);
    }

    /// <summary>
    /// Requests _Count items from ixu with 8 and true, and returns the result as a pointer to
    /// std.cs pointers.
    /// </summary>
    internal static unsafe std.cs** icz(std.dj* t, ulong _Count)
    {
        return (std.cs**)(ixu(_Count, 8, true));
    }

    internal static unsafe void ida(std.du* t, std.cs** _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 8);
    }

    internal static unsafe std.dg* idb(std.cv* t)
    {
        return (std.dg*)(t);
    }

    /// <summary>
    /// Identical to idb. Both return t viewed as std.dg.
    /// </summary>
    internal static unsafe std.dg* pet(std.cv* t)
    {
        return (std.dg*)(t);
    }

    internal static unsafe std._Container_proxy** idc(std.cv* t)
    {
        return (std._Container_proxy**)(t);
    }

    /// <summary>
    /// Passes the pointer and count to ize with 8. igb, igw and iha use 8 with ixu for std.cg
    /// pointers.
    /// </summary>
    internal static unsafe void ide(std.dv* t, std.cg* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 8);
    }

    internal static unsafe std.cg** idh(std.dx* t)
    {
        return (std.cg**)(t);
    }

    internal static unsafe std.dv* idi(std.dx* t)
    {
        return (std.dv*)(t);
    }

    internal static unsafe void idj(std.dx* t)
    {
    }

    internal static unsafe void idk(std.cw* t, std.cg* _First, std.cg* _Last)
    {
    }

    internal static unsafe std.cx* ido(std.cd* t)
    {
        return (std.cx*)(((nint)(*(void**)t)) + 16);
    }

    internal static unsafe std.cx* idp(std.ca* t)
    {
        return (std.cx*)(((nint)(*(void**)t)) + 16);
    }

    internal static unsafe std.dy** idq(std.dr* t)
    {
        return (std.dy**)(t);
    }

    internal static unsafe void idr(std.dr* t, std.dy* _Pnode)
    {
        // Passes the node to ize with count 1 and 32. The container pointer t plays no part. ifm
        // does the same.
        ize(_Pnode, 1, 32);
    }

    internal static unsafe std.bz* idv(std.cy* t, std.bz* @as)
    {
        *(void**)@as = *(void**)t;
        return @as;
    }

    internal static unsafe float* ieb(std.da* t)
    {
        return (float*)(t);
    }

    internal static unsafe std.cb* iec(std.da* t)
    {
        return (std.cb*)(t);
    }

    /// <summary>
    /// Returns the same fixed constant for any t. iep, ifx and igy return this same value.
    /// </summary>
    internal static unsafe ulong ief(std.ct* t)
    {
        return 288230376151711743;
    }

    internal static unsafe std.cs* ieg(std.dz* t, ulong _Count)
    {
        return (std.cs*)(ixu(_Count, 64, true));
    }

    internal static unsafe void ieh(std.dz* t, std.cs* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 64);
    }

    /// <summary>
    /// Returns true only when the pointers behind _Left and _Right are equal. t is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iei(std.cb* t, void** _Left, void** _Right)
    {
        return (byte)(((nint)(*(void**)_Left)) == ((nint)(*(void**)_Right)) ? 1 : 0) != 0;
    }

    internal static unsafe std._Container_proxy* iej(std._Container_proxy* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Requests _Count items from ixu with 16 and true, and returns them as a _Container_proxy
    /// pointer.
    /// </summary>
    internal static unsafe std._Container_proxy* iek(std.dt* t, ulong _Count)
    {
        return (std._Container_proxy*)(ixu(_Count, 16, true));
    }

    internal static unsafe void iel(std.eb* t, std._Container_proxy* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 16);
    }

    internal static unsafe void* peo(std.cp* t)
    {
        return t;
    }

    internal static unsafe std.dg* iem(std.dd* t)
    {
        return (std.dg*)(t);
    }

    internal static unsafe std.dg* pez(std.dd* t)
    {
        return (std.dg*)(t);
    }

    internal static unsafe std.cs** ieo(std.du* t, ulong _Count)
    {
        return (std.cs**)(ixu(_Count, 8, true));
    }

    internal static unsafe ulong iep(std.dk* t, std._Nil A_0)
    {
        return 288230376151711743;
    }

    internal static unsafe std.dk* peq(std.cv* t)
    {
        return (std.dk*)(t);
    }

    internal static unsafe std.dv* ieq(std.ec* t)
    {
        return (std.dv*)(t);
    }

    internal static unsafe std.ed* ier(std.dx* t)
    {
        return (std.ed*)(t);
    }

    internal static unsafe std.ee* iev(std.cw* t, std.ee* @as, std.ce _Where, ulong _Count, std.cg* _Val)
    {
        igc(t, @as, _Where, _Count, _Val);
        return @as;
    }

    /// <summary>
    /// Computes the address of element _Pos in a run of 8-byte slots whose start is stored at
    /// offset 0 of t. For example, a start of 0x2000 with _Pos 3 gives 0x2018. _Pos is not checked
    /// against any size.
    /// </summary>
    internal static unsafe std.cg* iew(std.cw* t, ulong _Pos)
    {
        return (std.cg*)(((nint)(_Pos * (ulong)8)) + ((nint)(*(void**)t)));
    }

    /// <summary>
    /// Returns a fixed constant for any t. It differs from ief's constant; iga, igr, iit, iix, iiz
    /// and ijd return this one.
    /// </summary>
    internal static unsafe ulong iex(std.cw* t)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.ee* iey(std.cw* t, std.ee* @as)
    {
        *(void**)@as = *(void**)t;
        return @as;
    }

    internal static unsafe void ifa(std.dp* t, std.cg* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 8);
    }

    internal static unsafe std.cg* ifc(std.bz* t, std.cg* @as)
    {
        *(void**)@as = *(void**)t;
        return @as;
    }

    /// <summary>
    /// Stores the node pointer at offset 0 of t and returns t. Only _Pnode ends up in t.
    /// </summary>
    internal static unsafe std.bz* ifd(std.bz* t, std.dy* _Pnode, std.ef* _Plist)
    {
        *(nint*)t = (nint)_Pnode;
        return t;
    }

    internal static unsafe std.dy** iff(std.dy* _Pnode)
    {
        return (std.dy**)(_Pnode);
    }

    /// <summary>
    /// Passes the pointer and count to ize with 32. ilo and ilp request memory from ixu with 32.
    /// </summary>
    internal static unsafe void ifg(std.eg* t, std.dy* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 32);
    }

    internal static unsafe std.ef* ifi(std.dr* t)
    {
        return (std.ef*)(t);
    }

    internal static unsafe std.ef* pfd(std.dr* t)
    {
        return (std.ef*)(t);
    }

    internal static unsafe std.eg* ifj(std.dr* t)
    {
        return (std.eg*)(t);
    }

    internal static unsafe std.dy** ifl(std.dy* _Pnode)
    {
        return (std.dy**)(_Pnode);
    }

    /// <summary>
    /// Sends the single node to ize with 1 and 32, the same as idr.
    /// </summary>
    internal static unsafe void ifm(std.de* t, std.dy* _Pnode)
    {
        ize(_Pnode, 1, 32);
    }

    internal static unsafe std.cg* ifo(std.cy* t, std.cg* @as)
    {
        *(void**)@as = *(void**)t;
        return @as;
    }

    internal static unsafe std.ej* ifp(std.ei* t)
    {
        return (std.ej*)(t);
    }

    internal static unsafe std.ej* pff(std.ei* t)
    {
        return (std.ej*)(t);
    }

    internal static unsafe float* ifr(std.ej* t)
    {
        return (float*)(t);
    }

    internal static unsafe std.cb* ifs(std.ej* t)
    {
        return (std.cb*)(t);
    }

    internal static unsafe std.cc* ift(std.da* t)
    {
        return (std.cc*)(t);
    }

    internal static unsafe void* ifu(std.cr* t)
    {
        return t;
    }

    internal static unsafe std._Container_proxy* ifv(std.eb* t, ulong _Count)
    {
        return (std._Container_proxy*)(ixu(_Count, 16, true));
    }

    internal static unsafe std.dk* pes(std.dd* t)
    {
        return (std.dk*)(t);
    }

    /// <summary>
    /// Copies the first pointer of _Pdeque into t only when _Pdeque is not null. With null, t keeps
    /// its previous contents, so callers that rely on t must have set it beforehand.
    /// </summary>
    internal static unsafe void ifw(std.dh* t, std.dg* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(nint*)t = (nint)(*(void**)_Pdeque);
        }
    }

    internal static unsafe ulong ifx(std.dz* _Al)
    {
        return 288230376151711743;
    }

    internal static unsafe std.ed* ify(std.ec* t)
    {
        return (std.ed*)(t);
    }

    /// <summary>
    /// Stores _Parg at offset 0 of t and returns t. igp does the same for std.ce.
    /// </summary>
    internal static unsafe std.ee* ifz(std.ee* t, std.cg* _Parg, std._Container_base0* _Pvector)
    {
        *(void**)t = _Parg;
        return t;
    }

    internal static unsafe ulong iga(std.dv* t, std._Nil A_0)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.cg* igb(std.dv* t, ulong _Count)
    {
        return (std.cg*)(ixu(_Count, 8, true));
    }

    internal static unsafe std.cg** pew(std.dx* t)
    {
        return (std.cg**)(t);
    }

    internal static unsafe std.dv* pex(std.dx* t)
    {
        return (std.dv*)(t);
    }

    internal static unsafe void ige(std.em* t, std.cg* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 8);
    }

    internal static unsafe std.ef* igf(std.en* t)
    {
        return (std.ef*)(t);
    }

    internal static unsafe std.ef* pfj(std.en* t)
    {
        return (std.ef*)(t);
    }

    internal static unsafe std.eg* igg(std.en* t)
    {
        return (std.eg*)(t);
    }

    /// <summary>
    /// Stores the node pointer at offset 0 of t. The one-argument igh overload further down stores
    /// 0 instead.
    /// </summary>
    internal static unsafe std.cg* igh(std.cg* t, std.dy* _Pnode, std.ef* _Plist)
    {
        *(nint*)t = (nint)_Pnode;
        return t;
    }

    /// <summary>
    /// Returns the pointer stored at offset 0 of t, typed as a node pointer. igx writes that slot.
    /// </summary>
    internal static unsafe std.dy* igi(std.cd* t)
    {
        return (std.dy*)(*(void**)t);
    }

    internal static unsafe std.ca* igk(std.ca* t, std.dy* _Pnode, std.ef* _Plist)
    {
        *(nint*)t = (nint)_Pnode;
        return t;
    }

    /// <summary>
    /// Passes the pointer and count to ize with 32, like ifg.
    /// </summary>
    internal static unsafe void igm(std.eo* t, std.dy* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 32);
    }

    internal static unsafe std.cc* igo(std.ei* t)
    {
        return (std.cc*)(t);
    }

    internal static unsafe std.dv* pfa(std.ec* t)
    {
        return (std.dv*)(t);
    }

    internal static unsafe std.ce* igp(std.ce* t, std.cg* _Parg, std._Container_base0* _Pvector)
    {
        *(void**)t = _Parg;
        return t;
    }

    internal static unsafe ulong igr(std.dp* _Al)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.ed* pfb(std.dx* t)
    {
        return (std.ed*)(t);
    }

    internal static unsafe void igs(std.cw* t, std.cg* A_0, std.cg* A_1)
    {
    }

    /// <summary>
    /// Requests _Count items from ixu with 8 and true, typed as std.cg pointers.
    /// </summary>
    internal static unsafe std.cg* igw(std.dp* t, ulong _Count)
    {
        return (std.cg*)(ixu(_Count, 8, true));
    }

    /// <summary>
    /// Stores the node at offset 0 of t. The one-argument igx overload further down resets the slot
    /// to 0.
    /// </summary>
    internal static unsafe std.cd* igx(std.cd* t, std.dy* _Pnode, std.ef* _Plist)
    {
        *(nint*)t = (nint)_Pnode;
        return t;
    }

    internal static unsafe ulong igy(std.dz* t)
    {
        return 288230376151711743;
    }

    internal static unsafe std.ed* pfi(std.ec* t)
    {
        return (std.ed*)(t);
    }

    /// <summary>
    /// Moves the pointer stored in t by _Off slots of 8 bytes, in place, and returns t. A negative
    /// _Off moves it back; for example, -2 subtracts 16 bytes. The new position is not checked.
    /// </summary>
    internal static unsafe std.ee* igz(std.ee* t, long _Off)
    {
        *(byte**)t = *(byte**)t + _Off * 8;
        return t;
    }

    internal static unsafe std.cg* iha(std.em* t, ulong _Count)
    {
        return (std.cg*)(ixu(_Count, 8, true));
    }

    /// <summary>
    /// Same in-place step of _Off times 8 bytes as igz, applied to std.ce.
    /// </summary>
    internal static unsafe std.ce* ihb(std.ce* t, long _Off)
    {
        *(byte**)t = *(byte**)t + _Off * 8;
        return t;
    }

    internal static unsafe std.cn* ihc(std.cn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.er* ihe(std.cl* t, std.er* @as, std.eq* _Val)
    {
        ijk((std.cq*)t, @as, _Val);
        return @as;
    }

    internal static unsafe std.cs* ihl(std.cs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.er* ihm(std.cl* t, std.er* @as, void** _Keyval)
    {
        iju(t, @as, _Keyval);
        return @as;
    }

    internal static unsafe void** ihn(std.cx* _Val)
    {
        return (void**)(_Val);
    }

    internal static unsafe std.dp* ihp(std.dp* t, std.db* _Right)
    {
        return t;
    }

    internal static unsafe std.ei* ihq(std.ei* t, std._One_then_variadic_args_t __unnamed000, std.cc* _Val1, std._One_then_variadic_args_t* @as, std.cb* by, float* @do)
    {
        std._One_then_variadic_args_t id = *@as;
        *(float*)t = *@do;
        return t;
    }

    internal static unsafe std.dj* ihr(std.dj* t, std.dk* _Right)
    {
        return t;
    }

    internal static unsafe std.cs** ihs(std.cs** _Val)
    {
        return _Val;
    }

    internal static unsafe void iht(std.dk* t, std.cs** _Ptr)
    {
    }

    internal static unsafe std.cs* ihu(std.cs* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void ihv(std.dk* t, std.cs* _Ptr)
    {
        ibb((std.cp*)_Ptr);
    }

    internal static unsafe std.cs* ihw(std.cs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cx* ihy(std.cx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.dt* ihz(std.dt* t, std.dk* _Right)
    {
        return t;
    }

    internal static unsafe void iia(std.dt* t, std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe void iig(std.cs** _First, std.cs** _Last, std.dj* _Al)
    {
    }

    internal static unsafe std._Container_proxy* iih(std._Container_proxy* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void iij(std.cg* _First, std.cg* _Last, std.dv* _Al)
    {
    }

    internal static unsafe std.dy** iik(std.dy** _Val)
    {
        return _Val;
    }

    internal static unsafe void iil(std.eg* t, std.dy** _Ptr)
    {
    }

    internal static unsafe std._Container_proxy* iim(std._Container_proxy* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Forwards to iqk with t viewed as std.dv, passing two tag structs declared as locals. The tag
    /// order matches ikw and imr.
    /// </summary>
    internal static unsafe std.cg* iin(std.cw* t, std.cg* _First, std.cg* _Last, std.cg* _Ptr)
    {
        std._Any_tag @as;
        std._General_ptr_iterator_tag by;
        return iqk(_First, _Last, _Ptr, (std.dv*)(t), by, @as);
    }

    internal static unsafe void iio(std.eg* t, std.cx* _Ptr)
    {
    }

    internal static unsafe std.cg* iip(std.cg* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cg* iiq(std.cg* _Val)
    {
        return _Val;
    }

    internal static unsafe ulong iit(int __unnamed000, std.dp* _Al)
    {
        return 2305843009213693951;
    }

    /// <summary>
    /// Forwards all four arguments to ilc and appends a std.ac value declared locally.
    /// </summary>
    internal static unsafe void iiu(std.cg* _First, ulong _Count, std.cg* _Pval, std.dv* _Al)
    {
        std.ac t;
        ilc(_First, _Count, _Pval, _Al, t);
    }

    internal static unsafe std.dk* iiw(std.dk* t)
    {
        return t;
    }

    internal static unsafe ulong iix(std.dp* t, std._Nil A_0)
    {
        return 2305843009213693951;
    }

    /// <summary>
    /// Views both pointers as std.cr and forwards them to ija in the same order.
    /// </summary>
    internal static unsafe void iiy(std.co* t, std.co* _Right)
    {
        ija((std.cr*)(t), (std.cr*)(_Right));
    }

    internal static unsafe ulong iiz(std.em* _Al)
    {
        return 2305843009213693951;
    }

    internal static unsafe std.dz* ijc(std.dz* t)
    {
        return t;
    }

    internal static unsafe ulong ijd(std.em* t)
    {
        return 2305843009213693951;
    }

    internal static unsafe void* pfh(std.cr* t)
    {
        return t;
    }

    internal static unsafe std.co* ijf(std.co* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void** ijg(void** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void** ijh(void** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.eq* ijj(std.eq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* ijl(BackgroundHandles.CreateBackgroundHandleTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* ijn(BackgroundHandles.DestroyBackgroundHandleTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.GetBackgroundHandleTask* ijp(BackgroundHandles.GetBackgroundHandleTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.WaitTask* ijr(BackgroundHandles.WaitTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.bz* ijv(std.bz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.db* ijw(std.db* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.em* ijx(std.em* t, std.db* A_0)
    {
        return t;
    }

    internal static unsafe std.cc* ijy(std.cc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._One_then_variadic_args_t* ijz(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cb* ika(std.cb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe float* ikb(float* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ej* ikc(std.ej* t, std._One_then_variadic_args_t __unnamed000, std.cb* _Val1, float* @as)
    {
        *(float*)t = *@as;
        return t;
    }

    internal static unsafe std.dk* ikd(std.dk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.du* ike(std.du* t, std.dz* A_0)
    {
        return t;
    }

    internal static unsafe void ikf(std.dz* _Al, std.cs** _Ptr)
    {
    }

    /// <summary>
    /// Views the element as std.cp and forwards it to ibb. _Al does not change the call.
    /// </summary>
    internal static unsafe void ikg(std.dz* _Al, std.cs* _Ptr)
    {
        ibb((std.cp*)_Ptr);
    }

    internal static unsafe std.eb* iki(std.eb* t, std.dz* A_0)
    {
        return t;
    }

    internal static unsafe void ikj(std.eb* _Al, std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe std.dp* ikk(std.dp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cs** ikn(std.cs** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src into the pointer slot at _Dest and returns _Dest. Any previous contents of that
    /// slot are overwritten.
    /// </summary>
    internal static unsafe std.cs*** ikp(std.cs*** _Dest, std.cs** _Src)
    {
        *(void**)_Dest = _Src;
        return _Dest;
    }

    internal static unsafe void ikr(std.cs** A_0, std.cs** A_1, std.dj* A_2, std.ab A_3)
    {
    }

    internal static unsafe std._Container_proxy* iks(std._Container_proxy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void iku(std.cg* _First, std.cg* _Last, std.dv* _Al, std.ac __unnamed003)
    {
    }

    internal static unsafe void ikv(std.eo* _Al, std.dy** _Ptr)
    {
    }

    /// <summary>
    /// Forwards to iqk with tags in the order general-pointer then any. This is the same call imr
    /// makes.
    /// </summary>
    internal static unsafe std.cg* ikw(std.cg* _First, std.cg* _Last, std.cg* _Dest, std.dv* _Al)
    {
        std._Any_tag t;
        std._General_ptr_iterator_tag @as;
        return iqk(_First, _Last, _Dest, _Al, @as, t);
    }

    internal static unsafe void ikx(std.eo* _Al, std.cx* _Ptr)
    {
    }

    internal static unsafe std.cg* iky(std.cg* _Src)
    {
        return _Src;
    }

    internal static unsafe std._Trivially_copyable_ptr_iterator_tag* ila(std._Trivially_copyable_ptr_iterator_tag* t, std.cg** A_0, std.cg** A_1)
    {
        return t;
    }

    internal static unsafe std.cr* ild(std.cr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Calls ill with t and two null arguments, and returns the node pointer it gives back.
    /// </summary>
    internal static unsafe std.dy* ilg(std.dr* t)
    {
        return ill(t, null, null);
    }

    internal static unsafe std.bz* ili(std.cq* t, std.bz* @as, void** _Keyval)
    {
        iln(t, @as, _Keyval);
        return @as;
    }

    internal static unsafe std.ev* ilk(std.ev* t)
    {
        return t;
    }

    /// <summary>
    /// Requests _Count items from ixu with 32 and true, typed as node pointers. ilp does the same
    /// for std.eo.
    /// </summary>
    internal static unsafe std.dy* ilo(std.eg* t, ulong _Count)
    {
        return (std.dy*)(ixu(_Count, 32, true));
    }

    internal static unsafe std.dy* ilp(std.eo* t, ulong _Count)
    {
        return (std.dy*)(ixu(_Count, 32, true));
    }

    internal static unsafe std.cg* ilr(std.cg* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* ilu(BackgroundHandles.CreateBackgroundHandleTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* ilw(BackgroundHandles.DestroyBackgroundHandleTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.GetBackgroundHandleTask* ily(BackgroundHandles.GetBackgroundHandleTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe BackgroundHandles.WaitTask* ima(BackgroundHandles.WaitTask* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ew* imc(std.ew* t, void** @as)
    {
        *(void**)t = @as;
        return t;
    }

    internal static unsafe std.ex* imd(std.ex* t)
    {
        return t;
    }

    internal static unsafe void img(std.dz* t, std.cs** _Ptr)
    {
    }

    internal static unsafe void imh(std.dz* t, std.cs* _Ptr)
    {
        ibb((std.cp*)_Ptr);
    }

    internal static unsafe void imj(std.eb* t, std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe std.dv* imk(std.dv* t, std.dp* _Right)
    {
        return t;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* imm(std._Really_trivial_ptr_iterator_tag* t, std.cs*** A_0, std.cs*** A_1)
    {
        return t;
    }

    internal static unsafe void imp(std.dv* t, std.cg* _Ptr)
    {
    }

    internal static unsafe void imq(std.eo* t, std.dy** _Ptr)
    {
    }

    /// <summary>
    /// Identical to ikw. It forwards the range, destination and allocator to iqk.
    /// </summary>
    internal static unsafe std.cg* imr(std.cg* _First, std.cg* _Last, std.cg* _Dest, std.dv* _Al)
    {
        std._Any_tag t;
        std._General_ptr_iterator_tag @as;
        return iqk(_First, _Last, _Dest, _Al, @as, t);
    }

    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest, like ikp does for std.cs pointers.
    /// </summary>
    internal static unsafe std.cg** ims(std.cg** _Dest, std.cg* _Src)
    {
        *(void**)_Dest = _Src;
        return _Dest;
    }

    internal static unsafe void imt(std.eo* t, std.cx* _Ptr)
    {
    }

    internal static unsafe void imx(std.eg* t, std.dy** _Ptr, std.dy** @as)
    {
        if (_Ptr != null)
        {
            *(void**)_Ptr = *(void**)@as;
        }
    }

    /// <summary>
    /// Runs ibb on t, then calls delete(t, 64) only when bit 0 of A_0 is set. For example, A_0 of 1
    /// or 3 does both steps, while 0 or 2 only runs ibb. t is returned either way, so after
    /// deletion the returned pointer must not be dereferenced.
    /// </summary>
    internal static unsafe void* imy(std.cs* t, uint A_0)
    {
        ibb((std.cp*)t);
        if ((A_0 & 1) != 0)
        {
            delete(t, 64);
        }
        return t;
    }

    /// <summary>
    /// Calls iuq with 0 first, then passes t to ize with 1 and 56 only when _Deallocate is true.
    /// ion and iph use the same 56 with ize.
    /// </summary>
    internal static unsafe void inr(std.fb* t, [MarshalAs(UnmanagedType.U1)] bool _Deallocate)
    {
        iuq(t, 0);
        if (_Deallocate)
        {
            ize(t, 1, 56);
        }
    }

    /// <summary>
    /// Forwards to iro with t, _Where and a std.ab value declared locally, and returns iro's
    /// result.
    /// </summary>
    internal static unsafe std.cu* inx(std.fb* t, void* _Where)
    {
        std.ab @as;
        return iro(t, _Where, @as);
    }

    /// <summary>
    /// Returns t as it is; _Right does not change t.
    /// </summary>
    [SpecialName]
    internal static unsafe std.dp* iny(std.dp* t, std.dp* _Right)
    {
        return t;
    }

    /// <summary>
    /// Overload of igh that stores 0 at offset 0 of t, so reads through igi-style access see null.
    /// </summary>
    internal static unsafe std.cg* igh(std.cg* t)
    {
        *(nint*)t = 0;
        return t;
    }

    /// <summary>
    /// Passes the pointer and count to ize with 16. ioy uses the same 16 for std.ey.
    /// </summary>
    internal static unsafe void ioe(std.fc* t, std.ey* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 16);
    }

    /// <summary>
    /// Passes the pointer and count to ize with 32. ipb uses the same 32 for std.ez.
    /// </summary>
    internal static unsafe void ioh(std.fd* t, std.ez* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 32);
    }

    /// <summary>
    /// Passes the pointer and count to ize with 16. ipe uses the same 16 for std.fa.
    /// </summary>
    internal static unsafe void iok(std.fe* t, std.fa* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 16);
    }

    internal static unsafe void ion(std.ff* t, std.fb* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 56);
    }

    [SpecialName]
    internal static unsafe std.em* ior(std.em* t, std.em* A_0)
    {
        return t;
    }

    /// <summary>
    /// Overload of igx that clears the pointer at offset 0 of t to 0 and returns t.
    /// </summary>
    internal static unsafe std.cd* igx(std.cd* t)
    {
        *(nint*)t = 0;
        return t;
    }

    /// <summary>
    /// Reads the float at offset 0 of t. icc and per return the address of that same float.
    /// </summary>
    internal static unsafe float iot(std.cq* t)
    {
        return *(float*)t;
    }

    /// <summary>
    /// Returns t viewed as a WaitTask. pft is identical, and iox views the same address as std.ev.
    /// </summary>
    internal static unsafe BackgroundHandles.WaitTask* iow(std.fg* t)
    {
        return (BackgroundHandles.WaitTask*)(t);
    }

    internal static unsafe BackgroundHandles.WaitTask* pft(std.fg* t)
    {
        return (BackgroundHandles.WaitTask*)(t);
    }

    internal static unsafe std.ev* iox(std.fg* t)
    {
        return (std.ev*)(t);
    }

    internal static unsafe void ioy(std.fh* t, std.ey* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 16);
    }

    /// <summary>
    /// Returns t viewed as a GetBackgroundHandleTask. pfv is identical, and ipa gives the std.ev
    /// view.
    /// </summary>
    internal static unsafe BackgroundHandles.GetBackgroundHandleTask* ioz(std.fi* t)
    {
        return (BackgroundHandles.GetBackgroundHandleTask*)(t);
    }

    internal static unsafe BackgroundHandles.GetBackgroundHandleTask* pfv(std.fi* t)
    {
        return (BackgroundHandles.GetBackgroundHandleTask*)(t);
    }

    internal static unsafe std.ev* ipa(std.fi* t)
    {
        return (std.ev*)(t);
    }

    internal static unsafe void ipb(std.fj* t, std.ez* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 32);
    }

    /// <summary>
    /// Returns t viewed as a DestroyBackgroundHandleTask, the same address that hyv writes
    /// mainHandle into. ipd gives the std.ev view.
    /// </summary>
    internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* ipc(std.fk* t)
    {
        return (BackgroundHandles.DestroyBackgroundHandleTask*)(t);
    }

    internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* pfx(std.fk* t)
    {
        return (BackgroundHandles.DestroyBackgroundHandleTask*)(t);
    }

    internal static unsafe std.ev* ipd(std.fk* t)
    {
        return (std.ev*)(t);
    }

    internal static unsafe void ipe(std.fl* t, std.fa* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 16);
    }

    /// <summary>
    /// Returns t viewed as a CreateBackgroundHandleTask. pfz is identical, and ipg gives the std.ev
    /// view.
    /// </summary>
    internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* ipf(std.fm* t)
    {
        return (BackgroundHandles.CreateBackgroundHandleTask*)(t);
    }

    internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* pfz(std.fm* t)
    {
        return (BackgroundHandles.CreateBackgroundHandleTask*)(t);
    }

    internal static unsafe std.ev* ipg(std.fm* t)
    {
        return (std.ev*)(t);
    }

    /// <summary>
    /// Passes the pointer and count to ize with 56, the same size argument that inr uses.
    /// </summary>
    internal static unsafe void iph(std.fn* t, std.fb* _Ptr, ulong _Count)
    {
        ize(_Ptr, _Count, 56);
    }

    internal static unsafe float* per(std.cq* t)
    {
        return (float*)(t);
    }

    /// <summary>
    /// Returns the float at offset 0 of t as a pointer. This is the slot that iah sets to 0.
    /// </summary>
    internal static unsafe float* pey(std.da* t)
    {
        return (float*)(t);
    }

    internal static unsafe float* pfg(std.ej* t)
    {
        return (float*)(t);
    }

    internal static unsafe std.cx* ipm(std.cx* _Arg)
    {
        return _Arg;
    }
}
