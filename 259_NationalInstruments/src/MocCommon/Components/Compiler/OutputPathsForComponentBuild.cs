namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Struct that returns all output paths connected to a component build, the temporary/permanent build folder path of
    /// the current component build, and the temporary/permanent build folders of the top level component we are building.
    /// </summary>
    /// <remarks>
    /// TopLevelTemporaryBuildFolderPath and TopLevelPermanentBuildFolderPath are the paths of the root build output folder,
    /// while in GLL/DLL build TemporaryBuildFolderPath would usually equals to TopLevelTemporaryBuildFolderPath, new self
    /// named folder feature toggle would create a new sub folders with name of the current component, so
    /// TemporaryBuildFolderPath will be TopLevelTemporaryBuildFolderPath\YourComponentName in that case.
    /// </remarks>
    public struct OutputPathsForComponentBuild
    {
        /// <summary>
        /// Permanent build folder for current component.
        /// </summary>
        public string PermanentBuildFolderPath { get; }

        /// <summary>
        /// Temporary build folder for current component.
        /// </summary>
        public string TemporaryBuildFolderPath { get; }

        /// <summary>
        /// Permament build folder for the top level component.
        /// </summary>
        public string TopLevelPermanentBuildFolderPath { get; }

        /// <summary>
        /// Temporary build folder for the top level component.
        /// </summary>
        public string TopLevelTemporaryBuildFolderPath { get; }

        /// <summary>
        /// Constructor for OutputPathsForComponentBuild.
        /// </summary>
        public OutputPathsForComponentBuild(string permanentBuildFolderPath, string temporaryBuildFolderPath, string topLevelPermanentBuildFolderPath, string topLevelTemporaryBuildFolderPath)
        {
            // For a top-level build without self-named subfolders, the current pair equals the
            // top-level pair. For a child build, or in self-named mode, each current folder is one
            // named subfolder below its top-level folder. A default instance holds null in all
            // four paths.
            PermanentBuildFolderPath = permanentBuildFolderPath;
            TemporaryBuildFolderPath = temporaryBuildFolderPath;
            TopLevelPermanentBuildFolderPath = topLevelPermanentBuildFolderPath;
            TopLevelTemporaryBuildFolderPath = topLevelTemporaryBuildFolderPath;
        }
    }
}
