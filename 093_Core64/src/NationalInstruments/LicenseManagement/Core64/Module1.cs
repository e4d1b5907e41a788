/*
 * Supplies unsafe static helpers that work on raw native memory through typed pointers, and none
 * of them reads or writes a field. Most return their pointer argument unchanged, reinterpret it as
 * another struct pointer, or return a fixed value such as true or a large constant, so callers can
 * chain typed calls without any data moving. The rest change memory in small, fixed ways. They
 * store, load, copy or zero the 8-byte value at the start of a struct, move 2-byte character
 * ranges with memmove, or pass a pointer, a count and a constant on to other Module1 helpers (ixu,
 * ize, iuq). For each of the four BackgroundHandles task types, three interchangeable entry points
 * forward the task to the same helper. izt is the only member that works with managed objects: it
 * compares the strong-name public keys of two assemblies.
 */
using System;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NationalInstruments;

namespace NationalInstruments.LicenseManagement.Core64
{
    internal partial class Module1 {
        /// <summary>
        /// Declares a delete that takes a pointer and a 64-bit size and is implemented in native
        /// code. PreserveSig keeps the signature exactly as written. SuppressUnmanagedCodeSecurity
        /// skips the runtime's unmanaged-code permission stack walk on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void delete(void* p0, ulong p1);

        /// <summary>
        /// Overload without the size argument, bound to native code the same way as the
        /// two-argument form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void delete(void* p0);

        /// <summary>
        /// Predicate that ignores its CreateBackgroundHandleTask argument and returns true. The U1
        /// marshalling turns the result into a single byte when it reaches native callers. ipr, ipu
        /// and ipx repeat this rule for the other three task types.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipo(BackgroundHandles.CreateBackgroundHandleTask* _Arg) {
            return true;
        }

