namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Gives a bindable control's buffer size (a chart's history length, from its binding) and tells observers when
    /// it changes.
    /// </summary>
    public interface IBufferSizeProvider
    {
        /// <summary>Gets or sets the buffer size.</summary>
        int BufferSize { get; set; }

        /// <summary>Registers an observer told when the buffer size changes.</summary>
        /// <param name="observer">The observer.</param>
        void RegisterForBufferSizeChanges(IModelObserver observer);
    }
}
