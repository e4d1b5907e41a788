namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Zero is InstanceProperties, so an unset mode means instance properties.
    /// </summary>
    public enum PropertyNodeMode
    {
        InstanceProperties = 0,
        SharedProperties = 1,

        // The names the common model's property node gives the modes: Reference, a node wired to an instance (it has the
        // instance in/out terminals); Value, a node without an instance terminal.
        Reference = InstanceProperties,
        Value = SharedProperties,
    }
}
