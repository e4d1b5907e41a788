using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using NationalInstruments.CVI;

internal partial class Module1
{
    /// <summary>
    /// Native memory that is handed to C callers, who give it back through FreeMemory.
    /// </summary>
    internal unsafe static void* AllocateMemory(ulong size, [MarshalAs(UnmanagedType.U1)] bool zeroFill)
    {
        byte* memory = (byte*)Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
        if (zeroFill)
        {
            for (ulong i = 0; i < size; i++)
            {
                memory[i] = 0;
            }
        }
        return memory;
    }

    /// <summary>
    /// Takes the address of the slot that holds the memory, not the memory itself: the memory is
    /// freed and the slot set to null, so a second call does nothing.
    /// </summary>
    internal unsafe static void FreeMemory(void* slot)
    {
        void** memoryPtr = (void**)slot;
        if (memoryPtr != null && *memoryPtr != null)
        {
            Marshal.FreeHGlobal(new IntPtr(*memoryPtr));
            *memoryPtr = null;
        }
    }

    /// <summary>
    /// A handle keeps the object alive until DiscardHandle; ToObject turns it back into the object.
    /// A null object gives the null handle 0.
    /// </summary>
    internal static ulong ToHandle(object @object)
    {
        if (@object == null)
        {
            return 0;
        }
        return (ulong)GCHandle.ToIntPtr(GCHandle.Alloc(@object)).ToInt64();
    }

    internal static void DiscardHandle(ulong handle)
    {
        GCHandle gcReference = GCHandle.FromIntPtr(new IntPtr((long)handle));
        if (!gcReference.IsAllocated)
        {
            throw new ReflectionError(-6577);
        }
        gcReference.Free();
    }

    /// <summary>
    /// The reverse of ConvertToObject for one slot of the given type id. Arrays and custom types go
    /// back as handles, and so do enums, objects and structs (kinds 16-18). A string is copied into
    /// memory from AllocateMemory, which the caller releases with FreeMemory.
    /// </summary>
    internal unsafe static void ConvertFromObject(Object @object, uint parameterType, void* parameter, [MarshalAs(UnmanagedType.U1)] bool isArray)
    {
        IFormatProvider culture = Thread.CurrentThread.CurrentCulture;
        bool custom = ((parameterType >> 14) & 1u) != 0;
        if (isArray || custom)
        {
            *((long*)parameter) = (long)ToHandle(@object);
            return;
        }

        switch (parameterType & 4095u)
        {
            case 1u:
                *((long*)parameter) = (long)ToCString(@object as string);
                break;
            case 2u:
                *((int*)parameter) = Convert.ToBoolean(@object, culture) ? 1 : 0;
                break;
            case 3u:
                *((byte*)parameter) = Convert.ToByte(@object, culture);
                break;
            case 4u:
                *((sbyte*)parameter) = Convert.ToSByte(@object, culture);
                break;
            case 5u:
                *((short*)parameter) = Convert.ToInt16(@object, culture);
                break;
            case 6u:
                *((int*)parameter) = Convert.ToInt32(@object, culture);
                break;
            case 7u:
                *((long*)parameter) = Convert.ToInt64(@object, culture);
                break;
            case 8u:
                *((ushort*)parameter) = Convert.ToUInt16(@object, culture);
                break;
            case 9u:
                *((uint*)parameter) = Convert.ToUInt32(@object, culture);
                break;
            case 10u:
                *((ulong*)parameter) = Convert.ToUInt64(@object, culture);
                break;
            case 11u:
                *((float*)parameter) = Convert.ToSingle(@object, culture);
                break;
            case 12u:
            case 13u:
                *((double*)parameter) = Convert.ToDouble(@object, culture);
                break;
            case 14u:
                *((ushort*)parameter) = Convert.ToChar(@object, culture);
                break;
            case 15u:
                *((long*)parameter) = @object == null ? 0L : ((IntPtr)@object).ToInt64();
                break;
            case 16u:
            case 17u:
            case 18u:
                *((long*)parameter) = (long)ToHandle(@object);
                break;
            default:
                throw new ReflectionError(-6575);
        }
    }

