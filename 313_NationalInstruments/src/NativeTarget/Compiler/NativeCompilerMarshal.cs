/*
 * Specializes the native marshal for compile time: native data types are built by the factory from
 * the stored serializer, interop library and context, and collecting a ValriTor into a native data
 * type goes through only when the interop library is a runtime execution library.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.NativeTarget.Serialization;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget.Compiler;

internal class NativeCompilerMarshal : NativeMarshal
{
    public IJsonTypeSerialization Serializer { get; }

    public NativeLVContext LVContext { get; }

    /// <summary>
    /// If the serializer is not a NativeJsonTypeSerialization, the as-cast yields null and the base
    /// constructor receives null as its second argument.
    /// </summary>
    public NativeCompilerMarshal(NativeDataLibrary interopLibrary, IJsonTypeSerialization serializer, NativeLVContext context)
        : base(interopLibrary, (serializer as NativeJsonTypeSerialization)?.ImportedRefnumHelpersForNativeDataTypeToValriTor)
    {
        Serializer = serializer;
        LVContext = context;
    }

    protected override void CollectValriTorToNativeDataType(ValriTor valriTor, NativeDataType nativeDataType)
    {
        // For any other interop library the collection step is skipped and nothing happens.
        if (base.InteropLibrary is NativeRuntimeExecutionLibrary)
        {
            base.CollectValriTorToNativeDataType(valriTor, nativeDataType);
        }
    }

    protected override NativeDataType GetNativeDataTypeFromValriTor(ValriTor valriTor)
    {
        return NativeDataTypeFactory.FromValriTor(valriTor, Serializer, base.InteropLibrary, LVContext);
    }
}
