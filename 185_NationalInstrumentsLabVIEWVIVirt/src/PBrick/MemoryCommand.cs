namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>PBrick Opcode Memory Subcommands</summary>
    public enum MemoryCommand
    {
        /// <summary>Delete memory object.</summary>
        Delete,

        /// <summary>Create 8 Bit memory object.</summary>
        Create8,

        /// <summary>Create 16 Bit memory object.</summary>
        Create16,

        /// <summary>Create 32 Bit memory object.</summary>
        Create32,

        /// <summary>Create float (32 bit) memory object.</summary>
        CreateF,

        /// <summary>Resize a memory object.</summary>
        Resize,

        /// <summary>Fill a memory object.</summary>
        Fill,

        /// <summary>Copy a memory object.</summary>
        Copy,

        /// <summary> Load an image from the memory pool.</summary>
        LoadImage,

        /// <summary> Save an image to a memory pool address.</summary>
        SaveImage,

        /// <summary> Load a picture from the memory pool.</summary>
        LoadPicture,

        /// <summary>Retrieves the addrresses of available memory resources.</summary>
        GetPool,

        /// <summary>Close all open projects and tools, and stop sound.</summary>
        Close,

        /// <summary>Return an array of project names from a project collection residing in a data file.</summary>
        GetProjects,

        /// <summary>Return a project icon from a projects memory pool.</summary>
        GetProjectIcon,

        /// <summary>Return a project name from a projects memory pool.</summary>
        GetProjectName,

        /// <summary>Return an array of project file names from a projects memory pool.</summary>
        GetProjectFileNames,

        /// <summary>Return a project file name from a projects memory pool.</summary>
        GetProjectFileName,

        /// <summary>Return a project image from a projects memory pool for a GUI app.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Proejct", Justification = "TODO")]
        GetProejctImage,

        /// <summary>Return an app collection from a projects memory pool.</summary>
        GetApps,

        /// <summary>Return an app icon from a projects memory pool.</summary>
        GetAppIcon,

        /// <summary>Return an app name from a projects memory pool.</summary>
        GetAppName,

        /// <summary>Return an app image from a projects memory pool for a GUI app or an empty image for a non-GUI app.</summary>
        GetAppImage,

        /// <summary>Return a tool collection from a projects memory pool.</summary>
        GetTools,

        /// <summary>Return a tool icon from a projects memory pool for a given tool index.</summary>
        GetToolsIcon,

        /// <summary>Return a tool name from a projects memory pool for a given tool index.</summary>
        GetToolName,

        /// <summary>Return a tool menu image from a projects memory pool for a given tool index.</summary>
        GetToolImage,
    }
}
