/*
 * Provides the MEF metadata that lets the job collection pick a job factory by type. The export
 * attribute marks a class as an IBuildQueueJobFactory export and records its job type identifier.
 * The metadata view class exposes that same identifier over a metadata dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportJobFactoryAttribute : ExportAttribute, IJobFactoryMetadata
    {
        public ExportJobFactoryAttribute(string jobTypeIdentifier)
            : base(typeof(IBuildQueueJobFactory))
        {
            // The identifier must match the JobTypeIdentifier of the jobs the factory builds (for
            // example "Distribution:Directory") for create and retry lookups to find the factory.
            this.JobTypeIdentifier = jobTypeIdentifier;
        }

        public string JobTypeIdentifier { get; set; }
    }

    internal sealed class JobFactoryMetadataImplementation : MetadataViewBase, IJobFactoryMetadata
    {
        public JobFactoryMetadataImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the type identifier of the job.
        /// </summary>
        /// <value>The type identifier of the job.</value>
        public string JobTypeIdentifier { get; private set; }
    }
}
