/*
 * Low-level helpers that carry out standard container, iterator, allocator and owning-pointer
 * operations directly on raw memory, together with Server teardown and job-handle release. Most
 * helpers treat an object as one 64-bit word at its start. Iterators hold a node or element
 * address there. Begin copies a container's first word into an iterator, Deref and Arrow add a
 * fixed 16- or 32-byte offset to reach a node's value, and Equal and NotEqual compare those words.
 * The Server holder keeps its pointer in its first word, and every path that destroys a Server
 * runs mad and then the sized delete with 1048. Allocator helpers keep no state: equality answers
 * are fixed, swaps and assignments do nothing, and node memory goes back through ize with a fixed
 * size for each type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Native sized release taking an address and a byte count; every Server teardown path below
	/// passes 1048, so that constant must change everywhere at once.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Native release of a job handle; FreeJob and ResetJob pass it the value read from their
	/// handle slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void lc_free_job(lm_handle* p0);

	/// <summary>
	/// The float sits in the first four bytes of the object, so the address of self is returned
	/// reinterpreted with no offset; the other MaxLoadFactorOf overloads do the same.
	/// </summary>
	internal unsafe static float* MaxLoadFactorOf(std.qx* self)
	{
		return (float*)self;
	}

	internal unsafe static float* MaxLoadFactorOf(std.sc* self)
	{
		return (float*)self;
	}

	/// <summary>
	/// This helper, like the Forward, Move, Unfancy, Unwrap and ToAddress overloads, returns its
	/// argument unchanged and does no checks, so a null input comes back null.
	/// </summary>
	internal unsafe static std.qd* AddressOf(std.qd* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Only the address _Arg is stored in the first 8 bytes of self; nothing is read from or copied
	/// out of *_Arg.
	/// </summary>
	internal unsafe static std.sw* InitPointer(std.sw* self, std.hn* _Arg)
	{
		*(long*)self = (long)_Arg;
		return self;
	}

	internal unsafe static std.qn* AddressOf(std.qn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// No allocator state is copied from source; self is returned untouched.
	/// </summary>
	internal unsafe static std.se* InitAllocator(std.se* self, std.qy* source)
	{
		return self;
	}

	/// <summary>
	/// Empty: nothing at _Ptr is finalized or released here.
	/// </summary>
	internal unsafe static void Destroy(std.rh* allocator, std.qd* _Ptr, std.ab tag)
	{
	}

	/// <summary>
	/// Copies one 64-bit value from *value into *_Ptr. A null destination is skipped without any
	/// signal to the caller, and value is dereferenced only when _Ptr is non-null.
	/// </summary>
	internal unsafe static void Construct(std.se* self, std.rk** _Ptr, std.rk** value)
	{
		if (_Ptr != null)
		{
			*(long*)_Ptr = *(long*)value;
		}
	}

	/// <summary>
	/// The two tag locals are passed only for their types. This overload and the four-argument
	/// UninitializedCopy both forward to lxs, so moving and copying this element type take the same
	/// route.
	/// </summary>
	internal unsafe static std.sk._Grp_t* UninitializedMove(std.sk._Grp_t* _First, std.sk._Grp_t* _Last, std.sk._Grp_t* _Dest, std.sn* _Al)
	{
		std._Any_tag anyTag;
		std._General_ptr_iterator_tag ptrTag;
		return lxs(_First, _Last, _Dest, _Al, ptrTag, anyTag);
	}

	/// <summary>
	/// Always false, matching AllocatorsEqual, which is always true for std.sn.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsNotEqual(std.sn* _Left, std.sn* _Right)
	{
		return false;
	}

	/// <summary>
	/// self is reinterpreted as its allocator, so the allocator is taken to sit at offset 0 of
	/// std.sm. Unlike the four-argument overload, this one goes through lyi.
	/// </summary>
	internal unsafe static std.sk._Grp_t* UninitializedMove(std.sm* self, std.sk._Grp_t* _First, std.sk._Grp_t* _Last, std.sk._Grp_t* _Ptr)
	{
		std._Any_tag anyTag;
		std._General_ptr_iterator_tag ptrTag;
		return lyi(_First, _Last, _Ptr, (std.sn*)self, ptrTag, anyTag);
	}

	/// <summary>
	/// Empty: allocators of this type carry no state to exchange.
	/// </summary>
	internal unsafe static void SwapAllocators(std.sn* _Left, std.sn* _Right)
	{
	}

	/// <summary>
	/// The third argument is unused; the other allocator is always chosen.
	/// </summary>
	internal unsafe static std.sn* SelectAllocator(std.sn* self, std.sn* other, std._Nil nil)
	{
		return other;
	}

	/// <summary>
	/// The first word of std.sm holds the address of its first element. Copying it into result
	/// gives the begin iterator, and result is returned so calls can be chained.
	/// </summary>
	internal unsafe static std.qg* Begin(std.sm* self, std.qg* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Fixed limit that ignores self. The std.rs, std.se and traits variants return the same
	/// constant, so all four must stay in step.
	/// </summary>
	internal unsafe static ulong MaxSize(std.qw* self)
	{
		return 329406144173384850uL;
	}

	/// <summary>
	/// Only the element address is kept; _Pvector is ignored, so the iterator holds no link back to
	/// its container.
	/// </summary>
	internal unsafe static std.qg* InitIterator(std.qg* self, std.sk._Grp_t* _Parg, std._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal unsafe static std.ss* InitAllocator(std.ss* self, std.ss* _Al)
	{
		return self;
	}

	internal unsafe static ulong MaxSize(std.rs* self, std._Nil nil)
	{
		return 329406144173384850uL;
	}

	/// <summary>
	/// The allocator lives at offset 0 of std.rl, so the cast alone yields it.
	/// </summary>
	internal unsafe static std.rs* GetAllocator(std.rl* self)
	{
		return (std.rs*)self;
	}

	/// <summary>
	/// Assignment copies nothing because there is no allocator state; self is returned as is.
	/// </summary>
	[SpecialName]
	internal unsafe static std.ss* Assign(std.ss* self, std.ss* other)
	{
		return self;
	}

	internal unsafe static std.rs* GetAllocator(std.sa* self)
	{
		return (std.rs*)self;
	}

	internal unsafe static ulong TraitsMaxSize(std.se* _Al)
	{
		return 329406144173384850uL;
	}

	internal unsafe static ulong MaxSize(std.se* self)
	{
		return 329406144173384850uL;
	}

	internal unsafe static std.sk._Grp_t* Unfancy(std.sk._Grp_t* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.qp* Unfancy(std.qp* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.qf* Forward(std.qf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.qd* Forward(std.qd* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.sk._Grp_t* Unwrap(std.sk._Grp_t* _Src)
	{
		return _Src;
	}

	internal unsafe static std.sk._Grp_t* UninitializedCopy(std.sk._Grp_t* _First, std.sk._Grp_t* _Last, std.sk._Grp_t* _Dest, std.sn* _Al)
	{
		std._Any_tag anyTag;
		std._General_ptr_iterator_tag ptrTag;
		return lxs(_First, _Last, _Dest, _Al, ptrTag, anyTag);
	}

	/// <summary>
	/// Writes the address _Src into the slot _Dest and returns the slot, not the stored value.
	/// </summary>
	internal unsafe static std.sk._Grp_t** ConstructPointer(std.sk._Grp_t** _Dest, std.sk._Grp_t* _Src)
	{
		*(long*)_Dest = (long)_Src;
		return _Dest;
	}

	internal unsafe static std.qp* Unwrap(std.qp* _Src)
	{
		return _Src;
	}

	internal unsafe static std.qp** ConstructPointer(std.qp** _Dest, std.qp* _Src)
	{
		*(long*)_Dest = (long)_Src;
		return _Dest;
	}

	/// <summary>
	/// Always true. Any two std.sn allocators are treated as interchangeable, so memory from one
	/// may be released through another.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqual(std.sn* _Left, std.sn* _Right)
	{
		return true;
	}

	/// <summary>
	/// The range bounds are ignored and the tag is left as it is; only its address is returned.
	/// </summary>
	internal unsafe static std._Trivially_copyable_ptr_iterator_tag* InitCopyTag(std._Trivially_copyable_ptr_iterator_tag* self, std.sk._Grp_t** first, std.sk._Grp_t** last)
	{
		return self;
	}

	internal unsafe static std.sk._Grp_t* UninitializedMoveRange(std.sk._Grp_t* _First, std.sk._Grp_t* _Last, std.sk._Grp_t* _Dest, std.sn* _Al)
	{
		std._Any_tag anyTag;
		std._General_ptr_iterator_tag ptrTag;
		return lyi(_First, _Last, _Dest, _Al, ptrTag, anyTag);
	}

	internal unsafe static void SwapAllocators(std.sn* left, std.sn* right, std.ac tag)
	{
	}

	/// <summary>
	/// The std.qg iterators arrive by value, and self is cast to its allocator before lxz performs
	/// the copy.
	/// </summary>
	internal unsafe static std.sk._Grp_t* UninitializedCopy(std.sm* self, std.qg _First, std.qg _Last, std.sk._Grp_t* _Ptr)
	{
		return lxz(_First, _Last, _Ptr, (std.sn*)self);
	}

	internal unsafe static std.sn* InitAllocator(std.sn* self, std.ss* _Right)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqual(std.ss* left, std.ss* right)
	{
		return true;
	}

	/// <summary>
	/// self is cast to std.se, so this overload and the std.se overload both construct through lyo
	/// with the same arguments.
	/// </summary>
	internal unsafe static void ConstructNode(std.rs* self, std.qn* _Ptr, std.piecewise_construct_t* piecewise, std.st* arguments, std.ex* rest)
	{
		lyo((std.se*)self, _Ptr, piecewise, arguments, rest);
	}

	internal unsafe static std._Trivially_copyable_ptr_iterator_tag* InitMoveTag(std._Trivially_copyable_ptr_iterator_tag* self, std.sk._Grp_t** first, std.sk._Grp_t** last)
	{
		return self;
	}

	internal unsafe static std.sk._Grp_t* UninitializedCopyRange(std.sk._Grp_t* _First, std.sk._Grp_t* _Last, std.sk._Grp_t* _Dest, std.sn* _Al)
	{
		std._Any_tag anyTag;
		std._General_ptr_iterator_tag ptrTag;
		return lyi(_First, _Last, _Dest, _Al, ptrTag, anyTag);
	}

	internal unsafe static std.sn* Move(std.sn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ss* Forward(std.ss* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// No-op assignment for a stateless allocator.
	/// </summary>
	internal unsafe static std.sn* Assign(std.sn* self, std.sn* _Right)
	{
		return self;
	}

	internal unsafe static std.sk._Grp_t* Forward(std.sk._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.qp* Forward(std.qp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructNode(std.se* _Al, std.qn* _Ptr, std.piecewise_construct_t* piecewise, std.st* arguments, std.ex* rest)
	{
		lyo(_Al, _Ptr, piecewise, arguments, rest);
	}

	/// <summary>
	/// Relocation goes through lyv, while the copy and move variants use lxs or lyi.
	/// </summary>
	internal unsafe static std.sk._Grp_t* UninitializedRelocate(std.sk._Grp_t* _First, std.sk._Grp_t* _Last, std.sk._Grp_t* _Dest, std.sn* _Al)
	{
		std._Any_tag anyTag;
		std._General_ptr_iterator_tag ptrTag;
		return lyv(_First, _Last, _Dest, _Al, ptrTag, anyTag);
	}

	internal unsafe static std.sn* Forward(std.sn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the element address stored in the iterator's first word.
	/// </summary>
	internal unsafe static std.sk._Grp_t* GetRaw(std.qg* self)
	{
		return (std.sk._Grp_t*)(*(long*)self);
	}

	internal unsafe static std.sk._Grp_t* Move(std.sk._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.qp* Move(std.qp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Trivially_copyable_ptr_iterator_tag* InitBackwardTag(std._Trivially_copyable_ptr_iterator_tag* self, std.sk._Grp_t** first, std.sk._Grp_t** last)
	{
		return self;
	}

	internal unsafe static std.sk._Grp_t* AddressOf(std.sk._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.sk._Grp_t* ToAddress(std.sk._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.st* Forward(std.st* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The tuple's first word holds a pointer to its first std.hn element. That pointer is
	/// returned, not the tuple's own address.
	/// </summary>
	internal unsafe static std.hn* GetFirst(std.st* _Tuple)
	{
		return (std.hn*)(*(long*)_Tuple);
	}

	internal unsafe static std.hn* Forward(std.hn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Empty: there is no proxy state to exchange.
	/// </summary>
	internal unsafe static void SwapProxy(std._Container_base0* self, std._Container_base0* other)
	{
	}

	internal unsafe static ulong* Move(ulong* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchanges the two 64-bit values through a temporary; for example, 5 and 9 become 9 and 5. If
	/// both pointers name the same slot, the value is unchanged.
	/// </summary>
	internal unsafe static void Swap(ulong* _Left, ulong* _Right)
	{
		ulong num = (ulong)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)num;
	}

	/// <summary>
	/// Clears the 64-bit word to zero, which the Equal and NotEqual helpers then treat as one
	/// distinct address.
	/// </summary>
	internal unsafe static std.y* InitNull(std.y* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Delegates to kzv, passing 0 and ulong.MaxValue as its last two arguments, and returns kzv's
	/// result.
	/// </summary>
	internal unsafe static std.hn* Assign(std.hn* self, std.hn* _Right)
	{
		return kzv(self, _Right, 0uL, ulong.MaxValue);
	}

	/// <summary>
	/// Adds 1 to the 64-bit word in place and returns self for chaining.
	/// </summary>
	internal unsafe static std.y* Increment(std.y* self)
	{
		*(long*)self += 1L;
		return self;
	}

	/// <summary>
	/// The object is reinterpreted as std.ul and torn down by mcb.
	/// </summary>
	internal unsafe static void Destroy(std.ua* self)
	{
		mcb((std.ul*)self);
	}

	internal unsafe static void Destroy(std.ub* self)
	{
		mdc((std.up*)self);
	}

	/// <summary>
	/// self is unused. *job is not cleared after the release, so the same slot must not be freed
	/// again before it is refilled.
	/// </summary>
	internal unsafe static void FreeJob(Server* self, lm_handle** job)
	{
		lc_free_job((lm_handle*)(*(long*)job));
	}

	/// <summary>
	/// Frees the handle currently in *job, then passes the same slot and the vendor code to mab.
	/// The slot still holds the freed value when mab receives it.
	/// </summary>
	internal unsafe static void ResetJob(Server* self, vendorcode7* venderCode, lm_handle** job)
	{
		lc_free_job((lm_handle*)(*(long*)job));
		mab(self, venderCode, job);
	}

	internal unsafe static void Destroy(std.ue* self)
	{
		mbx((std.uk*)self);
	}

	/// <summary>
	/// The data record starts at offset 0 of the memory block, so the cast alone gives it; the
	/// other two GetData overloads rely on the same layout.
	/// </summary>
	internal unsafe static InUseData* GetData(Server.InUseMemory* self)
	{
		return (InUseData*)self;
	}

	internal unsafe static ComponentData* GetData(Server.ComponentMemory* self)
	{
		return (ComponentData*)self;
	}

	internal unsafe static LicenseData* GetData(Server.LicenseMemory* self)
	{
		return (LicenseData*)self;
	}

	/// <summary>
	/// Iterators compare only by the address in their first word; two iterators on the same node
	/// give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.ty* self, std.ty* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	/// <summary>
	/// Reads the node address and adds 16 to reach the stored value; a node at 0x1000 yields
	/// 0x1010. A zero iterator yields 16, not null, so callers must check for null first.
	/// </summary>
	internal unsafe static std.uf* Deref(std.ty* self)
	{
		return (std.uf*)(*(long*)self + 16L);
	}

	/// <summary>
	/// Uses the same 16-byte offset as Arrow for std.td; the two must stay identical.
	/// </summary>
	internal unsafe static Server.ComponentNameClientIdPair* Deref(std.td* self)
	{
		return (Server.ComponentNameClientIdPair*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.ti* self, std.ti* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.ti* self, std.ti* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.td* Begin(std.um* self, std.td* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Values behind std.tk sit 32 bytes into the node, not 16; Arrow for std.tk and Deref for
	/// std.tc use the same offset.
	/// </summary>
	internal unsafe static std.un* Deref(std.tk* self)
	{
		return (std.un*)(*(long*)self + 32L);
	}

	internal unsafe static std.tk* InitNull(std.tk* self)
	{
		*(long*)self = 0L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.tc* self, std.tc* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.tc* self, std.tc* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.tk* Begin(std.uo* self, std.tk* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.tt* self, std.tt* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	/// <summary>
	/// mik writes the found position into result, which is then returned.
	/// </summary>
	internal unsafe static std.tt* Find(std.up* self, std.tt* result, std.hn* _Keyval)
	{
		mik(self, result, _Keyval);
		return result;
	}

	internal unsafe static Server* GetRaw(std.uq* self)
	{
		return (Server*)(*(long*)self);
	}

	/// <summary>
	/// A zero holder does nothing. Otherwise mad runs on the Server before its 1048 bytes are
	/// released, so teardown never touches freed storage. The word itself is left unchanged.
	/// </summary>
	internal unsafe static void Destroy(std.uq* self)
	{
		if (*(long*)self != 0L)
		{
			Server* server = (Server*)(*(long*)self);
			mad(server);
			delete(server, 1048uL);
		}
	}

	/// <summary>
	/// Transfers ownership: _Right's pointer is taken and _Right is zeroed. The self check stops a
	/// holder from zeroing itself and then destroying its own Server.
	/// </summary>
	internal unsafe static std.uq* Assign(std.uq* self, std.uq* _Right)
	{
		if (self != _Right)
		{
			Server* ptr = (Server*)(*(long*)_Right);
			*(long*)_Right = 0L;
			// Reset stores the new pointer and tears down whatever self held before.
			Reset(self, ptr);
		}
		return self;
	}

	/// <summary>
	/// Whatever the word held before is overwritten without being destroyed, so this is only for
	/// fresh storage.
	/// </summary>
	internal unsafe static std.uq* InitUniquePtr(std.uq* self, Server* _Ptr)
	{
		*(long*)self = (long)_Ptr;
		return self;
	}

	/// <summary>
	/// Element addresses are 8 bytes apart from the base in the first word, so _Pos 3 gives base +
	/// 24. There is no bounds check.
	/// </summary>
	internal unsafe static InUseData** At(std.ur* self, ulong _Pos)
	{
		return (InUseData**)((long)(_Pos * 8uL) + *(long*)self);
	}

	/// <summary>
	/// Teardown is delegated entirely to miy.
	/// </summary>
	internal unsafe static void Destroy(std.ur* self)
	{
		miy(self);
	}

	internal unsafe static ComponentData** At(std.us* self, ulong _Pos)
	{
		return (ComponentData**)((long)(_Pos * 8uL) + *(long*)self);
	}

	internal unsafe static void Destroy(std.us* self)
	{
		mjq(self);
	}

	/// <summary>
	/// Compares only the element addresses in the first words.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.tl* self, std.tl* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	/// <summary>
	/// Advances by one 16-byte element; 0x2000 becomes 0x2010.
	/// </summary>
	internal unsafe static std.tl* Increment(std.tl* self)
	{
		*(long*)self += 16L;
		return self;
	}

	/// <summary>
	/// The iterator's current element address, reinterpreted as std.uh.
	/// </summary>
	internal unsafe static std.uh* GetRaw(std.tl* self)
	{
		return (std.uh*)(*(long*)self);
	}

	internal unsafe static void Destroy(std.ut* self)
	{
		mkg(self);
	}

	/// <summary>
	/// GetRaw and GetRawConst read the same word and differ only in name.
	/// </summary>
	internal unsafe static Server.LicenseMemory* GetRaw(std.uj* self)
	{
		return (Server.LicenseMemory*)(*(long*)self);
	}

	internal unsafe static Server.LicenseMemory* GetRawConst(std.uj* self)
	{
		return (Server.LicenseMemory*)(*(long*)self);
	}

	/// <summary>
	/// Copies the first-element address from the container into result.
	/// </summary>
	internal unsafe static std.uu* Begin(std.ui* self, std.uu* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static void Destroy(std.ui* self)
	{
		mkq(self);
	}

	internal unsafe static Server.ComponentMemory* GetRaw(std.uh* self)
	{
		return (Server.ComponentMemory*)(*(long*)self);
	}

	internal unsafe static void Destroy(std.uv* self)
	{
		mkz(self);
	}

	internal unsafe static Server.InUseMemory* GetRaw(std.ug* self)
	{
		return (Server.InUseMemory*)(*(long*)self);
	}

	/// <summary>
	/// Passes the held pointer, a count of 1 and 80 to ize. Destroy and FreeNode for std.vt use the
	/// same pair.
	/// </summary>
	internal unsafe static void Destroy(std.uw* self)
	{
		ize((void*)(*(long*)self), 1uL, 80uL);
	}

	internal unsafe static std.un* AddressOf(std.un* _Val)
	{
		return _Val;
	}

	internal unsafe static Server.ComponentNameClientIdPair* AddressOf(Server.ComponentNameClientIdPair* _Val)
	{
		return _Val;
	}

	internal unsafe static Server.InUseMemory* GetRaw(std.uz* self)
	{
		return (Server.InUseMemory*)(*(long*)self);
	}

	internal unsafe static Server.LicenseMemory* GetRaw(std.va* self)
	{
		return (Server.LicenseMemory*)(*(long*)self);
	}

	internal unsafe static Server.ComponentMemory* GetRaw(std.vb* self)
	{
		return (Server.ComponentMemory*)(*(long*)self);
	}

	internal unsafe static void Destroy(std.vc* self)
	{
		mlj(self);
	}

	internal unsafe static std.uf* Deref(std.tz* self)
	{
		return (std.uf*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.ty* self, std.ty* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.ve** LinkOf(std.ve* _Pnode)
	{
		return (std.ve**)_Pnode;
	}

	internal unsafe static std.tz* Begin(std.vf* self, std.tz* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// The hash and equality arguments are unused; only the first float is set, to 0.
	/// </summary>
	internal unsafe static std.vg* InitTraits(std.vg* self, std.tf _Hasharg, std.te _Keyeqarg)
	{
		*(float*)self = 0f;
		return self;
	}

	/// <summary>
	/// Nothing is initialized; self is returned untouched.
	/// </summary>
	internal unsafe static std.vh* InitEmpty(std.vh* self)
	{
		return self;
	}

	/// <summary>
	/// The Server pointer sits at offset 0, and GetDeleter returns that same address, so value and
	/// deleter occupy the same location.
	/// </summary>
	internal unsafe static Server** GetValue(std.vi* self)
	{
		return (Server**)self;
	}

	internal unsafe static std.vj* GetDeleter(std.vi* self)
	{
		return (std.vj*)self;
	}

	internal unsafe static std.vl* GetRaw(std.vk* self)
	{
		return (std.vl*)(*(long*)self);
	}

	internal unsafe static void Destroy(std.vm* self)
	{
		mmb(self);
	}

	internal unsafe static std.vn* Deref(std.tg* self)
	{
		return (std.vn*)(*(long*)self + 16L);
	}

	/// <summary>
	/// Same arithmetic as Deref for std.td: node address plus 16.
	/// </summary>
	internal unsafe static Server.ComponentNameClientIdPair* Arrow(std.td* self)
	{
		return (Server.ComponentNameClientIdPair*)(*(long*)self + 16L);
	}

	internal unsafe static std.td* InitIterator(std.td* self, std.vr* _Pnode, std.vs* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// GetValue and GetContainer both return the address of self, reinterpreted.
	/// </summary>
	internal unsafe static std.vr** GetValue(std.vt* self)
	{
		return (std.vr**)self;
	}

	internal unsafe static std.vs* GetContainer(std.vt* self)
	{
		return (std.vs*)self;
	}

	/// <summary>
	/// Frees the node held in the first word with count 1 and size 80, the same as FreeNode.
	/// </summary>
	internal unsafe static void Destroy(std.vt* self)
	{
		ize((void*)(*(long*)self), 1uL, 80uL);
	}

	internal unsafe static std.vr** LinkOf(std.vr* _Pnode)
	{
		return (std.vr**)_Pnode;
	}

	internal unsafe static void Destroy(std.um* self)
	{
		mch(self);
	}

	internal unsafe static std.ts* Begin(std.um* self, std.ts* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static std.un* Arrow(std.tk* self)
	{
		return (std.un*)(*(long*)self + 32L);
	}

	internal unsafe static std.tk* InitIterator(std.tk* self, std.vl* _Pnode, std.vu* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Unlike InitNull, this does not zero the word itself; it reinterprets the iterator as std.vk
	/// and leaves initialization to mlz.
	/// </summary>
	internal unsafe static std.tc* InitDefault(std.tc* self)
	{
		mlz((std.vk*)self);
		return self;
	}

	internal unsafe static std.tc* InitNull(std.tc* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// The caller's count is forwarded together with 72. FreeNode and Destroy for std.vw and
	/// Deallocate for std.xm use the same 72.
	/// </summary>
	internal unsafe static void Deallocate(std.vv* self, std.vl* _Ptr, ulong _Count)
	{
		ize(_Ptr, _Count, 72uL);
	}

	internal unsafe static std.vl** GetValue(std.vw* self)
	{
		return (std.vl**)self;
	}

	internal unsafe static std.vu* GetContainer(std.vw* self)
	{
		return (std.vu*)self;
	}

	/// <summary>
	/// The allocator and the comparer share the address of self.
	/// </summary>
	internal unsafe static std.vv* GetAllocator(std.vw* self)
	{
		return (std.vv*)self;
	}

	internal unsafe static std.vx* GetComparer(std.vw* self)
	{
		return (std.vx*)self;
	}

	internal unsafe static void Destroy(std.vw* self)
	{
		ize((void*)(*(long*)self), 1uL, 72uL);
	}

	internal unsafe static std.vl** LinkOf(std.vl* _Pnode)
	{
		return (std.vl**)_Pnode;
	}

	/// <summary>
	/// The head node's address is std.uo's first word. From it, the leftmost link is at offset 0,
	/// the root at 8 and the rightmost at 16. Slot addresses are returned, so a write through them
	/// relinks the head.
	/// </summary>
	internal unsafe static std.vl** GetRoot(std.uo* self)
	{
		return (std.vl**)(*(long*)self + 8L);
	}

	internal unsafe static std.vl** GetRightmost(std.uo* self)
	{
		return (std.vl**)(*(long*)self + 16L);
	}

	internal unsafe static std.vl** GetLeftmost(std.uo* self)
	{
		return (std.vl**)(*(long*)self);
	}

	/// <summary>
	/// ndc writes the bounds into result, which is then returned.
	/// </summary>
	internal unsafe static std.vy* FindBounds(std.uo* self, std.vy* result, std.hn* _Keyval)
	{
		ndc(self, result, _Keyval);
		return result;
	}

	/// <summary>
	/// The node pointer returned by ndd becomes the iterator's word.
	/// </summary>
	internal unsafe static std.tk* Find(std.uo* self, std.tk* result, std.hn* _Keyval)
	{
		*(long*)result = (long)ndd(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Strict ordering: true only when kyc reports a negative value. Equal keys, where kyc gives
	/// zero, are not less than each other in either order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Less(std.vx* self, std.hn* _Left, std.hn* _Right)
	{
		return (byte)((kyc(_Left, _Right) < 0) ? 1 : 0) != 0;
	}

	internal unsafe static std.uj* GetRaw(std.vz* self)
	{
		return (std.uj*)(*(long*)self);
	}

	internal unsafe static std.uj** GetValue(std.wa* self)
	{
		return (std.uj**)self;
	}

	internal unsafe static std.uj** GetValueConst(std.wa* self)
	{
		return (std.uj**)self;
	}

	internal unsafe static std.wb* GetAllocator(std.wa* self)
	{
		return (std.wb*)self;
	}

	/// <summary>
	/// Empty: nothing is released.
	/// </summary>
	internal unsafe static void Destroy(std.wa* self)
	{
	}

	internal unsafe static void Destroy(std.wd* self)
	{
		mom(self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.tt* self, std.tt* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.tt* Begin(std.we* self, std.tt* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static std.vq* InitEmpty(std.vq* self)
	{
		return self;
	}

	/// <summary>
	/// The old pointer is read first, the new one is stored, and only then is the old Server torn
	/// down. Passing the pointer already held would destroy the object self still references.
	/// </summary>
	internal unsafe static void Reset(std.uq* self, Server* _Ptr)
	{
		Server* ptr = (Server*)(*(long*)self);
		*(long*)self = (long)_Ptr;
		if (ptr != null)
		{
			mad(ptr);
			void* p = ptr;
			delete(p, 1048uL);
		}
	}

	/// <summary>
	/// Hands back the pointer and zeroes the word, so the caller becomes responsible for tearing
	/// down the Server.
	/// </summary>
	internal unsafe static Server* Release(std.uq* self)
	{
		Server* released = (Server*)(*(long*)self);
		*(long*)self = 0L;
		return released;
	}

	/// <summary>
	/// self is unused. A null _Ptr is skipped; otherwise the Server goes through the same
	/// mad-then-delete sequence as Reset.
	/// </summary>
	internal unsafe static void DeleteServer(std.vj* self, Server* _Ptr)
	{
		if (_Ptr != null)
		{
			void* p = _Ptr;
			mad((Server*)p);
			delete(p, 1048uL);
		}
	}

	internal unsafe static InUseData** GetRaw(std.wf* self)
	{
		return (InUseData**)(*(long*)self);
	}

	internal unsafe static InUseData*** GetValue(std.wg* self)
	{
		return (InUseData***)self;
	}

	internal unsafe static InUseData*** GetValueConst(std.wg* self)
	{
		return (InUseData***)self;
	}

	internal unsafe static std.wh* GetAllocator(std.wg* self)
	{
		return (std.wh*)self;
	}

	/// <summary>
	/// Empty: the pointers in the range are left untouched, and the objects they address are not
	/// released here.
	/// </summary>
	internal unsafe static void DestroyRange(std.ur* self, InUseData** first, InUseData** last)
	{
	}

	internal unsafe static std.ug* GetRaw(std.wj* self)
	{
		return (std.ug*)(*(long*)self);
	}

	internal unsafe static std.ug** GetValue(std.wk* self)
	{
		return (std.ug**)self;
	}

	internal unsafe static std.wl* GetAllocator(std.wk* self)
	{
		return (std.wl*)self;
	}

	internal unsafe static ComponentData*** GetValue(std.wn* self)
	{
		return (ComponentData***)self;
	}

	internal unsafe static ComponentData*** GetValueConst(std.wn* self)
	{
		return (ComponentData***)self;
	}

	internal unsafe static std.wo* GetAllocator(std.wn* self)
	{
		return (std.wo*)self;
	}

	internal unsafe static void DestroyRange(std.us* self, ComponentData** first, ComponentData** last)
	{
	}

	/// <summary>
	/// Fixed limit that ignores self.
	/// </summary>
	internal unsafe static ulong MaxSize(std.us* self)
	{
		return 2305843009213693951uL;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.tl* self, std.tl* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Stores only the element address; the container pointer is ignored.
	/// </summary>
	internal unsafe static std.uu* InitIterator(std.uu* self, std.uh* _Parg, std._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal unsafe static std.wq* SelectAllocator(std.wq* self, std.wq* other, std._Nil nil)
	{
		return other;
	}

	internal unsafe static std.uh** GetValue(std.ws* self)
	{
		return (std.uh**)self;
	}

	internal unsafe static std.uh** GetValueConst(std.ws* self)
	{
		return (std.uh**)self;
	}

	/// <summary>
	/// The storage and the allocator share the address of self.
	/// </summary>
	internal unsafe static std.wt* GetStorage(std.ws* self)
	{
		return (std.wt*)self;
	}

	internal unsafe static std.wq* GetAllocator(std.ws* self)
	{
		return (std.wq*)self;
	}

	internal unsafe static std.wq* GetAllocatorConst(std.ws* self)
	{
		return (std.wq*)self;
	}

	internal unsafe static void DestroyRange(std.ut* self, std.uj* first, std.uj* last)
	{
	}

	/// <summary>
	/// The std.ut and std.ui variants return the same fixed limit.
	/// </summary>
	internal unsafe static ulong MaxSize(std.ut* self)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static void DestroyRange(std.ui* self, std.uh* first, std.uh* last)
	{
	}

	internal unsafe static ulong MaxSize(std.ui* self)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static std.tl* Begin(std.ui* self, std.tl* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static void DestroyRange(std.uv* self, std.ug* first, std.ug* last)
	{
	}

	/// <summary>
	/// Releases the held pointer with count 1 and size 48, the same as Destroy for std.ww and
	/// std.xb.
	/// </summary>
	internal unsafe static void Destroy(std.wu* self)
	{
		ize((void*)(*(long*)self), 1uL, 48uL);
	}

	/// <summary>
	/// Count 1 and size 32, matching Destroy for std.xg.
	/// </summary>
	internal unsafe static void Destroy(std.wv* self)
	{
		ize((void*)(*(long*)self), 1uL, 32uL);
	}

	internal unsafe static void Destroy(std.ww* self)
	{
		ize((void*)(*(long*)self), 1uL, 48uL);
	}

	/// <summary>
	/// mad always runs, and bit 0 of flags decides whether the 1048 bytes are freed: flags 0 keeps
	/// the memory, flags 1 releases it. The returned address is stale whenever bit 0 was set.
	/// </summary>
	internal unsafe static void* DestroyServer(Server* self, uint flags)
	{
		mad(self);
		if ((flags & 1u) != 0u)
		{
			void* p = self;
			delete(p, 1048uL);
		}
		return self;
	}

	internal unsafe static std.vn* AddressOf(std.vn* _Val)
	{
		return _Val;
	}

	internal unsafe static std.uf* AddressOf(std.uf* _Val)
	{
		return _Val;
	}

	internal unsafe static std.uf* Arrow(std.tz* self)
	{
		return (std.uf*)(*(long*)self + 16L);
	}

	/// <summary>
	/// Stores only the node address; _Plist is ignored.
	/// </summary>
	internal unsafe static std.tz* InitIterator(std.tz* self, std.ve* _Pnode, std.vd* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static std.ve** GetValue(std.xb* self)
	{
		return (std.ve**)self;
	}

	internal unsafe static std.vd* GetContainer(std.xb* self)
	{
		return (std.vd*)self;
	}

	internal unsafe static void Destroy(std.xb* self)
	{
		ize((void*)(*(long*)self), 1uL, 48uL);
	}

	/// <summary>
	/// The link slot is at offset 0 of the node, so this returns the same address as LinkOf.
	/// </summary>
	internal unsafe static std.ve** SlotOf(std.ve* _Pnode)
	{
		return (std.ve**)_Pnode;
	}

	/// <summary>
	/// Teardown is delegated entirely to mrz.
	/// </summary>
	internal unsafe static void Destroy(std.vf* self)
	{
		mrz(self);
	}

	internal unsafe static float* MaxLoadFactorOf(std.uk* self)
	{
		return (float*)self;
	}

	/// <summary>
	/// As with std.vi, the value and the deleter share the holder's address.
	/// </summary>
	internal unsafe static Server** GetValue(std.xd* self)
	{
		return (Server**)self;
	}

	internal unsafe static std.vj* GetDeleter(std.xd* self)
	{
		return (std.vj*)self;
	}

	internal unsafe static Server** GetValueConst(std.vi* self)
	{
		return (Server**)self;
	}

	/// <summary>
	/// Zeroes the 64-bit word.
	/// </summary>
	internal unsafe static std.vk* InitNull(std.vk* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Node address plus 16, the same offset as Deref and Arrow for std.tg.
	/// </summary>
	internal unsafe static std.vn* Deref(std.tw* self)
	{
		return (std.vn*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.tn* self, std.tn* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.tn* self, std.tn* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static std.vn* Arrow(std.tg* self)
	{
		return (std.vn*)(*(long*)self + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.th* self, std.th* _Right)
	{
		byte equal;
		if (*(long*)self == *(long*)_Right)
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.th* self, std.th* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal unsafe static void Destroy(std.xg* self)
	{
		ize((void*)(*(long*)self), 1uL, 32uL);
	}

	internal unsafe static void Destroy(std.vo* self)
	{
		msq(self);
	}

	internal unsafe static float* MaxLoadFactorOf(std.ul* self)
	{
		return (float*)self;
	}

	internal unsafe static std.vs* GetContainer(std.xi* self)
	{
		return (std.vs*)self;
	}

	/// <summary>
	/// Stores only the node address; the list pointer is ignored.
	/// </summary>
	internal unsafe static std.ts* InitIterator(std.ts* self, std.vr* _Pnode, std.vs* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Server.ComponentNameClientIdPair* Deref(std.ti* self)
	{
		return (Server.ComponentNameClientIdPair*)(*(long*)self + 16L);
	}

	internal unsafe static std.ti* InitIterator(std.ti* self, std.vr* _Pnode, std.vs* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static std.vr** SlotOf(std.vr* _Pnode)
	{
		return (std.vr**)_Pnode;
	}

	/// <summary>
	/// The caller's count is forwarded with 80, matching FreeNode for std.vt.
	/// </summary>
	internal unsafe static void Deallocate(std.xj* self, std.vr* _Ptr, ulong _Count)
	{
		ize(_Ptr, _Count, 80uL);
	}

	internal unsafe static std.xj* GetAllocator(std.vt* self)
	{
		return (std.xj*)self;
	}

	/// <summary>
	/// Frees a single node with size 80.
	/// </summary>
	internal unsafe static void FreeNode(std.vt* self, std.vr* _Pnode)
	{
		ize(_Pnode, 1uL, 80uL);
	}

	/// <summary>
	/// The storage and the comparer share the address of self.
	/// </summary>
	internal unsafe static std.xl* GetStorage(std.xk* self)
	{
		return (std.xl*)self;
	}

	internal unsafe static std.vx* GetComparer(std.xk* self)
	{
		return (std.vx*)self;
	}

	internal unsafe static std.vu* GetContainer(std.xl* self)
	{
		return (std.vu*)self;
	}

	internal unsafe static std.vv* GetAllocator(std.xl* self)
	{
		return (std.vv*)self;
	}

	/// <summary>
	/// Node address plus 32, the same offset as Deref and Arrow for std.tk.
	/// </summary>
	internal unsafe static std.un* Deref(std.tc* self)
	{
		return (std.un*)(*(long*)self + 32L);
	}

	internal unsafe static std.tc* InitIterator(std.tc* self, std.vl* _Pnode, std.vu* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static std.vl** SlotOf(std.vl* _Pnode)
	{
		return (std.vl**)_Pnode;
	}

	/// <summary>
	/// The caller's count is forwarded with 72, matching Deallocate for std.vv.
	/// </summary>
	internal unsafe static void Deallocate(std.xm* self, std.vl* _Ptr, ulong _Count)
	{
		ize(_Ptr, _Count, 72uL);
	}

	internal unsafe static std.vl** GetValueConst(std.vw* self)
	{
		return (std.vl**)self;
	}

	/// <summary>
	/// Frees a single node with size 72, the same as Destroy for std.vw.
	/// </summary>
	internal unsafe static void FreeNode(std.vw* self, std.vl* _Pnode)
	{
		ize(_Pnode, 1uL, 72uL);
	}
}
