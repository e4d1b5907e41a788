namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An indication of the various output directories for the build of a component.
    /// Note that for top-level builds, the permanent build folder path and the top level permanent build folder
    /// path will be the same, as will the temporary build folder path and the top level temporary build folder
    /// path.
    /// </summary>
    /// <remarks>
    /// [Paths that Do NOT Exist Until Their Respective Build Phases Complete]
    /// If you are looking at relative paths into the folder given by this path trying to
    /// determine if the necessary files exist, make sure to only examine such containment
    /// when the necessary build phases have completed.
    /// </remarks>
    public struct OutputPathsForComponentBuild
    {
        /// <summary>
        /// Output path for the permanent build folder that the build process for the component being built will
        /// eventually store its build results in.  This property is meant to be accessed when dealing with
        /// component (either top-level or child) target files.
        /// </summary>
        public string PermanentBuildFolderPath { get; }

        /// <summary>
        /// Output path for the temporary build folder that the build process for the component will store its
        /// build results in during target build.
        /// 
        /// The primary (or possibly the only) motivation for the temporary build folder is that the child component
        /// binaries needed at link time must be output to cached binary locations, but can build up errors when
        /// multiple components are writing cached binaries at the same time.
        /// 
        /// This property can be accessed when dealing with component (either top-level or child)
        /// target files.
        /// </summary>
        /// <remarks>
        /// The temporary build folder does imply that the build system has to copy the files out of the temporary
        /// binary output folder and into the final cached binary output folder, but this is a light price to pay
        /// versus the potential cross-threaded fatal build errors that otherwise occur.
        /// </remarks>
        public string TemporaryBuildFolderPath { get; }

        /// <summary>
        /// Output path for the permanent build folder that the top-level component is built relative to.
        /// This property can be accessed when dealing with top-level component files of the component being built.
        /// </summary>
        /// <remarks>
        /// This property can also be used when the component being built in the FPGA context.
        /// </remarks>
        public string TopLevelPermanentBuildFolderPath { get; }

        /// <summary>
        /// Output path for the temporary build folder that the top-level component is built relative to.
        /// This property can be accessed when dealing with top-level component files of the component being built.
        /// </summary>
        /// <remarks>
        /// This property can also be used when the component being built in the FPGA context.
        /// </remarks>
        public string TopLevelTemporaryBuildFolderPath { get; }

        /// <summary>
        /// This struct contains the various output paths of the component being built
        /// </summary>
        /// <param name="permanentBuildFolderPath">Permament Build output path of the component being built</param>
        /// <param name="temporaryBuildFolderPath">Temporary Build output path of the component being built</param>
        /// <param name="topLevelPermanentBuildFolderPath">Permanent Build output path of the top-level component</param>
        /// <param name="topLevelTemporaryBuildFolderPath">Temporary Build output path of the top-level component</param>
        public OutputPathsForComponentBuild(string permanentBuildFolderPath, string temporaryBuildFolderPath, string topLevelPermanentBuildFolderPath, string topLevelTemporaryBuildFolderPath)
        {
            // The constructor stores the paths unchanged and performs no checks; for a child build
            // the caller passes the child's own folders and the top-level folders separately.
            PermanentBuildFolderPath = permanentBuildFolderPath;
            TemporaryBuildFolderPath = temporaryBuildFolderPath;
            TopLevelPermanentBuildFolderPath = topLevelPermanentBuildFolderPath;
            TopLevelTemporaryBuildFolderPath = topLevelTemporaryBuildFolderPath;
        }
    }
}
