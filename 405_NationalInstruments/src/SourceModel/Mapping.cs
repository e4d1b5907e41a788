namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A pair that maps one object onto another: a wire joint collapsed into the joint that takes its place.
    /// </summary>
    /// <typeparam name="T">The type of the objects.</typeparam>
    public class Mapping<T>
    {
        /// <summary>Initializes a new instance of the <see cref="Mapping{T}"/> class.</summary>
        /// <param name="from">The object mapped.</param>
        /// <param name="to">What it is mapped onto.</param>
        public Mapping(T from, T to)
        {
            From = from;
            To = to;
        }

        /// <summary>Gets the object mapped.</summary>
        public T From { get; }

        /// <summary>Gets what it is mapped onto.</summary>
        public T To { get; }
    }
}
