namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This class wraps a shared library entry point for documentation operations.
    /// </summary>
    internal class SharedLibraryEntryPointDocumentation : NationalInstruments.SourceModel.IDocumentation
    {
        private readonly SharedLibraryEntryPoint _entryPoint;
        
        public SharedLibraryEntryPointDocumentation(SharedLibraryEntryPoint entryPoint)
        {
            _entryPoint = entryPoint;
        }

        /// <summary>
        /// Returns the documentation name of a shared library entry point.
        /// </summary>
        public string Name
        {
            // Every entry point gets the same resource string; only InstanceName tells them apart.
            get { return Resources.SharedLibraryDocument.SharedLibraryEntryPoint_DocumentationName; }
        }

        /// <summary>
        /// Returns a string describing the object.
        /// </summary>
        public string Description
        {
            // Empty rather than null, so callers get no description text.
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns an instance name for the contextHelpLabel.
        /// </summary>
        public string InstanceName
        {
            // Read on each access rather than stored, so the help label follows any later change
            // to UserFacingName.
            get { return _entryPoint.UserFacingName; }
        }
    }
}
