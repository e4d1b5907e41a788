namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Address spaces of register-based I/O. The values are the address-space codes of the native VISA
    /// library (the VISA specification's), passed to it unchanged.
    /// </summary>
    public enum AddressSpace : short
    {
        A16 = 1,
        A24 = 2,
        A32 = 3,
        A64 = 4,
        PxiAllocated = 9,
        PxiConfiguration = 10,
        PxiBar0 = 11,
        PxiBar1 = 12,
        PxiBar2 = 13,
        PxiBar3 = 14,
        PxiBar4 = 15,
        PxiBar5 = 16
    }
}