    /// <summary>
    /// An ANSI copy with a terminating zero, as FromCString reads it; null gives a null pointer.
    /// </summary>
    private unsafe static void* ToCString(string @string)
    {
        if (@string == null)
        {
            return null;
        }
        byte[] bytes = Encoding.Default.GetBytes(@string);
        byte* cStr = (byte*)AllocateMemory((ulong)bytes.Length + 1, false);
        Marshal.Copy(bytes, 0, new IntPtr(cStr), bytes.Length);
        cStr[bytes.Length] = 0;
        return cStr;
    }

    /// <summary>
    /// Stores element(0), element(1), ... in the array in the order C lays out a multi-dimensional
    /// array: the last dimension changes fastest, from the lower bounds on.
    /// </summary>
    private static void FillArray(Array arr, Func<long, object> element)
    {
        long length = arr.LongLength;
        long[] indices = GetArrayLowerBounds(arr);
        for (long i = 0; i < length; i++)
        {
            arr.SetValue(element(i), indices);
            if (i < length - 1)
            {
                IncrementIndices(arr, indices);
            }
        }
    }

    internal unsafe static void FillStringArray(sbyte** elements, Array arr)
    {
        FillArray(arr, i => FromCString(elements[i]));
    }

    internal unsafe static void FillBooleanArray(int* elements, Array arr)
    {
        FillArray(arr, i => elements[i] != 0);
    }

    internal unsafe static void FillUnsigned8bArray(byte* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillSigned8bArray(sbyte* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillSigned16bArray(short* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillSigned32bArray(int* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillSigned64bArray(long* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillUnsigned16bArray(ushort* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillUnsigned32bArray(uint* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillUnsigned64bArray(ulong* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillFloat32bArray(float* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillFloat64bArray(double* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    /// <summary>
    /// Decimals travel as doubles, as in ConvertToObject.
    /// </summary>
    internal unsafe static void FillDecimalArray(double* elements, Array arr)
    {
        FillArray(arr, i => Convert.ToDecimal(elements[i]));
    }

    internal unsafe static void FillCharArray(char* elements, Array arr)
    {
        FillArray(arr, i => elements[i]);
    }

    internal unsafe static void FillIntPtrArray(void** elements, Array arr)
    {
        FillArray(arr, i => new IntPtr(elements[i]));
    }

    internal unsafe static void FillHandleArray(void* elements, Array arr)
    {
        FillArray(arr, i => ToObject(((void**)elements)[i]));
    }

    internal unsafe static void FillEnum64bArray(Type enumType, long* elements, Array arr)
    {
        FillArray(arr, i => Enum.ToObject(enumType, elements[i]));
    }

    internal unsafe static void FillUnsignedEnum64bArray(Type enumType, ulong* elements, Array arr)
    {
        FillArray(arr, i => Enum.ToObject(enumType, elements[i]));
    }

    internal unsafe static void FillUnsignedEnum32bArray(Type enumType, uint* elements, Array arr)
    {
        FillArray(arr, i => Enum.ToObject(enumType, elements[i]));
    }

    /// <summary>
    /// The reverse of FillEnum64bArray: the array's values go out in the same element order.
    /// </summary>
    internal unsafe static void Fill64bArrayFromEnum(long* elements, Array arr)
    {
        long i = 0;
        foreach (object value in arr)
        {
            GetEnumValue(value, elements + i++);
        }
    }

    internal unsafe static void FillUnsigned64bArrayFromEnum(ulong* elements, Array arr)
    {
        long i = 0;
        foreach (object value in arr)
        {
            GetEnumValue(value, elements + i++);
        }
    }

    internal unsafe static void Fill32bArrayFromEnum(uint* elements, Array arr)
    {
        long i = 0;
        foreach (object value in arr)
        {
            GetEnumValue(value, elements + i++);
        }
    }
}
