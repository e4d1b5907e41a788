using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// This interface represents MEF compatible metadata that describes an export that implements
    /// IDistributionOutputTypeContentProvider.
    /// <remarks>This interface must have corresponding runtime metadata.</remarks>
    /// </summary>
    [MetadataViewImplementation(typeof(DistributionOutputTypeContentProviderInfoImplementation))]
    public interface IDistributionOutputTypeContentProviderInfo
    {
        /// <summary>
        /// The unique identifier for the content provider.
        /// </summary>
        string DistributionOutputTypeIdentifier { get; }
        
        /// <summary>
        /// The associated distribution build job kind.
        /// </summary>
        string BuildQueueJobIdentifier { get; }

        /// <summary>
        /// A safe display string of the property for the UI.
        /// </summary>
        string BuildQueueJobDisplayName { get; }
    }
}
