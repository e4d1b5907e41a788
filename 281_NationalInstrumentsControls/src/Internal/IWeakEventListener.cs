namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A weak event listener that can be attached to and detached from event sources of one type.
    /// </summary>
    /// <typeparam name="TSource">The type of the event source.</typeparam>
    internal interface IWeakEventListener<in TSource>
    {
        /// <summary>Starts listening to the source.</summary>
        void Add(TSource source);

        /// <summary>Stops listening to the source.</summary>
        void Remove(TSource source);

        /// <summary>Stops listening to the old source and starts listening to the new one.</summary>
        void Replace(TSource oldSource, TSource newSource);
    }
}