        /// <summary>
        /// Returns t unchanged and ignores _Right, so no bytes are copied from the source. ips,
        /// ipv, ipy and many later two-argument helpers have the same shape.
        /// </summary>
        internal static unsafe std.ff* ipp(std.ff* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipr(BackgroundHandles.DestroyBackgroundHandleTask* _Arg) {
            return true;
        }

        /// <summary>
        /// Same pass-through as ipp, typed for std.fe; nothing at _Right is read.
        /// </summary>
        internal static unsafe std.fe* ips(std.fe* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipu(BackgroundHandles.GetBackgroundHandleTask* _Arg) {
            return true;
        }

        /// <summary>
        /// Returns t untouched; the std.ev source plays no part in the result.
        /// </summary>
        internal static unsafe std.fd* ipv(std.fd* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipx(BackgroundHandles.WaitTask* _Arg) {
            return true;
        }

        internal static unsafe std.fc* ipy(std.fc* t, std.ev* _Right) {
            return t;
        }

        /// <summary>
        /// Stores the address _This_arg in the first 8 bytes of t and returns t. iwq reads that
        /// slot back, so the two form a store/load pair: after iqa(t, A), the first 8 bytes of t
        /// hold A.
        /// </summary>
        internal static unsafe std.ew* iqa(std.ew* t, void** _This_arg) {
            *(long*)t = (long)_This_arg;
            return t;
        }

        /// <summary>
        /// Identity helpers such as this one, iqc, iqd, iqf and iqg return their argument
        /// unchanged. They never dereference it, so a null argument comes back as null.
        /// </summary>
        internal static unsafe std.piecewise_construct_t* iqb(std.piecewise_construct_t* _Arg) {
            return _Arg;
        }

        internal static unsafe std.ew* iqc(std.ew* _Arg) {
            return _Arg;
        }

        internal static unsafe std.ex* iqd(std.ex* _Arg) {
            return _Arg;
        }

        internal static unsafe std.bz* iqf(std.bz* _Arg) {
            return _Arg;
        }

        internal static unsafe bool* iqg(bool* _Arg) {
            return _Arg;
        }

        internal static unsafe std.eg* iqh(std.eg* t, std.db* _Right) {
            return t;
        }

        /// <summary>
        /// Empty body: neither _Al nor _Ptr is read or written.
        /// </summary>
        internal static unsafe void iqj(std.dp* _Al, std.cg* _Ptr) {
        }

        internal static unsafe std._Any_tag* iql(std._Any_tag* t, std.ac* A_0) {
            return t;
        }

        internal static unsafe std.cg* iqm(std.cg* _Arg) {
            return _Arg;
        }

        internal static unsafe std.dy** iqo(std.dy** _Arg) {
            return _Arg;
        }

        /// <summary>
        /// When _Ptr is non-null, copies the 8-byte pointer value stored at t into *_Ptr; with a
        /// null _Ptr the call does nothing. _Al is unused. Example: if *t holds pointer P, *_Ptr
        /// becomes P and t itself is not changed.
        /// </summary>
        internal static unsafe void iqp(std.eo* _Al, std.dy** _Ptr, std.dy** t) {
            if (_Ptr != null) {
                *(long*)_Ptr = (long)*t;
            }
        }

        internal static unsafe std.fc* iqq(std.fc* t, std.ev* _Right) {
            return t;
        }

        /// <summary>
        /// Returns the WaitTask pointer as given, without reading the task.
        /// </summary>
        internal static unsafe BackgroundHandles.WaitTask* iqs(BackgroundHandles.WaitTask* _Val) {
            return _Val;
        }

        /// <summary>
        /// Reads the first 8 bytes of the WaitTask as a long and passes that value to jwg; the
        /// std.ch parameter is ignored. isd and ito do the same, so all three give jwg the same
        /// value for a given task.
        /// </summary>
        internal static unsafe void iqt(std.ch __unnamed000, BackgroundHandles.WaitTask* t) {
            jwg(*(long*)t);
        }

        /// <summary>
        /// Identity on std.ev; a null argument is returned as null.
        /// </summary>
        internal static unsafe std.ev* iqu(std.ev* _Arg) {
            return _Arg;
        }

        internal static unsafe std.fd* iqx(std.fd* t, std.ev* _Right) {
            return t;
        }

        internal static unsafe BackgroundHandles.GetBackgroundHandleTask* iqz(BackgroundHandles.GetBackgroundHandleTask* _Val) {
            return _Val;
        }

        /// <summary>
        /// Forwards the task pointer itself, not its contents, to hyz. isb and itn route
        /// GetBackgroundHandleTask pointers the same way, so a caller can use any of the three.
        /// </summary>
        internal static unsafe void ira(std.ch __unnamed000, BackgroundHandles.GetBackgroundHandleTask* t) {
            hyz(t);
        }

        internal static unsafe std.fe* ird(std.fe* t, std.ev* _Right) {
            return t;
        }

        internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* irf(BackgroundHandles.DestroyBackgroundHandleTask* _Val) {
            return _Val;
        }

        /// <summary>
        /// Forwards to hyw, ignoring the tag; irz and itm are the matching entry points for
        /// DestroyBackgroundHandleTask.
        /// </summary>
        internal static unsafe void irg(std.ch __unnamed000, BackgroundHandles.DestroyBackgroundHandleTask* t) {
            hyw(t);
        }

        internal static unsafe std.ff* irj(std.ff* t, std.ev* _Right) {
            return t;
        }

        /// <summary>
        /// Calls iuq on _Ptr with 0 as its second argument, and t is not used. iti and iuj repeat
        /// this exactly with a different first parameter type.
        /// </summary>
        internal static unsafe void irk(std.ff* t, std.fb* _Ptr) {
            iuq(_Ptr, 0u);
        }

        internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* irl(BackgroundHandles.CreateBackgroundHandleTask* _Val) {
            return _Val;
        }

        /// <summary>
        /// Forwards to hys, as irx and itl also do for CreateBackgroundHandleTask.
        /// </summary>
        internal static unsafe void irm(std.ch __unnamed000, BackgroundHandles.CreateBackgroundHandleTask* t) {
            hys(t);
        }

        /// <summary>
        /// Passes _Count, the constant 56 and true to ixu and reinterprets the result as std.fb*; t
        /// is never read. irr does the same for a std.fn receiver, and 56 is also the constant that
        /// jfs and jgy pass to ize.
        /// </summary>
        internal static unsafe std.fb* irp(std.ff* t, ulong _Count) {
            return (std.fb*)ixu(_Count, 56ul, true);
        }

        /// <summary>
        /// Reinterprets t as std.ev* with no conversion or check, so the memory at t must already
        /// have the target's layout. The same holds for pfw, pfy, pga and every other single-cast
        /// helper below.
        /// </summary>
        internal static unsafe std.ev* pfu(std.fg* t) {
            return (std.ev*)t;
        }

        internal static unsafe std.ev* pfw(std.fi* t) {
            return (std.ev*)t;
        }

        internal static unsafe std.ev* pfy(std.fk* t) {
            return (std.ev*)t;
        }

        internal static unsafe std.ev* pga(std.fm* t) {
            return (std.ev*)t;
        }

        internal static unsafe std.fb* irr(std.fn* t, ulong _Count) {
            return (std.fb*)ixu(_Count, 56ul, true);
        }

        /// <summary>
        /// Returns the fixed value 576460752303423487, which is 2^59 − 1 (ulong.MaxValue shifted
        /// right by 5 bits). irt, iru and irv return the same constant whatever their arguments.
        /// </summary>
        internal static unsafe ulong irs(std.cy* t) {
            return 576460752303423487ul;
        }

        internal static unsafe ulong irt(std.eg* t, std._Nil A_0) {
            return 576460752303423487ul;
        }

        /// <summary>
        /// Pointer reinterpretation only; pfk does the same for std.en.
        /// </summary>
        internal static unsafe std.eg* pfe(std.dr* t) {
            return (std.eg*)t;
        }

        internal static unsafe std.eg* pfk(std.en* t) {
            return (std.eg*)t;
        }

        internal static unsafe ulong iru(std.eo* _Al) {
            return 576460752303423487ul;
        }

        internal static unsafe ulong irv(std.eo* t) {
            return 576460752303423487ul;
        }

        /// <summary>
        /// Identity on the task pointer; irx beneath is the path that actually hands the task to
        /// hys.
        /// </summary>
        internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* irw(BackgroundHandles.CreateBackgroundHandleTask* _Arg) {
            return _Arg;
        }

        internal static unsafe void irx(BackgroundHandles.CreateBackgroundHandleTask* _Obj) {
            hys(_Obj);
        }

        internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* iry(BackgroundHandles.DestroyBackgroundHandleTask* _Arg) {
            return _Arg;
        }

        internal static unsafe void irz(BackgroundHandles.DestroyBackgroundHandleTask* _Obj) {
            hyw(_Obj);
        }

        internal static unsafe BackgroundHandles.GetBackgroundHandleTask* isa(BackgroundHandles.GetBackgroundHandleTask* _Arg) {
            return _Arg;
        }

        internal static unsafe void isb(BackgroundHandles.GetBackgroundHandleTask* _Obj) {
            hyz(_Obj);
        }

        internal static unsafe BackgroundHandles.WaitTask* isc(BackgroundHandles.WaitTask* _Arg) {
            return _Arg;
        }

        internal static unsafe void isd(BackgroundHandles.WaitTask* _Obj) {
            jwg(*(long*)_Obj);
        }

        internal static unsafe std.cg* ise(std.cg* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Overload of ipo that also takes a std.ac by value. It ignores both arguments and returns
        /// true, like the single-argument form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipo(BackgroundHandles.CreateBackgroundHandleTask* A_0, std.ac A_1) {
            return true;
        }

        internal static unsafe std.ev* isg(std.ev* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Returns t; A_0 is not read.
        /// </summary>
        internal static unsafe std.fn* ish(std.fn* t, std.ev* A_0) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipr(BackgroundHandles.DestroyBackgroundHandleTask* A_0, std.ac A_1) {
            return true;
        }

        internal static unsafe std.fl* isj(std.fl* t, std.ev* A_0) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipu(BackgroundHandles.GetBackgroundHandleTask* A_0, std.ac A_1) {
            return true;
        }

        internal static unsafe std.fj* isl(std.fj* t, std.ev* A_0) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ipx(BackgroundHandles.WaitTask* A_0, std.ac A_1) {
            return true;
        }

        internal static unsafe std.fh* isn(std.fh* t, std.ev* A_0) {
            return t;
        }

        /// <summary>
        /// Returns t; the tag argument carries no data that is used here.
        /// </summary>
        internal static unsafe std.ex* isp(std.ex* t, std._Exact_args_t A_0) {
            return t;
        }

        /// <summary>
        /// Same store as iqa, typed for std.fo: the address _Arg itself goes into the first 8 bytes
        /// of t.
        /// </summary>
        internal static unsafe std.fo* isq(std.fo* t, void** _Arg) {
            *(long*)t = (long)_Arg;
            return t;
        }

        internal static unsafe std.eo* iss(std.eo* t, std.db* A_0) {
            return t;
        }

        /// <summary>
        /// Empty body: none of the three arguments is read.
        /// </summary>
        internal static unsafe void ist(std.dp* __unnamed000, std.cg* _Ptr, std.ab __unnamed002) {
        }

        internal static unsafe void isw(std.eo* t, std.dy** _Ptr, std.dy** @as) {
            if (_Ptr != null) {
                *(long*)_Ptr = (long)*@as;
            }
        }

        internal static unsafe std.ev* isx(std.ev* _Arg) {
            return _Arg;
        }

        internal static unsafe std.ev* isz(std.ev* _Arg) {
            return _Arg;
        }

        internal static unsafe void iti(std.fn* _Al, std.fb* _Ptr) {
            iuq(_Ptr, 0u);
        }

        internal static unsafe void itl(BackgroundHandles.CreateBackgroundHandleTask* _Obj) {
            hys(_Obj);
        }

        internal static unsafe void itm(BackgroundHandles.DestroyBackgroundHandleTask* _Obj) {
            hyw(_Obj);
        }

        internal static unsafe void itn(BackgroundHandles.GetBackgroundHandleTask* _Obj) {
            hyz(_Obj);
        }

        internal static unsafe void ito(BackgroundHandles.WaitTask* _Obj) {
            jwg(*(long*)_Obj);
        }

        internal static unsafe std.cg* itv(std.cg* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Identity helpers for the task types; itz, iud, iuh and iul differ only in the pointer
        /// type.
        /// </summary>
        internal static unsafe BackgroundHandles.WaitTask* itz(BackgroundHandles.WaitTask* _Arg) {
            return _Arg;
        }

        internal static unsafe BackgroundHandles.GetBackgroundHandleTask* iud(BackgroundHandles.GetBackgroundHandleTask* _Arg) {
            return _Arg;
        }

        internal static unsafe BackgroundHandles.DestroyBackgroundHandleTask* iuh(BackgroundHandles.DestroyBackgroundHandleTask* _Arg) {
            return _Arg;
        }

        internal static unsafe void iuj(std.fn* t, std.fb* _Ptr) {
            iuq(_Ptr, 0u);
        }

        internal static unsafe BackgroundHandles.CreateBackgroundHandleTask* iul(BackgroundHandles.CreateBackgroundHandleTask* _Arg) {
            return _Arg;
        }

        internal static unsafe std.fm* ivz(std.fm* t, std._One_then_variadic_args_t __unnamed000, std.ev* _Val1, BackgroundHandles.CreateBackgroundHandleTask* @as) {
            pem((BackgroundHandles.CreateBackgroundHandleTask*)t, @as);
            return t;
        }

        /// <summary>
        /// SpecialName marks the name as special to compilers and tools. The method returns t and
        /// ignores A_0, so no state moves from the source.
        /// </summary>
        [SpecialName]
        internal static unsafe std.ev* ilk(std.ev* t, std.ev* A_0) {
            return t;
        }

        internal static unsafe std.fm* iwc(std.fm* t, std._One_then_variadic_args_t __unnamed000, std.ev* _Val1, BackgroundHandles.CreateBackgroundHandleTask* @as) {
            pem((BackgroundHandles.CreateBackgroundHandleTask*)t, @as);
            return t;
        }

        internal static unsafe std.fm* iwk(std.fm* t, std._One_then_variadic_args_t __unnamed000, std.ev* _Val1, BackgroundHandles.CreateBackgroundHandleTask* @as) {
            hyr((BackgroundHandles.CreateBackgroundHandleTask*)t, @as);
            return t;
        }

        /// <summary>
        /// Identity on a void**.
        /// </summary>
        internal static unsafe void** iwm(void** _Arg) {
            return _Arg;
        }

        internal static unsafe std.ew* iwp(std.ew* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Reads the first 8 bytes of _Tuple back as a void**, undoing the store done by iqa.
        /// Example: after iqa(t, P), iwq(t) returns P.
        /// </summary>
        internal static unsafe void** iwq(std.ew* _Tuple) {
            return (void**)*(long*)_Tuple;
        }

        /// <summary>
        /// Both iwr overloads return t; the one-argument form below behaves identically without a
        /// source.
        /// </summary>
        [SpecialName]
        internal static unsafe std.ex* iwr(std.ex* t, std.ex* A_0) {
            return t;
        }

        /// <summary>
        /// Two-pointer delete overload with an empty body: neither pointer is released or written.
        /// </summary>
        internal static unsafe void delete(void* A_0, void* A_1) {
        }

        internal static unsafe std.ex* iwr(std.ex* t) {
            return t;
        }

        /// <summary>
        /// Zeroes only the first 8 bytes of t and returns it; any later bytes keep their old
        /// contents.
        /// </summary>
        internal static unsafe std._Container_base12* iws(std._Container_base12* t) {
            *(long*)t = 0L;
            return t;
        }

        /// <summary>
        /// Empty body; neither argument is touched.
        /// </summary>
        internal static unsafe void iwt(std._Iterator_base0* t, void* A_0) {
        }

        /// <summary>
        /// When _Parent is non-null, copies its first 8 bytes into the first 8 bytes of t. With a
        /// null _Parent, t is left exactly as it was rather than cleared.
        /// </summary>
        internal static unsafe void iwu(std._Iterator_base12* t, std._Container_base12* _Parent) {
            if (_Parent != null) {
                *(long*)t = *(long*)_Parent;
            }
        }

        /// <summary>
        /// Ignores t and returns null.
        /// </summary>
        internal static unsafe std._Container_base0* iww(std._Iterator_base0* t) {
            return null;
        }

        /// <summary>
        /// iwy, ixb, ixc and ixd have empty bodies.
        /// </summary>
        internal static unsafe void iwy(std._Container_base0* t) {
        }

        internal static unsafe void ixb(std._Iterator_base12* t) {
        }

        internal static unsafe void ixc(std._Container_base12* t) {
        }

        internal static unsafe void ixd(std._Container_base12* t) {
        }

        internal static unsafe std.gk* ixe(std.gk* _Arg) {
            return _Arg;
        }

        internal static unsafe std.gl* ixf(std.gl* t, std.gk* _Right) {
            return t;
        }

        internal static unsafe std.gk* ixg(std.gk* t, std.gk* _Al) {
            return t;
        }

        internal static unsafe std.gl* ixh(std.gl* t, std.gl* @as, std._Nil A_0) {
            return @as;
        }

        /// <summary>
        /// Returns long.MaxValue (9223372036854775807) as an unsigned value; ixp and ixq return the
        /// same constant.
        /// </summary>
        internal static unsafe ulong ixo(std.gk* t) {
            return 9223372036854775807ul;
        }

        internal static unsafe ulong ixp(std.gk* _Al) {
            return 9223372036854775807ul;
        }

        internal static unsafe ulong ixq(std.gl* t, std._Nil A_0) {
            return 9223372036854775807ul;
        }

        internal static unsafe std.gl* ixr(std.gp* t) {
            return (std.gl*)t;
        }

        internal static unsafe std.gl* ixs(std.go* t) {
            return (std.gl*)t;
        }

        /// <summary>
        /// Returns one less than long.MaxValue, independent of t.
        /// </summary>
        internal static unsafe ulong ixt(std.cn* t) {
            return 9223372036854775806ul;
        }

        /// <summary>
        /// Passes _Count, 2 and true to ixu and reinterprets the result as char*. The 2 equals
        /// sizeof(char), the same 2-byte unit used by wmemmove and izf. ixw does the same for a
        /// std.gl receiver.
        /// </summary>
        internal static unsafe char* ixv(std.gk* t, ulong _Count) {
            return (char*)ixu(_Count, 2ul, true);
        }

        internal static unsafe char* ixw(std.gl* t, ulong _Count) {
            return (char*)ixu(_Count, 2ul, true);
        }

        /// <summary>
        /// Reinterpret casts: iyd, iye, pgi and pgj all view their argument as std.gq*.
        /// </summary>
        internal static unsafe std.gq* iyd(std.gp* t) {
            return (std.gq*)t;
        }

        internal static unsafe std.gq* iye(std.go* t) {
            return (std.gq*)t;
        }

        [SpecialName]
        internal static unsafe std.gk* iyh(std.gk* t, std.gk* A_0) {
            return t;
        }

        internal static unsafe std.gl* iyi(std.gl* t, std.gl* _Right) {
            return t;
        }

        internal static unsafe std.gq._Bxty* iyj(std.gq._Bxty* t) {
            return t;
        }

        internal static unsafe std.gl* iym(std.gl* _Arg) {
            return _Arg;
        }

        internal static unsafe std.gl* iyo(std.gl* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Empty bodies for iyp, iyq, iyr and iys.
        /// </summary>
        internal static unsafe void iyp(std.gq._Bxty* t) {
        }

        internal static unsafe void iyq(std.gq* t) {
        }

        internal static unsafe void iyr(std.gp* t) {
        }

        internal static unsafe void iys(std.go* t) {
        }

        /// <summary>
        /// Moves _N UTF-16 units by converting the count to bytes (_N * 2) for memmove, which
        /// copies correctly even when the ranges overlap. The pointer returned is _S1, since
        /// memmove returns its destination. Example: _N = 5 moves 10 bytes.
        /// </summary>
        internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N) {
            return (char*)memmove((void*)_S1, (void*)_S2, _N * 2ul);
        }

        /// <summary>
        /// Same copy as wmemmove, but a zero count skips memmove and returns _First1 directly, so
        /// neither pointer is dereferenced when nothing is moved.
        /// </summary>
        internal static unsafe char* iyt(char* _First1, char* _First2, ulong _Count) {
            char* t = default;
            if (_Count == 0ul) {
                t = _First1;
            } else {
                t = (char*)memmove((void*)_First1, (void*)_First2, _Count * 2ul);
            }

            return t;
        }

        /// <summary>
        /// Placement form: ignores _Size and returns _Where, so no memory is obtained; construction
        /// happens in storage the caller already owns.
        /// </summary>
        internal static unsafe void* @new(ulong _Size, void* _Where) {
            return _Where;
        }

        internal static unsafe void iyu(std.gk* t, char** _Ptr, char** @as) {
            if (_Ptr != null) {
                *(long*)_Ptr = (long)*@as;
            }
        }

        internal static unsafe void iyv(std.gk* _Al, char** _Ptr, char** t) {
            if (_Ptr != null) {
                *(long*)_Ptr = (long)*t;
            }
        }

        internal static unsafe char** iyw(char** _Arg) {
            return _Arg;
        }

        internal static unsafe void iyx(std.gl* t, char** _Ptr, char** @as) {
            if (_Ptr != null) {
                *(long*)_Ptr = (long)*@as;
            }
        }

        /// <summary>
        /// iyy, iyz and iza have empty bodies, so _Ptr is neither read nor cleared.
        /// </summary>
        internal static unsafe void iyy(std.gk* t, char** _Ptr) {
        }

        internal static unsafe void iyz(std.gk* _Al, char** _Ptr) {
        }

        internal static unsafe void iza(std.gl* t, char** _Ptr) {
        }

        internal static unsafe char** izb(char** _Val) {
            return _Val;
        }

        /// <summary>
        /// Views a std.go pointer as the std.gq._Bxty at the same address.
        /// </summary>
        internal static unsafe std.gq._Bxty* izd(std.go* t) {
            return (std.gq._Bxty*)t;
        }

        /// <summary>
        /// Passes _Ptr, _Count and 2 to ize. izg is identical for a std.gl receiver, and t is
        /// unused in both.
        /// </summary>
        internal static unsafe void izf(std.gk* t, char* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 2ul);
        }

        internal static unsafe void izg(std.gl* t, char* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 2ul);
        }

        internal static unsafe std.gl* pgd(std.gp* t) {
            return (std.gl*)t;
        }

        internal static unsafe std.gl* pge(std.go* t) {
            return (std.gl*)t;
        }

        internal static unsafe std.gq* pgi(std.gp* t) {
            return (std.gq*)t;
        }

        internal static unsafe std.gq* pgj(std.go* t) {
            return (std.gq*)t;
        }

        /// <summary>
        /// Copies one 16-bit character from _Right to _Left through ushort pointers, so both must
        /// point to valid memory.
        /// </summary>
        internal static unsafe void izi(char* _Left, char* _Right) {
            *(ushort*)_Left = *(ushort*)_Right;
        }

        /// <summary>
        /// Identity on a char pointer.
        /// </summary>
        internal static unsafe char* izj(char* _Ptr) {
            return _Ptr;
        }

        internal static unsafe std.cn* izn(std.cn* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Returns true only when the given assembly carries StrongName host evidence whose public
        /// key equals the executing assembly's. If the given assembly has none, ?. yields null,
        /// null == true is false, and the result is false. Only when that evidence exists is the
        /// executing assembly's StrongName evidence dereferenced, with no null check, so its
        /// absence then throws NullReferenceException. A null assembly argument also throws.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool izt(Assembly assembly) {
            if (assembly.Evidence.GetHostEvidence<System.Security.Policy.StrongName>()?.PublicKey.Equals(Assembly.GetExecutingAssembly().Evidence.GetHostEvidence<System.Security.Policy.StrongName>().PublicKey) == true) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the first 8 bytes of t as a long and passes that value to mag.
        /// </summary>
        internal static unsafe void jag(j.__l2.gz* t) {
            mag(*(long*)t);
        }

        internal static unsafe j.__l2.gz* jah(j.__l2.gz* t, void** @as) {
            *(long*)t = (long)*@as;
            return t;
        }

        internal static unsafe f.__l2.hc* jan(f.__l2.hc* t, char*** @as) {
            *(long*)t = (long)*@as;
            return t;
        }

        /// <summary>
        /// Identity helpers over the lettered __l2 types, each returning its argument unchanged.
        /// jbe through jcq come in two identical sets.
        /// </summary>
        internal static unsafe k.__l2.gv* jbe(k.__l2.gv* _Arg) {
            return _Arg;
        }

        internal static unsafe l.__l2.gw* jbi(l.__l2.gw* _Arg) {
            return _Arg;
        }

        internal static unsafe i.__l2.gx* jbk(i.__l2.gx* _Arg) {
            return _Arg;
        }

        internal static unsafe h.__l2.gy* jbm(h.__l2.gy* _Arg) {
            return _Arg;
        }

        internal static unsafe j.__l2.gz* jbo(j.__l2.gz* _Arg) {
            return _Arg;
        }

        internal static unsafe e.__l2.ha* jbq(e.__l2.ha* _Arg) {
            return _Arg;
        }

        internal static unsafe d.__l2.hb* jbs(d.__l2.hb* _Arg) {
            return _Arg;
        }

        internal static unsafe f.__l2.hc* jbu(f.__l2.hc* _Arg) {
            return _Arg;
        }

        internal static unsafe g.__l2.hd* jbw(g.__l2.hd* _Arg) {
            return _Arg;
        }

        internal static unsafe k.__l2.gv* jby(k.__l2.gv* _Arg) {
            return _Arg;
        }

        internal static unsafe l.__l2.gw* jcc(l.__l2.gw* _Arg) {
            return _Arg;
        }

        internal static unsafe i.__l2.gx* jce(i.__l2.gx* _Arg) {
            return _Arg;
        }

        internal static unsafe h.__l2.gy* jcg(h.__l2.gy* _Arg) {
            return _Arg;
        }

        internal static unsafe j.__l2.gz* jci(j.__l2.gz* _Arg) {
            return _Arg;
        }

        internal static unsafe e.__l2.ha* jck(e.__l2.ha* _Arg) {
            return _Arg;
        }

        internal static unsafe d.__l2.hb* jcm(d.__l2.hb* _Arg) {
            return _Arg;
        }

        internal static unsafe f.__l2.hc* jco(f.__l2.hc* _Arg) {
            return _Arg;
        }

        internal static unsafe g.__l2.hd* jcq(g.__l2.hd* _Arg) {
            return _Arg;
        }

        /// <summary>
        /// Passes _Ptr, _Count and the constant 32 to ize, and t is unused. Every helper down to
        /// jgb, and jgg through jhh, has this shape. Each pointer type gets the same constant
        /// wherever it appears, for example std.hq with 40 in both jfg and jgm.
        /// </summary>
        internal static unsafe void jfa(std.hy* t, std.ho* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 32ul);
        }

        internal static unsafe void jfd(std.hz* t, std.hp* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 16ul);
        }

        internal static unsafe void jfg(std.ia* t, std.hq* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 40ul);
        }

        internal static unsafe void jfj(std.ib* t, std.hr* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 40ul);
        }

        internal static unsafe void jfm(std.ic* t, std.hs* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 16ul);
        }

