using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Observers that want to check the state of components when they are opened or closed by rich
    /// clients should implement this interface.
    /// </summary>
    public interface IComponentReferenceObserver
    {
        /// <summary>
        /// The callback to a plugin that wants to process the component when it is opened by a rich client.
        /// </summary>
        /// <param name="componentReference">An identifier that the host uses to uniquely identify non-persisted
        /// components.</param>
        void OnComponentReferenceOpened(uint componentReference);

        /// <summary>
        /// The callback to a plugin that wants to process the component when it is closed by the rich client.
        /// </summary>
        /// <param name="componentReference">An identifier that the host uses to uniquely identify non-persisted
        /// components.</param>
        void OnComponentReferenceClosed(uint componentReference);
    }
}
