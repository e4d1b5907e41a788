namespace NationalInstruments.UserDefinedRefnums.CommonModel
{
    /// <summary>
    /// Holds metadata information for a user-defined refnum.
    /// This information is used by LabVIEW to handle registration and
    /// function IO mapping.
    /// </summary>
    public sealed class UdrClassInformation
    {
        /// <summary>Gets or sets the Name</summary>
        public string Name { get; set; } = string.Empty; // Default for serialization

        /// <summary>Gets or sets the UdrNamespace</summary>
        public string UdrNamespace { get; set; } = string.Empty; // Default for serialization

        /// <summary>The refnum type to use common type checking operations</summary>
        public NationalInstruments.DataTypes.RefnumOrTag ObjectType { get; set; }

        /// <summary>Gets or sets the LibraryName</summary>
        public string LibraryName { get; set; } = string.Empty; // Default for serialization

        /// <summary>Name of function to call to flatten a reference of this type</summary>
        public string FlattenFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Name of function to call to unflatten a reference of this type</summary>
        public string UnflattenFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Name of function to call to flatten a reference when flattening a duplicated reference</summary>
        public string FlattenDuplicateFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Name of function to open a reference to the current dataspace</summary>
        public string OpenFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Name of function to open a reference using an opaque cookie returned by the native function</summary>
        public string OpenWithContextFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Name of function to close a reference opened with the <see cref="OpenFunction"/> or <see cref="OpenWithContextFunction"/></summary>
        public string CloseFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Indicates if this refnum type is case sensitive when looking up udr by name</summary>
        public bool CaseSensitive { get; set; }

        /// <summary>Indicates whether this refnum should be scoped to a LabVIEW project</summary>
        public bool ScopeToProject { get; set; } = true;

        /// <summary>Indicates that the UDR named-based cleanup behavior on startup, report, or close</summary>
        public CleanupMode CleanupMode { get; set; } = CleanupMode.NoCleanup;

        /// <summary>Indicates the desired LabVIEW library loading and unloading behavior when flatten/close functions are called.</summary>
        public bool DelayLoadLibrary { get; set; }

        #region Event registration functions

        /// <summary>Gets or sets the EventRegisterFunction</summary>
        public string EventRegisterFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Gets or sets the EventRegisterCompleteFunction</summary>
        public string EventRegisterCompleteFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Gets or sets the EventUnregisterFunction</summary>
        public string EventUnregisterFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Gets or sets the NameToCompiledNameFunction</summary>
        public string NameToCompiledNameFunction { get; set; } = string.Empty; // Default for serialization

        /// <summary>Gets or sets the RegisterCompiledNameFunction</summary>
        public string RegisterCompiledNameFunction { get; set; } = string.Empty; // Default for serialization
        #endregion Event registration functions

        /// <summary>Indicates that this udr has the functionality of flattening/unflattening a refnum</summary>
        public bool SupportsFlattening
        {
            get
            {
                // All three flatten functions must be named; if any is empty, flattening is
                // reported as unsupported.
                return !string.IsNullOrEmpty(FlattenFunction)
                       && !string.IsNullOrEmpty(UnflattenFunction)
                       && !string.IsNullOrEmpty(FlattenDuplicateFunction);
            }
        }
    }
}
