using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Describes the metadata of an exported build queue job factory.
    /// </summary>
    [MetadataViewImplementation(typeof(JobFactoryMetadataImplementation))]
    public interface IJobFactoryMetadata
    {
        /// <summary>
        /// Gets the identifier of the type of job that the factory creates.
        /// </summary>
        string JobTypeIdentifier { get; }
    }
}
