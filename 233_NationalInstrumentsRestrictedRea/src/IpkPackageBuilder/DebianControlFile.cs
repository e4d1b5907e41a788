namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Sets the field of the PackageControlFileDescription using the value string.
    /// </summary>
    public delegate void FieldSetter(PackageControlFileDescription package, string value);

    /// <summary>
    /// Gets the field of the PackageControlFileDescription
    /// </summary>
    public delegate string FieldGetter(IIpkPackageControlFileDescription package);
}
