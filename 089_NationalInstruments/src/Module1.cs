/*
 * Supplies the runtime support for a mixed managed and native module: signed 128-bit integer
 * arithmetic and comparisons over two 64-bit words, load and unload bookkeeping, a
 * reference-counted lock object, and the setup of encoded at-exit tables. Every 128-bit helper
 * reads the low word as unsigned at offset 0 and the high word as signed at offset 8, and the
 * time-value types reuse that layout for ordering and copying. Loading runs through
 * ModuleConstructor, which counts the module in moduleCount and keeps the current failure message
 * in a GCHandle-backed string slot. On failure it undoes the count through HandleObjectDisposed.
 * Unloading through OnProcessExit or HandleObjectDisposed decrements the same counter, and only
 * the call that brings it to zero runs RunNativeExit.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Diagnostics;
using System.Threading;
using System.Security;
using System.Reflection;

internal unsafe partial class Module1 {
    /// <summary>
    /// Each static below is a value-type field marked FixedAddressValueType, so it keeps one
    /// address for its lifetime. uninitialized acts as a once flag: OnProcessExit swaps it to 1 and
    /// proceeds only for the caller that read 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;
    [FixedAddressValueType]
    internal static ModuleSupport.Progress.State vtablesState;
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static ModuleSupport.Progress.State nativeState;
    /// <summary>
    /// Nonzero once the module has initialized; OnProcessExit does nothing while it is 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    [FixedAddressValueType]
    internal static ModuleSupport.Progress.State perProcessState;
    [FixedAddressValueType]
    internal static ModuleSupport.Progress.State perAppDomainState;
    /// <summary>
    /// The app-domain at-exit table: a begin pointer and an end pointer, both stored in encoded
    /// form, plus the size recorded when _initatexit_app_domain allocates the table.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// lockHandle and lockRefCount back the lock object: CreateObject increments the count and
    /// DeleteObject destroys the object when the count returns to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static void* lockHandle;
    [FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// The imports below bind to exports of msvcr90.dll and KERNEL32.dll by exact entry-point name,
    /// so each EntryPoint string must match its export; the C runtime entries use cdecl and Sleep
    /// uses stdcall.
    /// </summary>
    [DllImport("msvcr90.dll", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* @new(System.UInt32 p0);

    [DllImport("msvcr90.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("msvcr90.dll", EntryPoint = "_amsg_exit", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(System.Int32 p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void __security_init_cookie();

    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(System.UInt32 p0);

    [DllImport("msvcr90.dll", EntryPoint = "_cexit", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _cexit();
    
    /// <summary>
    /// _encode_pointer and _decode_pointer work as a pair: a pointer stored through the first must
    /// pass through the second before it is dereferenced, and _encoded_null gives the encoded form
    /// of null.
    /// </summary>
    [DllImport("msvcr90.dll", EntryPoint = "_encode_pointer", CallingConvention = CallingConvention.Cdecl, SetLastError = true )]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encode_pointer(void* p0);
    [DllImport("msvcr90.dll", EntryPoint = "_decode_pointer", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("msvcr90.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encoded_null();
    [DllImport("msvcr90.dll", EntryPoint = "__FrameUnwindFilter", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe Int32  __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    
    /// <summary>
    /// Signed 128-bit less-than. The high words at offset 8 are compared as Int64 and decide the
    /// result when they differ; only equal high words fall through to an unsigned comparison of the
    /// low words. For example, high 0 low 5 against high 0 low 7 gives 1, and high -1 against high
    /// 0 gives 1 whatever the low words hold. The byte result is widened to UInt32.
    /// </summary>
    internal static unsafe System.UInt32 tSSTimeValue_operator_lt(tSSTimeValue* t, tSSTimeValue* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high < otherHigh)
            return_ = 1;
        else if (high > otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t < *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    /// <summary>
    /// Same two-word ordering as the less-than test with the sense reversed; equal values give 0.
    /// </summary>
    internal static unsafe System.UInt32 tSSTimeValue_operator_gt(tSSTimeValue* t, tSSTimeValue* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high > otherHigh)
            return_ = 1;
        else if (high < otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t > *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    /// <summary>
    /// Differs from the less-than test only in the low-word step, so two equal values give 1.
    /// </summary>
    internal static unsafe System.UInt32 tSSTimeValue_operator_lte(tSSTimeValue* t, tSSTimeValue* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high < otherHigh)
            return_ = 1;
        else if (high > otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t <= *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    /// <summary>
    /// A larger signed high word wins outright, and equal high words fall back to an unsigned
    /// low-word &gt;=, so equal values give 1.
    /// </summary>
    internal static unsafe System.UInt32 tSSTimeValue_operator_gte(tSSTimeValue* t, tSSTimeValue* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high > otherHigh)
            return_ = 1;
        else if (high < otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t >= *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    /// <summary>
    /// Reinterprets both absolute times as time values and forwards them to tSSTimeValue_subtract
    /// in the order lhs, t, rhs, then returns t so the call can be chained.
    /// </summary>
    internal static unsafe tSSTimeValue* tSSTimeValue_operator_subtract(tSSTimeValue* t, tSSTimeAbsolute* lhs, tSSTimeAbsolute* rhs)
    {
        tSSTimeValue_subtract((tSSTimeValue*)lhs, t, (tSSTimeValue*)rhs);
        return t;
    }
    
    /// <summary>
    /// tSSTimeAbsolute uses the same layout, so its four comparisons repeat the tSSTimeValue logic:
    /// the signed high word at offset 8 decides first, and the unsigned low word at offset 0
    /// decides only on a tie.
    /// </summary>
    internal static unsafe System.UInt32 tSSTimeAbsolute_operator_lt(tSSTimeAbsolute* t, tSSTimeAbsolute* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high < otherHigh)
            return_ = 1;
        else if (high > otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t < *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    internal static unsafe System.UInt32 tSSTimeAbsolute_operator_gt(tSSTimeAbsolute* t, tSSTimeAbsolute* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high > otherHigh)
            return_ = 1;
        else if (high < otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t > *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    internal static unsafe System.UInt32 tSSTimeAbsolute_operator_lte(tSSTimeAbsolute* t, tSSTimeAbsolute* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high < otherHigh)
            return_ = 1;
        else if (high > otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t <= *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    internal static unsafe System.UInt32 tSSTimeAbsolute_operator_gte(tSSTimeAbsolute* t, tSSTimeAbsolute* other)
    {
        Int64 high = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherHigh = *(System.Int64*)((System.IntPtr)other + 8);
        Byte return_;
        if (high > otherHigh)
            return_ = 1;
        else if (high < otherHigh)
            return_ = 0;
        else
            return_ = (*(System.UInt64*)t >= *(System.UInt64*)other) ? (Byte)1 : (Byte)0;
        return (System.UInt32)return_;
    }
    
    internal static unsafe tSSTimeValue* tSSTimeAbsolute_operator2(tSSTimeAbsolute* t, tSSTimeValue* @return)
    {
        *(System.Int64*)@return = *(System.Int64*)t;
        *(System.Int64*)((System.IntPtr)@return + 8) = *(System.Int64*)((System.IntPtr)t + 8);
        return @return;
    }
    
    /// <summary>
    /// Builds a 128-bit value from a 32-bit int. The value is sign-extended into the low word, the
    /// high word is filled with all ones for negatives and zeros otherwise, and then __za_sal is
    /// called with count -64.
    /// </summary>
    internal static unsafe dalviRa.U8* U8_U8(dalviRa.U8* t, [MarshalAs(UnmanagedType.I4)] System.Int32 value)
    {
        UInt64 temp_;
        Int64 low = value;
        *(System.Int64*)((System.IntPtr)t + 0) = low;
        
        temp_ = (low < 0L) ? UInt64.MaxValue : (UInt64)0;
        *(System.UInt64*)((System.IntPtr)t + 8) = temp_;
        
        // Tracing __za_sal with -64: the count <= -64 branch runs once, moving the low word into
        // the high word and zeroing the low word, and count becomes 0, so no bit shift follows.
        // For value -3 the result is high -3, low 0.
        __za_sal(t, -64, true);
        return t;
    }
    
    internal static unsafe dalviRa.U8* dalviRa_U8_operator_subtract(dalviRa.U8* t, dalviRa.U8* @return, dalviRa.U8* other)
    {
        *(System.UInt64*)@return = *(System.UInt64*)t;
        *(System.UInt64*)((System.IntPtr)@return + 8) = *(System.UInt64*)((System.IntPtr)t + 8);
        Int32 carry;
        UInt64 a = *(System.UInt64*)@return;
        UInt64 b = *(System.UInt64*)other;
        
        if (a < b) 
            carry = 1;
        else
            carry = 0;
        *(System.UInt64*)((System.IntPtr)@return + 0) = a - b;
        
        *(System.UInt64*)((System.IntPtr)@return + 8) = *(System.UInt64*)((System.IntPtr)@return + 8) - (*(System.UInt64*)((System.IntPtr)other + 8) + (Byte)carry);
        return @return;
        
    }
    
    /// <summary>
    /// Signed 128-bit less-than returned as a one-byte marshalled bool. A differing high word
    /// decides at once; otherwise the unsigned low words are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe System.Boolean dalviRa_U8_operator_lt(dalviRa.U8* t, dalviRa.U8* other)
    {
        Int32 right;
        
        Int64 left = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherLeft = *(System.Int64*)((System.IntPtr)other + 8);
        if (left < otherLeft)
            return true;
        
        if (left > otherLeft)
            return false;
        
        if (*(System.UInt64*)t < *(System.UInt64*)other) 
            right = 1;
        else
            right = 0;
        return (Byte)right != 0;
    }
    
    /// <summary>
    /// Mirror of the less-than test; equal values give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe System.Boolean dalviRa_U8_operator_gt(dalviRa.U8* t, dalviRa.U8* other)
    {
        Int32 right;
        
        Int64 left = *(System.Int64*)((System.IntPtr)t + 8);
        Int64 otherLeft = *(System.Int64*)((System.IntPtr)other + 8);
        if (left > otherLeft)
            return true;
        
        if (left < otherLeft)
            return false;
        
        if (*(System.UInt64*)t > *(System.UInt64*)other) 
            right = 1;
        else
            right = 0;
        return (Byte)right != 0;
    }
    
    /// <summary>
    /// Adds other into t in place. After the low words are summed modulo 2^64, a result smaller
    /// than the addend can only come from wraparound, and that is the carry into the high word.
    /// Example: low UInt64.MaxValue plus low 1 gives 0, and 0 &lt; 1 sets the carry, so the high
    /// word gains other's high word plus 1. Returns t for chaining.
    /// </summary>
    internal static unsafe dalviRa.U8* dalviRa_U8_operator_increment(dalviRa.U8* t, dalviRa.U8* other)
    {
        Int32 carry;
        UInt64 a;
        *(System.UInt64*)((System.IntPtr)t + 0) = *(System.UInt64*)((System.IntPtr)t + 0) + *(System.UInt64*)((System.IntPtr)other + 0);
        
        a = *(System.UInt64*)((System.IntPtr)t + 0);
        
        if (a < *(System.UInt64*)((System.IntPtr)other + 0))
            carry = 1;
        else
            carry = 0;
        
        *(System.UInt64*)((System.IntPtr)t + 8) = *(System.UInt64*)((System.IntPtr)t + 8) + (*(System.UInt64*)((System.IntPtr)other + 8) + (Byte)carry);
        return t;
    }
    
    /// <summary>
    /// In-place subtraction: t loses other, and the borrow from the low words (a &lt; b) is taken
    /// out of the high word. Both low words are read before t's low word is written.
    /// </summary>
    internal static unsafe dalviRa.U8* dalviRa_U8_operator_decrement(dalviRa.U8* t, dalviRa.U8* other)
    {
        Int32 carry;
        UInt64 a;
        UInt64 b;
        
        a = *(System.UInt64*)((System.IntPtr)t + 0);
        b = *(System.UInt64*)((System.IntPtr)other + 0);
        
        if (a < b)
            carry = 1;
        else
            carry = 0;
        
        *(System.UInt64*)((System.IntPtr)t + 0) = (a - b);
        
        *(System.UInt64*)((System.IntPtr)t + 8) = *(System.UInt64*)((System.IntPtr)t + 8) - (*(System.UInt64*)((System.IntPtr)other + 8) + (Byte)carry);
        return t;
    }
    
    /// <summary>
    /// Negates t in two's complement: both words are inverted, then 1 is added with carry. The loop
    /// covers at most two words. It increments the current word and stops once the result is
    /// nonzero, because only a wrap to 0 carries into the next word. Example: t = 0 inverts to all
    /// ones, the low word wraps to 0, the high word wraps to 0, and the result is 0 again.
    /// </summary>
    internal static unsafe void dalviRa_U8_operator_invert(dalviRa.U8* t)
    {
        
        *(System.UInt64*)((System.IntPtr)t + 0) = ~*(System.UInt64*)((System.IntPtr)t);
        *(System.UInt64*)((System.IntPtr)t + 8) = ~*(System.UInt64*)((System.IntPtr)t + 8);
        
        Int32 count = 2;
        
        UInt64* p = (UInt64*)t;
        do {
            count = count - 1;
            *(System.UInt64*)p = *(System.UInt64*)p + 1;
            if (*(System.UInt64*)p >= 1UL)
                break;
            p = (System.UInt64*)((System.IntPtr)p + 8);
        } while (count != (Int32)0);
    }
    
    /// <summary>
    /// Shifts the 128-bit value in place by count bits. A negative count shifts toward the high
    /// word with zero fill. A positive count shifts toward the low word with fill temp_, which is
    /// all ones only when arithmetic is set and the value is negative. Counts of 128 or more in
    /// either direction replace the whole value with that direction's fill, and 0 leaves it
    /// unchanged.
    /// </summary>
    internal static unsafe void __za_sal(dalviRa.U8* t, [MarshalAs(UnmanagedType.I4)] System.Int32 count, [MarshalAs(UnmanagedType.U1)] System.Boolean arithmetic)
    {
        UInt64 temp_;
        
        if (arithmetic && *(System.Int64*)((System.IntPtr)t + 8) < 0L)
            temp_ = UInt64.MaxValue;
        else
            temp_ = (UInt64)0;
        
        if (count != 0)
        {
            if (count <= -128) {
                *(System.UInt64*)((System.IntPtr)t + 0) = (UInt64)0;
                *(System.UInt64*)((System.IntPtr)t + 8) = (UInt64)0;
            }
            else if (count >= 128) {
                *(System.UInt64*)((System.IntPtr)t + 0) = temp_;
                *(System.UInt64*)((System.IntPtr)t + 8) = temp_;
            }
            else {
                Int32 temp2_;
                UInt64 temp3_;
                UInt64 temp4_;
                UInt32 temp5_;
                UInt64 temp6_;
                
                // Left shifts of 64 to 127 bits first move a whole word: the low word goes to the
                // high word, the low word is cleared, and count rises by 64. Example: count -70
                // gives one move and leaves -6 for the bit shift below.
                if (count <= -64) {
                    UInt64* t2 = (UInt64*)((System.IntPtr)t + 8);
                    temp5_ = (UInt32)(((-64 - count) >> 6) + 1);
                    count = (Int32)temp5_ * 64 + count;
                    do
                    {
                        *(System.UInt64*)t2 = *(System.UInt64*)t;
                        *(System.UInt64*)t = (UInt64)0;
                        temp5_ = temp5_ - 1u;
                    } while (temp5_ > 0u);
                }
                // Left bit shift by 1 to 63. The mask keeps the bits of the low word from bit
                // count+64 upward, and shifting them down by count+64 makes them the bottom bits
                // of the shifted high word. Example: count -4 moves the top 4 bits of the low word
                // into the high word, and both words shift left by 4.
                if (count < 0) {
                    temp2_ = count + 64;
                    temp6_ = *(System.UInt64*)t;
                    Int32 leftShift = -count;
                    *(System.UInt64*)((System.IntPtr)t + 8) = ((~((1UL << temp2_) - 1UL) & temp6_) >> temp2_) | (*(System.UInt64*)((System.IntPtr)t + 8) << leftShift);
                    *(System.UInt64*)t = temp6_ << leftShift;
                }
                else {
                    // Right shifts of 64 to 127 bits move the high word into the low word, refill
                    // the high word with temp_ and lower count by 64.
                    if (count >= 64) {
                        temp5_ = (UInt32)(count >> 6);
                        count = (Int32)temp5_ * -64 + count;
                        do
                        {
                            *(System.UInt64*)t = *(System.UInt64*)((System.IntPtr)t + 8);
                            *(System.UInt64*)((System.IntPtr)t + 8) = temp_;
                            temp5_ = temp5_ - 1u;
                        } while (temp5_ > 0u);
                    }
                    // Right bit shift by 1 to 63. temp3_ masks the low count bits, so the high
                    // word's low count bits move to the top of the low word, and the matching bits
                    // of temp_ enter the top of the high word. Example: count 4 on a negative
                    // value with arithmetic set puts four ones into the top of the high word.
                    if (count > 0) {
                        temp3_ = (1UL << count) - 1UL;
                        temp4_ = *(System.UInt64*)((System.IntPtr)t + 8);
                        temp2_ = 64 - count;
                        *(System.UInt64*)t = ((temp4_ & temp3_) << temp2_) | (*(System.UInt64*)t >> count);
                        *(System.UInt64*)((System.IntPtr)t + 8) = ((temp3_ & temp_) << temp2_) | (temp4_ >> count);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Adds adder to the word at start and propagates a carry of 1 through up to count words spaced
    /// increment UInt64 elements apart. A word that does not wrap, shown by its new value being at
    /// least the amount added, ends the walk early, and a count of 0 does nothing. Example: a start
    /// word holding UInt64.MaxValue with adder 1 wraps to 0, so the next word receives 1.
    /// </summary>
    internal static unsafe void dalviRa_U8_shl(System.UInt64* start, System.Int32 increment, System.UInt64 adder, [MarshalAs(UnmanagedType.I4)] System.Int32 count)
    {
        if (count != 0) {
            System.UInt64* p = start;
            UInt64 temp_ = adder;
            do
            {
                count = count - 1;
                *p = *p + temp_;
                if (*p >= temp_)
                    break;
                p = p + increment;
                temp_ = 1UL;
            } while (count != (Int32)0);
        }
    }
    
    internal static unsafe dalviRa.I8* dalviRa_I8_operator_subtract(dalviRa.I8* t, dalviRa.I8* @return, dalviRa.I8* other)
    {
        *(System.UInt64*)@return = *(System.UInt64*)t;
        *(System.UInt64*)((System.IntPtr)@return + 8) = *(System.UInt64*)((System.IntPtr)t + 8);
        Int32 carry;
        UInt64 a = *(System.UInt64*)@return;
        UInt64 b = *(System.UInt64*)other;
        
        if (a < b) 
            carry = 1;
        else
            carry = 0;
        *(System.UInt64*)((System.IntPtr)@return + 0) = a - b;
        
        *(System.UInt64*)((System.IntPtr)@return + 8) = *(System.UInt64*)((System.IntPtr)@return + 8) - (*(System.UInt64*)((System.IntPtr)other + 8) + (Byte)carry);
        return @return;
        
    }
    
    /// <summary>
    /// Applies the __za_sal shift rules to the signed type. Negative counts shift left with zero
    /// fill, positive counts shift right with temp_ fill, and magnitudes of 128 or more replace the
    /// value wholesale; the word moves and bit shifts follow the same steps.
    /// </summary>
    internal static unsafe void dalviRa_I8_operator_shift(dalviRa.I8* t, [MarshalAs(UnmanagedType.I4)] System.Int32 count, [MarshalAs(UnmanagedType.U1)] System.Boolean arithmetic)
    {
        UInt64 temp_;
        
        if (arithmetic && *(System.Int64*)((System.IntPtr)t + 8) < 0L)
            temp_ = UInt64.MaxValue;
        else
            temp_ = (UInt64)0;
        
        if (count != 0)
        {
            if (count <= -128) {
                *(System.UInt64*)((System.IntPtr)t + 0) = (UInt64)0;
                *(System.UInt64*)((System.IntPtr)t + 8) = (UInt64)0;
            }
            else if (count >= 128) {
                *(System.UInt64*)((System.IntPtr)t + 0) = temp_;
                *(System.UInt64*)((System.IntPtr)t + 8) = temp_;
            }
            else {
                Int32 temp2_;
                UInt64 temp3_;
                UInt64 temp4_;
                UInt32 temp5_;
                UInt64 temp6_;
                
                if (count <= -64) {
                    UInt64* t2 = (UInt64*)((System.IntPtr)t + 8);
                    temp5_ = (UInt32)(((-64 - count) >> 6) + 1);
                    count = (Int32)temp5_ * 64 + count;
                    do
                    {
                        *(System.UInt64*)t2 = *(System.UInt64*)t;
                        *(System.UInt64*)t = (UInt64)0;
                        temp5_ = temp5_ - 1u;
                    } while (temp5_ > 0u);
                }
                if (count < 0) {
                    temp2_ = count + 64;
                    temp6_ = *(System.UInt64*)t;
                    Int32 leftShift = -count;
                    *(System.UInt64*)((System.IntPtr)t + 8) = ((~((1UL << temp2_) - 1UL) & temp6_) >> temp2_) | (*(System.UInt64*)((System.IntPtr)t + 8) << leftShift);
                    *(System.UInt64*)t = temp6_ << leftShift;
                }
                else {
                    if (count >= 64) {
                        temp5_ = (UInt32)(count >> 6);
                        count = (Int32)temp5_ * -64 + count;
                        do
                        {
                            *(System.UInt64*)t = *(System.UInt64*)((System.IntPtr)t + 8);
                            *(System.UInt64*)((System.IntPtr)t + 8) = temp_;
                            temp5_ = temp5_ - 1u;
                        } while (temp5_ > 0u);
                    }
                    if (count > 0) {
                        temp3_ = (1UL << count) - 1UL;
                        temp4_ = *(System.UInt64*)((System.IntPtr)t + 8);
                        temp2_ = 64 - count;
                        *(System.UInt64*)t = ((temp4_ & temp3_) << temp2_) | (*(System.UInt64*)t >> count);
                        *(System.UInt64*)((System.IntPtr)t + 8) = ((temp3_ & temp_) << temp2_) | (temp4_ >> count);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Returns false only when __native_dllmain_reason is 0 or 1 and __native_vcclrit_reason is
    /// UInt32.MaxValue. UInt32.MaxValue in __native_dllmain_reason, or any other value in
    /// __native_vcclrit_reason, gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static System.Boolean __security_check_cookie_needed()
    {
        if (__native_dllmain_reason == UInt32.MaxValue)
            return true;
        if (__native_vcclrit_reason != UInt32.MaxValue)
            return true;
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }
    
    /// <summary>
    /// Ignores cookie and always returns 0; the KeepAlive call on a boxed constant does not affect
    /// the result.
    /// </summary>
    internal static unsafe Int32 __DllConvertToEHPointer(void* @cookie)
    {
        GC.KeepAlive((object)Int32.MaxValue);
        return 0;
    }
    
    /// <summary>
    /// True when the process is detaching with no process detach pending, or when the domain is
    /// detaching with no domain detach pending and __native_startup_state is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static System.Boolean __managed_exit_required()
    {
        return (IsProcessDetaching() && !processDetachPending)
            || (IsDomainDetaching() && !domainDetachPending && (Int32)__native_startup_state == 0);
    }
    
    /// <summary>
    /// Each Reset method below writes 0 or false into one static and does nothing else.
    /// </summary>
    internal static void ResetInitialized()
    {
        initialized = 0;
    }
    
    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetPerProcessState()
    {
        perProcessState = (ModuleSupport.Progress.State)0;
    }

    internal static void ResetNativeState()
    {
        nativeState = (ModuleSupport.Progress.State)0;
    }

    internal static void ResetPerAppDomainState()
    {
        perAppDomainState = (ModuleSupport.Progress.State)0;
    }

    internal static void ResetVtablesState()
    {
        vtablesState = (ModuleSupport.Progress.State)0;
    }

    /// <summary>
    /// Writes this phase's failure message into the string slot before the work starts. If
    /// InitializeDefaultDomainCore throws, a handler that reads the slot with StringRoot_Get, as
    /// ModuleConstructor's does, reports this phase.
    /// </summary>
    internal static unsafe void InitializeDefaultAppDomain(ModuleSupport.LanguageSupport* @this)
    {
        StringRoot_Assign((StringRoot*)@this, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomainCore();
    }

    /// <summary>
    /// Follows the same pattern: the slot is set first, then OnProcessExit is registered through
    /// _addOnExitHandler.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe void RegisterUnloadHandler(ModuleSupport.LanguageSupport* @this)
    {
        StringRoot_Assign((StringRoot*)@this, "The C++ module failed to load during registration for the unload events.\n");
        _addOnExitHandler(new System.EventHandler(OnProcessExit));
    }

    internal static void InitializeAtExitHandler()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and then clears processDetachPending. When startupLockHeld is set, it
    /// also calls the C runtime's _cexit, returns __native_startup_state to 0 and clears the flag.
    /// domainDetachPending is cleared last, and 0 is always returned.
    /// </summary>
    internal static unsafe int ProcessExitCallback(void* @cookie)
    {
        _exit_callback();
        processDetachPending = false;
        if (startupLockHeld)
        {
            _cexit();
            __native_startup_state = (__enative_startup_state)0;
            startupLockHeld = false;
        }
        domainDetachPending = false;
        return 0;
    }
    
    /// <summary>
    /// Process-exit handler, marked for constrained execution. It works only when initialized is
    /// nonzero, and Interlocked.Exchange on uninitialized lets only one caller through. That caller
    /// decrements moduleCount and runs _app_exit_callback. RunNativeExit runs only when the
    /// decrement reaches 0: from 1 to 0 it runs, from 2 to 1 it is skipped.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnProcessExit(System.Object @source, System.EventArgs @arguments) {
        if (initialized != 0 && System.Threading.Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            System.Boolean lastExitThread = (System.Threading.Interlocked.Decrement(ref moduleCount) == 0);

            _app_exit_callback();
            if (lastExitThread)
            {
                RunNativeExit();
            }
        }
    }

    /// <summary>
    /// Undoes the count taken by ModuleConstructor: it decrements moduleCount, runs the at-exit
    /// handler, and runs native exit when the count reaches 0. An exception raised during this
    /// cleanup goes to _rethrow together with innerException; non-CLS exceptions pass null.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough()]
    internal static unsafe void HandleObjectDisposed(ModuleSupport.LanguageSupport* @this, System.Exception innerException)
    {
        try
        {
            System.Boolean lastExitThread = (System.Threading.Interlocked.Decrement(ref moduleCount) == 0);
            InitializeAtExitHandler();
            if (lastExitThread)
            {
                RunNativeExit();
            }
        }
        catch (System.Exception ex)
        {
            _rethrow(innerException, ex);
        }
        catch
        {
            _rethrow(innerException, null);
        }
    }

    /// <summary>
    /// Loads the module. The message slot is set first, so a failure further down is reported with
    /// that text unless a later step has replaced it.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough()]
    internal static unsafe void ModuleConstructor(ModuleSupport.LanguageSupport* @this) {
        Boolean isExceptionPending = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            StringRoot_Assign((StringRoot*)@this, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The work sits in the finally of an empty try so that a thread abort cannot split the
            // increment from the flag update. isExceptionPending is therefore true only once
            // moduleCount has been incremented.
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref moduleCount);
                isExceptionPending = true;
            }
            NativePartOfModuleConstructor(@this);
        }
        catch (System.Exception ex)
        {
            // Only a counted load is undone, so a failure before the increment leaves moduleCount
            // alone; the error is then reported with the message currently in the slot.
            if (isExceptionPending)
            {
                HandleObjectDisposed(@this, ex);
            }

            _errMsg(StringRoot_Get((StringRoot*)@this), ex);
        }
        catch
        {
            if (isExceptionPending)
            {
                HandleObjectDisposed(@this, null);
            }

            _errMsg(StringRoot_Get((StringRoot*)@this), (System.Exception)null);
        }
    }

    /// <summary>
    /// The slot is reached by casting the LanguageSupport pointer to StringRoot, so construction
    /// and destruction forward that cast.
    /// </summary>
    internal static unsafe ModuleSupport.LanguageSupport* LanguageSupport_Construct(ModuleSupport.LanguageSupport* @this) {
        StringRoot_Construct((StringRoot*)@this);
        return @this;
    }

    internal static unsafe void LanguageSupport_Destroy(ModuleSupport.LanguageSupport* @this)
    {
        StringRoot_Destroy((StringRoot*)@this);
    }

    /// <summary>
    /// Allocates a GCHandle with no target and stores it as a 32-bit value in the first four bytes
    /// of the slot. StringRoot_Assign and StringRoot_Get need this handle to exist, and
    /// StringRoot_Destroy frees it.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe StringRoot* StringRoot_Construct(StringRoot* @this)
    {
        IntPtr temp_;
        temp_ = (System.IntPtr)GCHandle.Alloc(null);
        *(Int32*)@this = temp_.ToInt32();
        return @this;
    }

    /// <summary>
    /// Frees the handle held in the slot and zeroes the stored value.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe void StringRoot_Destroy(StringRoot* @this)
    {
        IntPtr temp_ = new System.IntPtr(*(Int32*)@this);
        GCHandle handle = (GCHandle)temp_;
        handle.Free();
        *(Int32*)@this = 0;
    }

    /// <summary>
    /// Retargets the existing handle to error instead of allocating a new one, so the slot keeps a
    /// single handle across phases; returns the slot for chaining.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe StringRoot* StringRoot_Assign(StringRoot* @this, string error)
    {
        IntPtr temp_ = new System.IntPtr(*(Int32*)@this);
        GCHandle handle = (GCHandle)temp_;
        handle.Target = error;
        return @this;
    }

    /// <summary>
    /// Reads the handle's target back as a string, which is null if nothing has been assigned since
    /// construction.
    /// </summary>
    internal static unsafe string StringRoot_Get(StringRoot* @this)
    {
        IntPtr temp_ = new System.IntPtr(*(Int32*)@this);
        GCHandle handle = (GCHandle)temp_;
        return (string)handle.Target;
    }

    /// <summary>
    /// Returns the handle stored in lockHandle boxed as a GCHandle, or null when lockHandle is
    /// null.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe System.ValueType GetObjectWithInitializationLockHeld()
    {
        if (lockHandle != null)
        {
            IntPtr temp_ = new System.IntPtr(lockHandle);
            return (System.ValueType)GCHandle.FromIntPtr(temp_);
        }
        else
        {
            return null;
        }
    }

    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static System.Boolean HasObject()
    {
        return GetObjectInternal() != null;
    }

    /// <summary>
    /// Reference-counted creation. The first call, when HasObject reports none, creates a new
    /// object, clears lockHandle, installs the object through MakeCurrentObject and resets the
    /// count to 0; every call then adds 1. Example: three calls leave lockRefCount at 3, and three
    /// DeleteObject calls are needed before DestroyCurrentObject runs.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe void CreateObject()
    {
        if (!HasObject())
        {
            System.Object obj = new System.Object();
            lockHandle = (void*)0;
            MakeCurrentObject(obj);
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// Reports whether an object exists after CreateObject, which increments lockRefCount even when
    /// the object already existed.
    /// </summary>
    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static System.Boolean TryCreateObject()
    {
        CreateObject();
        return HasObject();
    }

    /// <summary>
    /// Releases one reference; only the call that brings lockRefCount to 0 destroys the current
    /// object.
    /// </summary>
    [DebuggerStepThrough()]
    internal static void DeleteObject()
    {
        lockRefCount = lockRefCount - 1;

        if (lockRefCount == 0)
        {
            DestroyCurrentObject();
        }
    }

    /// <summary>
    /// Sets up the at-exit table once an object is available. It allocates 128 bytes of unmanaged
    /// memory, sets begin and end both to the encoded start so the table is empty, and records a
    /// size of 32. Returns 1 when the table was set up; returns 0 when TryCreateObject reports no
    /// object, and the table fields are then left untouched.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe System.Int32 _initatexit_m()
    {
        Boolean lock_acquired_ = true;
        Int32 temp_ = 0;

        if (TryCreateObject() == lock_acquired_)
        {
            // The block's address is kept only in encoded form, so it must go through
            // _decode_pointer before use.
            IntPtr allocated_ = Marshal.AllocHGlobal(128);
            Module1.__onexit_table_begin = (delegate*<void>*)_encode_pointer(allocated_.ToPointer());
            Module1.__onexit_table_end = Module1.__onexit_table_begin;
            Module1.__exit_list_size = (UInt32)32u;
            temp_ = 1;
        }
        return temp_;

    }

    /// <summary>
    /// Same setup as _initatexit_m for the app-domain table fields, except that it returns 1 even
    /// when no object was available and the table was not set up.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe System.Int32 _initatexit_app_domain()
    {
        Boolean lock_acquired_ = true;

        if (TryCreateObject() == lock_acquired_)
        {
            IntPtr allocated_ = Marshal.AllocHGlobal(128);
            Module1.__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(allocated_.ToPointer());
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = (UInt32)32u;
        }
        return 1;

    }

    /// <summary>
    /// Finds this module through the type ModuleSupport.ThisModule, so tokens resolved against the
    /// handle must come from the same module.
    /// </summary>
    [DebuggerStepThrough()]
    internal static System.ModuleHandle GetModuleHandleForThisModule()
    {
        return typeof(ModuleSupport.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the value of methodToken as a metadata method token rather than a callable address.
    /// Its low 32 bits are resolved against this module's handle, and the method's entry point
    /// comes back as a function pointer. A token that names no method in this module makes
    /// ResolveMethodHandle throw.
    /// </summary>
    [DebuggerStepThrough()]
    internal static unsafe delegate*<void*> GetModuleLocalPointerFromToken(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        RuntimeMethodHandle methodHandle;
        
        ModuleHandle moduleHandle = GetModuleHandleForThisModule();
        methodHandle = moduleHandle.ResolveMethodHandle((Int32)(void*)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();

    }
}

namespace NationalInstruments {
    /// <summary>
    /// Holds the assembly version as a public static string field that can be reassigned; the empty
    /// constructor adds nothing.
    /// </summary>
    internal class MStudioAssemblyInfo {
        public MStudioAssemblyInfo() {
        }

        public static string Version = "13.0.35.190";
    }
}

/// <summary>
/// A 16-byte sequential value type whose two 8-byte words are read by the comparison and copy
/// helpers in Module1: the low word at offset 0 and the signed high word at offset 8.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[Microsoft.VisualC.MiscellaneousBits(64)]
[System.Runtime.CompilerServices.UnsafeValueType()]
[Microsoft.VisualC.DebugInfoInPDBAttribute()]
[System.Runtime.CompilerServices.NativeCppClass()]
public struct tSSTimeValue {
    /// <summary>
    /// Copies both 8-byte words of other into t, giving the type value semantics on assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    public static unsafe void Assign(tSSTimeValue* t, tSSTimeValue* other)
    {
        *(long*)t = *(long*)other;
        *(long*)((System.IntPtr)t + 8) = *(long*)((System.IntPtr)other + 8);
    }

    /// <summary>
    /// Has nothing to release, because the type holds only its two words.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    public static unsafe void Destroy(tSSTimeValue* t)
    {
    }
}
