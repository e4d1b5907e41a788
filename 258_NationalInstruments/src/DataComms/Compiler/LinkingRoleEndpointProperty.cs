namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// Used by the Set Linking Role operation to indicate which type of linking role this node applies to
    /// </summary>
    public enum LinkingRoleEndpointProperty
    {
        /// <summary>
        /// None is 0 and is therefore the default. LinkeeRole is 1, LinkerRole 2 and
        /// LinkerAndLinkeeRoles 3. If these are sent as numbers, reordering the members changes the
        /// values.
        /// </summary>
        None,
        /// <summary>
        /// Linkee is the device that defines a channel (some plugin specific configuration is required). 
        /// Linker is the device requisitioning the endpoint to be linked.
        /// This mode is used when dataflow proceeds from linker to linkee.
        /// </summary>
        LinkeeRole,
        /// <summary>
        /// Linkee is the device that defines a channel (some plugin specific configuration is required). 
        /// Linker is the device requisitioning the endpoint to be linked.
        /// This mode is used when dataflow proceeds from linkee to linker.
        /// </summary>
        LinkerRole,
        /// <summary>
        /// Linkee is the device that defines a channel (some plugin specific configuration is required). 
        /// Linker is the device requisitioning the endpoint to be linked.
        /// This mode allows both modes of connection (linkee to linker and linker to linkee) but may be less efficient.
        /// </summary>
        LinkerAndLinkeeRoles,
    };
}
