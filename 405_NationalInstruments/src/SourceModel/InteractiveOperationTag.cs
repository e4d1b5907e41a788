namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation; 405's interactive auto layout and 341's rules read it): the
    // tag of the interactive transaction a designer begins, naming the kind of the operation.

    /// <summary>
    /// Tags an interactive transaction of a designer with the kind of the operation (a drag, a keyboard move, a drop
    /// from the palette).
    /// </summary>
    public class InteractiveOperationTag : BasicTag
    {
        /// <summary>Initializes a new instance of the <see cref="InteractiveOperationTag"/> class.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public InteractiveOperationTag(InteractiveOperationKind kind)
            : base(nameof(InteractiveOperationTag))
        {
            Kind = kind;
        }

        /// <summary>Gets the kind of the operation.</summary>
        public InteractiveOperationKind Kind { get; }
    }
}
