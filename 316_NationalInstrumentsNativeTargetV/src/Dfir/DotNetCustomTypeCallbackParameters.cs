namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Positions of the parameters of the copy-data-to-wire callback (DotNetCustomTypeSupportHelpers.CopyDataToWireMethodType),
    /// in the order its signature declares them.
    /// </summary>
    internal enum CopyDataToWireParameters
    {
        InstanceInDataWire,
        RefObjCookieInWire,
        DataToWriteWire,
    }

    /// <summary>
    /// Positions of the parameters of the get-address-of-wire-data callback
    /// (DotNetCustomTypeSupportHelpers.GetAddressOfWireDataCallbackMethodType), in the order its signature declares them.
    /// </summary>
    internal enum GetAddressOfWireDataParameters
    {
        InstanceInDataWire,
        IsRefObjCookieInWire,
        AddressOfWireData,
    }
}
