using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler
{
    // target-specific "is the ValriTor a native method (or interface surface)" predicate.
    // The targets provide the predicate to the compiler because we don't want to compile in target-specific data (e.g. userNativeMethods).
    // For example, this is how we can allow userNativeAbstractMethod calls only where they're appropriate.
    public delegate bool ShouldCheckIfNativeMethodTypeIsLoadable(ValriTor nativeMethodType);
}
