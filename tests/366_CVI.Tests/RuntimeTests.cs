/*
 * Exercises the runtime helpers that wrapped code calls: DelegateHelper, which turns a native
 * function pointer into a managed delegate, and the conversion, array and error routines of
 * Module1. A cdecl NativeCallback plays the C callback. It receives an array of pointers to
 * parameter slots, the parameter count, a return-value slot and the callback data, and it writes
 * its results back through those pointers. Negative codes from callbacks and from failed
 * conversions surface as ReflectionError, whose GetCode returns the number.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using CviSample;
using NationalInstruments.CVI;
using Xunit;

public class RuntimeTests
{
    /// <summary>
    /// The delegate is marshalled as a cdecl function pointer, and the callbacks below read their
    /// arguments in this six-parameter order.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int NativeCallback(IntPtr @delegate, IntPtr parameters, UIntPtr numParameters,
        IntPtr returnValue, IntPtr callbackData, IntPtr reserved);

    private static Delegate CreateDelegate(Type delegateType, NativeCallback callback, int callbackData)
    {
        // The pointer stays valid only while the delegate is alive, which is why each test ends
        // with GC.KeepAlive on its callback.
        IntPtr function = Marshal.GetFunctionPointerForDelegate(callback);
        // The callback data travels as a pointer-sized integer, and the callback sees it again as
        // its data argument.
        return new DelegateHelper(delegateType, function, new IntPtr(callbackData), IntPtr.Zero).GetDelegate();
    }

    [Fact]
    public unsafe void ADelegateCallsTheCallbackAndTakesBackItsResults()
    {
        NativeCallback callback = (d, parameters, count, returnValue, data, reserved) =>
        {
            // Each slot points to one parameter's storage: slot 0 to the int value, slot 1 to the
            // char * of the ref string.
            void** slots = (void**)parameters;
            int value = *(int*)slots[0];
            IntPtr text = new IntPtr(*(void**)slots[1]);
            string newText = Marshal.PtrToStringAnsi(text) + value + data.ToInt32();
            // The callback frees the incoming text and stores a new HGlobal string, and the helper
            // copies that string back into the ref argument.
            Marshal.FreeHGlobal(text);
            *(void**)slots[1] = Marshal.StringToHGlobalAnsi(newText).ToPointer();
            *(int*)returnValue = value * (int)count.ToUInt32();
            return 0;
        };
        Transform transform = (Transform)CreateDelegate(typeof(Transform), callback, 7);

        string text = "in";
        // Worked numbers: value 5 times 2 parameters gives 10, and the text becomes "in" + 5 + the
        // data 7, which is "in57".
        Assert.Equal(10, transform(5, ref text));
        Assert.Equal("in57", text);
        GC.KeepAlive(callback);
    }

    [Fact]
    public unsafe void EnumsTravelAsValuesDecimalsAsDoublesAndObjectsAsHandles()
    {
        object tag = new object();
        object seen = null;
        NativeCallback callback = (d, parameters, count, returnValue, data, reserved) =>
        {
            void** slots = (void**)parameters;
            // Slot 2 holds a GCHandle for the object parameter, so its Target gives back the very
            // same object.
            seen = GCHandle.FromIntPtr(new IntPtr(*(void**)slots[2])).Target;
            *(int*)returnValue = *(int*)slots[0] | (int)*(double*)slots[1];
            return 0;
        };
        Mix mix = (Mix)CreateDelegate(typeof(Mix), callback, 0);

        // Slot 0 carries the enum's int value and slot 1 the decimal as a double: Red (1) |
        // (int)4.0 gives 5, which is Red | Blue.
        Assert.Equal(Color.Red | Color.Blue, mix(Color.Red, 4.0m, tag));
        Assert.Same(tag, seen);
        GC.KeepAlive(callback);
    }

    [Fact]
    public void ANegativeCallbackResultIsThrown()
    {
        // A negative return from the callback becomes a ReflectionError carrying that code.
        NativeCallback callback = (d, parameters, count, returnValue, data, reserved) => -6593;
        Transform transform = (Transform)CreateDelegate(typeof(Transform), callback, 0);

        string text = "in";
        Assert.Equal(-6593, Assert.Throws<ReflectionError>(() => transform(1, ref text)).GetCode());
        // On failure the ref argument keeps its old value.
        Assert.Equal("in", text);
        GC.KeepAlive(callback);
    }

    [Fact]
    public unsafe void ValuesConvertToTheirSlotsAndBack()
    {
        // Each pair is a value and the type id used to convert it. The round trip must return a
        // value of the same type, because boxed values of different types never compare equal.
        object[][] cases =
        {
            new object[] { "text", 1u }, new object[] { true, 2u }, new object[] { (byte)200, 3u },
            new object[] { (sbyte)-5, 4u }, new object[] { (short)-300, 5u }, new object[] { -70000, 6u },
            new object[] { 1L << 40, 7u }, new object[] { (ushort)65000, 8u }, new object[] { 4000000000u, 9u },
            new object[] { ulong.MaxValue, 10u }, new object[] { 1.5f, 11u }, new object[] { 2.25, 12u },
            new object[] { 3.5m, 13u }, new object[] { 'x', 14u }, new object[] { new IntPtr(1234), 15u },
            new object[] { Color.Blue, 16u }, new object[] { new Version(1, 2), 17u },
        };
        foreach (object[] item in cases)
        {
            // Eight bytes of storage per case, enough for the 64-bit values.
            long slot = 0;
            uint typeId = (uint)item[1];
            Module1.ConvertFromObject(item[0], typeId, &slot, false);
            Assert.Equal(item[0], Module1.ConvertToObject(typeId, &slot));
            // Releases anything the conversion allocated for the slot, such as the text buffer of
            // the string case.
            Module1.FreeParameter(&slot, typeId);
        }

        long handleSlot = 0;
        // With true, the int[] is stored as an object handle rather than as a value; FreeHandle
        // releases it and sets the slot to zero.
        Module1.ConvertFromObject(new[] { 1, 2 }, 6u, &handleSlot, true);
        Assert.Equal(new[] { 1, 2 }, Module1.ToObject((void*)handleSlot));
        Module1.FreeHandle((void**)&handleSlot);
        Assert.Equal(0L, handleSlot);

        long unknown = 0;
        long* unknownSlot = &unknown;
        // The pointer is taken outside the lambda because a captured local becomes a heap field,
        // and its address cannot be taken without fixing it.
        Assert.Equal(-6575, Assert.Throws<ReflectionError>(() => Module1.ConvertFromObject(1, 19u, unknownSlot, false)).GetCode());
    }

    [Fact]
    public unsafe void ElementsFillArraysInCOrderFromTheLowerBounds()
    {
        // A 2 by 3 array whose first dimension starts at 1. In C order the elements fill (1,0),
        // (1,1), (1,2), then (2,0), so element 2 lands at (1,2) and element 3 at (2,0).
        Array matrix = Array.CreateInstance(typeof(int), new[] { 2, 3 }, new[] { 1, 0 });
        int[] elements = { 0, 1, 2, 3, 4, 5 };
        fixed (int* first = elements)
            Module1.SetElements(6u, first, matrix);
        Assert.Equal(2, matrix.GetValue(1, 2));
        Assert.Equal(3, matrix.GetValue(2, 0));

        string[] strings = new string[2];
        IntPtr[] cStrings = { Marshal.StringToHGlobalAnsi("a"), Marshal.StringToHGlobalAnsi("b") };
        // Type id 1, the one the string case uses, copies each C string into a managed string, so
        // the buffers can be freed straight afterwards.
        fixed (IntPtr* first = cStrings)
            Module1.SetElements(1u, first, strings);
        Assert.Equal(new[] { "a", "b" }, strings);
        Marshal.FreeHGlobal(cStrings[0]);
        Marshal.FreeHGlobal(cStrings[1]);

        Color[] colors = { Color.Red, Color.Blue };
        // Enum elements are laid out as uint values, so Blue reads as 4 at index 1; FreeMemory
        // releases the block and sets the pointer to null.
        void* enumElements = Module1.GetEnumArrayElements(colors);
        Assert.Equal(4u, ((uint*)enumElements)[1]);
        Color[] copy = new Color[2];
        Module1.SetEnumArrayElements(enumElements, copy);
        Assert.Equal(colors, copy);
        Module1.FreeMemory(&enumElements);
        Assert.True(enumElements == null);

        Assert.Equal(-6558, Assert.Throws<ReflectionError>(() => Module1.IncrementIndices(new int[1], new long[] { 0 })).GetCode());
    }

    [Fact]
    public unsafe void ExceptionsMapToResultCodes()
    {
        long handle = 0;
        Exception inner = new MissingMethodException();
        // A TargetInvocationException yields a different code from its inner exception alone, and
        // the handle written back refers to the inner exception, not to the wrapper.
        Assert.Equal(-6571, Module1.HandleException(new TargetInvocationException(inner), (void**)&handle));
        Assert.Same(inner, Module1.ToObject((void*)handle));
        Module1.FreeHandle((void**)&handle);

        // A null handle pointer is accepted; only the code is returned.
        Assert.Equal(-6585, Module1.HandleException(inner, null));
        Assert.Equal(-6584, Module1.HandleException(new MissingFieldException(), null));
        Assert.Equal(-6566, Assert.Throws<ReflectionError>(() => Module1.ToInvokeKind(5)).GetCode());
        Assert.Equal(-6595, Assert.Throws<ReflectionError>(() => Module1.ValidateTypeId(0x3006u)).GetCode());
    }
}
