using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// This attribute holds the metadata definition for implementations of the <see cref="IBuildQueueJobFactory"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportJobFactoryAttribute : ExportAttribute,
        IJobFactoryMetadata
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jobTypeIdentifier">
        /// Job type identifier.
        /// </param>
        public ExportJobFactoryAttribute(
            string jobTypeIdentifier)
            : base(typeof(IBuildQueueJobFactory))
        {
            // This value is exposed as MEF metadata; JobList.GetJobFactory matches it exactly and
            // case-sensitively against a job's identifier.
            JobTypeIdentifier = jobTypeIdentifier;
        }

        /// <summary>
        /// The job type identifier that the implementation of <see cref="IBuildQueueJobFactory"/> can produce.
        /// </summary>
        public string JobTypeIdentifier { get; set; }
    }

    /// <summary>
    /// Metadata view for <see cref="IBuildQueueJobFactory"/> implementations.
    /// </summary>
    internal sealed class JobFactoryMetadataImplementation : NationalInstruments.Core.MetadataViewBase, IJobFactoryMetadata
    {
        /// <summary>
        /// Create a new instance of the metadata view using metadata
        /// </summary>
        public JobFactoryMetadataImplementation(System.Collections.Generic.IDictionary<string, object> metadataValues)
            : base(metadataValues)
        { }

        /// <summary>
        /// The job type identifier that the <see cref="IBuildQueueJobFactory"/> implementation can produce.
        /// </summary>
        /// <value>
        /// The job type identifier that the <see cref="IBuildQueueJobFactory"/> implementation can produce.
        /// </value>
        public string JobTypeIdentifier { get; private set; }
    }
}
