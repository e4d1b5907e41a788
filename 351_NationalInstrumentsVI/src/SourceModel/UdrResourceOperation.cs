namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A change that needs to be applied to UDR-related <see cref="System.Resources.ResourceManager"/> resources for a <see cref="UdrClass"/> VI.
    /// </summary>
    public class UdrResourceOperation
    {
        /// <summary>
        /// Gets or sets the type of resource operation.
        /// </summary>
        public UdrResourceOperationType OperationType { get; set; }

        /// <summary>
        /// Gets the name for the resource operation.
        /// For <see cref="UdrResourceOperationType.Rename"/>, this is the updated/new name.
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// Gets the previous name for the resource operation.
        /// Only valid for <see cref="UdrResourceOperationType.Rename"/>.
        /// </summary>
        public string? OldName { get; private set; }

        /// <summary>
        /// Gets or sets the name of the compiled VI. This VI is associated with the provisioned and/or updated resource name.
        /// </summary>
        public string? CompiledName { get; set; }

        /// <summary>
        /// Gets the name of the UDR class.
        /// </summary>
        public string? UdrClass { get; private set; }

        /// <summary>
        /// Gets the UDR namespace.
        /// </summary>
        public string? UdrNamespace { get; private set; }

        private UdrResourceOperation(UdrResourceOperationType type, string? name, string? compiledName, string? udrClass, string? udrNamespace)
        {
            OperationType = type;
            Name = name;
            CompiledName = compiledName;
            // OldName starts as empty rather than null, and only the rename factory overwrites it.
            OldName = string.Empty; // must be set for Rename operation
            UdrClass = udrClass;
            UdrNamespace = udrNamespace;
        }

        /// <summary>
        /// Creates an operation for resources that need to be added
        /// </summary>
        /// <param name="name">New display string for the UDR</param>
        /// <param name="compiledName">Name of the compiled VI</param>
        /// <param name="udrClass">The UDR class</param>
        /// <param name="udrNamespace">The UDR namespace</param>
        /// <returns>The new <see cref="UdrResourceOperation"/></returns>
        public static UdrResourceOperation CreateAddOperation(string name, string? compiledName, string udrClass, string udrNamespace)
        {
            return new UdrResourceOperation(UdrResourceOperationType.Add, name, compiledName, udrClass, udrNamespace);
        }

        /// <summary>
        /// Creates an operation for resources that need to be removed
        /// </summary>
        /// <param name="name">Old display string for the UDR</param>
        /// <param name="compiledName">Name of the compiled VI</param>
        /// <param name="udrClass">The UDR class</param>
        /// <param name="udrNamespace">The UDR namespace</param>
        /// <returns>The new <see cref="UdrResourceOperation"/></returns>
        public static UdrResourceOperation CreateRemoveOperation(string name, string? compiledName, string udrClass, string udrNamespace)
        {
            return new UdrResourceOperation(UdrResourceOperationType.Remove, name, compiledName, udrClass, udrNamespace);
        }

        /// <summary>
        /// Creates an operation for resources that need to be renamed
        /// </summary>
        /// <param name="name">Updated display string for the UDR</param>
        /// <param name="oldName">Old display string for the UDR</param>
        /// <param name="compiledName">Name of the compiled VI</param>
        /// <param name="udrClass">The UDR class</param>
        /// <param name="udrNamespace">The UDR namespace</param>
        /// <returns>The new <see cref="UdrResourceOperation"/></returns>
        public static UdrResourceOperation CreateRenameOperation(string name, string oldName, string? compiledName, string udrClass, string udrNamespace)
        {
            return new UdrResourceOperation(UdrResourceOperationType.Rename, name, compiledName, udrClass, udrNamespace)
            {
                OldName = oldName
            };
        }
    }
}
