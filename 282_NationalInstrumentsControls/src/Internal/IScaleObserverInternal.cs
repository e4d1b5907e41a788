// Written new: declared nowhere in the tree; ScaleObserverBase implements it; the pipeline steps keep values on it.

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The values that the data pipeline keeps on a scale observer.
    /// </summary>
    internal interface IScaleObserverInternal : IScaleObserver
    {
        object this[string key] { get; set; }
    }
}
