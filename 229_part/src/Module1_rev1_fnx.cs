/*
 * Small unsafe helpers that create, read, compare and release raw memory blocks, with every
 * pointer held as a 4-byte int. Many blocks use three words: a start pointer at offset 0, a
 * used-end pointer at 4 and a storage-end pointer at 8. Accessors return those word addresses,
 * range checks test start <= p < used end, and release methods walk the used 8-byte elements, call
 * cwm on each nonzero second word, pass the storage to cbx and then zero all three words. Node
 * helpers read a stored node pointer and return an address 8 or 16 bytes into it. Constructors
 * zero their words before any other call fills them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reinterprets the first word of t as a Server.ComponentMemory pointer. The word at offset 4
    /// is the one fhh tests.
    /// </summary>
    internal unsafe static Server.ComponentMemory* fhg(std.uj* t)
    {
        return (Server.ComponentMemory*)(*(int*)t);
    }

    internal unsafe static void fhh(std.uj* t)
    {
        // Only the word at offset 4 is read. A zero there skips cwm, so a pair that fhi or fib
        // just zeroed passes nothing on.
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
    }

    [SpecialName]
    internal unsafe static std.uj* fhi(std.uj* t, std.uj* _Other)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        // Both words are zeroed before gfh runs, so gfh always starts from a cleared pair rather
        // than from leftover memory. t is returned so calls can be chained.
        gfh((std.vd*)t, (std.vd*)_Other);
        return t;
    }

    internal unsafe static void fhk(std.ux* t)
    {
        fnq(t);
    }

    /// <summary>
    /// Appends *_Val to the 8-byte-element block at t by moving it. The two source words are copied
    /// into the slot at the used end, the source is zeroed, and the used-end word at offset 4 then
    /// grows by 8. When the used end equals the storage end at offset 8, fnr(t, 1) runs before the
    /// slot is read. The two branches differ only in how the source is found.
    /// </summary>
    internal unsafe static void fhl(std.ux* t, std.ui* _Val)
    {
        std.ui* ptr;
        std.ui* ptr2;
        std.ui* ptr3;
        uint num = (uint)(*(int*)((nint)t + 4));
        // The check start <= _Val < used end, done on unsigned addresses, decides whether _Val is
        // one of t's own elements.
        if (((uint)(*(int*)t) <= (ulong)_Val) && ((ulong)_Val < (ulong)num))
        {
            // An inner element is kept as an index rather than an address because the source is
            // rebuilt from the start word after fnr. For start 0x1000 and _Val 0x1010 the index is
            // 0x10 / 8 = 2, so the source becomes start + 16.
            ptr = (std.ui*)((((long)_Val) - ((long)(uint)(*(int*)t))) / 8);
            if ((int)num == *(int*)((nint)t + 8))
            {
                fnr(t, 1);
            }
            // The start word is read again here, after any fnr call, not reused from before.
            ptr2 = (std.ui*)(*(int*)t + (((long)ptr) * 8));
            // The used-end word is also re-read after fnr instead of using num.
            ptr3 = (std.ui*)(*(int*)((nint)t + 4));
            // The copy and the zeroing happen only for a non-null slot. The used-end advance at
            // the end runs on both paths.
            if (ptr3 != null)
            {
                *(int*)ptr3 = *(int*)ptr2;
                *(int*)((nint)ptr3 + 4) = *(int*)((nint)ptr2 + 4);
                *(int*)ptr2 = 0;
                *(int*)((nint)ptr2 + 4) = 0;
            }
        }
        else
        {
            // Same fullness test as the inner-element path: fnr(t, 1) runs before the destination
            // slot is read.
            if ((int)num == *(int*)((nint)t + 8))
            {
                fnr(t, 1);
            }
            std.ui* ptr4 = (std.ui*)(*(int*)((nint)t + 4));
            if (ptr4 != null)
            {
                *(int*)ptr4 = *(int*)_Val;
                *(int*)((nint)ptr4 + 4) = *(int*)((nint)_Val + 4);
                *(int*)_Val = 0;
                *(int*)((nint)_Val + 4) = 0;
            }
        }
        *(int*)((nint)t + 4) = *(int*)((nint)t + 4) + 8;
    }

    /// <summary>
    /// All three words become zero, the empty state with no storage. fnq leaves such a block alone
    /// because its start word is zero.
    /// </summary>
    internal unsafe static std.ux* fhm(std.ux* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static Server.InUseMemory* fhn(std.ui* t)
    {
        return (Server.InUseMemory*)(*(int*)t);
    }

    /// <summary>
    /// Same pattern as fhh: cwm is reached only for a nonzero word at offset 4.
    /// </summary>
    internal unsafe static void fho(std.ui* t)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
    }

    [SpecialName]
    internal unsafe static std.hf* czj(std.hf* t, std.hf* _Other)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        // As in fhi, t is cleared before gfm fills it from _Other.
        gfm((std.hk*)t, (std.hk*)_Other);
        return t;
    }

    /// <summary>
    /// Counts the bytes of _Ptr up to the first zero byte and passes _Ptr with that length to edg.
    /// The terminator is not counted, so "abc" gives 3 and an empty string gives 0. _Ptr must be
    /// non-null and zero-terminated, because the loop reads until it meets a zero.
    /// </summary>
    internal unsafe static std.hn* efx(std.hn* t, sbyte* _Ptr)
    {
        uint num;
        // The empty case is handled separately because the do-while below steps past the first
        // byte before testing it.
        if (*_Ptr == 0)
        {
            num = 0u;
        }
        else
        {
            sbyte* ptr = _Ptr;
            do
            {
                ptr++;
            }
            while (*ptr != 0);
            // The length is the byte distance from the start to the terminator.
            num = (uint)(int)((nint)ptr - (nint)_Ptr);
        }
        return edg(t, _Ptr, num);
    }

    /// <summary>
    /// Passes the pointer in t's first word to cbx as one 56-byte item. fjb and fje use the same
    /// count and size.
    /// </summary>
    internal unsafe static void fhr(std.uy* t)
    {
        cbx((void*)(*(int*)t), 1u, 56u);
    }

    internal unsafe static std.up* fhs(std.up* _Val)
    {
        return _Val;
    }

    internal unsafe static Server.ComponentNameClientIdPair* fht(Server.ComponentNameClientIdPair* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Another pair release: cwm is called only when the word at offset 4 is nonzero.
    /// </summary>
    internal unsafe static void fhu(std.vb* t)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
    }

    internal unsafe static Server.InUseMemory* fhv(std.vb* t)
    {
        return (Server.InUseMemory*)(*(int*)t);
    }

    internal unsafe static void fhw(std.vc* t)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
    }

    internal unsafe static Server.LicenseMemory* fhx(std.vc* t)
    {
        return (Server.LicenseMemory*)(*(int*)t);
    }

    /// <summary>
    /// Zeroes both words and returns t. fib does the same for std.vd.
    /// </summary>
    internal unsafe static std.vc* fhy(std.vc* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        return t;
    }

    internal unsafe static void fhz(std.vd* t)
    {
        uint num = (uint)(*(int*)((nint)t + 4));
        if (num != 0)
        {
            cwm(num);
        }
    }

    internal unsafe static Server.ComponentMemory* fia(std.vd* t)
    {
        return (Server.ComponentMemory*)(*(int*)t);
    }

    internal unsafe static std.vd* fib(std.vd* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        return t;
    }

    internal unsafe static void fic(std.ve* t)
    {
        foa(t);
    }

    /// <summary>
    /// Reads t's first word as a node pointer and returns the address 8 bytes into that node. foc
    /// computes the same address.
    /// </summary>
    internal unsafe static std.uh* fid(std.ub* t)
    {
        return (std.uh*)(*(int*)t + 8);
    }

    /// <summary>
    /// Compares only the first word of each operand, so two values holding the same pointer are
    /// equal whatever else they contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fie(std.ua* t, std.ua* _Right)
    {
        return (byte)((*(int*)t == *(int*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Works on the node itself rather than on a holder of it. The payload sits at offset 8, while
    /// fig and foi return the node's first word.
    /// </summary>
    internal unsafe static std.uh* fif(std.vg* _Pnode)
    {
        return (std.uh*)((nint)_Pnode + 8);
    }

    internal unsafe static std.vg** fig(std.vg* _Pnode)
    {
        return (std.vg**)_Pnode;
    }

    internal unsafe static uint fih(std.vh* t)
    {
        return (uint)(*(int*)((nint)t + 4));
    }

    /// <summary>
    /// Copies t's first word into caller-supplied result and returns result.
    /// </summary>
    internal unsafe static std.ub* fii(std.vh* t, std.ub* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    /// <summary>
    /// Writes 0.0f into the first 4 bytes of t. Both extra arguments are ignored and nothing else
    /// in t is written.
    /// </summary>
    internal unsafe static std.vi* fim(std.vi* t, std.th _Hasharg, std.tg _Keyeqarg)
    {
        *(float*)t = 0f;
        return t;
    }

    internal unsafe static std.vj* fin(std.vj* t)
    {
        return t;
    }

    internal unsafe static Server** fio(std.vk* t)
    {
        return (Server**)t;
    }

    internal unsafe static std.vl* fip(std.vk* t)
    {
        return (std.vl*)t;
    }

    /// <summary>
    /// Reads t's first word as a node pointer. fos sets that word to zero.
    /// </summary>
    internal unsafe static std.vn* fiq(std.vm* t)
    {
        return (std.vn*)(*(int*)t);
    }

    internal unsafe static void fir(std.vo* t)
    {
        fot(t);
    }

    internal unsafe static std.vp* fis(std.ti* t)
    {
        return (std.vp*)(*(int*)t + 8);
    }

    internal unsafe static Server.ComponentNameClientIdPair* fiw(std.tf* t)
    {
        return (Server.ComponentNameClientIdPair*)(*(int*)t + 8);
    }

    /// <summary>
    /// Stores _Pnode in the first word. _Plist is accepted but not stored.
    /// </summary>
    internal unsafe static std.tf* fix(std.tf* t, std.vt* _Pnode, std.vu* _Plist)
    {
        *(int*)t = (int)_Pnode;
        return t;
    }

    /// <summary>
    /// Returns the address of the word at offset 4. fiz and fja return the block's own address
    /// under other types.
    /// </summary>
    internal unsafe static uint* fiy(std.vv* t)
    {
        return (uint*)((nint)t + 4);
    }

    internal unsafe static std.vt** fiz(std.vv* t)
    {
        return (std.vt**)t;
    }

    internal unsafe static std.vu* fja(std.vv* t)
    {
        return (std.vu*)t;
    }

    internal unsafe static void fjb(std.vv* t)
    {
        cbx((void*)(*(int*)t), 1u, 56u);
    }

    /// <summary>
    /// Returns the address of the node's word at offset 4. fjd returns the word at offset 0.
    /// </summary>
    internal unsafe static std.vt** fjc(std.vt* _Pnode)
    {
        return (std.vt**)((nint)_Pnode + 4);
    }

    internal unsafe static std.vt** fjd(std.vt* _Pnode)
    {
        return (std.vt**)_Pnode;
    }

    /// <summary>
    /// gul runs on the payload 8 bytes into _Pnode, with 0, before the node is handed to cbx as one
    /// 56-byte item. The payload is therefore handled while the node's memory is still in place.
    /// </summary>
    internal unsafe static void fje(std.uy* t, std.vt* _Pnode)
    {
        gul((Server.ComponentNameClientIdPair*)((nint)_Pnode + 8), 0u);
        cbx((void*)_Pnode, 1u, 56u);
    }

    /// <summary>
    /// Both words are zeroed, then the first word is replaced by fzu's result for t with two zero
    /// arguments. The word at offset 4 stays zero.
    /// </summary>
    internal unsafe static std.uy* fjf(std.uy* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)t = (int)fzu((std.vv*)t, 0, 0);
        return t;
    }

    internal unsafe static void fjg(std.uo* t)
    {
        fey(t);
    }

    internal unsafe static std.tu* fji(std.uo* t, std.tu* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    /// <summary>
    /// The payload of this node type starts 16 bytes into the node whose pointer t holds.
    /// </summary>
    internal unsafe static std.up* fjj(std.tn* t)
    {
        return (std.up*)(*(int*)t + 16);
    }

    /// <summary>
    /// Keeps only _Pnode. _Plist is ignored.
    /// </summary>
    internal unsafe static std.tn* fff(std.tn* t, std.vn* _Pnode, std.vw* _Plist)
    {
        *(int*)t = (int)_Pnode;
        return t;
    }

    internal unsafe static std.te* fjk(std.te* t)
    {
        foq((std.vm*)t);
        return t;
    }

    internal unsafe static std.te* fjl(std.te* t)
    {
        *(int*)t = 0;
        return t;
    }

    /// <summary>
    /// Passes _Ptr and the caller's count to cbx with a 44-byte element size. fjs passes a single
    /// such item.
    /// </summary>
    internal unsafe static void fjm(std.vx* t, std.vn* _Ptr, uint _Count)
    {
        cbx((void*)_Ptr, _Count, 44u);
    }

    internal unsafe static uint* fjn(std.vy* t)
    {
        return (uint*)((nint)t + 4);
    }

    internal unsafe static std.vn** fjo(std.vy* t)
    {
        return (std.vn**)t;
    }

    internal unsafe static std.vw* fjp(std.vy* t)
    {
        return (std.vw*)t;
    }

    internal unsafe static std.vx* fjq(std.vy* t)
    {
        return (std.vx*)t;
    }

    internal unsafe static std.vz* fjr(std.vy* t)
    {
        return (std.vz*)t;
    }

    internal unsafe static void fjs(std.vy* t)
    {
        cbx((void*)(*(int*)t), 1u, 44u);
    }

    /// <summary>
    /// For this node type, link words sit at offsets 0, 4 and 8 (fjy, fjx, fjw), single bytes at 12
    /// and 13 (fka, fjz), and the payload from offset 16.
    /// </summary>
    internal unsafe static std.up* fjv(std.vn* _Pnode)
    {
        return (std.up*)((nint)_Pnode + 16);
    }

    internal unsafe static std.vn** fjw(std.vn* _Pnode)
    {
        return (std.vn**)((nint)_Pnode + 8);
    }

    internal unsafe static std.vn** fjx(std.vn* _Pnode)
    {
        return (std.vn**)((nint)_Pnode + 4);
    }

    internal unsafe static std.vn** fjy(std.vn* _Pnode)
    {
        return (std.vn**)_Pnode;
    }

    internal unsafe static sbyte* fjz(std.vn* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 13);
    }

    internal unsafe static sbyte* fka(std.vn* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Ignores t and returns _Pnode's payload at offset 16, viewed as std.hn.
    /// </summary>
    internal unsafe static std.hn* fkb(std.uq* t, std.vn* _Pnode)
    {
        return (std.hn*)((nint)_Pnode + 16);
    }

    /// <summary>
    /// Reads through the pointer stored at t: fkh, fke and fkf return that node's words at offsets
    /// 0, 4 and 8.
    /// </summary>
    internal unsafe static std.vn** fke(std.uq* t)
    {
        return (std.vn**)(*(int*)t + 4);
    }

    internal unsafe static std.vn** fkf(std.uq* t)
    {
        return (std.vn**)(*(int*)t + 8);
    }

    internal unsafe static std.vn** fkh(std.uq* t)
    {
        return (std.vn**)(*(int*)t);
    }

    internal unsafe static std.wa* fki(std.uq* t, std.wa* result, std.hn* _Keyval)
    {
        gfv(t, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Stores the node pointer that gfw returns in result's first word.
    /// </summary>
    internal unsafe static std.tn* fkj(std.uq* t, std.tn* result, std.hn* _Keyval)
    {
        *(int*)result = (int)gfw(t, _Keyval);
        return result;
    }

    /// <summary>
    /// Same zero-then-fill pattern as fjf, using fzv. _Parg is not read.
    /// </summary>
    internal unsafe static std.uq* fkk(std.uq* t, std.vz* _Parg)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)t = (int)fzv((std.vy*)t);
        return t;
    }

    /// <summary>
    /// Orders two keys by the sign of eau's result. It is true only for a negative value, so equal
    /// keys are false in both directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fkl(std.vz* t, std.hn* _Left, std.hn* _Right)
    {
        return (byte)((eau(_Left, _Right) < 0) ? 1 : 0) != 0;
    }

    internal unsafe static std.ul* fkn(std.wb* t)
    {
        return (std.ul*)(*(int*)t);
    }

    internal unsafe static std.ul** fko(std.wc* t)
    {
        return (std.ul**)((nint)t + 8);
    }

    internal unsafe static std.ul** fkp(std.wc* t)
    {
        return (std.ul**)((nint)t + 4);
    }

    /// <summary>
    /// Gives the same address as fkp. hqk likewise matches fkq.
    /// </summary>
    internal unsafe static std.ul** hqj(std.wc* t)
    {
        return (std.ul**)((nint)t + 4);
    }

    internal unsafe static std.ul** fkq(std.wc* t)
    {
        return (std.ul**)t;
    }

    internal unsafe static std.ul** hqk(std.wc* t)
    {
        return (std.ul**)t;
    }

    internal unsafe static std.wd* fkr(std.wc* t)
    {
        return (std.wd*)t;
    }

    internal unsafe static void fks(std.wc* t)
    {
    }

    internal unsafe static std.wc* fkt(std.wc* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static void fku(std.wf* t)
    {
        fre(t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fkv(std.tv* t, std.tv* _Right)
    {
        return (byte)((*(int*)t == *(int*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static uint fkx(std.wg* t)
    {
        return (uint)(*(int*)((nint)t + 4));
    }

    internal unsafe static std.tv* fky(std.wg* t, std.tv* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    internal unsafe static std.vs* fld(std.vs* t)
    {
        return t;
    }

    /// <summary>
    /// _Ptr is stored before the old pointer is dealt with, so t never holds a pointer already
    /// given to fcu and Module1.delete. A null old pointer is skipped. _Ptr must differ from the
    /// pointer already held, or the value just stored is the one released.
    /// </summary>
    internal unsafe static void fle(std.us* t, Server* _Ptr)
    {
        Server* ptr = (Server*)(*(int*)t);
        *(int*)t = (int)_Ptr;
        if (ptr != null)
        {
            fcu(ptr);
            // fcu runs before Module1.delete. The size argument 880 is the same one flg and fnx
            // use.
            Module1.delete(ptr, 880u);
        }
    }

    /// <summary>
    /// Returns the held pointer and zeroes t, so a later fle on t will not release it. The caller
    /// now holds the only reference kept here.
    /// </summary>
    internal unsafe static Server* flf(std.us* t)
    {
        int result = *(int*)t;
        *(int*)t = 0;
        return (Server*)result;
    }

    /// <summary>
    /// Uses the same fcu-then-delete sequence as fle on _Ptr, skipping null. t is neither read nor
    /// changed.
    /// </summary>
    internal unsafe static void flg(std.vl* t, Server* _Ptr)
    {
        if (_Ptr != null)
        {
            fcu(_Ptr);
            Module1.delete(_Ptr, 880u);
        }
    }

    internal unsafe static InUseData** fli(std.wh* t)
    {
        return (InUseData**)(*(int*)t);
    }

    /// <summary>
    /// Return the addresses of the words at offsets 8, 4 and 0. hqo gives the same address as fll.
    /// </summary>
    internal unsafe static InUseData*** flj(std.wi* t)
    {
        return (InUseData***)((nint)t + 8);
    }

    internal unsafe static InUseData*** flk(std.wi* t)
    {
        return (InUseData***)((nint)t + 4);
    }

    internal unsafe static InUseData*** fll(std.wi* t)
    {
        return (InUseData***)t;
    }

    internal unsafe static InUseData*** hqo(std.wi* t)
    {
        return (InUseData***)t;
    }

    internal unsafe static std.wj* flm(std.wi* t)
    {
        return (std.wj*)t;
    }

    internal unsafe static std.wi* fln(std.wi* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static void flo(std.ut* t, InUseData** first, InUseData** last)
    {
    }

    /// <summary>
    /// Runs only for a nonzero start word. It passes the storage to cbx with a count of 4-byte
    /// slots, taken from the bytes between the start and the word at offset 8, then zeroes all
    /// three words. A second call finds start zero and does nothing. For start 0x3000 and offset-8
    /// word 0x3020 the count is 0x20 &gt;&gt; 2 = 8.
    /// </summary>
    internal unsafe static void flp(std.ut* t)
    {
        uint num = (uint)(*(int*)t);
        if (num != 0)
        {
            cbx((void*)num, (uint)((int)(*(int*)((nint)t + 8) - num) >> 2), 4u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool flr(std.ut* t, InUseData** _Ptr)
    {
        // The result is true only when start <= _Ptr < used end. A pointer equal to the used end
        // falls outside, and the non-short-circuit & evaluates both tests.
        return (byte)((((ulong)_Ptr >= (uint)(*(int*)((nint)t + 4))) ? 0 : 1) & (((uint)(*(int*)t) <= (ulong)_Ptr) ? 1 : 0)) != 0;
    }

    /// <summary>
    /// Copies the used-end word into result.
    /// </summary>
    internal unsafe static std.wh* fls(std.ut* t, std.wh* result)
    {
        *(int*)result = *(int*)((nint)t + 4);
        return result;
    }

    internal unsafe static std.ui* flu(std.wl* t)
    {
        return (std.ui*)(*(int*)t);
    }

    internal unsafe static std.ui** flv(std.wm* t)
    {
        return (std.ui**)((nint)t + 8);
    }

    internal unsafe static std.ui** flw(std.wm* t)
    {
        return (std.ui**)((nint)t + 4);
    }

    internal unsafe static std.ui** flx(std.wm* t)
    {
        return (std.ui**)t;
    }

    internal unsafe static std.wn* fly(std.wm* t)
    {
        return (std.wn*)t;
    }

    /// <summary>
    /// Zeroes all three words. fme and fkt do the same for their block types.
    /// </summary>
    internal unsafe static std.wm* flz(std.wm* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static ComponentData*** fma(std.wp* t)
    {
        return (ComponentData***)((nint)t + 8);
    }

    internal unsafe static ComponentData*** fmb(std.wp* t)
    {
        return (ComponentData***)((nint)t + 4);
    }

    internal unsafe static ComponentData*** fmc(std.wp* t)
    {
        return (ComponentData***)t;
    }

    internal unsafe static ComponentData*** hqw(std.wp* t)
    {
        return (ComponentData***)t;
    }

    internal unsafe static std.wq* fmd(std.wp* t)
    {
        return (std.wq*)t;
    }

    internal unsafe static std.wp* fme(std.wp* t)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static void fmf(std.uu* t, ComponentData** first, ComponentData** last)
    {
    }

    /// <summary>
    /// Same release as flp: slots are not visited one by one, only the whole storage goes to cbx.
    /// </summary>
    internal unsafe static void fmh(std.uu* t)
    {
        uint num = (uint)(*(int*)t);
        if (num != 0)
        {
            cbx((void*)num, (uint)((int)(*(int*)((nint)t + 8) - num) >> 2), 4u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fmk(std.uu* t, ComponentData** _Ptr)
    {
        return (byte)((((ulong)_Ptr >= (uint)(*(int*)((nint)t + 4))) ? 0 : 1) & (((uint)(*(int*)t) <= (ulong)_Ptr) ? 1 : 0)) != 0;
    }

    /// <summary>
    /// Returns a fixed value that does not depend on t.
    /// </summary>
    internal unsafe static uint fml(std.uu* t)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Counts 4-byte slots up to the word at offset 8, not offset 4, so it measures all storage
    /// rather than the used part. A span of 0x40 bytes gives 16.
    /// </summary>
    internal unsafe static uint fmm(std.uu* t)
    {
        return (uint)(int)(*(int*)((nint)t + 8) - (nint)(*(int*)t)) >> 2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fmn(std.to* t, std.to* _Right)
    {
        return (byte)((*(int*)t == *(int*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores _Parg in the first word. _Pvector is not read.
    /// </summary>
    internal unsafe static std.uw* fmo(std.uw* t, std.uj* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)t = (int)_Parg;
        return t;
    }

    internal unsafe static std.ws* fmp(std.ws* t, std.ws* result, std._Nil nil)
    {
        return result;
    }

    internal unsafe static std.uj** fmq(std.wu* t)
    {
        return (std.uj**)((nint)t + 8);
    }

    internal unsafe static std.uj** fmr(std.wu* t)
    {
        return (std.uj**)((nint)t + 4);
    }

    /// <summary>
    /// Duplicates fmr. hra and hrc likewise match fms and fmu.
    /// </summary>
    internal unsafe static std.uj** hqz(std.wu* t)
    {
        return (std.uj**)((nint)t + 4);
    }

    internal unsafe static std.uj** fms(std.wu* t)
    {
        return (std.uj**)t;
    }

    internal unsafe static std.uj** hra(std.wu* t)
    {
        return (std.uj**)t;
    }

    internal unsafe static std.wv* fmt(std.wu* t)
    {
        return (std.wv*)t;
    }

    internal unsafe static std.ws* fmu(std.wu* t)
    {
        return (std.ws*)t;
    }

    internal unsafe static std.ws* hrc(std.wu* t)
    {
        return (std.ws*)t;
    }

    internal unsafe static void fmv(std.uv* t, std.ul* first, std.ul* last)
    {
    }

    /// <summary>
    /// With a non-null start, walks each 8-byte element from start to the used end and passes every
    /// nonzero word at element offset 4 to cwm. It then passes the storage to cbx with count
    /// (storage end - start) &gt;&gt; 3 and size 8, and zeroes the three words. With start 0x2000,
    /// used end 0x2010 and storage end 0x2040, two elements are checked and cbx gets count 8.
    /// </summary>
    internal unsafe static void fmx(std.uv* t)
    {
        std.ul* _First = (std.ul*)(*(int*)t);
        if (_First != null)
        {
            std.ul* ptr = (std.ul*)(*(int*)((nint)t + 4));
            while (_First != ptr)
            {
                uint num = (uint)(*(int*)((nint)_First + 4));
                if (num != 0)
                {
                    cwm(num);
                }
                // The 8-byte step matches the element size later given to cbx.
                _First = (std.ul*)((nint)_First + 8);
            }
            cbx((void*)(*(int*)t), (uint)((int)(*(int*)((nint)t + 8) - *(int*)t) >> 3), 8u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fna(std.uv* t, std.ul* _Ptr)
    {
        return (byte)((((ulong)_Ptr >= (uint)(*(int*)((nint)t + 4))) ? 0 : 1) & (((uint)(*(int*)t) <= (ulong)_Ptr) ? 1 : 0)) != 0;
    }

    /// <summary>
    /// Visits each 8-byte element in [_First, _Last) and calls cwm for a nonzero second word. t is
    /// unused, storage is not released, and equal bounds visit nothing.
    /// </summary>
    internal unsafe static void fnb(std.uv* t, std.ul* _First, std.ul* _Last)
    {
        if (_First != _Last)
        {
            do
            {
                uint num = (uint)(*(int*)((nint)_First + 4));
                if (num != 0)
                {
                    cwm(num);
                }
                _First = (std.ul*)((nint)_First + 8);
            }
            while (_First != _Last);
        }
    }

    internal unsafe static uint fnc(std.uv* t)
    {
        return 536870911u;
    }

    internal unsafe static std.wb* fnd(std.uv* t, std.wb* result)
    {
        *(int*)result = *(int*)((nint)t + 4);
        return result;
    }

    /// <summary>
    /// Capacity in 8-byte elements: a storage span of 0x40 bytes gives 8.
    /// </summary>
    internal unsafe static uint fne(std.uv* t)
    {
        return (uint)(int)(*(int*)((nint)t + 8) - (nint)(*(int*)t)) >> 3;
    }

    internal unsafe static void fnf(std.uk* t, std.uj* first, std.uj* last)
    {
    }

    /// <summary>
    /// Same walk-and-release as fmx, applied to the std.uk block.
    /// </summary>
    internal unsafe static void fnh(std.uk* t)
    {
        std.uj* _First = (std.uj*)(*(int*)t);
        if (_First != null)
        {
            std.uj* ptr = (std.uj*)(*(int*)((nint)t + 4));
            while (_First != ptr)
            {
                uint num = (uint)(*(int*)((nint)_First + 4));
                if (num != 0)
                {
                    cwm(num);
                }
                _First = (std.uj*)((nint)_First + 8);
            }
            cbx((void*)(*(int*)t), (uint)((int)(*(int*)((nint)t + 8) - *(int*)t) >> 3), 8u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fnk(std.uk* t, std.uj* _Ptr)
    {
        return (byte)((((ulong)_Ptr >= (uint)(*(int*)((nint)t + 4))) ? 0 : 1) & (((uint)(*(int*)t) <= (ulong)_Ptr) ? 1 : 0)) != 0;
    }

    internal unsafe static uint fnm(std.uk* t)
    {
        return 536870911u;
    }

    /// <summary>
    /// Copies the used-end word into result. fhb copies the start word instead.
    /// </summary>
    internal unsafe static std.to* fha(std.uk* t, std.to* result)
    {
        *(int*)result = *(int*)((nint)t + 4);
        return result;
    }

    internal unsafe static std.to* fhb(std.uk* t, std.to* result)
    {
        *(int*)result = *(int*)t;
        return result;
    }

    internal unsafe static uint fnn(std.uk* t)
    {
        return (uint)(int)(*(int*)((nint)t + 8) - (nint)(*(int*)t)) >> 3;
    }

    /// <summary>
    /// Moves all three words from _Right into t and zeroes _Right, so a later release of _Right
    /// does nothing. Whatever t held is overwritten without going to cwm or cbx, so t should be
    /// empty before the call. The std.ab argument is not read.
    /// </summary>
    internal unsafe static void fno(std.uk* t, std.uk* _Right, std.ab _)
    {
        *(int*)t = *(int*)_Right;
        *(int*)((nint)t + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)t + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
    }

    internal unsafe static void fnp(std.ux* t, std.ui* first, std.ui* last)
    {
    }

    /// <summary>
    /// The release that fhk calls. It leaves t in the same all-zero state that fhm produces.
    /// </summary>
    internal unsafe static void fnq(std.ux* t)
    {
        std.ui* _First = (std.ui*)(*(int*)t);
        if (_First != null)
        {
            std.ui* ptr = (std.ui*)(*(int*)((nint)t + 4));
            while (_First != ptr)
            {
                uint num = (uint)(*(int*)((nint)_First + 4));
                if (num != 0)
                {
                    cwm(num);
                }
                _First = (std.ui*)((nint)_First + 8);
            }
            cbx((void*)(*(int*)t), (uint)((int)(*(int*)((nint)t + 8) - *(int*)t) >> 3), 8u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fns(std.ux* t, std.ui* _Ptr)
    {
        return (byte)((((ulong)_Ptr >= (uint)(*(int*)((nint)t + 4))) ? 0 : 1) & (((uint)(*(int*)t) <= (ulong)_Ptr) ? 1 : 0)) != 0;
    }

    internal unsafe static std.wl* fnt(std.ux* t, std.wl* result)
    {
        *(int*)result = *(int*)((nint)t + 4);
        return result;
    }

    /// <summary>
    /// Hands single items to cbx with sizes 24, 16 and 32 bytes respectively.
    /// </summary>
    internal unsafe static void fnu(std.ww* t)
    {
        cbx((void*)(*(int*)t), 1u, 24u);
    }

    internal unsafe static void fnv(std.wx* t)
    {
        cbx((void*)(*(int*)t), 1u, 16u);
    }

    internal unsafe static void fnw(std.wy* t)
    {
        cbx((void*)(*(int*)t), 1u, 32u);
    }

    /// <summary>
    /// fcu always runs on t. Only when bit 0 of flags is set is t also passed to Module1.delete
    /// with size 880, so flags 0 leaves the memory to the caller. t is returned in both cases.
    /// </summary>
    internal unsafe static void* fnx(Server* t, uint flags)
    {
        fcu(t);
        if ((flags & 1) != 0)
        {
            Module1.delete(t, 880u);
        }
        return t;
    }

    internal unsafe static std.vp* fny(std.vp* _Val)
    {
        return _Val;
    }

    internal unsafe static std.uh* fnz(std.uh* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The release that fic calls, matching flp.
    /// </summary>
    internal unsafe static void foa(std.ve* t)
    {
        uint num = (uint)(*(int*)t);
        if (num != 0)
        {
            cbx((void*)num, (uint)((int)(*(int*)((nint)t + 8) - num) >> 2), 4u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    /// <summary>
    /// Zeroes the three words. _Al is not read.
    /// </summary>
    internal unsafe static std.ve* fob(std.ve* t, std.xb* _Al)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static std.uh* foc(std.ub* t)
    {
        return (std.uh*)(*(int*)t + 8);
    }

    internal unsafe static std.ub* fod(std.ub* t, std.vg* _Pnode, std.vf* _Plist)
    {
        *(int*)t = (int)_Pnode;
        return t;
    }

    internal unsafe static uint* foe(std.xd* t)
    {
        return (uint*)((nint)t + 4);
    }

    internal unsafe static std.vg** fof(std.xd* t)
    {
        return (std.vg**)t;
    }

    internal unsafe static std.vf* fog(std.xd* t)
    {
        return (std.vf*)t;
    }

    internal unsafe static void foh(std.xd* t)
    {
        cbx((void*)(*(int*)t), 1u, 24u);
    }

    internal unsafe static std.vg** foi(std.vg* _Pnode)
    {
        return (std.vg**)_Pnode;
    }

    internal unsafe static void foj(std.vh* t)
    {
        fur(t);
    }

    /// <summary>
    /// Zeroes both words, then stores gpc's result for t with two zero arguments in the first word.
    /// </summary>
    internal unsafe static std.vh* fok(std.vh* t, std.vj* _Al)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)t = (int)gpc((std.xd*)t, 0, 0);
        return t;
    }

    internal unsafe static float* fol(std.um* t)
    {
        return (float*)t;
    }

    internal unsafe static Server** foo(std.xf* t)
    {
        return (Server**)t;
    }

    internal unsafe static std.vl* fop(std.xf* t)
    {
        return (std.vl*)t;
    }

    internal unsafe static Server** hqc(std.vk* t)
    {
        return (Server**)t;
    }

    internal unsafe static std.vm* fos(std.vm* t)
    {
        *(int*)t = 0;
        return t;
    }

    /// <summary>
    /// The release that fir calls, matching flp.
    /// </summary>
    internal unsafe static void fot(std.vo* t)
    {
        uint num = (uint)(*(int*)t);
        if (num != 0)
        {
            cbx((void*)num, (uint)((int)(*(int*)((nint)t + 8) - num) >> 2), 4u);
            *(int*)t = 0;
            *(int*)((nint)t + 4) = 0;
            *(int*)((nint)t + 8) = 0;
        }
    }

    internal unsafe static std.vo* fou(std.vo* t, std.xg* _Al)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)((nint)t + 8) = 0;
        return t;
    }

    internal unsafe static std.vp* fow(std.ty* t)
    {
        return (std.vp*)(*(int*)t + 8);
    }

    /// <summary>
    /// Negated first-word equality: true when the stored pointers differ. foy is its complement, as
    /// fpb is for fpa.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fox(std.tp* t, std.tp* _Right)
    {
        return (byte)((((*(int*)t == *(int*)_Right) ? 1 : 0) == 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool foy(std.tp* t, std.tp* _Right)
    {
        return (byte)((*(int*)t == *(int*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static std.vp* foz(std.ti* t)
    {
        return (std.vp*)(*(int*)t + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fpa(std.tj* t, std.tj* _Right)
    {
        return (byte)((((*(int*)t == *(int*)_Right) ? 1 : 0) == 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool fpb(std.tj* t, std.tj* _Right)
    {
        return (byte)((*(int*)t == *(int*)_Right) ? 1 : 0) != 0;
    }

    internal unsafe static void fpd(std.xi* t)
    {
        cbx((void*)(*(int*)t), 1u, 16u);
    }

    internal unsafe static void fpe(std.vq* t)
    {
        fvi(t);
    }

    /// <summary>
    /// Same zero-then-fill pattern, using gpe. _Al is not read.
    /// </summary>
    internal unsafe static std.vq* fpf(std.vq* t, std.vs* _Al)
    {
        *(int*)t = 0;
        *(int*)((nint)t + 4) = 0;
        *(int*)t = (int)gpe((std.xi*)t, 0, 0);
        return t;
    }

    internal unsafe static float* fpg(std.un* t)
    {
        return (float*)t;
    }

    internal unsafe static uint fpi(std.un* t, void** _Keyval)
    {
        // FNV-1a over the four bytes stored at _Keyval, in address order. It starts from
        // 2166136261 and, for each byte, XORs it in and multiplies by 16777619. The bytes are
        // those of the stored pointer value, so keys match by pointer identity, not by the data
        // they point to.
        uint num = (((((*(byte*)_Keyval ^ 2166136261u) * 16777619u) ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
        // Masks the hash with the word at offset 24 of t. The result never exceeds that word: a
        // mask of 7 keeps the low three bits and yields 0 to 7.
        return (uint)(*(int*)((nint)t + 24)) & num;
    }
}
