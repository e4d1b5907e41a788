namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Enum that represents the category of a parameter on the block diagram of a .NET interface call.
    /// </summary>
    public enum DotNetInterfaceDiagramParameterCategory
    {
        /// <summary>
        /// This parameter is a function method parameter of a .NET Interface function.
        /// </summary>
        MethodParameter,

        /// <summary>
        /// The is a diagram's error cluster
        /// </summary>
        ErrorParameter,

        /// <summary>
        /// This parameter is the instance desination of a .NET Interface function call.
        /// </summary>
        InstanceParameter,
    }
}
