using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (206's cache exports this assembly's project initializations under this contract, with a Weight; the
    // later parts implement it; no part of this generation holds it): the core's project initialization contract.

    /// <summary>
    /// Exported by the parts that take part in a project's life: its creation, its start from the command line, its
    /// parsing and the end of its files' background load.
    /// </summary>
    public interface IProjectInitialization
    {
        /// <summary>Called when a new project is created.</summary>
        /// <param name="project">The project.</param>
        /// <param name="projectCreateInfo">How it was created.</param>
        void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo);

        /// <summary>Called when a project is opened from the command line.</summary>
        /// <param name="project">The project.</param>
        /// <param name="arguments">The command line.</param>
        void InitFromCommandLine(Project project, CommandLineArguments arguments);

        /// <summary>Called when a project file was parsed, with the versions it was saved by.</summary>
        /// <param name="project">The project.</param>
        /// <param name="parsedVersionInfo">The version information of the file.</param>
        void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo);

        /// <summary>Called when the project's source files finished loading in the background.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The work started.</returns>
        Task OnSourceFileBackgroundLoadCompleteAsync(Project project);

        /// <summary>Creates the project's default target, or returns null when this part gives none.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The target's scope service, or null.</returns>
        ITargetScopeService CreateDefaultTarget(Project project);
    }

    /// <summary>Exports a project initialization; the weight orders the initializations (lighter first).</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProjectInitializationAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportProjectInitializationAttribute"/> class.</summary>
        public ExportProjectInitializationAttribute()
            : this(0.5f)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ExportProjectInitializationAttribute"/> class.</summary>
        /// <param name="weight">The weight.</param>
        public ExportProjectInitializationAttribute(float weight)
            : base(typeof(IProjectInitialization))
        {
            Weight = weight;
        }

        /// <summary>Gets the weight.</summary>
        public float Weight { get; }
    }

    /// <summary>How a new project is created: whether it saves strictly, its name and where it is stored.</summary>
    public sealed class ProjectCreateInfo
    {
        /// <summary>A new project with no name, in the default storage.</summary>
        public static readonly ProjectCreateInfo Default = new ProjectCreateInfo(false, string.Empty, null);

        /// <summary>Initializes a new instance of the <see cref="ProjectCreateInfo"/> class.</summary>
        /// <param name="strictSave">Whether the project must be saved before it is used.</param>
        /// <param name="projectName">The project's file name, or empty.</param>
        /// <param name="storageType">Where it is stored, or null for the default.</param>
        public ProjectCreateInfo(bool strictSave, string projectName, IStorageType storageType = null)
        {
            StrictSave = strictSave;
            ProjectName = projectName ?? string.Empty;
            StorageType = storageType;
        }

        /// <summary>Gets whether the project must be saved before it is used.</summary>
        public bool StrictSave { get; }

        /// <summary>Gets the project's file name, or empty.</summary>
        public string ProjectName { get; }

        /// <summary>Gets where the project is stored, or null for the default.</summary>
        public IStorageType StorageType { get; }
    }
}
