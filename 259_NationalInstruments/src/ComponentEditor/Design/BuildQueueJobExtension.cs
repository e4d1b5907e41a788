namespace NationalInstruments.ComponentEditor.Design
{
    using System;
    using System.ComponentModel.Composition;

    using NationalInstruments.ComponentEditor.SourceModel;

    /// <summary>
    /// Helper methods for design time build queue jobs.
    /// </summary>
    public static class BuildQueueJobExtension
    {
        /// <summary>
        /// Prefix that the Job Stateenums should all have.
        /// </summary>
        public const string JobStateEnumPrefix = "JobState";

        /// <summary>
        /// Name of the name property.
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// Name of the build specification property.
        /// </summary>
        public const string BuildSpecPropertyName = "BuildSpec";

        /// <summary>
        /// Name of the build server property.
        /// </summary>
        public const string BuildServerPropertyName = "Server";

        /// <summary>
        /// Name of the type property.
        /// </summary>
        public const string TypePropertyName = "Type";

        /// <summary>
        /// Name of the view model state property.
        /// </summary>
        public const string ViewModelStatePropertyName = "State";

        /// <summary>
        /// Name of the status property.
        /// </summary>
        public const string StatusPropertyName = "Status";

        /// <summary>
        /// Name of the duration property.
        /// </summary>
        public const string DurationPropertyName = "Duration";

        /// <summary>
        /// Constructs the build name for the build queue from the definition.
        /// </summary>
        /// <param name="componentConfiguration">The componentConfiguration that will be built.</param>
        /// <returns>The build name.</returns>
        public static string GetBuildName(ComponentConfiguration componentConfiguration)
        {
            // The build name is the component's name, so every configuration of a component shows
            // the same name in the queue; for example, two configurations of "Motor" both appear
            // as "Motor".
            return componentConfiguration.ComponentDefinition.ComponentName;
        }

        /// <summary>
        /// Creates a <see cref="BuildQueueJobId"/> using all of the values from the passed in <see cref="BuildId"/>s.
        /// </summary>
        /// <param name="currentBuildId">The unique ID that identifies the current build for the job.</param>
        /// <param name="rootBuildId">The ID of the root item build requested.</param>
        /// <returns>The newly constructed <see cref="BuildQueueJobId"/>.</returns>
        internal static BuildQueueJobId CreateBuildQueueJobId(BuildId currentBuildId, BuildId rootBuildId)
        {
            // Needed for Package System
            return new BuildQueueJobId(currentBuildId, rootBuildId);
        }

        /// <summary>
        /// Creates a <see cref="BuildQueueJobId"/>.
        /// </summary>
        /// <param name="buildId">The unique ID that identifies the build for the job.</param>
        /// <returns>The newly constructed <see cref="BuildQueueJobId"/>.</returns>
        public static BuildQueueJobId CreateBuildQueueJobId(BuildId buildId)
        {
            // With one id, the current build and the root build are the same, which marks this as
            // a top-level job.
            return CreateBuildQueueJobId(buildId, buildId);
        }
    }

    /// <summary>
    /// Metadata used on export types of build queue jobs.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JobFactoryMetadataAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobFactoryMetadataAttribute"/> class.
        /// </summary>
        /// <param name="jobTypeIdentifier">The string that identifies the job that this factory will produce.</param>
        public JobFactoryMetadataAttribute(string jobTypeIdentifier) : base(typeof(IBuildQueueJobFactory))
        {
            // The export is always under IBuildQueueJobFactory, and importers tell factories apart
            // by this identifier, for example "G Library" for GllJobFactory. Each job type should
            // have exactly one factory with its identifier.
            this.JobTypeIdentifier = jobTypeIdentifier;
        }

        /// <summary>
        /// Gets or sets the job type identifier.
        /// </summary>
        /// <value>
        /// The job type identifier.
        /// </value>
        public string JobTypeIdentifier { get; set; }
    }
}
