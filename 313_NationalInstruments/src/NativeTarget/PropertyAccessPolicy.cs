/*
 * Property access policy, stored in 16 bits; zero means read-write.
 */
namespace NationalInstruments.NativeTarget
{
    internal enum PropertyAccessPolicy : ushort
    {
        ReadWrite = 0,
        Read = 1,
        Write = 2
    }
}