        internal static unsafe void jfp(std.ie* t, std.ht* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 40ul);
        }

        internal static unsafe void jfs(std.ig* t, std.hu* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 56ul);
        }

        internal static unsafe void jfv(std.ih* t, std.hv* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 24ul);
        }

        internal static unsafe void jfy(std.ii* t, std.hw* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 16ul);
        }

        internal static unsafe void jgb(std.ij* t, std.hx* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 32ul);
        }

        /// <summary>
        /// jge and phe reinterpret a std.ik pointer as the same target type, so either one serves,
        /// and jgf views the same address as std.ev*. This triple repeats for std.im, std.ip,
        /// std.ir, std.iu, std.iw, std.iy, std.ja and std.je.
        /// </summary>
        internal static unsafe g.__l2.hd* jge(std.ik* t) {
            return (g.__l2.hd*)t;
        }

        internal static unsafe g.__l2.hd* phe(std.ik* t) {
            return (g.__l2.hd*)t;
        }

        internal static unsafe std.ev* jgf(std.ik* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgg(std.il* t, std.ho* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 32ul);
        }

        internal static unsafe f.__l2.hc* jgh(std.im* t) {
            return (f.__l2.hc*)t;
        }

        internal static unsafe f.__l2.hc* phg(std.im* t) {
            return (f.__l2.hc*)t;
        }

        internal static unsafe std.ev* jgi(std.im* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgj(std.io* t, std.hp* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 16ul);
        }

        internal static unsafe d.__l2.hb* jgk(std.ip* t) {
            return (d.__l2.hb*)t;
        }

        internal static unsafe d.__l2.hb* phi(std.ip* t) {
            return (d.__l2.hb*)t;
        }

        internal static unsafe std.ev* jgl(std.ip* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgm(std.iq* t, std.hq* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 40ul);
        }

        internal static unsafe e.__l2.ha* jgn(std.ir* t) {
            return (e.__l2.ha*)t;
        }

        internal static unsafe e.__l2.ha* phk(std.ir* t) {
            return (e.__l2.ha*)t;
        }

        internal static unsafe std.ev* jgo(std.ir* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgp(std.it* t, std.hr* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 40ul);
        }

        internal static unsafe j.__l2.gz* jgq(std.iu* t) {
            return (j.__l2.gz*)t;
        }

        internal static unsafe j.__l2.gz* phm(std.iu* t) {
            return (j.__l2.gz*)t;
        }

        internal static unsafe std.ev* jgr(std.iu* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgs(std.iv* t, std.hs* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 16ul);
        }

        internal static unsafe h.__l2.gy* jgt(std.iw* t) {
            return (h.__l2.gy*)t;
        }

        internal static unsafe h.__l2.gy* pho(std.iw* t) {
            return (h.__l2.gy*)t;
        }

        internal static unsafe std.ev* jgu(std.iw* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgv(std.ix* t, std.ht* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 40ul);
        }

        internal static unsafe i.__l2.gx* jgw(std.iy* t) {
            return (i.__l2.gx*)t;
        }

        internal static unsafe i.__l2.gx* phq(std.iy* t) {
            return (i.__l2.gx*)t;
        }

        internal static unsafe std.ev* jgx(std.iy* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jgy(std.iz* t, std.hu* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 56ul);
        }

        internal static unsafe l.__l2.gw* jgz(std.ja* t) {
            return (l.__l2.gw*)t;
        }

        internal static unsafe l.__l2.gw* phs(std.ja* t) {
            return (l.__l2.gw*)t;
        }

        internal static unsafe std.ev* jha(std.ja* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jhb(std.jb* t, std.hv* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 24ul);
        }

        /// <summary>
        /// For std.jc only the std.ev view is provided.
        /// </summary>
        internal static unsafe std.ev* jhd(std.jc* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jhe(std.jd* t, std.hw* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 16ul);
        }

        internal static unsafe k.__l2.gv* jhf(std.je* t) {
            return (k.__l2.gv*)t;
        }

        internal static unsafe k.__l2.gv* phw(std.je* t) {
            return (k.__l2.gv*)t;
        }

        internal static unsafe std.ev* jhg(std.je* t) {
            return (std.ev*)t;
        }

        internal static unsafe void jhh(std.jf* t, std.hx* _Ptr, ulong _Count) {
            ize(_Ptr, _Count, 32ul);
        }

        /// <summary>
        /// Ignores its argument and returns true, marshalled as a single byte. jho, jhr, jhu, jhx,
        /// jia, jid, jig and jij follow the same rule for the other __l2 types.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jhi(k.__l2.gv* _Arg) {
            return true;
        }

        /// <summary>
        /// Returns t and ignores _Right; jhm through jje repeat this for their own pointer types.
        /// </summary>
        internal static unsafe std.ij* jhj(std.ij* t, std.ev* _Right) {
            return t;
        }

        internal static unsafe std.ii* jhm(std.ii* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jho(l.__l2.gw* _Arg) {
            return true;
        }

        internal static unsafe std.ih* jhp(std.ih* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jhr(i.__l2.gx* _Arg) {
            return true;
        }

        internal static unsafe std.ig* jhs(std.ig* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jhu(h.__l2.gy* _Arg) {
            return true;
        }

        internal static unsafe std.ie* jhv(std.ie* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jhx(j.__l2.gz* _Arg) {
            return true;
        }

        internal static unsafe std.ic* jhy(std.ic* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jia(e.__l2.ha* _Arg) {
            return true;
        }

        internal static unsafe std.ib* jib(std.ib* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jid(d.__l2.hb* _Arg) {
            return true;
        }

        internal static unsafe std.ia* jie(std.ia* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jig(f.__l2.hc* _Arg) {
            return true;
        }

        internal static unsafe std.hz* jih(std.hz* t, std.ev* _Right) {
            return t;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool jij(g.__l2.hd* _Arg) {
            return true;
        }

        internal static unsafe std.hy* jik(std.hy* t, std.ev* _Right) {
            return t;
        }

        /// <summary>
        /// Same as jik: the std.hy pointer comes back unchanged.
        /// </summary>
        internal static unsafe std.hy* jim(std.hy* t, std.ev* _Right) {
            return t;
        }

        /// <summary>
        /// Returns _Val unchanged.
        /// </summary>
        internal static unsafe g.__l2.hd* jio(g.__l2.hd* _Val) {
            return _Val;
        }

        /// <summary>
        /// Forwards t to jao, ignoring the std.ch tag. jiv, jjb and jjh have the same shape,
        /// forwarding to jam, jak and jai.
        /// </summary>
        internal static unsafe void jip(std.ch __unnamed000, g.__l2.hd* t) {
            jao(t);
        }

        internal static unsafe std.hz* jis(std.hz* t, std.ev* _Right) {
            return t;
        }

        internal static unsafe f.__l2.hc* jiu(f.__l2.hc* _Val) {
            return _Val;
        }

        /// <summary>
        /// Hands the f.__l2.hc pointer to jam as is.
        /// </summary>
        internal static unsafe void jiv(std.ch __unnamed000, f.__l2.hc* t) {
            jam(t);
        }

        internal static unsafe std.ia* jiy(std.ia* t, std.ev* _Right) {
            return t;
        }

        internal static unsafe d.__l2.hb* jja(d.__l2.hb* _Val) {
            return _Val;
        }

        /// <summary>
        /// Hands the d.__l2.hb pointer to jak as is.
        /// </summary>
        internal static unsafe void jjb(std.ch __unnamed000, d.__l2.hb* t) {
            jak(t);
        }

        /// <summary>
        /// Returns t and discards _Right, like jis and jiy.
        /// </summary>
        internal static unsafe std.ib* jje(std.ib* t, std.ev* _Right) {
            return t;
        }

        internal static unsafe e.__l2.ha* jjg(e.__l2.ha* _Val) {
            return _Val;
        }

        /// <summary>
        /// Last forwarding step: the e.__l2.ha pointer goes to jai, and the tag is unused.
        /// </summary>
        internal static unsafe void jjh(std.ch __unnamed000, e.__l2.ha* t) {
            jai(t);
        }
    }
}
