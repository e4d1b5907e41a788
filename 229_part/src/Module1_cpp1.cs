/*
 * Pointer-level helpers for container internals. Some set up container headers: they null their
 * first, last and end pointers, or they set head and size and then store a head node from gpj, gpc
 * or gpe. Range helpers copy trivially copyable elements with memmove, either forward (returning
 * the end of the destination) or backward so the copy ends at a given address (returning its
 * start). A family of walkers steps over 8-byte elements and hands each nonzero 32-bit word at
 * offset 4 to cwm, while the move helpers copy a pair and zero the source so those walkers skip
 * it. The remaining helpers serve a hash table: a load check that grows the bucket count, bucket
 * slot addressing and a masked FNV-1a hash, alongside many pass-through, no-op or fixed-constant
 * methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable CA2101
#pragma warning disable SYSLIB1054

internal partial class Module1
{
	internal static unsafe void ggq(std.vx* t, std.vn** _Ptr)
	{
	}

	/// <summary>
	/// Ignores the tag and value arguments and only nulls _Myfirst and _Mylast, so the object
	/// starts empty. Returns t so calls can be chained.
	/// </summary>
	internal static unsafe std.xm* ggr(std.xm* t, std._One_then_variadic_args_t _place0, std.vz* _Val1, std._Zero_then_variadic_args_t* _place2)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		return (std.xm*)t;
	}

	/// <summary>
	/// Reinterprets the pointer as another type without changing the address.
	/// </summary>
	internal static unsafe std.hn* ggs(std.up* _Val)
	{
		return (std.hn*)_Val;
	}

	/// <summary>
	/// Nulls all three pointers, so the empty state is first == last == end. _Al is not read.
	/// </summary>
	internal static unsafe std.yw* ggt(std.yw* t, std.xs* _Al)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.yw*)t;
	}

	internal static unsafe std.xu** ggu(std.xu** _Val)
	{
		return (std.xu**)_Val;
	}

	internal static unsafe void ggv(std.yz* t, std.xu** _Ptr)
	{
	}

	/// <summary>
	/// Head and size are set before gpj is called because gpj receives t itself. The node gpj
	/// returns then overwrites the null head, so the header never holds an unset head.
	/// </summary>
	internal static unsafe std.wy* ggx(std.wy* t, std.rw* _Al)
	{
		t->_Myhead = null;
		t->_Mysize = 0u;
		t->_Myhead = gpj((std.xw*)t, 0u, 0u);
		return (std.wy*)t;
	}

	/// <summary>
	/// Moves the bytes from _First up to _Last into _Ptr with memmove, which also copes with
	/// overlapping ranges. Returns the address just past the copied bytes. Example: if _Last is 12
	/// bytes past _First, 12 bytes are moved and _Ptr + 12 is returned. An empty range moves
	/// nothing and returns _Ptr.
	/// </summary>
	internal static unsafe InUseData** ggy(std.ut* t, InUseData** _First, InUseData** _Last, InUseData** _Ptr)
	{
		// The byte count passes through uint, so only its low 32 bits are kept.
		nuint num = (nuint)(uint)((byte*)_Last - (byte*)_First);
		memmove(_Ptr, _First, (uint)num);
		return (InUseData**)((byte*)_Ptr + (nint)(int)num);
	}

	internal static unsafe void ggz(InUseData** _First, InUseData** _Last, std.wj* _Al)
	{
	}

	internal static unsafe void gha(ComponentData** _First, ComponentData** _Last, std.wq* _Al)
	{
	}

	/// <summary>
	/// Reads the 32-bit word at offset 4 of each 8-byte element and passes it to cwm only when it
	/// is nonzero. The loop ends on exact equality with _Last + 4, so the range length must be a
	/// multiple of 8. Example: a 16-byte range reads offsets 4 and 12 and stops at 20. The outer
	/// check keeps an empty range from touching memory, which the do-while would otherwise do once.
	/// </summary>
	internal static unsafe void ghb(std.uj* _First, std.uj* _Last, std.ws* _Al)
	{
		if (_First != _Last)
		{
			std.uj* ptr = (std.uj*)((byte*)_First + 4);
			do
			{
				uint num = *(uint*)ptr;
				if (num != 0)
				{
					cwm(num);
				}
				ptr = (std.uj*)((byte*)ptr + 8);
			}
			while (ptr != (std.uj*)((byte*)_Last + 4));
		}
	}

	/// <summary>
	/// Forwards to gmg, with t reinterpreted as the pointer type gmg expects.
	/// </summary>
	internal static unsafe std.ui* ghc(std.ux* t, std.ui* _First, std.ui* _Last, std.ui* _Ptr)
	{
		return (std.ui*)gmg(_First, _Last, _Ptr, (std.wn*)t);
	}

	/// <summary>
	/// Same walk as ghb, applied to std.ui elements: the nonzero word at offset 4 of each 8-byte
	/// element goes to cwm.
	/// </summary>
	internal static unsafe void ghd(std.ui* _First, std.ui* _Last, std.wn* _Al)
	{
		if (_First != _Last)
		{
			std.ui* ptr = (std.ui*)((byte*)_First + 4);
			do
			{
				uint num = *(uint*)ptr;
				if (num != 0)
				{
					cwm(num);
				}
				ptr = (std.ui*)((byte*)ptr + 8u);
			}
			while (ptr != (std.ui*)((byte*)_Last + 4));
		}
	}

	internal static unsafe void ghe(std.tx* _First, std.tx* _Last, std.yj* _Al)
	{
	}

	/// <summary>
	/// Returns its argument unchanged. ghi, ghs, ght, ghw, ghx, gia and gib are the same kind of
	/// pass-through.
	/// </summary>
	internal static unsafe std.vg** ghf(std.vg** _Val)
	{
		return _Val;
	}

	internal static unsafe void ghg(std.zk* t, std.vg** _Ptr)
	{
	}

	internal static unsafe void ghh(std.ty* _First, std.ty* _Last, std.yn* _Al)
	{
	}

	internal static unsafe std.yq** ghi(std.yq** _Val)
	{
		return _Val;
	}

	internal static unsafe void ghj(std.zs* t, std.yq** _Ptr)
	{
	}

	internal static unsafe std.tq* ghk(std.wf* t, std.tq* _First, std.tq* _Last, std.tq* _Ptr)
	{
		// Forwards to gxj, passing t as its fourth argument and default-constructed tag values for
		// the last two.
		return (std.tq*)gxj(_First, _Last, _Ptr, (std.yu*)t, default(std._General_ptr_iterator_tag), default(std._Any_tag));
	}

	internal static unsafe void ghl(std.tq* _First, std.tq* _Last, std.yu* _Al)
	{
	}

	internal static unsafe std.tx* ghm(std.ve* t, std.tx* _First, std.tx* _Last, std.tx* _Ptr)
	{
		return (std.tx*)gxl(_First, _Last, _Ptr, (std.yj*)t, default(std._General_ptr_iterator_tag), default(std._Any_tag));
	}

	/// <summary>
	/// Passes the address 4 bytes into _Ptr to fnh. t is not read.
	/// </summary>
	internal static unsafe void ghn(std.zk* t, std.uh* _Ptr)
	{
		fnh((std.uk*)((byte*)_Ptr + 4));
	}

	internal static unsafe std.ty* gho(std.vo* t, std.ty* _First, std.ty* _Last, std.ty* _Ptr)
	{
		return (std.ty*)gxm(_First, _Last, _Ptr, (std.yn*)t, default(std._General_ptr_iterator_tag), default(std._Any_tag));
	}

	/// <summary>
	/// Passes the address 4 bytes into _Ptr to ffx. t is not read.
	/// </summary>
	internal static unsafe void ghp(std.zs* t, std.vp* _Ptr)
	{
		ffx((std.us*)((byte*)_Ptr + 4));
	}

	/// <summary>
	/// Copies the pointer stored at _Other_ptr into *_Ptr only when _Ptr is non-null, so a null
	/// destination makes the call a no-op. The source is left unchanged.
	/// </summary>
	internal static unsafe void ghq(std.xl* t, std.vt** _Ptr, std.vt** _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
		}
	}

	internal static unsafe void ghr(std.vx* t, std.vn** _Ptr, std.vn** _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
		}
	}

	internal static unsafe std.tq* ghs(std.tq* _Val)
	{
		return (std.tq*)_Val;
	}

	internal static unsafe std.tq* ght(std.tq* _Val)
	{
		return (std.tq*)_Val;
	}

	/// <summary>
	/// Copies the range so that it ends at _Dest. The destination start is _Dest minus the byte
	/// length, and memmove returns that start. Example: for a 12-byte range and _Dest at D, bytes
	/// land in D-12 up to D, and D-12 is returned. Because memmove is used, a range may be shifted
	/// toward higher addresses within its own buffer.
	/// </summary>
	internal static unsafe std.tq* ghv(std.tq* _First, std.tq* _Last, std.tq* _Dest)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First);
		return (std.tq*)memmove((byte*)((std.tq*)((byte*)_Dest - (int)num)), _First, num);
	}

	internal static unsafe std.tx* ghw(std.tx* _Val)
	{
		return (std.tx*)_Val;
	}

	internal static unsafe std.tx* ghx(std.tx* _Val)
	{
		return (std.tx*)_Val;
	}

	/// <summary>
	/// Same backward copy as ghv for std.tx; the length keeps only its low 32 bits.
	/// </summary>
	internal static unsafe std.tx* ghz(std.tx* _First, std.tx* _Last, std.tx* _Dest)
	{
		nuint num = (nuint)(uint)((byte*)_Last - (byte*)_First);
		return (std.tx*)memmove((byte*)((std.tx*)((byte*)_Dest - (int)num)), _First, (uint)num);
	}

	internal static unsafe std.ty* gia(std.ty* _Val)
	{
		return (std.ty*)_Val;
	}

	internal static unsafe std.ty* gib(std.ty* _Val)
	{
		return (std.ty*)_Val;
	}

	/// <summary>
	/// Same backward copy as ghv for std.ty elements.
	/// </summary>
	internal static unsafe std.ty* gid(std.ty* _First, std.ty* _Last, std.ty* _Dest)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First);
		return (std.ty*)memmove((byte*)((std.ty*)((byte*)_Dest - (int)num)), _First, num);
	}

	/// <summary>
	/// Returns a fixed constant whatever the arguments are. gig, gii, gim, gin, giu, gjd, gje, gjh,
	/// gjm, gjn and gjp return the same value.
	/// </summary>
	internal static unsafe uint gie(int _place0, std.xs* _Al)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Forwards to gni, adding a default-constructed std.ac argument; gih and gij do the same for
	/// gnj and gnk.
	/// </summary>
	internal static unsafe void gif(std.tq* _First, uint _Count, std.tq* _Pval, std.yu* _Al)
	{
		gni(_First, _Count, _Pval, _Al, default(std.ac));
	}

	internal static unsafe uint gig(int _place0, std.xb* _Al)
	{
		return 1073741823u;
	}

	internal static unsafe void gih(std.tx* _First, uint _Count, std.tx* _Pval, std.yj* _Al)
	{
		gnj(_First, _Count, _Pval, _Al, default(std.ac));
	}

	internal static unsafe uint gii(int _place0, std.xg* _Al)
	{
		return 1073741823u;
	}

	internal static unsafe void gij(std.ty* _First, uint _Count, std.ty* _Pval, std.yn* _Al)
	{
		gnk(_First, _Count, _Pval, _Al, default(std.ac));
	}

	internal static unsafe std.vb* gik(std.vb* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		return (std.vb*)t;
	}

	internal static unsafe uint gim(std.xb* t, std._Nil _place0)
	{
		return 1073741823u;
	}

	internal static unsafe uint gin(std.xg* t, std._Nil _place0)
	{
		return 1073741823u;
	}

	internal static unsafe std.vu* gio(std.vu* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		return (std.vu*)t;
	}

	internal static unsafe std.xl* gip(std.xl* t)
	{
		return (std.xl*)t;
	}

	/// <summary>
	/// True exactly when eau returns a negative value for _Left and _Right, so the order is decided
	/// wholly by eau. t is not read. The MarshalAs attribute marshals the result as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool gir(std.uq* t, std.hn* _Left, std.hn* _Right)
	{
		return eau(_Left, _Right) < 0;
	}

	internal static unsafe std.xr* gis(std.xr* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.xr*)t;
	}

	internal static unsafe std.wd* git(std.wd* t)
	{
		return (std.wd*)t;
	}

	internal static unsafe uint giu(std.xs* t, std._Nil _place0)
	{
		return 1073741823u;
	}

	internal static unsafe std.ya* giv(std.ya* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.ya*)t;
	}

	internal static unsafe std.wj* giw(std.wj* t)
	{
		return (std.wj*)t;
	}

	internal static unsafe std.yd* gix(std.yd* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.yd*)t;
	}

	internal static unsafe std.wn* giy(std.wn* t)
	{
		return (std.wn*)t;
	}

	internal static unsafe std.yf* giz(std.yf* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.yf*)t;
	}

	internal static unsafe std.wq* gja(std.wq* t)
	{
		return (std.wq*)t;
	}

	/// <summary>
	/// Reads the current _Myrep and hands it to cwm if nonzero before the field is overwritten.
	/// Reading it first matters, because the old value is lost once the new rep is stored. Then
	/// stores the new rep and pointer.
	/// </summary>
	internal static unsafe void gjc(std.vd* t, Server.ComponentMemory* _Other_ptr, std._Ref_count_base* _Other_rep)
	{
		uint rep = t->_Myrep;
		if (rep != 0)
		{
			cwm(rep);
		}
		// The _Ref_count_base pointer is stored as a uint, so only its low 32 bits are kept.
		t->_Myrep = (uint)_Other_rep;
		t->_Myptr = _Other_ptr;
	}

	internal static unsafe uint gjd(std.zz* t)
	{
		return 1073741823u;
	}

	internal static unsafe uint gje(std.aab* t)
	{
		return 1073741823u;
	}

	internal static unsafe std.yr* gjf(std.yr* t)
	{
		return t;
	}

	/// <summary>
	/// Returns a second fixed constant, which is also what gjo, gjq and gjr return.
	/// </summary>
	internal static unsafe uint gjg(std.uo* t)
	{
		return 76695844u;
	}

	internal static unsafe std.vz* hqh(std.vy* t)
	{
		return (std.vz*)t;
	}

	internal static unsafe uint gjh(std.aaf* t)
	{
		return 1073741823u;
	}

	internal static unsafe std.zd* gji(std.zd* t)
	{
		return (std.zd*)t;
	}

	internal static unsafe std.zf* gjj(std.zf* t)
	{
		return (std.zf*)t;
	}

	internal static unsafe std.yt* gjk(std.yt* t)
	{
		return (std.yt*)t;
	}

	internal static unsafe std.zg* gjl(std.zg* t)
	{
		return (std.zg*)t;
	}

	internal static unsafe uint gjm(std.zz* t)
	{
		return 1073741823u;
	}

	internal static unsafe uint gjn(std.aab* t)
	{
		return 1073741823u;
	}

	internal static unsafe uint gjo(std.xl* t, std._Nil _place0)
	{
		return 76695844u;
	}

	internal static unsafe std.xl* hrj(std.vv* t)
	{
		return (std.xl*)t;
	}

	internal static unsafe std.vz* hrl(std.xm* t)
	{
		return (std.vz*)t;
	}

	internal static unsafe uint gjp(std.aaf* t)
	{
		return 1073741823u;
	}

	internal static unsafe std.xl* hsp(std.xk* t)
	{
		return (std.xl*)t;
	}

	internal static unsafe uint gjq(std.yr* t)
	{
		return 76695844u;
	}

	internal static unsafe uint gjr(std.yr* t)
	{
		return 76695844u;
	}

	internal static unsafe Server.ClientJobVendorCodePair** gjt(Server.ClientJobVendorCodePair** _Arg)
	{
		return (Server.ClientJobVendorCodePair**)_Arg;
	}

	internal static unsafe std.uf* gjv(std.uf* _Arg)
	{
		return (std.uf*)_Arg;
	}

	/// <summary>
	/// Gets a node pointer from grf for _Val. It then calls grg with the _Tree result slot, false,
	/// the address 16 bytes into that node, and the node itself. Returns the same _Tree pointer
	/// that grg received.
	/// </summary>
	internal static unsafe std.aaj* gjw(std.uq* t, std.aaj* _Tree, std.uf* _Val)
	{
		std.vn* ptr = grf((std.vy*)t, _Val);
		grg(t, _Tree, false, (std.up*)((byte*)ptr + 16), ptr);
		return (std.aaj*)_Tree;
	}

	internal static unsafe Server.ComponentNameClientIdPair* gkf(Server.ComponentNameClientIdPair* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the Server pointer read through _Args_pack_ptr into _Mypair._Myval2. The tag argument
	/// is ignored.
	/// </summary>
	internal static unsafe std.xf* gkl(std.xf* t, std._Zero_then_variadic_args_t _place0, Server** _Args_pack_ptr)
	{
		t->_Mypair._Myval2 = *_Args_pack_ptr;
		return (std.xf*)t;
	}

	internal static unsafe void gkm(std.zd* t, InUseData** _Ptr, InUseData** _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
		}
	}

	internal static unsafe void gkn(std.zf* t, ComponentData** _Ptr, ComponentData** _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
		}
	}

	/// <summary>
	/// Passes the element's nonzero _Myrep to cwm; _Myptr is neither read nor cleared.
	/// </summary>
	internal static unsafe void gko(std.yt* t, std.ul* _Ptr)
	{
		uint rep = _Ptr->_Myrep;
		if (rep != 0)
		{
			cwm(rep);
		}
	}

	/// <summary>
	/// When _Ptr is non-null, copies the whole struct and then nulls the source's pointer and rep,
	/// so only _Ptr still holds them. If the source is later handled through gko, its zero rep is
	/// skipped. A null _Ptr leaves both sides untouched.
	/// </summary>
	internal static unsafe void gkp(std.yt* t, std.ul* _Ptr, std.ul* _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
			_Ptr->_Myrep = _Other_ptr->_Myrep;
			_Other_ptr->_Myptr = null;
			_Other_ptr->_Myrep = 0u;
		}
	}

	/// <summary>
	/// Moves both 32-bit words to _Ptr and zeroes the source words. A zeroed source then has a zero
	/// word at offset 4, which the ghb and gmf walks skip.
	/// </summary>
	internal static unsafe void gkq(std.yi* t, std.uj* _Ptr, std.uj* _Other_ptr)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Other_ptr;
			*(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Other_ptr + 4);
			*(int*)_Other_ptr = 0;
			*(int*)((byte*)_Other_ptr + 4) = 0;
		}
	}

	internal static unsafe std.ws* gkr(std.ws* _Arg)
	{
		return (std.ws*)_Arg;
	}

	/// <summary>
	/// Nulls the first, last and end pointers of the vector nested two pairs deep. The tag and
	/// _Val1 are ignored.
	/// </summary>
	internal static unsafe std.yg* gks(std.yg* t, std._One_then_variadic_args_t _place0, std.ws* _Val1)
	{
		t->_Mypair._Myval2._Mypair._Myval2._Myfirst = null;
		t->_Mypair._Myval2._Mypair._Myval2._Mylast = null;
		t->_Mypair._Myval2._Mypair._Myval2._Myend = null;
		return (std.yg*)t;
	}

	/// <summary>
	/// Same two-word move as gkq for std.ui; the zeroed source is skipped by ghd and gmh.
	/// </summary>
	internal static unsafe void gku(std.zg* t, std.ui* _Ptr, std.ui* _Other_ptr)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Other_ptr;
			*(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Other_ptr + 4);
			*(int*)_Other_ptr = 0;
			*(int*)((byte*)_Other_ptr + 4) = 0;
		}
	}

	internal static unsafe std.vj* gkv(std.vj* _Arg)
	{
		return (std.vj*)_Arg;
	}

	internal static unsafe std.zz* gkw(std.zz* t, std.vj* _Al)
	{
		return (std.zz*)t;
	}

	internal static unsafe std.th* gkx(std.th* _Arg)
	{
		return (std.th*)_Arg;
	}

	internal static unsafe std.tg* gky(std.tg* _Arg)
	{
		return (std.tg*)_Arg;
	}

	/// <summary>
	/// Stores the float read through _Args_pack_ptr in the nested value; _Val1 is not read.
	/// </summary>
	internal static unsafe std.zn* gkz(std.zn* t, std._One_then_variadic_args_t _place0, std.tg* _Val1, float* _Args_pack_ptr)
	{
		t->_Mypair._Myval2._Myval2 = *_Args_pack_ptr;
		return (std.zn*)t;
	}

	internal static unsafe std.ti* gla(std.ti* _Arg)
	{
		return (std.ti*)_Arg;
	}

	internal static unsafe std.vs* glb(std.vs* _Arg)
	{
		return (std.vs*)_Arg;
	}

	internal static unsafe std.aab* glc(std.aab* t, std.vs* _Al)
	{
		return (std.aab*)t;
	}

	internal static unsafe void gld(std.yr* t, std.vt** _Ptr)
	{
	}

	/// <summary>
	/// Calls gul with _Ptr and a zero second argument.
	/// </summary>
	internal static unsafe void gle(std.yr* t, Server.ComponentNameClientIdPair* _Ptr)
	{
		gul(_Ptr, 0u);
	}

	internal static unsafe std.rw* glg(std.rw* _Arg)
	{
		return (std.rw*)_Arg;
	}

	internal static unsafe std.aaf* glh(std.aaf* t, std.rw* _Al)
	{
		return (std.aaf*)t;
	}

	/// <summary>
	/// Forward memmove copy like ggy: returns _Dest plus the byte length, or _Dest itself for an
	/// empty range.
	/// </summary>
	internal static unsafe ComponentData** gli(ComponentData** _First, ComponentData** _Last, ComponentData** _Dest, std.wq* _Al)
	{
		nuint num = (nuint)(uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, (uint)num);
		return (ComponentData**)((byte*)_Dest + (nint)(int)num);
	}

	internal static unsafe std.yi* glj(std.yi* _Arg)
	{
		return (std.yi*)_Arg;
	}

	/// <summary>
	/// Reads each element's _Myrep through _First and hands nonzero values to cwm. ptr runs 4 bytes
	/// ahead of _First and serves only the stop test against _Last + 4. Both pointers advance 8
	/// bytes per step, so the range must be a multiple of 8 bytes.
	/// </summary>
	internal static unsafe void gll(std.ul* _First, std.ul* _Last, std.wd* _Al, std.ac _place3)
	{
		if (_First != _Last)
		{
			std.ul* ptr = (std.ul*)((byte*)_First + 4);
			do
			{
				uint num = _First->_Myrep;
				if (num != 0)
				{
					cwm(num);
				}
				ptr = (std.ul*)((byte*)ptr + 8);
				_First = (std.ul*)((byte*)_First + 8);
			}
			while (ptr != (std.ul*)((byte*)_Last + 4));
		}
	}

	internal static unsafe std.xb* gln(std.xb* _Arg)
	{
		return (std.xb*)_Arg;
	}

	internal static unsafe std.zh* glo(std.zh* t, std._One_then_variadic_args_t _place0, std.xb* _Val1)
	{
		t->_Mypair._Myval2._Mypair._Myval2._Myfirst = null;
		t->_Mypair._Myval2._Mypair._Myval2._Mylast = null;
		t->_Mypair._Myval2._Mypair._Myval2._Myend = null;
		return (std.zh*)t;
	}

	/// <summary>
	/// Same head setup as ggx on the nested pair, with the node taken from gpc.
	/// </summary>
	internal static unsafe std.xd* glp(std.xd* t, std.vj* _Al)
	{
		t->_Mypair._Myval2._Myhead = null;
		t->_Mypair._Myval2._Mysize = 0u;
		t->_Mypair._Myval2._Myhead = gpc(t, 0u, 0u);
		return (std.xd*)t;
	}

	internal static unsafe std.xg* glq(std.xg* _Arg)
	{
		return (std.xg*)_Arg;
	}

	internal static unsafe std.zo* glr(std.zo* t, std._One_then_variadic_args_t _place0, std.xg* _Val1)
	{
		t->_Mypair._Myval2._Mypair._Myval2._Myfirst = null;
		t->_Mypair._Myval2._Mypair._Myval2._Mylast = null;
		t->_Mypair._Myval2._Mypair._Myval2._Myend = null;
		return (std.zo*)t;
	}

	/// <summary>
	/// Same head setup as ggx on the nested pair, with the node taken from gpe.
	/// </summary>
	internal static unsafe std.xi* gls(std.xi* t, std.vs* _Al)
	{
		t->_Mypair._Myval2._Myhead = null;
		t->_Mypair._Myval2._Mysize = 0u;
		t->_Mypair._Myval2._Myhead = gpe(t, 0u, 0u);
		return (std.xi*)t;
	}

	internal static unsafe void glt(std.xo* t, std.vn** _Ptr)
	{
	}

	internal static unsafe std.vz* glu(std.vz* _Arg)
	{
		return (std.vz*)_Arg;
	}

	internal static unsafe std._Zero_then_variadic_args_t* glv(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Nulls only _Myfirst and _Mylast; the tag is ignored.
	/// </summary>
	internal static unsafe std.xn* glw(std.xn* t, std._Zero_then_variadic_args_t _place0)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		return (std.xn*)t;
	}

	internal static unsafe std.xs* glx(std.xs* _Arg)
	{
		return (std.xs*)_Arg;
	}

	internal static unsafe std.zu* gly(std.zu* t, std._One_then_variadic_args_t _place0, std.xs* _Val1)
	{
		t->_Mypair._Myval2._Mypair._Myval2._Myfirst = null;
		t->_Mypair._Myval2._Mypair._Myval2._Mylast = null;
		t->_Mypair._Myval2._Mypair._Myval2._Myend = null;
		return (std.zu*)t;
	}

	internal static unsafe void glz(std.zw* t, std.xu** _Ptr)
	{
	}

	/// <summary>
	/// Identical steps to ggx on a std.xw directly: null head, zero size, then head from gpj.
	/// </summary>
	internal static unsafe std.xw* gmb(std.xw* t, std.rw* _Al)
	{
		t->_Myhead = null;
		t->_Mysize = 0u;
		t->_Myhead = gpj((std.xw*)t, 0u, 0u);
		return (std.xw*)t;
	}

	/// <summary>
	/// Same forward memmove copy as ggy, returning the end of the destination.
	/// </summary>
	internal static unsafe InUseData** gmc(InUseData** _First, InUseData** _Last, InUseData** _Dest, std.wj* _Al)
	{
		nuint num = (nuint)(uint)((byte*)_Last - (byte*)_First);
		memmove(_Dest, _First, (uint)num);
		return (InUseData**)((byte*)_Dest + (nint)(int)num);
	}

	internal static unsafe void gmd(InUseData** _First, InUseData** _Last, std.wj* _Al, std.ab _place3)
	{
	}

	internal static unsafe void gme(ComponentData** _First, ComponentData** _Last, std.wq* _Al, std.ab _place3)
	{
	}

	/// <summary>
	/// Same offset-4 walk as ghb; the trailing std.ac argument is ignored.
	/// </summary>
	internal static unsafe void gmf(std.uj* _First, std.uj* _Last, std.ws* _Al, std.ac _place3)
	{
		if (_First != _Last)
		{
			std.uj* ptr = (std.uj*)((byte*)_First + 4);
			do
			{
				uint num = *(uint*)ptr;
				if (num != 0)
				{
					cwm(num);
				}
				ptr = (std.uj*)((byte*)ptr + 8);
			}
			while (ptr != (std.uj*)((byte*)_Last + 4));
		}
	}

	/// <summary>
	/// Same offset-4 walk as ghd; the trailing std.ac argument is ignored.
	/// </summary>
	internal static unsafe void gmh(std.ui* _First, std.ui* _Last, std.wn* _Al, std.ac _place3)
	{
		if (_First != _Last)
		{
			std.ui* ptr = (std.ui*)((byte*)_First + 4);
			do
			{
				uint num = *(uint*)ptr;
				if (num != 0)
				{
					cwm(num);
				}
				ptr = (std.ui*)((byte*)ptr + 8u);
			}
			while (ptr != (std.ui*)((byte*)_Last + 4));
		}
	}

	internal static unsafe void gmi(std.tx* _First, std.tx* _Last, std.yj* _Al, std.ac _place3)
	{
	}

	internal static unsafe void gmj(std.aaa* t, std.vg** _Ptr)
	{
	}

	internal static unsafe void gmk(std.ty* _First, std.ty* _Last, std.yn* _Al, std.ac _place3)
	{
	}

	internal static unsafe void gml(std.aad* t, std.yq** _Ptr)
	{
	}

	/// <summary>
	/// Forwards to gxj with _Al and default tag values; gmo and gmq do the same through gxl and
	/// gxm.
	/// </summary>
	internal static unsafe std.tq* gmm(std.tq* _First, std.tq* _Last, std.tq* _Dest, std.yu* _Al)
	{
		return (std.tq*)gxj(_First, _Last, _Dest, _Al, default(std._General_ptr_iterator_tag), default(std._Any_tag));
	}

	internal static unsafe void gmn(std.tq* _First, std.tq* _Last, std.yu* _Al, std.ac _place3)
	{
	}

	internal static unsafe std.tx* gmo(std.tx* _First, std.tx* _Last, std.tx* _Dest, std.yj* _Al)
	{
		return (std.tx*)gxl(_First, _Last, _Dest, _Al, default(std._General_ptr_iterator_tag), default(std._Any_tag));
	}

	/// <summary>
	/// Same as ghn: fnh receives the address 4 bytes into _Ptr.
	/// </summary>
	internal static unsafe void gmp(std.aaa* t, std.uh* _Ptr)
	{
		fnh((std.uk*)((byte*)_Ptr + 4));
	}

	internal static unsafe std.ty* gmq(std.ty* _First, std.ty* _Last, std.ty* _Dest, std.yn* _Al)
	{
		return (std.ty*)gxm(_First, _Last, _Dest, _Al, default(std._General_ptr_iterator_tag), default(std._Any_tag));
	}

	internal static unsafe void gmr(std.aad* t, std.vp* _Ptr)
	{
		ffx((std.us*)((byte*)_Ptr + 4));
	}

	internal static unsafe std.vt** gms(std.vt** _Arg)
	{
		return (std.vt**)_Arg;
	}

	/// <summary>
	/// Copies the pointed-to pointer only when _Ptr is non-null; gmv does the same for std.vn.
	/// </summary>
	internal static unsafe void gmt(std.yr* t, std.vt** _Ptr, std.vt** _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
		}
	}

	internal static unsafe std.vn** gmu(std.vn** _Arg)
	{
		return (std.vn**)_Arg;
	}

	internal static unsafe void gmv(std.xo* t, std.vn** _Ptr, std.vn** _Other_ptr)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Other_ptr;
		}
	}

	internal static unsafe std.tq* gmw(std.tq* _Src)
	{
		return (std.tq*)_Src;
	}

	/// <summary>
	/// Returns result unchanged; the two range pointers are not read, so the result never depends
	/// on them.
	/// </summary>
	internal static unsafe std._Trivially_copyable_ptr_iterator_tag* gmy(std._Trivially_copyable_ptr_iterator_tag* result, std.tq** _place1, std.tq** _place2)
	{
		return result;
	}

	/// <summary>
	/// Backward copy ending at _Dest, returning the destination start, as in ghv.
	/// </summary>
	internal static unsafe std.tq* gmz(std.tq* _First, std.tq* _Last, std.tq* _Dest, std._Trivially_copyable_ptr_iterator_tag _place3)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First);
		return (std.tq*)memmove((byte*)((std.tq*)((byte*)_Dest - (int)num)), _First, num);
	}

	internal static unsafe std.tx* gna(std.tx* _Src)
	{
		return (std.tx*)_Src;
	}

	internal static unsafe std._Trivially_copyable_ptr_iterator_tag* gnc(std._Trivially_copyable_ptr_iterator_tag* result, std.tx** _place1, std.tx** _place2)
	{
		return result;
	}

	internal static unsafe std.tx* gnd(std.tx* _First, std.tx* _Last, std.tx* _Dest, std._Trivially_copyable_ptr_iterator_tag _place3)
	{
		nuint num = (nuint)(uint)((byte*)_Last - (byte*)_First);
		return (std.tx*)memmove((byte*)((std.tx*)((byte*)_Dest - (int)num)), _First, (uint)num);
	}

	internal static unsafe std.ty* gne(std.ty* _Src)
	{
		return (std.ty*)_Src;
	}

	internal static unsafe std._Trivially_copyable_ptr_iterator_tag* gng(std._Trivially_copyable_ptr_iterator_tag* result, std.ty** _place1, std.ty** _place2)
	{
		return result;
	}

	internal static unsafe std.ty* gnh(std.ty* _First, std.ty* _Last, std.ty* _Dest, std._Trivially_copyable_ptr_iterator_tag _place3)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First);
		return (std.ty*)memmove((byte*)((std.ty*)((byte*)_Dest - (int)num)), _First, num);
	}

	/// <summary>
	/// Always calls gno on t. Then, only if bit 0 of _Flags is set, hands t with size 24 to delete.
	/// Example: flags 1 runs both steps and flags 0 runs only gno. t is returned in both cases, so
	/// after a delete it is only an address and must not be dereferenced.
	/// </summary>
	internal static unsafe void* gnl(Server.InUseMemory* t, uint _Flags)
	{
		gno(t);
		if ((_Flags & 1u) != 0)
		{
			delete(t, 24u);
		}
		return t;
	}

	internal static unsafe void* gnm(Server.ComponentMemory* t, uint _Flags)
	{
		// The 32-bit rep at byte 12 of the object goes to cwm when nonzero. gnp and gnv repeat
		// this step.
		uint rep = ((FlexOutString*)((byte*)t + 12))->_Myrep;
		if (rep != 0)
		{
			cwm(rep);
		}
		if ((_Flags & 1u) != 0)
		{
			// Bit 0 of _Flags again selects the delete, here with size 20.
			delete(t, 20u);
		}
		return t;
	}

	/// <summary>
	/// Runs gnq, then deletes with size 160 only when bit 0 of _Flags is set.
	/// </summary>
	internal static unsafe void* gnn(Server.LicenseMemory* t, uint _Flags)
	{
		gnq(t);
		if ((_Flags & 1u) != 0)
		{
			delete(t, 160u);
		}
		return t;
	}

	internal static unsafe void gnp(Server.ComponentMemory* t)
	{
		uint rep = ((FlexOutString*)((byte*)t + 12))->_Myrep;
		if (rep != 0)
		{
			cwm(rep);
		}
	}

	internal static unsafe void gns(std.aaw* t)
	{
		// Reads the LicenseMemory pointer at byte 12 of t. When it is non-null, runs the same gnq
		// and 160-byte delete as gnn with bit 0 set; a null pointer does nothing.
		Server.LicenseMemory* myptr = *(Server.LicenseMemory**)((byte*)t + 12);
		if (myptr != null)
		{
			gnq(myptr);
			delete(myptr, 160u);
		}
	}

	internal static unsafe void gnv(std.aax* t)
	{
		// The pointer at byte 12 of t gets the same rep handling and 20-byte delete as gnm with
		// bit 0 set.
		Server.ComponentMemory* myptr = *(Server.ComponentMemory**)((byte*)t + 12);
		if (myptr != null)
		{
			uint rep = ((FlexOutString*)((byte*)myptr + 12))->_Myrep;
			if (rep != 0)
			{
				cwm(rep);
			}
			delete(myptr, 20u);
		}
	}

	internal static unsafe void gny(std.aay* t)
	{
		// The pointer at byte 12 of t gets gno and a 24-byte delete, matching gnl with bit 0 set.
		Server.InUseMemory* myptr = *(Server.InUseMemory**)((byte*)t + 12);
		if (myptr != null)
		{
			gno(myptr);
			delete(myptr, 24u);
		}
	}

	internal static unsafe std.zi* goa(std.zi* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.zi*)t;
	}

	/// <summary>
	/// Returns a node from gpc called with two zero arguments, the same call glp makes to set its
	/// head.
	/// </summary>
	internal static unsafe std.vg* gob(std.xd* t)
	{
		return gpc(t, 0u, 0u);
	}

	/// <summary>
	/// Lets gpd fill _Result for the key and returns _Result.
	/// </summary>
	internal static unsafe std.ub* goc(std.um* t, std.ub* _Result, config** _Keyval)
	{
		gpd(t, _Result, _Keyval);
		return (std.ub*)_Result;
	}

	internal static unsafe std.zp* god(std.zp* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.zp*)t;
	}

	internal static unsafe std.yq* gof(std.xi* t)
	{
		return gpe(t, 0u, 0u);
	}

	internal static unsafe std.ti* gog(std.un* t, std.ti* _Result, void** _Keyval)
	{
		gpf(t, _Result, _Keyval);
		return (std.ti*)_Result;
	}

	/// <summary>
	/// Copies only the first 32-bit word of t into _Result.
	/// </summary>
	internal static unsafe std.tu* goh(std.tf* t, std.tu* _Result)
	{
		*(int*)_Result = *(int*)t;
		return (std.tu*)_Result;
	}

	internal static unsafe std.tn* goj(std.tn* t)
	{
		// Runs foq on t and returns t.
		foq((std.vm*)t);
		return (std.tn*)t;
	}

	internal static unsafe std.vw* gok(std.vw* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		return (std.vw*)t;
	}

	internal static unsafe std.vx* gol(std.vx* t)
	{
		return (std.vx*)t;
	}

	internal static unsafe std.zv* gom(std.zv* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.zv*)t;
	}

	/// <summary>
	/// Zeroes the first 32-bit word in place.
	/// </summary>
	internal static unsafe std.tq* fwt(std.tq* t)
	{
		*(int*)t = 0;
		return (std.tq*)t;
	}

	internal static unsafe std.xu* goo(std.xw* t)
	{
		return gpj((std.xw*)t, 0u, 0u);
	}

	/// <summary>
	/// Grows the bucket count when the ratio of the count at offset 8 to the bucket count at offset
	/// 28 is strictly above the float limit at offset 0. Below 512 buckets the count is multiplied
	/// by 8, and below 536870911 it is doubled. At or above 536870911 it stays the same, yet fla
	/// and gpl still run. Example: limit 1.0, 9 entries and 8 buckets give 1.125, so the count
	/// becomes 64; 1024 buckets would become 2048. A ratio equal to the limit does not grow the
	/// table. Zero entries over zero buckets is NaN, so that comparison is false.
	/// </summary>
	internal static unsafe void goq(std.ur* t)
	{
		float num = *(float*)t;
		uint num2 = *(uint*)((byte*)t + 28);
		if (num < (float)((double)(float)*(uint*)((byte*)t + 8) / (double)(float)num2))
		{
			uint num3 = num2;
			if (num3 < 512)
			{
				num3 <<= 3;
			}
			else if (num3 < 536870911)
			{
				num3 <<= 1;
			}
			// fla gets the new bucket count before gpl runs.
			fla(t, num3);
			gpl(t);
		}
	}

	internal static unsafe void gos(std.ur* t, std._Nil _place0)
	{
	}

	internal static unsafe std.wv* gou(std.wv* t)
	{
		t->_Myfirst = null;
		t->_Mylast = null;
		t->_Myend = null;
		return (std.wv*)t;
	}

	internal static unsafe std.ws* gov(std.ws* t, std.ws* _Right)
	{
		return (std.ws*)t;
	}

	internal static unsafe std.xo* gpg(std.xo* t)
	{
		return (std.xo*)t;
	}

	internal static unsafe std.xu* gph(std.tq* t)
	{
		// Returns the pointer stored in the first word of t.
		return *(std.xu**)t;
	}

	internal static unsafe std.hn* gpi(std.tv* t)
	{
		// Returns the address 8 bytes past the pointer stored at t; gpr does the same for std.tx.
		return (std.hn*)(*(byte**)t + 8);
	}

	internal static unsafe std.tq* hsx(std.ur* t, uint _Bucket)
	{
		// The bucket array base is the pointer at byte 12 of t, and each bucket takes 8 bytes. hsx
		// gives the second 4-byte half and hsy the first. Example: bucket 3 gives base + 28 here
		// and base + 24 in hsy.
		return (std.tq*)(*(byte**)((byte*)t + 12) + _Bucket * 8u + 4);
	}

	internal static unsafe std.tq* hsy(std.ur* t, uint _Bucket)
	{
		return (std.tq*)(*(byte**)((byte*)t + 12) + _Bucket * 8u);
	}

	internal static unsafe float gpn(std.ur* t)
	{
		// The float limit at offset 0 that goq tests against.
		return *(float*)t;
	}

	internal static unsafe float gpo(std.ur* t)
	{
		// The same ratio goq checks. A zero bucket count causes floating-point division (infinity
		// or NaN), not an exception.
		return (float)((double)(float)*(uint*)((byte*)t + 8) / (double)(float)*(uint*)((byte*)t + 28));
	}

	internal static unsafe uint gpp(std.ur* t)
	{
		// The bucket count at offset 28 that goq grows.
		return *(uint*)((byte*)t + 28);
	}

	internal static unsafe std.uh* gpr(std.tx* t)
	{
		return (std.uh*)(*(byte**)t + 8);
	}

	/// <summary>
	/// True when the first 32-bit words of the two objects differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool gps(std.tw* t, std.tw* _Right)
	{
		return *(int*)t != *(int*)_Right;
	}

	internal static unsafe std.vg* gpt(std.zk* t, uint _Count)
	{
		// Asks can for _Count elements of 24 bytes each, passing true.
		return (std.vg*)can(_Count, 24u, true);
	}

	internal static unsafe uint gpu(std.um* t, config** _Keyval)
	{
		// FNV-1a (offset basis 2166136261, prime 16777619) over the four bytes of the stored
		// config pointer value, in memory order. Only four bytes are hashed.
		uint num = ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
		// Masking gives the bucket index; for example, _Mask 7 keeps the low three bits, giving 0
		// to 7.
		return ((std.um*)t)->_Mask & num;
	}

	/// <summary>
	/// True when the two config pointers hold different addresses; the config contents are never
	/// compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool gpy(std.vi* t, config** _Keyval1, config** _Keyval2)
	{
		return *_Keyval1 != *_Keyval2;
	}
}
