using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new from its callers (the document manager's OpenProjectAsync and 212's project compare): the one reader of
    // project files. A project file is a source file (the form the universal generator writes: a SourceFile element that
    // holds the file's definitions, its project information among them); the project stands in it beside them.

    /// <summary>
    /// The source file of a project: the project file, parsed, with the project standing in it.
    /// </summary>
    public sealed class ProjectSourceFile : SourceFile
    {
        private ProjectSourceFile(ICompositionHost host)
            : base(host, null)
        {
        }

        /// <summary>Gets the project that stands in the file.</summary>
        public Project Project => GetProject(this);

        /// <summary>
        /// Reads a project file: the project is made with the storage and the path of the options and joins the file (it
        /// shares the file's transactions), the file is parsed into it with the source file parser, and its user settings are made.
        /// </summary>
        /// <param name="options">The file and how it is loaded.</param>
        /// <returns>The project's source file.</returns>
        public static Task<ProjectSourceFile> LoadProjectAndUserSettingsAsync(ProjectLoadOptions options)
        {
            var file = new ProjectSourceFile(options.Host);
            var project = new Project(options.Host, options.StorageManager, options.FilePath);
            project.JoinProjectFile(file);
            // The file's project element (CreateProjectForParse) is read into the project, which takes its envoys.
            file.LoadSynchronously(options.Stream, new ModelParserOptions { Name = options.FilePath });
            // The project's user settings are kept in memory (this model stores none beside the project file).
            _ = project.ProjectUserSettingsManager;
            return Task.FromResult(file);
        }

        /// <summary>
        /// Gives the parser the project a project file is read for (joined to the file before the parse), as the file's
        /// project element: the element the project is written as (<see cref="ProjectSaveExtensions.SaveAsync"/>).
        /// </summary>
        /// <param name="elementCreateInfo">The element create info; its new owner is the file being read.</param>
        /// <returns>The project, or null outside a project file.</returns>
        [XmlParserFactoryMethod(nameof(Envoys.Project), Constants.Namespace)]
        public static Element CreateProjectForParse(IElementCreateInfo elementCreateInfo) => GetProject(elementCreateInfo.NewOwner as ProjectSourceFile);

        /// <summary>Makes the file of a project that stands in none yet (a new project, made without its file).</summary>
        /// <param name="project">The project.</param>
        /// <returns>The project's file.</returns>
        internal static ProjectSourceFile Create(Project project)
        {
            var file = new ProjectSourceFile(project.Host);
            project.JoinProjectFile(file);
            return file;
        }

        /// <summary>Closes the project that stands in a project file (<see cref="Envoys.Project.Close"/>); nothing is saved.</summary>
        /// <param name="projectFile">The project's source file.</param>
        public static void CloseProjectSourceFile(SourceFileBase projectFile)
        {
            GetProject(projectFile)?.Close();
        }

        private static Project GetProject(SourceFileBase projectFile) => projectFile?.Components.OfType<Project>().FirstOrDefault();
    }

    /// <summary>How a project file is loaded (<see cref="ProjectSourceFile.LoadProjectAndUserSettingsAsync"/>).</summary>
    public sealed class ProjectLoadOptions
    {
        /// <summary>Initializes a new instance of the <see cref="ProjectLoadOptions"/> class.</summary>
        /// <param name="host">The composition host the project is made in.</param>
        /// <param name="storageManager">The storage of the project's files.</param>
        /// <param name="stream">The project file, at its start.</param>
        /// <param name="filePath">The path of the project file in its storage.</param>
        public ProjectLoadOptions(ICompositionHost host, IStorageManager storageManager, Stream stream, string filePath)
        {
            Host = host;
            StorageManager = storageManager;
            Stream = stream;
            FilePath = filePath;
        }

        /// <summary>Gets the composition host the project is made in.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets the storage of the project's files.</summary>
        public IStorageManager StorageManager { get; }

        /// <summary>Gets the project file, at its start.</summary>
        public Stream Stream { get; }

        /// <summary>Gets the path of the project file in its storage.</summary>
        public string FilePath { get; }

        /// <summary>Gets or sets whether the load may change the project to bring it up to date.</summary>
        public bool AllowProjectMutations { get; set; } = true;

        /// <summary>Gets or sets whether the project's user settings are kept in memory only, never written.</summary>
        public bool UseInMemoryOnlyUserSettings { get; set; }
    }

    /// <summary>
    /// Thrown by a project load whose options allow no change of the project (<see cref="ProjectLoadOptions.AllowProjectMutations"/>)
    /// when the project opens only by being changed.
    /// </summary>
    public class ProjectMutationDisallowedException : System.Exception
    {
    }
}
