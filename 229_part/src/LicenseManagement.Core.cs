/*
 * Static helpers that work on raw memory through fixed byte offsets, reading and writing pointers
 * as 32-bit integers. AllocateBytes and DeallocateBytes form a pair: for blocks of 4096 bytes or
 * more, the allocator returns a 32-byte-aligned address and stores the raw address in the 4 bytes
 * just before it, and the deallocator checks and reads that word back, so both must get the same
 * count and element size. The character helpers read a count at offset 16 and a capacity at offset
 * 20, and they read the characters inline when the capacity is below 8 and through the pointer at
 * offset 0 otherwise. The closure constructors copy captured values into packed layouts that the
 * functor blocks hold 4 bytes in. The file also has an FNV-1a byte hash and a strong-name
 * public-key comparison.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Policy;

internal unsafe partial class Module1
{
    /// <summary>
    /// Passes self, reinterpreted as the task pointer type, to bbl together with task, then returns
    /// self; tag and _Val1 are not read.
    /// </summary>
    internal static std.fm* ConstructCompressedPair(std.fm* self, std._One_then_variadic_args_t tag, std.ev* _Val1, BackgroundHandles.CreateBackgroundHandleTask* task)
    {
        bbl((BackgroundHandles.CreateBackgroundHandleTask*)self, task);
        return self;
    }

    /// <summary>
    /// Identity pass-through; the pointer comes back unchanged and nothing is copied.
    /// </summary>
    internal static void** ForwardVoidPointer(void** _Arg)
    {
        return _Arg;
    }

    internal static std.ew* ForwardTuple(std.ew* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the first 32-bit word at _Tuple and returns that word as the pointer, so the tuple's
    /// first element must be stored at offset 0.
    /// </summary>
    internal static void** GetTupleFirst(std.ew* _Tuple)
    {
        return (void**)*(int*)_Tuple;
    }

    /// <summary>
    /// Assignment that changes nothing, because the object holds no state to copy; it returns self
    /// so that assignments can be chained.
    /// </summary>
    [SpecialName]
    internal static std.ex* AssignEmptyAllocator(std.ex* self, std.ex* other)
    {
        return self;
    }

    internal static void delete(void* pointer, void* place)
    {
    }

    internal static std.ex* ConstructEmptyAllocator(std.ex* self)
    {
        return self;
    }

    /// <summary>
    /// Sets the first 32-bit word to zero, which leaves the object with no linked first member for
    /// AdoptIteratorBase12 to copy.
    /// </summary>
    internal static std._Container_base12* ConstructContainerBase(std._Container_base12* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static void AdoptIteratorBase0(std._Iterator_base0* self, void* parent)
    {
    }

    /// <summary>
    /// Copies the parent's first word into the iterator's first word; when _Parent is null, the
    /// iterator is left exactly as it was.
    /// </summary>
    internal static void AdoptIteratorBase12(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)self = *(int*)_Parent;
        }
    }

    /// <summary>
    /// Computes the FNV-1a 32-bit hash: the state starts at the standard offset basis, and for each
    /// byte the state is XORed with the byte and then multiplied by the FNV prime, with the
    /// multiplication wrapping in uint. With _Count 0 the loop is skipped and the result is
    /// 2166136261.
    /// </summary>
    internal static uint HashFnv1a(byte* _First, uint _Count)
    {
        uint index;
        uint hash = 2166136261u;
        index = 0u;
        // The guard is needed because a do-while would otherwise read one byte even when _Count is
        // 0.
        if (0u < _Count)
        {
            do
            {
                hash = (uint)(*(byte*)(index + (nint)_First) ^ (uint)hash) * 16777619u;
                index++;
            }
            while (index < _Count);
        }
        return hash;
    }

    /// <summary>
    /// Always returns null; no container is linked.
    /// </summary>
    internal static std._Container_base0* GetContainerBase0(std._Iterator_base0* self)
    {
        return null;
    }

    /// <summary>
    /// Zeroes both 32-bit words at offsets 0 and 4, so a fresh iterator starts with no linked
    /// container and no next link.
    /// </summary>
    internal static std._Iterator_base12* ConstructIteratorBase12(std._Iterator_base12* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static void OrphanAllIteratorsBase0(std._Container_base0* self)
    {
    }

    /// <summary>
    /// Zeroes the two 32-bit words at offsets 0 and 4, the same layout that ConstructIteratorBase12
    /// clears.
    /// </summary>
    internal static std._Container_proxy* ConstructContainerProxy(std._Container_proxy* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static void DestroyIteratorBase12(std._Iterator_base12* self)
    {
    }

    internal static void OrphanAllIteratorsBase12(std._Container_base12* self)
    {
    }

    internal static void DestroyContainerBase12(std._Container_base12* self)
    {
    }

    internal static std.gk* ForwardCharAllocator(std.gk* _Arg)
    {
        return _Arg;
    }

    internal static std.gl* ConstructAllocatorFromCharAllocator(std.gl* self, std.gk* _Right)
    {
        return self;
    }

    internal static std.gk* CopyCharAllocator(std.gk* self, std.gk* _Al)
    {
        return self;
    }

    /// <summary>
    /// Returns the allocator that was passed in, not self, so a copy takes over the source's
    /// allocator; nil is only there to pick this overload.
    /// </summary>
    internal static std.gl* SelectAllocatorOnCopy(std.gl* self, std.gl* allocator, std._Nil nil)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the smaller of _Size and the count left after _Off, where the count is stored at
    /// offset 16. For example, a count of 10 with _Off 4 and _Size 100 gives 6, and _Size 3 gives
    /// 3. _Off must not exceed the stored count, because the subtraction is unsigned.
    /// </summary>
    internal static uint ClampSuffixSize(std.cn* self, uint _Off, uint _Size)
    {
        uint remaining = (uint)(*(int*)((byte*)self + 16)) - _Off;
        uint result;
        if (_Size > remaining)
        {
            result = remaining;
        }
        else
        {
            result = _Size;
        }
        return result;
    }

    /// <summary>
    /// Returns a pointer to the count at offset 16, so callers can read it or change it in place.
    /// </summary>
    internal static uint* GetStringSizeField(std.go* self)
    {
        return (uint*)((byte*)self + 16);
    }

    /// <summary>
    /// Returns a fixed limit equal to int.MaxValue, whatever the object's state.
    /// </summary>
    internal static uint GetAllocatorMaxSize(std.gk* self)
    {
        return 2147483647u;
    }

    internal static uint GetAllocatorMaxSizeStatic(std.gk* _Al)
    {
        return 2147483647u;
    }

    internal static uint GetAllocatorTraitsMaxSize(std.gl* self, std._Nil nil)
    {
        return 2147483647u;
    }

    internal static std.gl* GetAllocatorFromPair(std.gp* self)
    {
        return (std.gl*)self;
    }

    internal static std.gl* GetAllocatorFromString(std.go* self)
    {
        return (std.gl*)self;
    }

    /// <summary>
    /// Returns int.MaxValue minus one, which leaves room for one slot beyond the largest count.
    /// </summary>
    internal static uint GetStringMaxSize(std.cn* self)
    {
        return 2147483646u;
    }

    /// <summary>
    /// Allocates _Count elements of _Sz bytes each. A count of 0 returns null without allocating,
    /// and hgl is called when the product would pass uint.MaxValue. For 4096 bytes or more with
    /// alignment requested, it over-allocates by 35 bytes, rounds up to a multiple of 32, and
    /// stores the raw address in the word before the result. For example, a raw address of 1000
    /// gives (1000+35)&amp;~31 = 1024, with 1000 stored at 1020.
    /// </summary>
    internal static void* AllocateBytes(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        if (_Count == 0u)
        {
            return null;
        }
        // The division form tests for overflow without doing the overflowing multiplication; a
        // product that fits is computed two lines further on.
        if (4294967295u / _Sz < _Count)
        {
            hgl();
        }
        void* result;
        uint size = _Count * _Sz;
        // The alignment rounding always moves the result at least 4 bytes past the raw address,
        // because raw+35 rounded down to a multiple of 32 is never below raw+4. This guarantees
        // room for the stored raw-address word.
        if (_Try_aligned_allocation && 4096u <= size)
        {
            uint rawAddress;
            uint paddedSize = size + 35u;
            // An unsigned wrap when adding the padding would make paddedSize smaller than size, so
            // this check catches sizes near uint.MaxValue.
            if (paddedSize <= size)
            {
                hgl();
            }
            rawAddress = (uint)@new(paddedSize);
            if (rawAddress == 0u)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // 4294967264 is the mask that clears the low five bits, which rounds the padded
            // address down to a multiple of 32.
            result = (void*)((rawAddress + 35u) & 4294967264u);
            *(int*)((byte*)result - 4) = (int)rawAddress;
        }
        else
        {
            // Smaller blocks are not aligned and store no header, and DeallocateBytes uses the
            // same 4096-byte threshold to tell the two kinds apart.
            result = @new(size);
            if (result == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }
        }
        return result;
    }

    /// <summary>
    /// Each element is 2 bytes, and alignment is always requested, so a buffer of 2048 characters
    /// or more is 32-byte aligned and carries the raw-address word.
    /// </summary>
    internal static char* AllocateChars(std.gk* self, uint _Count)
    {
        return (char*)AllocateBytes(_Count, 2u, true);
    }

    internal static char* AllocateCharsTraits(std.gl* self, uint _Count)
    {
        return (char*)AllocateBytes(_Count, 2u, true);
    }

    /// <summary>
    /// Reinterprets self without any offset, so the returned value starts at the same address as
    /// self.
    /// </summary>
    internal static std.gq* GetStringValueFromPair(std.gp* self)
    {
        return (std.gq*)self;
    }

    internal static std.gq* GetStringValueFromString(std.go* self)
    {
        return (std.gq*)self;
    }

    [SpecialName]
    internal static std.gk* AssignCharAllocator(std.gk* self, std.gk* other)
    {
        return self;
    }

    internal static std.gl* AssignAllocator(std.gl* self, std.gl* _Right)
    {
        return self;
    }

    /// <summary>
    /// Constructs nothing; the buffer's bytes are left as they are until a later write.
    /// </summary>
    internal static std.gq._Bxty* ConstructBuffer(std.gq._Bxty* self)
    {
        return self;
    }

    internal static std.gl* ForwardAllocator(std.gl* _Arg)
    {
        return _Arg;
    }

    internal static std.gl* ForwardAllocatorCopy(std.gl* _Arg)
    {
        return _Arg;
    }

    internal static void DestroyBuffer(std.gq._Bxty* self)
    {
    }

    internal static void DestroyStringValue(std.gq* self)
    {
    }

    internal static void DestroyStringPair(std.gp* self)
    {
    }

    internal static void DestroyStringData(std.go* self)
    {
    }

    /// <summary>
    /// Converts the character count into a byte count by shifting left once (2 bytes per char);
    /// memmove handles overlapping ranges.
    /// </summary>
    internal static char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
    }

    /// <summary>
    /// Like wmemmove, but a count of 0 returns _First1 without calling memmove. For example, a
    /// count of 5 moves 10 bytes.
    /// </summary>
    internal static char* MoveChars(char* _First1, char* _First2, uint _Count)
    {
        char* result;
        if (_Count == 0u)
        {
            result = _First1;
        }
        else
        {
            result = (char*)memmove((void*)_First1, (void*)_First2, _Count << 1);
        }
        return result;
    }

    /// <summary>
    /// Placement allocation that returns _Where unchanged and allocates nothing; the caller owns
    /// that memory.
    /// </summary>
    internal static void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Stores the pointer value held at value into *_Ptr as a 32-bit word, and writes nothing when
    /// the target is null. The two variants below behave the same way.
    /// </summary>
    internal static void ConstructCharPointer(std.gk* self, char** _Ptr, char** value)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)value;
        }
    }

    internal static void ConstructCharPointerStatic(std.gk* _Al, char** _Ptr, char** value)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)value;
        }
    }

    internal static char** ForwardCharPointer(char** _Arg)
    {
        return _Arg;
    }

    internal static void ConstructCharPointerTraits(std.gl* self, char** _Ptr, char** value)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)value;
        }
    }

    /// <summary>
    /// Points to the same count at offset 16 as GetStringSizeField.
    /// </summary>
    internal static uint* GetStringSizeFieldConst(std.go* self)
    {
        return (uint*)((byte*)self + 16);
    }

    internal static void DestroyCharPointer(std.gk* self, char** _Ptr)
    {
    }

    internal static void DestroyCharPointerStatic(std.gk* _Al, char** _Ptr)
    {
    }

    internal static void DestroyCharPointerTraits(std.gl* self, char** _Ptr)
    {
    }

    internal static char** ForwardCharPointerValue(char** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns self reinterpreted, because the inline character storage or the heap pointer starts
    /// at offset 0.
    /// </summary>
    internal static std.gq._Bxty* GetStringBuffer(std.go* self)
    {
        return (std.gq._Bxty*)self;
    }

    /// <summary>
    /// Frees a block from AllocateBytes, so _Count and _Sz must match the allocation for the same
    /// 4096-byte threshold to apply. For large blocks it checks that the pointer is 32-byte
    /// aligned, that the stored raw address lies below it, and that the gap is between 4 and 35
    /// bytes; any failure calls _invalid_parameter_noinfo_noreturn. In the 1024 example from
    /// AllocateBytes, the gap is 24, and block 1000 is the one freed.
    /// </summary>
    internal static void DeallocateBytes(void* _Ptr, uint _Count, uint _Sz)
    {
        // The same overflow bound as the allocator, so that the product on the next line cannot
        // wrap and pick the wrong branch.
        if (_Count > 4294967295u / _Sz)
        {
            _invalid_parameter_noinfo_noreturn();
        }
        if (4096u <= _Count * _Sz)
        {
            if ((long)_Ptr % 32 != 0)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            uint rawAddress = (uint)(*(int*)((byte*)_Ptr - 4));
            if (!(rawAddress < (nuint)(nint)_Ptr))
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // The gap between the aligned pointer and the raw block must be at least 4 bytes for
            // the header word and at most the 35 bytes of padding added at allocation.
            uint shift = (uint)(int)((byte*)_Ptr - (int)rawAddress);
            if (4u > shift)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            if (shift > 35u)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            _Ptr = (void*)rawAddress;
        }
        delete(_Ptr);
    }

    internal static void DeallocateChars(std.gk* self, char* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 2u);
    }

    internal static void DeallocateCharsTraits(std.gl* self, char* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 2u);
    }

    internal static std.gl* GetAllocatorFromPairConst(std.gp* self)
    {
        return (std.gl*)self;
    }

    internal static std.gl* GetAllocatorFromStringConst(std.go* self)
    {
        return (std.gl*)self;
    }

    /// <summary>
    /// The capacity at offset 20 decides where the characters live: below 8 they are inline at
    /// offset 0, and otherwise offset 0 holds a heap pointer.
    /// </summary>
    internal static uint* GetStringCapacityField(std.go* self)
    {
        return (uint*)((byte*)self + 20);
    }

    internal static std.gq* GetStringValueFromPairConst(std.gp* self)
    {
        return (std.gq*)self;
    }

    internal static std.gq* GetStringValueFromStringConst(std.go* self)
    {
        return (std.gq*)self;
    }

    /// <summary>
    /// Copies one 16-bit character.
    /// </summary>
    internal static void AssignChar(char* _Left, char* _Right)
    {
        *(short*)_Left = *(short*)_Right;
    }

    internal static char* ForwardCharBuffer(char* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Writes the new count, then puts a zero character right after the last character. The buffer
    /// is the heap pointer at offset 0 when the capacity is at least 8, and the object itself when
    /// it is smaller. For example, with _Newsize 3 and inline storage, the zero goes at byte offset
    /// 6.
    /// </summary>
    internal static void SetStringSize(std.cn* self, uint _Newsize)
    {
        *(int*)((byte*)self + 16) = (int)_Newsize;
        char* buffer;
        if (8u <= (uint)(*(int*)((byte*)self + 20)))
        {
            buffer = (char*)(*(int*)self);
        }
        else
        {
            buffer = (char*)self;
        }
        *(short*)((_Newsize << 1) + (byte*)buffer) = 0;
    }

    /// <summary>
    /// Moves the contents of _Right into self. Inline contents are copied byte by byte, count+1
    /// characters so the terminator comes along. Heap contents are taken by copying the pointer and
    /// zeroing it in _Right, so only self keeps the block. The count and capacity are copied
    /// afterwards, and _Right is passed to cce.
    /// </summary>
    internal static void TakeStringContents(std.cn* self, std.cn* _Right)
    {
        if ((uint)(*(int*)((byte*)_Right + 20)) < 8u)
        {
            // Adding 1 covers the terminating zero; for example, a count of 3 copies 4 characters,
            // or 8 bytes.
            uint charCount = (uint)(*(int*)((byte*)_Right + 16) + 1);
            if (charCount != 0u)
            {
                memmove((void*)self, (void*)_Right, charCount << 1);
            }
        }
        else
        {
            if (self != null)
            {
                *(int*)self = *(int*)_Right;
            }
            *(int*)_Right = 0;
        }
        *(int*)((byte*)self + 16) = *(int*)((byte*)_Right + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)_Right + 20);
        cce(_Right, false, 0u);
    }

    internal static std.cn* ForwardString(std.cn* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns true only when the given assembly has StrongName host evidence whose public key
    /// equals that of the executing assembly's StrongName evidence. An assembly with no strong name
    /// gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSameStrongNameKey(Assembly assembly)
    {
        int matches;
        StrongName evidence = assembly.Evidence.GetHostEvidence<StrongName>();
        if (evidence != null && evidence.PublicKey.Equals(Assembly.GetExecutingAssembly().Evidence.GetHostEvidence<StrongName>().PublicKey))
        {
            matches = 1;
        }
        else
        {
            matches = 0;
        }
        return (sbyte)matches != 0;
    }

    /// <summary>
    /// Copies each captured value as a 32-bit word into offsets 0, 4 and 8, giving a 12-byte
    /// closure; the functor block for this closure is 16 bytes, as DeallocateFunctorK uses.
    /// </summary>
    internal static k.__l2.gv* ConstructClosureK(k.__l2.gv* self, void*** first, char** second, int* third)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)second;
        *(int*)((byte*)self + 8) = *third;
        return self;
    }

    /// <summary>
    /// Reads the 32-bit word at offset 4 and passes it to cwm only when it is nonzero, so an empty
    /// object is released without a call. The three Release methods for hf, hg, hk and hl below do
    /// the same.
    /// </summary>
    internal static void ReleaseFlexInString(FlexInString* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0u)
        {
            cwm(buffer);
        }
    }

    /// <summary>
    /// Passes the first field through fcw, then passes that result and the second field at offset 4
    /// to fcy; DestroyFunctorL runs the same sequence on the closure 4 bytes into its block.
    /// </summary>
    internal static void DestroyClosureL(l.__l2.gw* self)
    {
        fcy(fcw(*(int*)self), *(int*)((byte*)self + 4));
    }

    /// <summary>
    /// Copies two 32-bit values into offsets 0 and 4, an 8-byte closure that fits the 12-byte block
    /// freed by DeallocateFunctorL.
    /// </summary>
    internal static l.__l2.gw* ConstructClosureL(l.__l2.gw* self, void** first, char*** second)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)second;
        return self;
    }

    /// <summary>
    /// Lays out three 32-bit words at offsets 0 to 8, three 16-bit values at 12, 14 and 16, one
    /// byte at 18, and two words at 20 and 24, for 28 bytes in all. Together with the 4-byte offset
    /// in the functor block, this matches the 32-byte element that DeallocateFunctorI frees.
    /// </summary>
    internal static i.__l2.gx* ConstructClosureI(i.__l2.gx* self, int** first, void** second, char** third, short* fourth, short* fifth, short* sixth, bool* flag, char** eighth, char*** ninth)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)second;
        *(int*)((byte*)self + 8) = *(int*)third;
        *(short*)((byte*)self + 12) = *fourth;
        *(short*)((byte*)self + 14) = *fifth;
        *(short*)((byte*)self + 16) = *sixth;
        *(sbyte*)((byte*)self + 18) = *(sbyte*)flag;
        *(int*)((byte*)self + 20) = *(int*)eighth;
        *(int*)((byte*)self + 24) = *(int*)ninth;
        return self;
    }

    internal static void ReleaseFlexOutString(FlexOutString* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0u)
        {
            cwm(buffer);
        }
    }

    /// <summary>
    /// Fills offsets 0 and 4 with words, offset 8 with the flag byte, and offset 12 with a word,
    /// where 4-byte alignment leaves a gap after the byte. The closure is 16 bytes, which with the
    /// 4-byte offset gives the 20-byte block used by DeallocateFunctorH.
    /// </summary>
    internal static h.__l2.gy* ConstructClosureH(h.__l2.gy* self, void** first, char** second, bool* flag, char** fourth)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)second;
        *(sbyte*)((byte*)self + 8) = *(sbyte*)flag;
        *(int*)((byte*)self + 12) = *(int*)fourth;
        return self;
    }

    /// <summary>
    /// The single captured word at offset 0 is passed to fcx, the same call DestroyFunctorJ makes
    /// on the block's word at offset 4.
    /// </summary>
    internal static void DestroyClosureJ(j.__l2.gz* self)
    {
        fcx(*(int*)self);
    }

    internal static j.__l2.gz* ConstructClosureJ(j.__l2.gz* self, void** first)
    {
        *(int*)self = *(int*)first;
        return self;
    }

    /// <summary>
    /// Places words at 0 and 4, three 16-bit values at 8, 10 and 12, and a word at 16 after 2 bytes
    /// of padding, for 20 bytes in all. The matching functor block is 24 bytes.
    /// </summary>
    internal static e.__l2.ha* ConstructClosureE(e.__l2.ha* self, char*** first, char** second, short* third, short* fourth, short* fifth, char** sixth)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)second;
        *(short*)((byte*)self + 8) = *third;
        *(short*)((byte*)self + 10) = *fourth;
        *(short*)((byte*)self + 12) = *fifth;
        *(int*)((byte*)self + 16) = *(int*)sixth;
        return self;
    }

    /// <summary>
    /// Words at offsets 0, 4 and 8 and the flag byte at 12 make a closure that is padded to 16
    /// bytes. Its functor block is 20 bytes.
    /// </summary>
    internal static d.__l2.hb* ConstructClosureD(d.__l2.hb* self, char*** first, LicenseData** licenseData, char** third, bool* flag)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)licenseData;
        *(int*)((byte*)self + 8) = *(int*)third;
        *(sbyte*)((byte*)self + 12) = *(sbyte*)flag;
        return self;
    }

    internal static f.__l2.hc* ConstructClosureF(f.__l2.hc* self, char*** first)
    {
        *(int*)self = *(int*)first;
        return self;
    }

    /// <summary>
    /// Two words and three 16-bit values make 14 bytes, padded to 16. That matches the 20-byte
    /// block freed by DeallocateFunctorG.
    /// </summary>
    internal static g.__l2.hd* ConstructClosureG(g.__l2.hd* self, bool** first, char** second, short* third, short* fourth, short* fifth)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)second;
        *(short*)((byte*)self + 8) = *third;
        *(short*)((byte*)self + 10) = *fourth;
        *(short*)((byte*)self + 12) = *fifth;
        return self;
    }

    internal static void ReleaseBufferHf(std.hf* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0u)
        {
            cwm(buffer);
        }
    }

    internal static void ReleaseBufferHg(std.hg* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0u)
        {
            cwm(buffer);
        }
    }

    internal static void ReleaseBufferHk(std.hk* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0u)
        {
            cwm(buffer);
        }
    }

    internal static void ReleaseBufferHl(std.hl* self)
    {
        uint buffer = (uint)(*(int*)((byte*)self + 4));
        if (buffer != 0u)
        {
            cwm(buffer);
        }
    }

    /// <summary>
    /// The Forward and Move methods from here on are identity pass-throughs that return their
    /// argument without copying the closure.
    /// </summary>
    internal static k.__l2.gv* ForwardClosureK(k.__l2.gv* _Arg)
    {
        return _Arg;
    }

    internal static l.__l2.gw* ForwardClosureL(l.__l2.gw* _Arg)
    {
        return _Arg;
    }

    internal static i.__l2.gx* ForwardClosureI(i.__l2.gx* _Arg)
    {
        return _Arg;
    }

    internal static h.__l2.gy* ForwardClosureH(h.__l2.gy* _Arg)
    {
        return _Arg;
    }

    internal static j.__l2.gz* ForwardClosureJ(j.__l2.gz* _Arg)
    {
        return _Arg;
    }

    internal static e.__l2.ha* ForwardClosureE(e.__l2.ha* _Arg)
    {
        return _Arg;
    }

    internal static d.__l2.hb* ForwardClosureD(d.__l2.hb* _Arg)
    {
        return _Arg;
    }

    internal static f.__l2.hc* ForwardClosureF(f.__l2.hc* _Arg)
    {
        return _Arg;
    }

    internal static g.__l2.hd* ForwardClosureG(g.__l2.hd* _Arg)
    {
        return _Arg;
    }

    internal static k.__l2.gv* MoveClosureK(k.__l2.gv* _Arg)
    {
        return _Arg;
    }

    internal static l.__l2.gw* MoveClosureL(l.__l2.gw* _Arg)
    {
        return _Arg;
    }

    internal static i.__l2.gx* MoveClosureI(i.__l2.gx* _Arg)
    {
        return _Arg;
    }

    internal static h.__l2.gy* MoveClosureH(h.__l2.gy* _Arg)
    {
        return _Arg;
    }

    internal static j.__l2.gz* MoveClosureJ(j.__l2.gz* _Arg)
    {
        return _Arg;
    }

    internal static e.__l2.ha* MoveClosureE(e.__l2.ha* _Arg)
    {
        return _Arg;
    }

    internal static d.__l2.hb* MoveClosureD(d.__l2.hb* _Arg)
    {
        return _Arg;
    }

    internal static f.__l2.hc* MoveClosureF(f.__l2.hc* _Arg)
    {
        return _Arg;
    }

    internal static g.__l2.hd* MoveClosureG(g.__l2.hd* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Each functor block keeps its closure starting 4 bytes in. The GetFunctorStorage methods
    /// return that address, and the Destroy methods call the closure's cleanup on it.
    /// </summary>
    internal static void* GetFunctorStorageG(std.ho* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorG(std.ho* self)
    {
        cdh((g.__l2.hd*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageF(std.hp* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorF(std.hp* self)
    {
        cdf((f.__l2.hc*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageD(std.hq* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorD(std.hq* self)
    {
        cdd((d.__l2.hb*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageE(std.hr* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorE(std.hr* self)
    {
        cdb((e.__l2.ha*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageJ(std.hs* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorJ(std.hs* self)
    {
        fcx(*(int*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageH(std.ht* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorH(std.ht* self)
    {
        ccx((h.__l2.gy*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageI(std.hu* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorI(std.hu* self)
    {
        cct((i.__l2.gx*)((byte*)self + 4));
    }

    internal static void* GetFunctorStorageL(std.hv* self)
    {
        return (void*)((byte*)self + 4);
    }

    /// <summary>
    /// Reads the closure's two words at block offsets 4 and 8, then runs the same fcw and fcy
    /// sequence as DestroyClosureL.
    /// </summary>
    internal static void DestroyFunctorL(std.hv* self)
    {
        fcy(fcw(*(int*)((byte*)self + 4)), *(int*)((byte*)self + 4 + 4));
    }

    internal static void* GetFunctorStorageHw(std.hw* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void* GetFunctorStorageK(std.hx* self)
    {
        return (void*)((byte*)self + 4);
    }

    internal static void DestroyFunctorK(std.hx* self)
    {
        cco((k.__l2.gv*)((byte*)self + 4));
    }

    /// <summary>
    /// The element size 20 is 4 bytes before the closure plus the 16-byte closure built by
    /// ConstructClosureG; using any other size would apply the wrong threshold in DeallocateBytes.
    /// </summary>
    internal static void DeallocateFunctorG(std.hy* self, std.ho* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 20u);
    }

    internal static g.__l2.hd* GetCallableG(std.ho* self)
    {
        return (g.__l2.hd*)((byte*)self + 4);
    }

    internal static g.__l2.hd* GetCallableGConst(std.ho* self)
    {
        return (g.__l2.hd*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueG(std.ho* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    /// <summary>
    /// Element size 8 is 4 bytes plus the single 4-byte word of the closure built by
    /// ConstructClosureF.
    /// </summary>
    internal static void DeallocateFunctorF(std.hz* self, std.hp* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 8u);
    }

    internal static f.__l2.hc* GetCallableF(std.hp* self)
    {
        return (f.__l2.hc*)((byte*)self + 4);
    }

    internal static f.__l2.hc* GetCallableFConst(std.hp* self)
    {
        return (f.__l2.hc*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueF(std.hp* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorD(std.ia* self, std.hq* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 20u);
    }

    internal static d.__l2.hb* GetCallableD(std.hq* self)
    {
        return (d.__l2.hb*)((byte*)self + 4);
    }

    internal static d.__l2.hb* GetCallableDConst(std.hq* self)
    {
        return (d.__l2.hb*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueD(std.hq* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorE(std.ib* self, std.hr* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 24u);
    }

    internal static e.__l2.ha* GetCallableE(std.hr* self)
    {
        return (e.__l2.ha*)((byte*)self + 4);
    }

    internal static e.__l2.ha* GetCallableEConst(std.hr* self)
    {
        return (e.__l2.ha*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueE(std.hr* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorJ(std.ic* self, std.hs* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 8u);
    }

    internal static j.__l2.gz* GetCallableJ(std.hs* self)
    {
        return (j.__l2.gz*)((byte*)self + 4);
    }

    internal static j.__l2.gz* GetCallableJConst(std.hs* self)
    {
        return (j.__l2.gz*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueJ(std.hs* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorH(std.ie* self, std.ht* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 20u);
    }

    internal static h.__l2.gy* GetCallableH(std.ht* self)
    {
        return (h.__l2.gy*)((byte*)self + 4);
    }

    internal static h.__l2.gy* GetCallableHConst(std.ht* self)
    {
        return (h.__l2.gy*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueH(std.ht* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    /// <summary>
    /// Element size 32 is 4 bytes plus the 28-byte layout written by ConstructClosureI. With a
    /// count of 128 or more, the 4096-byte threshold in DeallocateBytes is reached, and the header
    /// check applies.
    /// </summary>
    internal static void DeallocateFunctorI(std.ig* self, std.hu* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 32u);
    }

    internal static i.__l2.gx* GetCallableI(std.hu* self)
    {
        return (i.__l2.gx*)((byte*)self + 4);
    }

    internal static i.__l2.gx* GetCallableIConst(std.hu* self)
    {
        return (i.__l2.gx*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueI(std.hu* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorL(std.ih* self, std.hv* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 12u);
    }

    internal static l.__l2.gw* GetCallableL(std.hv* self)
    {
        return (l.__l2.gw*)((byte*)self + 4);
    }

    internal static l.__l2.gw* GetCallableLConst(std.hv* self)
    {
        return (l.__l2.gw*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueL(std.hv* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorHw(std.ii* self, std.hw* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 8u);
    }

    internal static std.ev* GetFunctorValueHw(std.hw* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    internal static void DeallocateFunctorK(std.ij* self, std.hx* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 16u);
    }

    internal static k.__l2.gv* GetCallableK(std.hx* self)
    {
        return (k.__l2.gv*)((byte*)self + 4);
    }

    internal static k.__l2.gv* GetCallableKConst(std.hx* self)
    {
        return (k.__l2.gv*)((byte*)self + 4);
    }

    internal static std.ev* GetFunctorValueK(std.hx* self)
    {
        return (std.ev*)((byte*)self + 4);
    }

    /// <summary>
    /// The GetPair methods from here on return self reinterpreted with no offset, so in these
    /// objects the closure starts at offset 0 rather than 4.
    /// </summary>
    internal static g.__l2.hd* GetPairCallableG(std.ik* self)
    {
        return (g.__l2.hd*)self;
    }

    internal static g.__l2.hd* GetPairCallableGConst(std.ik* self)
    {
        return (g.__l2.hd*)self;
    }

    internal static std.ev* GetPairValueG(std.ik* self)
    {
        return (std.ev*)self;
    }

    /// <summary>
    /// Rebound variant that uses the same 20-byte element size as DeallocateFunctorG, so a block
    /// can be freed through either one.
    /// </summary>
    internal static void DeallocateFunctorGRebound(std.il* self, std.ho* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 20u);
    }

    internal static f.__l2.hc* GetPairCallableF(std.im* self)
    {
        return (f.__l2.hc*)self;
    }

    internal static f.__l2.hc* GetPairCallableFConst(std.im* self)
    {
        return (f.__l2.hc*)self;
    }

    internal static std.ev* GetPairValueF(std.im* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorFRebound(std.io* self, std.hp* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 8u);
    }

    internal static d.__l2.hb* GetPairCallableD(std.ip* self)
    {
        return (d.__l2.hb*)self;
    }

    internal static d.__l2.hb* GetPairCallableDConst(std.ip* self)
    {
        return (d.__l2.hb*)self;
    }

    internal static std.ev* GetPairValueD(std.ip* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorDRebound(std.iq* self, std.hq* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 20u);
    }

    internal static e.__l2.ha* GetPairCallableE(std.ir* self)
    {
        return (e.__l2.ha*)self;
    }

    internal static e.__l2.ha* GetPairCallableEConst(std.ir* self)
    {
        return (e.__l2.ha*)self;
    }

    internal static std.ev* GetPairValueE(std.ir* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorERebound(std.it* self, std.hr* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 24u);
    }

    internal static j.__l2.gz* GetPairCallableJ(std.iu* self)
    {
        return (j.__l2.gz*)self;
    }

    internal static j.__l2.gz* GetPairCallableJConst(std.iu* self)
    {
        return (j.__l2.gz*)self;
    }

    internal static std.ev* GetPairValueJ(std.iu* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorJRebound(std.iv* self, std.hs* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 8u);
    }

    internal static h.__l2.gy* GetPairCallableH(std.iw* self)
    {
        return (h.__l2.gy*)self;
    }

    internal static h.__l2.gy* GetPairCallableHConst(std.iw* self)
    {
        return (h.__l2.gy*)self;
    }

    internal static std.ev* GetPairValueH(std.iw* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorHRebound(std.ix* self, std.ht* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 20u);
    }

    internal static i.__l2.gx* GetPairCallableI(std.iy* self)
    {
        return (i.__l2.gx*)self;
    }

    internal static i.__l2.gx* GetPairCallableIConst(std.iy* self)
    {
        return (i.__l2.gx*)self;
    }

    internal static std.ev* GetPairValueI(std.iy* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorIRebound(std.iz* self, std.hu* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 32u);
    }

    internal static l.__l2.gw* GetPairCallableL(std.ja* self)
    {
        return (l.__l2.gw*)self;
    }

    internal static l.__l2.gw* GetPairCallableLConst(std.ja* self)
    {
        return (l.__l2.gw*)self;
    }

    internal static std.ev* GetPairValueL(std.ja* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorLRebound(std.jb* self, std.hv* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 12u);
    }

    internal static std.ev* GetPairValueHw(std.jc* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorHwRebound(std.jd* self, std.hw* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 8u);
    }

    internal static k.__l2.gv* GetPairCallableK(std.je* self)
    {
        return (k.__l2.gv*)self;
    }

    internal static k.__l2.gv* GetPairCallableKConst(std.je* self)
    {
        return (k.__l2.gv*)self;
    }

    internal static std.ev* GetPairValueK(std.je* self)
    {
        return (std.ev*)self;
    }

    internal static void DeallocateFunctorKRebound(std.jf* self, std.hx* _Ptr, uint _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 16u);
    }

    /// <summary>
    /// The IsCallable checks return true without reading the closure, so callers never take a
    /// branch for an empty target.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableK(k.__l2.gv* _Arg)
    {
        return true;
    }

    /// <summary>
    /// The ConstructFunctorAllocator methods copy nothing from _Right and return self, since these
    /// allocators keep no state.
    /// </summary>
    internal static std.ij* ConstructFunctorAllocatorK(std.ij* self, std.ev* _Right)
    {
        return self;
    }

    internal static std.ii* ConstructFunctorAllocatorHw(std.ii* self, std.ev* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableL(l.__l2.gw* _Arg)
    {
        return true;
    }

    internal static std.ih* ConstructFunctorAllocatorL(std.ih* self, std.ev* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableI(i.__l2.gx* _Arg)
    {
        return true;
    }

    internal static std.ig* ConstructFunctorAllocatorI(std.ig* self, std.ev* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableH(h.__l2.gy* _Arg)
    {
        return true;
    }

    internal static std.ie* ConstructFunctorAllocatorH(std.ie* self, std.ev* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableJ(j.__l2.gz* _Arg)
    {
        return true;
    }

    internal static std.ic* ConstructFunctorAllocatorJ(std.ic* self, std.ev* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableE(e.__l2.ha* _Arg)
    {
        return true;
    }

    internal static std.ib* ConstructFunctorAllocatorE(std.ib* self, std.ev* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCallableD(d.__l2.hb* _Arg)
    {
        return true;
    }

    internal static std.ia* ConstructFunctorAllocatorD(std.ia* self, std.ev* _Right)
    {
        return self;
    }
}
