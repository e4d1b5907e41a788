namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Zero is InstanceProperties, so an unset mode means instance properties.
    /// </summary>
    public enum PropertyNodeMode
    {
        InstanceProperties = 0,
        SharedProperties = 1,
    }
}
